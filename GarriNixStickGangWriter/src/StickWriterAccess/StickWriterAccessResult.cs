namespace GarriNix.StickGangWriter.StickWriterAccess
{
    /// <summary>
    /// Class containing status and execution result <seealso cref="StickwriterResult"/> at the access to the stick writer
    /// </summary>
    public class StickWriterAccessResult
    {
        /// <summary>
        /// Variable for storing the result of the access to the stick writer <seealso cref="StickwriterResult"/>
        /// </summary>
        private StickwriterResult accessStickWriterResult;

        /// <summary>
        /// Variable for storing access process result <seealso cref="ProcessResult"/>
        /// </summary>
        private ProcessResult accessProcResult;

        /// <summary>
        /// Variable for storing return value of the access
        /// </summary>
        private object returnObject;

        /// <summary>
        /// Variable for storing the command code at stick writer access
        /// </summary>
        private byte command;
        /// <summary>
        /// Variable showing normal flag
        /// </summary>
        private bool stFlg;

        /// <summary>
        /// A property for setting and getting the access result of the stick writer
        /// </summary>
        /// <param name="swResult">The access result of the stick writer<seealso cref="accessStickWriterResult"/></param>
        /// <returns>The access result of the stick writer<seealso cref="accessStickWriterResult"/></returns>
        public StickwriterResult AccessStickWriterResult
        {
            set { accessStickWriterResult = value; }
            get { return accessStickWriterResult; }
        }

        /// <summary>
        /// A property for setting and getting the access process result
        /// </summary>
        /// <param name="processResult">The access process result<seealso cref="accessProcResult"/></param>
        /// <returns>The access process result<seealso cref="accessProcResult"/></returns>
        public ProcessResult AccessProcResult
        {
            set { accessProcResult = value; }
            get { return accessProcResult; }
        }

        /// <summary>
        /// A property for setting and getting return value of the access
        /// </summary>
        /// <param name="returnObject">return value of the access<seealso cref="returnObject"/></param>
        /// <returns>return value of the access<seealso cref="returnObject"/></returns>
        public object ReturnObject
        {
            set { returnObject = value; }
            get { return returnObject; }
        }

        /// <summary>
        /// A property for setting and getting the command code at the access
        /// </summary>
        /// <param name="com"><seealso cref="command"/></param>
        /// <returns><seealso cref="command"/></returns>
        public byte Command
        {
            set { command = value; }
            get { return command; }
        }
        /// <summary>
        /// A property for setting and getting normal flag
        /// </summary>
        /// <param name="com"><seealso cref="stFlg"/></param>
        /// <returns><seealso cref="stFlg"/></returns>
        public bool STFlg
        {
            set { stFlg = value; }
            get { return stFlg; }
        }

        /// <summary>
        /// Constructor of the class (only for backward compatibility)
        /// </summary>
        /// <param name="com">command code</param>
        /// <param name="flg">normal flag</param>
        public StickWriterAccessResult(byte com, bool flg)
        {
            // This constructor records both results as NormalEnd, so no error dialog or exit comes
            // from it unless the properties are changed afterwards.
            accessStickWriterResult = StickwriterResult.NormalEnd;
            accessProcResult = ProcessResult.NormalEnd;
            command = com;
            // STFlg selects the target-command path in StickWriterAccessErrProc, so a wrong value
            // here changes which messages can appear.
            stFlg = flg;
        }

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="swRes"><seealso cref="accessStickWriterResult"/></param>
        /// <param name="procRes"><seealso cref="accessProcResult"/></param>
        /// <param name="com">command code</param>
        /// <param name="flg">normal flag</param>
        public StickWriterAccessResult(StickwriterResult swRes, ProcessResult procRes, byte com, bool flg)
        {
            accessStickWriterResult = swRes;
            accessProcResult = procRes;
            command = com;
            stFlg = flg;
        }
        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="swRes"><seealso cref="accessStickWriterResult"/></param>
        /// <param name="procRes"><seealso cref="accessProcResult"/></param>
        /// <param name="retObj"><seealso cref="returnObject"/></param>
        /// <param name="com">command code</param>
        /// <param name="flg">normal flag</param>
        public StickWriterAccessResult(StickwriterResult swRes, ProcessResult procRes, object retObj, byte com, bool flg)
        {
            accessStickWriterResult = swRes;
            accessProcResult = procRes;
            // ReturnObject stays null when either of the other constructors is used.
            returnObject = retObj;
            command = com;
            stFlg = flg;
        }

        /// <summary>
        /// This method always returns true, whatever the stored results are.
        /// </summary>
        public bool checkNotRecovery()
        {
            return true;
        }
    }
}
