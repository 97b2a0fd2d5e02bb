/*
 * Runs the device-side steps of a version-up. StickWriterConvert sends the VID/PID conversion
 * command. StickWriterFWWrite finds the firmware record in a hex file, cuts it into 512-byte
 * blocks and sends them. StickWriterIDChange reads the EEPROM image, has FT_DEVICE_INFO_NODE
 * rewrite its IDs and string descriptors, and writes it back. Each class's constructor subscribes
 * its progress event to VerUpForm.Instance, so that form instance must exist before any of these
 * classes is created. FT_DEVICE_INFO_NODE keeps the raw image in one static array that all its
 * instances share.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Collections.Generic;
using GarriNix.StickGangWriter.VerUp.Message;
using GarriNix.StickGangWriter.StickWriterAccess;
using Soldevan.StickWriter.IO;

namespace GarriNix.StickGangWriter
{
    /// <summary>
    /// 変換処理クラス
    /// </summary>
    class StickWriterConvert
    {
        /// <summary>
        /// Holds only the handler added in the constructor, so invoking it needs no null check and
        /// every progress text goes to the version-up form.
        /// </summary>
        private event ProgressMessageChanged messageChangeEvent;    // 進行状況表示デリゲート

        /// <summary>
        /// 変換処理クラス
        /// </summary>
        public StickWriterConvert()
        {
            // 進行状況表示デリゲートの追加
            messageChangeEvent += new ProgressMessageChanged(VerUpForm.Instance.VerUpProgressMessageChangeHandler);
        }

        /// <summary>
        /// VID/PID書換処理
        /// </summary>
        /// <returns>処理結果</returns>
        public StickwriterResult MngInfoConvert()
        {
            // メッセージを表示
            messageChangeEvent(StickWriterVerUpResource.MsgInfoConvertStart, EventArgs.Empty);

            // Whatever the command returns is passed back to the caller unchanged; only
            // ControlTableBroken also gets a dialog, on top of the error line.
            StickwriterResult res;
            // VID/PID書換要求
            res = StickwriterAccess.Instance.SendConvertCommand();
            // 書換結果（＝正常）
            if (res == StickwriterResult.NormalEnd)
            {
                // 書換終了を表示
                messageChangeEvent(StickWriterVerUpResource.MsgInfoConvertEnd, EventArgs.Empty);
            }
            else
            {
                // 書換失敗を表示
                messageChangeEvent(StickWriterVerUpResource.MsgInfoConvertError + "[" + res.ToString() + "]", EventArgs.Empty);

                // 書換結果（＝ControlTableBroken = 制御テーブルが壊れています）
                if (res == StickwriterResult.ControlTableBroken)
                {
                    // Modal: the method does not return until the user closes this dialog, which
                    // appears after the error line is shown.
                    MessageBox.Show(StickWriterVerUpResource.ControlTableBroken,
                                    StickWriterVerUpResource.MessageBoxTitleError,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);

                }
            }

            return res;
        }

    }

    /// <summary>
    /// ファームウェア書換クラス
    /// </summary>
    class StickWriterFWWrite
    {
        private event ProgressMessageChanged messageChangeEvent;    // 進行状況表示デリゲート

        /// <summary>
        /// FirmwareUpdate compares its argument with DEF_CONVERT_FILE only, so any other value, not
        /// just DEF_NEW_FIRM_FILE, selects the new firmware file and identifier.
        /// </summary>
        public byte DEF_CONVERT_FILE = 0x00;    // バージョンアップファーム
        public byte DEF_NEW_FIRM_FILE = 0x01;   // 新規ファーム
        
        /// <summary>
        /// ファームウェア書換クラス
        /// </summary>
        public StickWriterFWWrite()
        {
            // 進行状況表示デリゲートの追加
            messageChangeEvent += new ProgressMessageChanged(VerUpForm.Instance.VerUpProgressMessageChangeHandler);
        }

        /// <summary>
        /// ファームの作成
        /// </summary>
        /// <param name="by_update">ファームウェア種類</param>
        /// <returns>ファーム更新結果</returns>
        public StickwriterResult FirmwareUpdate(byte by_update)
        {
            // Stays OtherError unless the access call below assigns it; the generic catch reports
            // this value, so an exception thrown before that call reports OtherError.
            StickwriterResult Res = StickwriterResult.OtherError;

            // 新規ファーム識別文字
            byte[] newFirmIdent = { (byte)'T', (byte)'E', (byte)'S', (byte)'S', (byte)'E', (byte)'R', (byte)'A', 0xBF, (byte)'S', 0xDA };
            // バージョンアップファーム識別文字
            byte[] verUpIdent = { 0xA5, 0x59, 0xFF, 0x0F, 0x03, (byte)'A', (byte)'D', 0x81, (byte)'¾', (byte)'W' };
            // Set to one of the two identifiers above; each hex record is matched against it byte
            // by byte, starting at offset 112 of the record.
            byte[] Ident = null;

            // ファーム全体
            List<byte[]> firmwareBlocks = new List<byte[]>();
            // The resource text is appended with no separator added, so the path depends on the
            // working directory at the time of the call.
            String StrFile = Directory.GetCurrentDirectory();
            // Suffix added to the "Start" progress line so it shows which firmware kind is being
            // sent.
            String mess = "";
            // バージョンアップ時
            if (by_update == DEF_CONVERT_FILE)
            {
                mess = "(for version up)";
                StrFile += Properties.Resources.VER_UP_FIRM;
                Ident = verUpIdent;
            }
            else /* 新規起動 */
            {
                mess = "(new version)";
                StrFile += Properties.Resources.NEW_SW_FIRM;
                Ident = newFirmIdent;
            }
            
            // Each early return inside this block shows a dialog and a progress line before
            // returning OtherError.
            try
            {
                // ファイルを確認
                if (!File.Exists(StrFile))
                {
                    MessageBox.Show(StickWriterVerUpResource.FileNotFound,
                                    StickWriterVerUpResource.MessageBoxTitleError,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Question);

                    messageChangeEvent(StickWriterVerUpResource.ProgressFirmwareUpdate + " Error[FileNotFound]", EventArgs.Empty);

                    return StickwriterResult.OtherError;

                }

                // hexファイルを開く
                HexFile objHexFile = new HexFile(StrFile);

                // hexファイルチェック
                if (objHexFile.Analyze() == AnalyzeResults.Ok)
                {
                    // Offset inside a record's data where the 10-byte identifier must start.
                    byte byStartPosition = 112;
                    // ファームウェアを探す
                    foreach (HexData line in objHexFile.HexData)
                    {
                        // The length test runs first so that the indexed reads stay inside the
                        // record: data needs at least 112 + 10 = 122 bytes. Shorter or
                        // non-matching records are skipped.
                        if (line.Data.Length >= Ident.Length + byStartPosition &&
                            line.Data[byStartPosition] == Ident[0] && line.Data[byStartPosition + 1] == Ident[1] &&
                            line.Data[byStartPosition + 2] == Ident[2] && line.Data[byStartPosition + 3] == Ident[3] &&
                            line.Data[byStartPosition + 4] == Ident[4] && line.Data[byStartPosition + 5] == Ident[5] &&
                            line.Data[byStartPosition + 6] == Ident[6] && line.Data[byStartPosition + 7] == Ident[7] &&
                            line.Data[byStartPosition + 8] == Ident[8] && line.Data[byStartPosition + 9] == Ident[9])
                        {
                            int iii;
                            int iiii;
                            // Splits the whole matching record, including the bytes before the
                            // identifier. Example: 1300 bytes give blocks at 0, 512 and 1024, so
                            // three blocks, the last holding 276 data bytes.
                            for (iii = 0; iii < line.Data.Length; iii += 512)
                            {
                                byte[] oneblock = new byte[512];
                                // Only the final, short block is pre-filled. In the example, its
                                // 236 trailing bytes stay 0xFF after the copy.
                                if ((line.Data.Length - iii) < 512)
                                {
                                    for (iiii = 0; iiii < 512; iiii++)
                                    {
                                        oneblock[iiii] = 0xFF;
                                    }
                                }
                                // Copies min(remaining, 512) bytes, so full blocks are overwritten
                                // entirely and the short one keeps its 0xFF tail.
                                Array.Copy(line.Data, iii, oneblock, 0, (line.Data.Length - iii) < 512 ? (line.Data.Length - iii) : 512);
                                // Blocks are appended in record order; if several records match,
                                // their blocks follow one another in one list.
                                firmwareBlocks.Add(oneblock);
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(StickWriterVerUpResource.FirmUpdateFileCheckError,
                                    StickWriterVerUpResource.MessageBoxTitleError,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Question);

                    messageChangeEvent(StickWriterVerUpResource.ProgressFirmwareUpdate + " Error[FileTypeError]", EventArgs.Empty);

                    return StickwriterResult.OtherError;

                }
                // Zero blocks means the file parsed but no record carried the identifier; that is
                // reported as a file type error.
                if (0 < firmwareBlocks.Count)
                {
                    messageChangeEvent(StickWriterVerUpResource.ProgressFirmwareUpdate + " Start" + mess, EventArgs.Empty);
                    // The whole block list goes to the device in one call, and its result becomes
                    // the method's result.
                    StickWriterAccessResult AccessRes = StickwriterAccess.Instance.FirmWareVersionUp(firmwareBlocks);
                    Res = AccessRes.AccessStickWriterResult;
                    if (AccessRes.AccessStickWriterResult == StickwriterResult.NormalEnd)
                    {
                        messageChangeEvent(StickWriterVerUpResource.ProgressFirmwareUpdate + " Completion", EventArgs.Empty);
                    }
                    else
                    {
                        messageChangeEvent(StickWriterVerUpResource.ProgressFirmwareUpdate + " Error[" + AccessRes.AccessStickWriterResult + "]", EventArgs.Empty);
                    }
                }
                else
                {
                    MessageBox.Show(StickWriterVerUpResource.FirmUpdateFileCheckError,
                                    StickWriterVerUpResource.MessageBoxTitleError,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Question);

                    messageChangeEvent(StickWriterVerUpResource.ProgressFirmwareUpdate + " Error[FileTypeError]", EventArgs.Empty);

                    return StickwriterResult.OtherError;

                }
            }
            // ファイルがない場合
            catch (FileNotFoundException)
            {
                // Covers a FileNotFoundException raised after the existence check, while the hex
                // file is opened or analysed.
                messageChangeEvent(StickWriterVerUpResource.ProgressFirmwareUpdate + " Error[FileNotFound]", EventArgs.Empty);
            }
            catch
            {
                // Any other exception is swallowed here; the method still returns Res.
                messageChangeEvent(StickWriterVerUpResource.ProgressFirmwareUpdate + " Error[" + Res + "]", EventArgs.Empty);
            }

            return Res;
        }

        /// <summary>
        /// ファームの作成
        /// </summary>
        /// <returns>ファーム更新結果</returns>
        public StickwriterResult gangFirmwareUpdate()
        {
            // Same flow as FirmwareUpdate, but with one fixed identifier, the NEW_GANG_FIRM file,
            // the gang progress texts and GangFirmWareVersionUp.
            StickwriterResult Res = StickwriterResult.OtherError;

            // 新規ファーム識別文字
            byte[] Ident = { 0x54, 0x45, 0x53, 0x53, 0x45, 0x52, 0x41, 0xBF, 0x47, 0xDA };

            // ファーム全体
            List<byte[]> firmwareBlocks = new List<byte[]>();
            // Appended without a separator, as in FirmwareUpdate, so the working directory decides
            // where the file is looked for.
            String StrFile = Directory.GetCurrentDirectory();
            String mess = "";
            mess = "(new version)";
            StrFile += Properties.Resources.NEW_GANG_FIRM;
            try
            {
                // ファイルを確認
                if (!File.Exists(StrFile))
                {
                    MessageBox.Show(StickWriterVerUpResource.FileNotFound,
                                    StickWriterVerUpResource.MessageBoxTitleError,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Question);

                    messageChangeEvent(StickWriterVerUpResource.ProgressGangFirmwareUpdate + " Error[FileNotFound]", EventArgs.Empty);

                    return StickwriterResult.OtherError;

                }

                // hexファイルを開く
                HexFile objHexFile = new HexFile(StrFile);

                // hexファイルチェック
                if (objHexFile.Analyze() == AnalyzeResults.Ok)
                {
                    // Same identifier position and 122-byte minimum record length as in
                    // FirmwareUpdate.
                    byte byStartPosition = 112;
                    // ファームウェアを探す
                    foreach (HexData line in objHexFile.HexData)
                    {
                        if (line.Data.Length >= Ident.Length + byStartPosition &&
                            line.Data[byStartPosition] == Ident[0] && line.Data[byStartPosition + 1] == Ident[1] &&
                            line.Data[byStartPosition + 2] == Ident[2] && line.Data[byStartPosition + 3] == Ident[3] &&
                            line.Data[byStartPosition + 4] == Ident[4] && line.Data[byStartPosition + 5] == Ident[5] &&
                            line.Data[byStartPosition + 6] == Ident[6] && line.Data[byStartPosition + 7] == Ident[7] &&
                            line.Data[byStartPosition + 8] == Ident[8] && line.Data[byStartPosition + 9] == Ident[9])
                        {
                            int iii;
                            int iiii;
                            // Same 512-byte split with 0xFF padding of the last short block as in
                            // FirmwareUpdate.
                            for (iii = 0; iii < line.Data.Length; iii += 512)
                            {
                                byte[] oneblock = new byte[512];
                                if ((line.Data.Length - iii) < 512)
                                {
                                    for (iiii = 0; iiii < 512; iiii++)
                                    {
                                        oneblock[iiii] = 0xFF;
                                    }
                                }
                                Array.Copy(line.Data, iii, oneblock, 0, (line.Data.Length - iii) < 512 ? (line.Data.Length - iii) : 512);
                                firmwareBlocks.Add(oneblock);
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(StickWriterVerUpResource.FileNotFound,
                                    StickWriterVerUpResource.MessageBoxTitleError,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Question);

                    messageChangeEvent(StickWriterVerUpResource.ProgressGangFirmwareUpdate + " Error[FileNotFound]", EventArgs.Empty);

                    return StickwriterResult.OtherError;

                }
                if (0 < firmwareBlocks.Count)
                {
                    messageChangeEvent(StickWriterVerUpResource.ProgressGangFirmwareUpdate + " Start" + mess, EventArgs.Empty);
                    // Sends every collected block in one call; Res keeps OtherError only if this
                    // call is never reached.
                    StickWriterAccessResult AccessRes = StickwriterAccess.Instance.GangFirmWareVersionUp(firmwareBlocks);
                    Res = AccessRes.AccessStickWriterResult;
                    if (AccessRes.AccessStickWriterResult == StickwriterResult.NormalEnd)
                    {
                        messageChangeEvent(StickWriterVerUpResource.ProgressGangFirmwareUpdate + " Completion", EventArgs.Empty);
                    }
                    else
                    {
                        messageChangeEvent(StickWriterVerUpResource.ProgressGangFirmwareUpdate + " Error[" + AccessRes.AccessStickWriterResult + "]", EventArgs.Empty);
                    }
                }
                else
                {
                    MessageBox.Show(StickWriterVerUpResource.FirmUpdateFileCheckError,
                                    StickWriterVerUpResource.MessageBoxTitleError,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Question);

                    messageChangeEvent(StickWriterVerUpResource.ProgressGangFirmwareUpdate + " Error[FileTypeError]", EventArgs.Empty);

                    return StickwriterResult.OtherError;

                }
            }
            // ファイルがない場合
            catch (FileNotFoundException)
            {
                messageChangeEvent(StickWriterVerUpResource.ProgressGangFirmwareUpdate + " Error[FileNotFound]", EventArgs.Empty);
            }
            catch
            {
                messageChangeEvent(StickWriterVerUpResource.ProgressGangFirmwareUpdate + " Error[" + Res + "]", EventArgs.Empty);
            }

            // Returns the device result, or OtherError when an exception was caught before the
            // send.
            return Res;
        }
    }

    /// <summary>
    /// FTDI EEPROMパラメータ
    /// </summary>
    class FT_DEVICE_INFO_NODE
    {
        // ベンダーID
        private UInt16 eeVId;
        // プロダクトID
        private UInt16 eePId;
        // ベンダー名
        private String eeManufacturer;
        // 製品名
        private String eeDescription;
        // シリアル番号
        private String eeSerialNo;

        // ベンダー名文字列アドレス
        private UInt16 eeManAddr;
        // 製品名文字列アドレス
        private UInt16 eeDesAddr;
        // シリアル番号文字列アドレス
        private UInt16 eeSerAddr;
        // ベンダー名文字列長さ
        private UInt16 eeManLen;
        // 製品名文字列長さ
        private UInt16 eeDesLen;
        // シリアル番号文字列長さ
        private UInt16 eeSerLen;

        // コンフィグデータ
        private static Byte[] eedata;

        /// <summary>
        /// ベンダーID（EEPROMオフセット2）
        /// </summary>
        public UInt16 EEVId
        {
            get { return eeVId; }
            set { eeVId = value; }
        }

        /// <summary>
        /// プロダクトID（EEPROMオフセット4）
        /// </summary>
        public UInt16 EEPId
        {
            get { return eePId; }
            set { eePId = value; }
        }

        /// <summary>
        /// ベンダー名
        /// </summary>
        public String EEManufacturer
        {
            get { return eeManufacturer; }
            set { eeManufacturer = value; }
        }

        /// <summary>
        /// 製品名
        /// </summary>
        public String EEDescription
        {
            get { return eeDescription; }
            set { eeDescription = value; }
        }

        /// <summary>
        /// EEPROMのコンフィグデータ
        /// </summary>
        public static Byte[] EEData
        {
            // Static, so every instance shares one image: constructing another instance with data
            // replaces the buffer that GetEEPROMData of all instances edits.
            get { return eedata; }
            set { eedata = value; }
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public FT_DEVICE_INFO_NODE()
        {
        }

        /// <summary>
        /// パラメータ付きデフォルトコンストラクタ
        /// </summary>
        /// <param name="data">EEPROMデータ</param>
        public FT_DEVICE_INFO_NODE(Byte[] data)
        {
            // Parses first and then stores the same array as the shared image; GetEEPROMData later
            // writes into this array.
            ParseEEPROMtoStruct(data);
            EEData = data;
        }

        /// <summary>
        /// EEPROMからデータをＦＤＴＩ_DEVICE_INFO_NODEを構築する
        /// </summary>
        /// <param name="data">EEPROMデータ</param>
        /// <returns>処理結果</returns>
        public int ParseEEPROMtoStruct(Byte[] data)
        {
            // VID and PID are stored little-endian. For example, bytes 2..3 = 0x34 0x12 give
            // 0x1234.
            this.eeVId = (UInt16)((((UInt16)data[3]) << 8) + (UInt16)data[2]);
            this.eePId = (UInt16)((((UInt16)data[5]) << 8) + data[4]);
            // Each length byte counts the whole string descriptor, including its 2 header bytes
            // (length and type).
            this.eeManLen = (UInt16)data[15];
            this.eeDesLen = (UInt16)data[17];
            this.eeSerLen = (UInt16)data[19];
            // The manufacturer descriptor is taken to start at offset 20, so its text starts 2
            // bytes later. The pointer byte at offset 14 is not read.
            this.eeManAddr = (UInt16)(20 + 2);
            // Descriptors lie back to back. Example: data[15] = 18 puts the manufacturer
            // descriptor at 20..37, so the description text starts at 22 + 18 = 40.
            this.eeDesAddr = (UInt16)(20 + 2 + this.eeManLen);
            // Uses the full description length before the decrement below, which lands just past
            // the serial descriptor's 2 header bytes.
            this.eeSerAddr = (UInt16)(this.eeDesAddr + this.eeDesLen);
            // Drops the 2 header bytes, leaving the byte count of UTF-16 text. Example: 18 becomes
            // 16 bytes, which is 8 characters.
            this.eeManLen -= 2;
            this.eeDesLen -= 2;
            this.eeSerLen -= 2;
            // Encoding.Unicode is UTF-16 little-endian, two bytes per character here.
            this.eeManufacturer = System.Text.Encoding.Unicode.GetString(data, this.eeManAddr, this.eeManLen);
            this.eeDescription = System.Text.Encoding.Unicode.GetString(data, this.eeDesAddr, this.eeDesLen);
            this.eeSerialNo = System.Text.Encoding.Unicode.GetString(data, this.eeSerAddr, this.eeSerLen);
            return 0;
        }

        /// <summary>
        /// 今データからコンフィグデータを作る
        /// </summary>
        /// <returns>設定後のEEPROMデータ</returns>
        public Byte[] GetEEPROMData()
        {
            // This is the shared static array itself, not a copy, so the edits below change
            // EEData, and the returned array is that same buffer.
            Byte[] newData = eedata;
            newData[2] = (Byte)this.eeVId;
            newData[3] = (Byte)(this.eeVId >> 8);
            newData[4] = (Byte)this.eePId;
            newData[5] = (Byte)(this.eePId >> 8);
            // The serial number is written back as it was parsed, because nothing sets it between
            // parse and rebuild.
            Byte[] strMan = System.Text.Encoding.Unicode.GetBytes(this.eeManufacturer);
            Byte[] strDes = System.Text.Encoding.Unicode.GetBytes(this.eeDescription);
            Byte[] strSer = System.Text.Encoding.Unicode.GetBytes(this.eeSerialNo);
            // The descriptor length is text bytes plus the 2 header bytes, cast to a byte. For
            // example, "ABCD" gives 8 + 2 = 10.
            newData[15] = (Byte)(System.Text.Encoding.Unicode.GetBytes(this.eeManufacturer).Length + 2);
            newData[17] = (Byte)(System.Text.Encoding.Unicode.GetBytes(this.eeDescription).Length + 2);
            newData[19] = (Byte)(System.Text.Encoding.Unicode.GetBytes(this.eeSerialNo).Length + 2);
            Int32 addr = 0x14;// 20
            // The pointer byte holds the descriptor offset with bit 7 set: 20 | 0x80 = 0x94.
            newData[14] = (byte)(addr | 0x80);
            newData[addr] = newData[15];
            // 3 is the USB string descriptor type, written after the length byte of each
            // descriptor.
            newData[addr + 1] = 3;
            for (int i = 0; i < (newData[15] - 2); i++)
            {
                newData[i + addr + 2] = strMan[i];
            }
            // Moves past the manufacturer descriptor. With length 10, the description descriptor
            // starts at 30 and its pointer byte is 30 | 0x80 = 0x9E.
            addr += newData[15];
            newData[16] = (byte)(addr | 0x80);
            newData[addr] = newData[17];
            newData[addr + 1] = 3;
            for (int i = 0; i < (newData[17] - 2); i++)
            {
                newData[i + addr + 2] = strDes[i];
            }
            // The serial descriptor follows directly after the description, so a longer
            // manufacturer or description text moves it further along.
            addr += newData[17];
            newData[18] = (byte)(addr | 0x80);
            newData[addr] = newData[19];
            newData[addr + 1] = 3;
            for (int i = 0; i < (newData[19] - 2); i++)
            {
                newData[i + addr + 2] = strSer[i];
            }
            return newData;
        }
    }

    /// <summary>
    /// ID書込クラス
    /// </summary>
    class StickWriterIDChange
    {
        /// <summary>
        /// Subscribed in the constructor, like the other classes' events; IDChange reports its
        /// start, end and errors through it.
        /// </summary>
        private event ProgressMessageChanged messageChangeEvent;    // 進行状況表示デリゲート

        /// <summary>
        /// ID書込クラス
        /// </summary>
        public StickWriterIDChange()
        {
            // 進行状況表示デリゲートの追加
            messageChangeEvent += new ProgressMessageChanged(VerUpForm.Instance.VerUpProgressMessageChangeHandler);
        }

        /// <summary>
        /// ID書換処理
        /// </summary>
        /// <returns>書込結果</returns>
        public Boolean IDChange()
        {
            // Stays false if every write attempt fails; otherwise holds the result of the
            // successful write.
            Boolean res = false;

            // 書込開始
            messageChangeEvent(StickWriterVerUpResource.StickWriteInfoChgStart, EventArgs.Empty);

            // EEPROMデータ読み込み
            Byte[] readdata = null;
            EepromAccess objEepromAccess = new EepromAccess();
            // Counts failed reads; the loop gives up once the count passes 3.
            Int32 k = 0;
            // Up to four reads: after the 1st, 2nd and 3rd failures it waits one second; after the
            // 4th it returns false without writing.
            while (true)
            {
                readdata = objEepromAccess.e2pInfoRead();
                // 読み込みOK
                if (readdata != null)
                {
                    break;
                }
                k += 1;
                // 4回失敗した場合
                if (k > 3)
                {
                    // 書込異常
                    messageChangeEvent(StickWriterVerUpResource.StickWriteInfoChgError + "[ReadError]", EventArgs.Empty);
                    return false;
                }
                // Wait before the next read; none follows the fourth failure, because the method
                // returns first.
                System.Threading.Thread.Sleep(1000);
            }

            // FTDI_DEVICE_INFO_NODE構築
            FT_DEVICE_INFO_NODE objInfoNode = new FT_DEVICE_INFO_NODE(readdata);
            // Convert.ToUInt16 parses the resource text as decimal and throws if it is not a
            // decimal number in the 0..65535 range.
            objInfoNode.EEVId    = Convert.ToUInt16(Properties.Resources.FTDI_VID);         // ベンダーID変更
            objInfoNode.EEPId    = Convert.ToUInt16(Properties.Resources.FTDI_PID);         // プロダクトID変更
            objInfoNode.EEManufacturer = Properties.Resources.SOLDEVAN_MANUFACTURE;          // ベンダー名変更
            objInfoNode.EEDescription  = Properties.Resources.SOLDEVAN_DESCRIPTION;          // 製品名変更
            // Rebuilds the shared image with the new IDs and strings; this is the buffer written
            // below.
            readdata = objInfoNode.GetEEPROMData();

            // 書き込みを繰り返す
            for (int j = 0; j < 3; j++)
            {
                // EEPROM書き込み
                res = objEepromAccess.e2pInfoWrite(readdata);
                // 成立
                if (res == true)
                {
                    // 書込終了
                    messageChangeEvent(StickWriterVerUpResource.StickWriteInfoChgEnd, EventArgs.Empty);
                    // The first successful write ends the loop; up to three writes are tried, with
                    // no wait between them.
                    break;
                }
                // 第三回目は該当
                else if (j >= 2)
                {
                    // 書込異常
                    messageChangeEvent(StickWriterVerUpResource.StickWriteInfoChgError + "[WriteError]", EventArgs.Empty);
                    // Third failure: reports WriteError and returns false.
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// EEPROMからVID/PID取得
        /// </summary>
        /// <param name="pid_out">PID</param>
        /// <param name="vid_out">VID</param>
        /// <returns>読込み結果</returns>
        public Boolean IDRead(ref UInt16 pid_out, ref UInt16 vid_out)
        {
            Byte[] readdata = null;
            // EEPROMデータ読み込み
            EepromAccess objEepromAccess = new EepromAccess();
            // Up to five reads, with a 500 ms wait after each failure, the last one included.
            for (int i = 0; i < 5; i++)
            {
                readdata = objEepromAccess.e2pInfoRead();
                // 読み込みOK
                if (readdata != null)
                {
                    break;
                }
                System.Threading.Thread.Sleep(500);
            }
            // All five reads failed; the ref outputs keep the values the caller passed in.
            if (readdata == null)
            {
                return false;
            }
            // Building a node with this data replaces the shared static image as well.
            FT_DEVICE_INFO_NODE objInfoNode = new FT_DEVICE_INFO_NODE(readdata);
            pid_out = objInfoNode.EEPId;
            vid_out = objInfoNode.EEVId;

            return true;
        }

        /// <summary>
        /// FTDI初期値のIDか、書換済みのIDか
        /// </summary>
        /// <param name="pid_in">PID</param>
        /// <param name="vid_in">VID</param>
        /// <returns>FTDI初期値ならfalse</returns>
        public Boolean IDNewOld(UInt16 pid_in, UInt16 vid_in)
        {
            // Returns false only when both IDs equal the values IDChange writes; if either one
            // differs, it returns true.
            if ((pid_in == Convert.ToUInt16(Properties.Resources.FTDI_PID)) &&
                (vid_in == Convert.ToUInt16(Properties.Resources.FTDI_VID)))
            {
                return false;
            }
            return true;
        }
    }
}
