/*
 * Holds the flash block range that a Renesas operation works on and turns it into display text.
 * Block labels and addresses come from the parameter file's signature for the selected device
 * number, or for the setting file's SigNo while that number is -1. The address tables are the ones
 * picked by that signature's BATN. For data and user block types, the Start and End strings and
 * their block numbers are offsets from the signature's DSB or USB, while program blocks keep their
 * own numbers; the GetSetting and display methods add the offset back.
 * OperationModeRenesasTypeConverter renders the whole object as one summary string from
 * GetConvertDispString.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using GarriNix.StickGangWriter.ComponentModel;
using GarriNix.StickGangWriter.Setup;

namespace GarriNix.StickGangWriter.Setup.Renesas
{
    /// <summary>
    /// Œ»İİÚ²İÄÑ×²Ä«ÌßÑİİÌŞÌŞÄŞ·İ‚Ìİ·À½ÌŞ
    /// </summary>
    [TypeConverter(typeof(OperationModeRenesasTypeConverter))]
    public class OperationModeRenesas : AbstractPropertyHolderBase
    {
        /// <summary>
        /// ×²ÄÀ²Êß²İÌ§°¹«ÌßÑ
        /// </summary>
        private OperationAreaType operationAreaType;


        /// <summary>
        /// Œ»İİÚ²İV-chip
        /// </summary>
        private string start;

        /// <summary>
        /// Œ»İİÚ²İV-chip
        /// </summary>
        private string end;

        /// <summary>
        /// Œ»İİÚ²İV-chip
        /// </summary>
        private int selectedDeviceNo = -1;

        /// <summary>
        /// Œ»İİÚ²İV-chip
        /// </summary>
        private PRMFile parameterFile;

        /// <summary>
        /// Œ»İİÚ²İV-chip
        /// </summary>
        private SETFile settingFile;

        /// <summary>
        /// Í°ÌŞÇŠJn±°¼®İ
        /// </summary>
        private int startBlockNo;

        /// <summary>
        /// Í°ÌŞÇI—¹±°¼®İ
        /// </summary>
        private int endBlockNo;

        /// <summary>
        /// ÌŞ°ÀİÌª¯¸ÌŞ¨ÌŞ½
        /// </summary>
        private UseBlockType useBlkType = UseBlockType.DATA_TYPE;

        /// <summary>
        /// V-chip
        /// </summary>
        [TypeConverter(typeof(OperationBlockRenesasTypeConverter))]
        [CategoryOrder(1)] // Ì§¯Äª× İÃÎŞ°İ¸ŞÛ°ÌŞ°
        [PropertyOrder(1)]
        public string Start
        {
            get
            {
                return start;
            }

            set
            {
                // Start and End are filled from entries of GetStartBlockCollection and
                // GetEndBlockCollection. OperationBlockRenesasTypeConverter offers those lists as
                // the only choices.
                start = value;
                // Keeps the number in step with the text. For example, "005:..." gives 5, and text
                // whose first three characters are not a number gives 0.
                startBlockNo = GetBlockNoExtraction(start);

                // Keeps start at or before end: when the new start passes the current end, End
                // moves to the entry at the same index. In data and user lists the label equals
                // the index. So Start "007" against end 3 sets End to the 007 entry, endBlockNo
                // becomes 7, and the End setter's check (7 < 7) is false, so the setters stop
                // after one round.
                if (startBlockNo > endBlockNo)
                {
                    ReadOnlyCollection<string> endCol = GetEndBlockCollection(1);
                    End = endCol[startBlockNo];
                }
            }
        }
        /// <summary>
        /// V-chip
        /// </summary>
        [CategoryOrder(1)] // Ì§¯Äª× İÃÎŞ°İ¸ŞÛ°ÌŞ°
        [PropertyOrder(2)]
        [TypeConverter(typeof(OperationBlockRenesasTypeConverter))]
        public string End
        {
            get
            {
                return end;
            }
            set
            {
                end = value;
                endBlockNo = GetBlockNoExtraction(end);

                // Mirrors the Start setter: an end below the current start pulls Start down to the
                // entry at the end's index. After that the Start setter finds start equal to end
                // and does not call back.
                if (endBlockNo < startBlockNo)
                {
                    ReadOnlyCollection<string> startCol = GetStartBlockCollection(1);
                    Start = startCol[endBlockNo];
                }
            }
        }

        /// <summary>
        /// V-chip
        /// </summary>
        [Browsable(false)]
        public OperationAreaType OperationArea
        {
            get
            {
                return operationAreaType;
            }
            set
            {
                // Any change of area resets the range to the whole list: start goes to the first
                // entry (index 0) and end to the last (index Count - 1). The fields are written
                // directly rather than through Start and End, so the cross-adjusting setters do
                // not run. The lists read parameterFile and settingFile, so both must be set
                // before this setter runs.
                operationAreaType = value;
                // ¯¸¸Ë°ŞŞ°¼Ş®İ‚ÌV-SignaturŞÙ°İEŞÙ°İÀ°¼®İ‚©‚çÚ²İÀÌ§°‚ÌS•D•ÒW‚É‚àŒ³‚ÉÚ²İÀ°’l‚ğ’Ç‰Á
                ReadOnlyCollection<string> startCol = GetStartBlockCollection(1);
                start = startCol[ 0 ];
                startBlockNo = 0;
                ReadOnlyCollection<string> endCol = GetEndBlockCollection(1);
                end = endCol[ endCol.Count - 1 ];
                endBlockNo = endCol.Count - 1;

                // For a chip operation the whole list stays selected, and Start and End are locked
                // through the base class's SetReadOnlyProperty; any other area unlocks both.
                if (value == OperationAreaType.Chip)
                {
                    SetReadOnlyProperty("End", true);
                    SetReadOnlyProperty("Start", true);
                    return;
                }
                SetReadOnlyProperty("End", false);
                SetReadOnlyProperty("Start", false);
            }
        }


        /// <summary>
        /// V-chip
        /// </summary>
        [Browsable(false)]
        public UseBlockType UseBlkType
        {
            get
            {
                return useBlkType;
            }
            set
            {
                // Selects which range (program, data or user) every list, display and block-number
                // method reads. Setting it does not reset start, end or their numbers.
                useBlkType = value;
            }
        }

        /// <summary>
        /// V-chip
        /// </summary>
        [Browsable(false)]
        public int SelectedTargetDeviceNo
        {
            get
            {
                return selectedDeviceNo;
            }
            set
            {
                // A new device number changes the signature, and with it the block table and range
                // the lists come from. The range is therefore reset to the full list, as in the
                // OperationArea setter, but the read-only state is left unchanged.
                selectedDeviceNo = value;

                // ¯¸¸Ë°ŞŞ°¼Ş®İ‚ÌV-SignaturŞÙ°İEŞÙ°İÀ°¼®İ‚©‚çÚ²İÀÌ§°‚ÌS•D•ÒW‚É‚àŒ³‚ÉÚ²İÀ°’l‚ğ’Ç‰Á
                ReadOnlyCollection<string> startCol = GetStartBlockCollection(1);
                start = startCol[0];
                startBlockNo = 0;
                ReadOnlyCollection<string> endCol = GetEndBlockCollection(1);
                end = endCol[endCol.Count - 1];
                endBlockNo = endCol.Count - 1;
            }
        }

        /// <summary>
        /// Œ»İİÚ²İV-chip
        /// </summary>
        [Browsable(false)]
        public int StartBlockNo
        {
            get
            {
                return startBlockNo;
            }

            set
            {
                // Stores the number alone; the Start text keeps its current value.
                startBlockNo = value;
            }
        }

        /// <summary>
        /// Œ»İİÚ²İV-chip
        /// </summary>
        [Browsable(false)]
        public int EndBlockNo
        {
            get
            {
                return endBlockNo;
            }
            set
            {
                // Stores the number alone; the End text keeps its current value.
                endBlockNo = value;
            }
        }



        /// <summary>
        /// •s³¸­°¼Ş®İ—p
        /// </summary>
        public OperationModeRenesas()
        {
        }
        /// <summary>
        /// À²²İ½ÀŞÛ°¸ŞÌˆ×‚ÌºŞ²İÀ°¼®İ
        /// </summary>
        /// <param name="parameterFile"></param>
        internal OperationModeRenesas(PRMFileRenesas parameterFile, SETFileRenesas settingFile,UseBlockType mType)
        {
            // Builds the object from the signature stored in a setting file: its MOD byte selects
            // chip or block area, and its block fields give the starting range.
            SignatureRenesas signeture = settingFile.GetSigneture();

            // Any MOD value other than the chip value is taken as a block operation.
            if (signeture.MOD == (byte)OperationAreaType.Chip)
            {
                operationAreaType = OperationAreaType.Chip;
            }
            else
            {
                operationAreaType = OperationAreaType.Block;
            }

            // Both files and the block type are stored before OperationArea is assigned, because
            // that setter builds the block lists from them. At that point selectedDeviceNo is
            // still -1, so the lists use the setting file's SigNo.
            this.parameterFile = parameterFile;
            this.settingFile = settingFile;
            this.useBlkType = mType;

            this.OperationArea = operationAreaType;
            // The device number is taken after that reset, and the stored range below then
            // overwrites the full-list range that OperationArea set.
            this.selectedDeviceNo = this.settingFile.SigNo;

            // Program ranges use the stored PSB and PEB directly as list indexes and block
            // numbers.
            if (UseBlkType == UseBlockType.PROGRAM_TYPE)
            {
                ReadOnlyCollection<string> StartCol = GetStartBlockCollection(1);

                start = StartCol[signeture.PSB];
                startBlockNo = signeture.PSB;

                ReadOnlyCollection<string> EndCol = GetEndBlockCollection(1);

                end = EndCol[signeture.PEB];
                endBlockNo = signeture.PEB;
            }
            else if (UseBlkType == UseBlockType.DATA_TYPE)
            {
                // Data ranges are stored as offsets from the parameter file's DSB for the same
                // signature number, which matches the 000-based labels of the data list. For
                // example, a parameter DSB of 10 with a stored DSB of 12 and DEB of 15 gives
                // indexes 2 and 5. The end offset is also taken from DSB, because the list starts
                // there.
                ReadOnlyCollection<string> StartCol = GetStartBlockCollection(1);

                start = StartCol[signeture.DSB - parameterFile.Signature[signeture.SigNo].DSB];
                startBlockNo = signeture.DSB - parameterFile.Signature[signeture.SigNo].DSB;

                ReadOnlyCollection<string> EndCol = GetEndBlockCollection(1);

                end = EndCol[signeture.DEB - parameterFile.Signature[signeture.SigNo].DSB];
                endBlockNo = signeture.DEB - parameterFile.Signature[signeture.SigNo].DSB;
            }
            else
            {
                // User ranges follow the same offset rule, with the stored USB and UEB measured
                // against the parameter file's USB.
                ReadOnlyCollection<string> StartCol = GetStartBlockCollection(1);

                start = StartCol[signeture.USB - parameterFile.Signature[signeture.SigNo].USB];
                startBlockNo = signeture.USB - parameterFile.Signature[signeture.SigNo].USB;

                ReadOnlyCollection<string> EndCol = GetEndBlockCollection(1);

                end = EndCol[signeture.UEB - parameterFile.Signature[signeture.SigNo].USB];
                endBlockNo = signeture.UEB - parameterFile.Signature[signeture.SigNo].USB;
            }
        }


        /// <summary>
        /// Œ»İİÚ²İPRMÌ§²ÙÙ¨ÌŞÔÌßÛ¼Ş¯¸ÌßÎŞ°İ¸Ş‚ªGenericBootÌßÛ¼Ş¯¸‚ğæ“¾‚µ‚Ä‚é‚©‚Ç‚¤‚©
        /// </summary>
        [Browsable(false)]
        public bool IsParameterFileGenericBoot
        {
            get
            {
                // True only when the parameter file is a PRMFileGenericBoot.
                // OperationBlockRenesasTypeConverter fills the Start and End drop-downs only when
                // this property or IsParameterFileStandardSerialR32 is true.
                return this.parameterFile is PRMFileGenericBoot;
            }
        }

        /// <summary>
        /// Œ»İİÚ²İPRMÌ§²ÙÙ¨ÌŞÔÌßÛ¼Ş¯¸ÌßÎŞ°İ¸Ş‚ªStandrdSerial(R32C100ç)ÌßÛ¼Ş¯¸‚ğæ“¾‚µ‚Ä‚é‚©‚Ç‚¤‚©
        /// </summary>
        [Browsable(false)]
        public bool IsParameterFileStandardSerialR32
        {
            get
            {
                // True only when the parameter file is a PRMFileStandardSerialR32.
                return this.parameterFile is PRMFileStandardSerialR32;
            }
        }

        

        /// <summary>
        /// Œ»İİÚ²İµÂ²½­Ä®Ñ»‚²‚Æ‚É±°¼®İ‚ğ•\¦ÅÄº½ÏÃ•¡µ•ñ‚ğIF´Ø°ÑŠG–Ê‚Ì«²İÚ²İÄÑ×²Ä•táÌŞ¯¸‚É“o˜^‚·‚é
        /// </summary>
        /// <returns></returns>
        public ReadOnlyCollection<string> GetStartBlockCollection(int step)
        {

            List<string> returnList = new List<string>();
            SignatureRenesas signeture;

            // A selectedDeviceNo of -1 means no device number has been set, so the signature named
            // by the setting file's SigNo is used instead.
            if (selectedDeviceNo != -1)
            {
                PRMFileRenesas prm = (PRMFileRenesas)parameterFile;
                signeture = prm.Signature[selectedDeviceNo];
            }
            else
            {
                // Œ»İİŒ»İİÎŞ°İ¸Ş‚©‚ç“Ç‚İ‚İ‚·‚é±°¼®İ‚ÌÀ½Ä•\¦
                PRMFileRenesas prm = (PRMFileRenesas)parameterFile;
                SETFileRenesas set = (SETFileRenesas)settingFile;
                signeture = prm.Signature[set.SigNo];
            }


            // BATN picks the address tables. Entry n of the start and end arrays is shown as the
            // address pair of block n, so each index used below must lie inside both arrays.
            UInt32[] blockStartAddr = ((PRMFileRenesas)parameterFile).
                                        GetSBlockAddr(signeture.BATN);
            UInt32[] blockEndAddr = ((PRMFileRenesas)parameterFile).
                                        GetEBlockAddr(signeture.BATN);

            // Program entries are labelled with their own block number, from PSB up to PEB,
            // advancing by step. Every call in this code passes 1, and a step of 0 would never
            // advance.
            if (UseBlkType == UseBlockType.PROGRAM_TYPE)
            {
                // ÌÁ¸Ş×ÑÌß¯ÌŞ‚ª¼»Ş°²Ô±°¼®İÌÀÙÌÌºŞ²İÀÌß¯ÌŞ‚½‚¾‚µSÌßÛ¼Ş¯¸‚Í“K—p‚³‚ê‚È‚¢
                for (ushort i = signeture.PSB; i <= signeture.PEB; i += (ushort)step)
                {
                    String strToAdd = i.ToString("000") + ":" + blockStartAddr[i].ToString("X8")
                                                            + " - " + blockEndAddr[i].ToString("X8");
                    // For block 5 with addresses 000F8000 and 000FFFFF, the raw text is
                    // "005:000F8000 - 000FFFFF" (23 characters). The insert at Length - 4 splits
                    // the end address, and the insert at index 8 splits the start address, giving
                    // "005:000F 8000 - 000F FFFF". These fixed positions and the three-character
                    // parse assume labels below 1000.
                    string addedStr = strToAdd.Insert(strToAdd.Length - 4, " ");
                    // «²İÚ²İ±°¼®İ‚Ì@@@ •\¦ZŞ­¯¸Ú°Ù‚ğ“oŒ^XxêÈE880ŞÚÄŞÕ¿·İ®À½ÃŞˆÊ’uŞÚš
                    returnList.Add(addedStr.Insert(8, " "));
                }
            }
            else if (UseBlkType == UseBlockType.DATA_TYPE)
            {
                // Data entries are labelled from 000 by the offset j, while i walks the table
                // index from DSB, so the label equals the list index. With DSB 10 and DEB 13, next
                // is 3 and the labels 000 to 003 show table entries 10 to 13.
                ushort start = signeture.DSB;
                ushort end = signeture.DEB;
                ushort next = (ushort)(end - start);

                ushort j = 0;
                ushort i = start;
                while (j <= next)
                {
                    String strToAdd = j.ToString("000") + ":" + blockStartAddr[i].ToString("X8")
                                                            + " - " + blockEndAddr[i].ToString("X8");
                    string addedStr = strToAdd.Insert(strToAdd.Length - 4, " ");
                    // «²İÚ²İ±°¼®İ‚Ì@@@ •\¦ZŞ­¯¸Ú°Ù‚ğ“oŒ^XxêÈE880ŞÚÄŞÕ¿·İ®À½ÃŞˆÊ’uŞÚš
                    returnList.Add(addedStr.Insert(8, " "));

                    j += ((ushort)step);
                    i += ((ushort)step);
                }
            }
            else
            {
                // User entries follow the same scheme, running from USB to UEB.
                ushort start = signeture.USB;
                ushort end = signeture.UEB;
                ushort next = (ushort)(end - start);

                ushort j = 0;
                ushort i = start;
                while (j <= next)
                {
                    String strToAdd = j.ToString("000") + ":" + blockStartAddr[i].ToString("X8")
                                                            + " - " + blockEndAddr[i].ToString("X8");
                    string addedStr = strToAdd.Insert(strToAdd.Length - 4, " ");
                    // «²İÚ²İ±°¼®İ‚Ì@@@ •\¦ZŞ­¯¸Ú°Ù‚ğ“oŒ^XxêÈE880ŞÚÄŞÕ¿·İ®À½ÃŞˆÊ’uŞÚš
                    returnList.Add(addedStr.Insert(8," "));

                    j += ((ushort)step);
                    i += ((ushort)step);
                }
            }
            // The list is wrapped read-only, so callers can index it but not change it.
            return new ReadOnlyCollection<string>(returnList);
        }

        /// <summary>
        /// Œ»İİÚ²İµÂ²½­Ä®Ñ»‚²‚Æ‚É±°¼®İ‚ğ•\¦ÅÄº½ÏÃ•¡µ•ñ‚ğIF´Ø°ÑŠG–Ê‚Ì«²İÚ²İÄÑ×²Ä•táÌŞ¯¸‚É“o˜^‚·‚é
        /// </summary>
        /// <returns></returns>
        public ReadOnlyCollection<string> GetEndBlockCollection(int step)
        {
            // Builds the same list as GetStartBlockCollection, with the same signature choice,
            // table lookup and formatting. An index therefore means the same block in both lists,
            // which the Start and End setters rely on when they copy an index across.
            List<string> returnList = new List<string>();

            SignatureRenesas signeture;
            if (selectedDeviceNo != -1)
            {
                PRMFileRenesas prm = (PRMFileRenesas)parameterFile;
                signeture = prm.Signature[selectedDeviceNo];
            }
            else
            {
                //Œ»İİÎŞ°İ¸Ş‚©‚ç“Ç‚İ‚İ‚·‚é±°¼®İ‚ÌÀ½Ä•\¦
                PRMFileRenesas prm = (PRMFileRenesas)parameterFile;
                SETFileRenesas set = (SETFileRenesas)settingFile;
                // Same fallback to the setting file's signature as in GetStartBlockCollection.
                signeture = prm.Signature[set.SigNo];
            }


            UInt32[] blockStartAddr = ((PRMFileRenesas)parameterFile).
                                        GetSBlockAddr(signeture.BATN);
            UInt32[] blockEndAddr = ((PRMFileRenesas)parameterFile).
                                        GetEBlockAddr(signeture.BATN);


            if (UseBlkType == UseBlockType.PROGRAM_TYPE)
            {
                //ÌÁ¸Ş×ÑÌß¯ÌŞ‚ª¼»Ş°²Ô±°¼®İÌÀÙÌÌºŞ²İÀÌß¯ÌŞ‚½‚¾‚µSÌßÛ¼Ş¯¸‚Í“K—p‚³‚ê‚È‚¢
                for (ushort i = signeture.PSB; i <= signeture.PEB; i += (ushort)step)
                {

                    String strToAdd = i.ToString("000") + ":" + blockStartAddr[i].ToString("X8")
                                                            + " - " + blockEndAddr[i].ToString("X8");
                    // «²İÚ²İ±°¼®İ‚Ì@@@ •\¦ZŞ­¯¸Ú°Ù‚ğ“oŒ^XxêÈE880ŞÚÄŞÕ¿·İ®À½ÃŞˆÊ’uŞÚš
                    string addedStr = strToAdd.Insert(strToAdd.Length - 4, " ");
                    // «²İÚ²İ±°¼®İ‚Ì@@@ •\¦ZŞ­¯¸Ú°Ù‚ğ“oŒ^XxêÈE880ŞÚÄŞÕ¿·İ®À½ÃŞˆÊ’uŞÚš
                    returnList.Add(addedStr.Insert(8, " "));

                }
            }
            else if (UseBlkType == UseBlockType.DATA_TYPE)
            {
                ushort start = signeture.DSB;
                ushort end = signeture.DEB;
                ushort next = (ushort)(end - start);

                ushort j = 0;
                ushort i = start;
                while (j <= next)
                {
                    String strToAdd = j.ToString("000") + ":" + blockStartAddr[i].ToString("X8")
                                                            + " - " + blockEndAddr[i].ToString("X8");
                    // «²İÚ²İ±°¼®İ‚Ì@@@ •\¦ZŞ­¯¸Ú°Ù‚ğ“oŒ^XxêÈE880ŞÚÄŞÕ¿·İ®À½ÃŞˆÊ’uŞÚš
                    string addedStr = strToAdd.Insert(strToAdd.Length - 4, " ");
                    // «²İÚ²İ±°¼®İ‚Ì@@@ •\¦ZŞ­¯¸Ú°Ù‚ğ“oŒ^XxêÈE880ŞÚÄŞÕ¿·İ®À½ÃŞˆÊ’uŞÚš
                    returnList.Add(addedStr.Insert(8, " "));

                    j += ((ushort)step);
                    i += ((ushort)step);
                }
            }
            else
            {
                ushort start = signeture.USB;
                ushort end = signeture.UEB;
                ushort next = (ushort)(end - start);

                ushort j = 0;
                ushort i = start;
                while (j <= next)
                {
                    String strToAdd = j.ToString("000") + ":" + blockStartAddr[i].ToString("X8")
                                                            + " - " + blockEndAddr[i].ToString("X8");
                    // «²İÚ²İ±°¼®İ‚Ì@@@ •\¦ZŞ­¯¸Ú°Ù‚ğ“oŒ^XxêÈE880ŞÚÄŞÕ¿·İ®À½ÃŞˆÊ’uŞÚš
                    string addedStr = strToAdd.Insert(strToAdd.Length - 4, " ");
                    // «²İÚ²İ±°¼®İ‚Ì@@@ •\¦ZŞ­¯¸Ú°Ù‚ğ“oŒ^XxêÈE880ŞÚÄŞÕ¿·İ®À½ÃŞˆÊ’uŞÚš
                    returnList.Add(addedStr.Insert(8, " "));

                    j += ((ushort)step);
                    i += ((ushort)step);
                }
            }
            return new ReadOnlyCollection<string>(returnList);
        }


        /// <summary>
        /// ‹K’è’l’ù‚èæ—p±°¼®İ¼Ş¯¸Ø¼®İ
        /// </summary>
        /// <param name="selectBlock"></param>
        /// <returns></returns>
        public int GetBlockNoExtraction(string selectBlock)
        {
            // «²İÚ²İ±°¼®İÌ§¯Ä‚ª•\¦ZŞ­¯¸Ú°ÙˆÊ’u‚Ì‰E‚ÉˆÚ“® Ààƒwƒbƒ_ZŞ­¯¸Ú°ÙˆÊ’u[1]->[0],[2]->[3]
            string blockNuberStr = selectBlock.Substring(0, 3);
            // Reads the number back from the first three characters of an entry, such as 12 from
            // "012:...". For data and user lists the result is an offset, not a table index. The
            // text must be at least three characters long, and a prefix that does not parse gives
            // 0.
            Int32 blockNo = 0;
            if (!Int32.TryParse(blockNuberStr, out blockNo))
            {
                //“ü—Íƒ~ƒX‚Ì‚Æ‚«‚Í0‚ğ‚¢‚ê‚é
                blockNo = 0;
            }

            return blockNo;
        }


        /// <summary>
        /// Ú½¸Ş±°¼®İÊŞİ½º‚Ì¼Ş¯¸Ø¼®İ²İÀÌ¬ÍŞ¨À½Ä2006/11/15
        /// </summary>
        /// <returns></returns>
        public bool GetBlockAddressBigLittle()
        {
            // Compares the first two start addresses in the selected device's table. It returns
            // true when the first is not below the second, and false when addresses rise with the
            // block number. It indexes Signature by selectedDeviceNo with no -1 fallback and needs
            // at least two table entries.
            PRMFileRenesas prm2 = (PRMFileRenesas)parameterFile;
            UInt32[] blockStartAddr = prm2.GetSBlockAddr(prm2.Signature[selectedDeviceNo].BATN);
            UInt32 temp1 = blockStartAddr[0];
            UInt32 temp2 = blockStartAddr[1];
            if (temp1 < temp2)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        ///  ±°¼®İŠJn±‚İÚ²İV-chip
        /// </summary>
        /// <param name="blFlg"></param>
        /// <returns></returns>
        public uint GetStartBlockDisplayAddress(bool blFlg)
        {
            PRMFileRenesas prm2 = (PRMFileRenesas)parameterFile;
            UInt32[] blockStartAddr = prm2.GetSBlockAddr(prm2.Signature[selectedDeviceNo].BATN);
            UInt32[] blockEndAddr = prm2.GetEBlockAddr(prm2.Signature[selectedDeviceNo].BATN);


            // startBlockNo is an offset for data and user types, so DSB or USB is added to reach
            // the table index; for example, offset 2 with DSB 10 reads entry 12. Program numbers
            // are used as they are.
            int blockUseTypeStart=startBlockNo;
            if (UseBlkType == UseBlockType.DATA_TYPE)
            {
                blockUseTypeStart = prm2.Signature[selectedDeviceNo].DSB + blockUseTypeStart;
            }
            else if (UseBlkType == UseBlockType.USER_TYPE)
            {
                blockUseTypeStart = prm2.Signature[selectedDeviceNo].USB + blockUseTypeStart;
            }

            // With blFlg false the start-address table is read, and with true the end-address
            // table. GetConvertDispString passes in the result of GetBlockAddressBigLittle.
            if (!blFlg)
            {
                return blockStartAddr[blockUseTypeStart];
            }
            else
            {
                return blockEndAddr[blockUseTypeStart];
            }

        }

        /// <summary>
        /// ±°¼®İI—¹±‚İÚ²İV-chip
        /// </summary>
        /// <param name="blFlg"></param>
        /// <returns></returns>
        public uint GetEndBlockDisplayAddress(bool blFlg)
        {
            PRMFileRenesas prm2 = (PRMFileRenesas)parameterFile;
            UInt32[] blockStartAddr = prm2.GetSBlockAddr(prm2.Signature[selectedDeviceNo].BATN);
            UInt32[] blockEndAddr = prm2.GetEBlockAddr(prm2.Signature[selectedDeviceNo].BATN);

            int blockUseTypeEnd = endBlockNo;
            if (UseBlkType == UseBlockType.DATA_TYPE)
            {
                blockUseTypeEnd = prm2.Signature[selectedDeviceNo].DSB + blockUseTypeEnd;
            }
            else if (UseBlkType == UseBlockType.USER_TYPE)
            {
                blockUseTypeEnd = prm2.Signature[selectedDeviceNo].USB + blockUseTypeEnd;
            }

            // The flag works the other way round from GetStartBlockDisplayAddress: false reads the
            // end-address table and true the start-address table. For any one flag value, the two
            // methods therefore read opposite tables.
            if (!blFlg)
            {
                return blockEndAddr[blockUseTypeEnd];
            }
            else
            {
                return blockStartAddr[blockUseTypeEnd];
            }
        }

        /// <summary>
        /// µÂØN¯·×²ÄÀ²Êß²Ì§°‚ÌºŞÌ«²Ä°Ìߎæ“¾ŠJn±°¼®İŠ„‚èU‚èExÃÎİÁª¯¸Ğ°Á¡í—p
        /// </summary>
        /// <returns></returns>
        public int GetSettingStartBlockNo()
        {
            PRMFileRenesas prm2 = (PRMFileRenesas)parameterFile;

            // Returns the table block number for the start of the range, adding DSB or USB back
            // for data and user types as the display method does. For example, offset 3 with USB
            // 20 gives 23.
            int blockUseTypeStart = startBlockNo;
            if (UseBlkType == UseBlockType.DATA_TYPE)
            {
                blockUseTypeStart = prm2.Signature[selectedDeviceNo].DSB + blockUseTypeStart;
            }
            else if(UseBlkType == UseBlockType.USER_TYPE)
            {
                blockUseTypeStart = prm2.Signature[selectedDeviceNo].USB + blockUseTypeStart;
            }
            return blockUseTypeStart;

        }
        
        /// <summary>
        /// µÂØN¯·×²ÄÀ²Êß²Ì§°‚ÌºŞÌ«²Ä°Ìߎæ“¾I—¹±°¼®İŠ„‚èU‚èExÃÎİÁª¯¸Ğ°Á¡í—p
        /// </summary>
        /// <returns></returns>
        public int GetSettingEndBlockNo()
        {
            PRMFileRenesas prm2 = (PRMFileRenesas)parameterFile;
            // Same conversion for the end of the range, using endBlockNo.
            int blockUseTypeEnd = endBlockNo;
            if (UseBlkType == UseBlockType.DATA_TYPE)
            {
                blockUseTypeEnd = prm2.Signature[selectedDeviceNo].DSB + blockUseTypeEnd;
            }
            else if (UseBlkType == UseBlockType.USER_TYPE)
            {
                blockUseTypeEnd = prm2.Signature[selectedDeviceNo].USB + blockUseTypeEnd;
            }
            return blockUseTypeEnd;

        }

        /// <summary>
        /// Øİ¼®İ-chipÚ²İÀÌ±°¼®İ¤ÙÑŠÖ”
        /// </summary>
        public string GetConvertDispString()
        {
            // µÂØN¯·©ÌŞ¨ÌŞ½‚ÌæóŠ„‚èU‚è±°¼®İ¼Ş¯¸Ø¼®İæ“¾
            bool twBigLittleFlg = GetBlockAddressBigLittle();
            GetStartBlockDisplayAddress(twBigLittleFlg);
            GetEndBlockDisplayAddress(twBigLittleFlg);
            GetSettingStartBlockNo();
            GetSettingEndBlockNo();

            // Builds a summary such as "000:00F0 0000 - 003:00F1 FFFF" from the relative labels
            // and the two display addresses. Only one space goes into each address, before its
            // last four digits.
            String strToAdd = startBlockNo.ToString("000") + ":" + GetStartBlockDisplayAddress(twBigLittleFlg).ToString("X8");
            string strStart = strToAdd.Insert(strToAdd.Length - 4, " ");
            strToAdd = endBlockNo.ToString("000") + ":" + GetEndBlockDisplayAddress(twBigLittleFlg).ToString("X8");
            string strEnd = strToAdd.Insert(strToAdd.Length - 4, " ");

            return strStart + " - " + strEnd;
        }
     }


    /// <summary>
    /// Œ»İİÚ²İÄÑ×²Ä«ÌßÑİÌŞÌŞÄŞ·İ¤ÙÑŠÖ”
    /// </summary>
    public class OperationModeRenesasTypeConverter : DynamicPropertyTypeConverter
    {
        /// <summary>
        /// StringƒIƒuƒWƒFƒNƒg‚É•ÏŠ·‚·‚éİÀİˆ—‚ğ–³Œø‰»
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {

            // Strings cannot be converted back into an OperationModeRenesas, so the summary text
            // can never be typed back into an object. Other source types go to
            // DynamicPropertyTypeConverter.
            if (sourceType == typeof(string))
            {
                return false;
            }
            return base.CanConvertFrom(context, sourceType);
        }


        /// <summary>
        /// ÀÙÌ«²İ‚©‚çÄÑ×²Ä«ÌßÑ‚ğ•ÏŠ·‚·‚éÚ²İÀˆ—
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {

            // The string form is the range summary from GetConvertDispString. Other values and
            // target types go to the base class.
            if (destinationType == typeof(string) && value is OperationModeRenesas)
            {
                string rtnvalue = "";
                OperationModeRenesas omr = (OperationModeRenesas)value;
                rtnvalue = omr.GetConvertDispString();
                return rtnvalue;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
