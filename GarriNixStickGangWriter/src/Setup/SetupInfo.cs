/*
 * Bundles a SETFile, a PRMFile and a PropertyHolder given together to the constructor and exposes
 * each through a get-only property, so none of the three references can be replaced after
 * construction; the constructor stores the arguments as given, with no null checks.
 */
namespace GarriNix.StickGangWriter.Setup
{
    using GarriNix.StickGangWriter.ComponentModel;

    class SetupInfo
    {
        SETFile setFile;
        PRMFile prmFile;
        PropertyHolder propertyHolder;

        public SETFile SETFile
        {
            get
            {
                return this.setFile;
            }
        }

        public PRMFile PRMFile
        {
            get
            {
                return this.prmFile;
            }
        }

        public PropertyHolder PropertyHolder
        {
            get
            {
                return this.propertyHolder;
            }
        }

        public SetupInfo(SETFile setFile, PRMFile prmFile, PropertyHolder propertyHolder)
        {
            this.setFile = setFile;
            this.prmFile = prmFile;
            this.propertyHolder = propertyHolder;
        }
    }

}
