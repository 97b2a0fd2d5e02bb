/*
 * Parses a Renesas standard-serial parameter image held in a byte array into typed settings, and
 * exposes them through the overridden PRMFileRenesas properties. The public constructor allocates
 * the mode, erase-ID, signature and parameter-block arrays and then runs AnalyzedData.
 * AnalyzedData calls the base parse and then five private analyzers in turn; each analyzer reads
 * fixed offsets defined on PRMFileRenesas and writes into the inherited fields. The clock,
 * multiplier and wait properties are not parsed here and report fixed zero, null or NotSupport
 * values. When parsing fails, any exception other than a plain Exception or SystemException is
 * rethrown as an ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GarriNix.StickGangWriter.Setup.enumType;

namespace GarriNix.StickGangWriter.Setup.Renesas
{
    /// <summary>
    /// 標準パラメータ
    /// </summary>
    class PRMFileStandardSerial : PRMFileRenesas
    {
        #region プロパティ

        #region PrmFileInfo
        /// <summary>
        /// Returns the version read by analyzeParameterInformation. The setter overwrites that
        /// parsed value with no range check, and a later call to AnalyzedData replaces it again.
        /// </summary>
        public override ushort PFVer
        {
            get
            {
                return pFVer;
            }
            set
            {
                pFVer = value;
            }
        }

        /// <summary>
        /// Holds the CRC word exactly as read from the data; nothing in this class recomputes it or
        /// compares it against the contents.
        /// </summary>
        public override uint PCRC
        {
            get
            {
                return pCrc;
            }
            set
            {
                pCrc = value;
            }
        }

        public override uint PNo
        {
            get
            {
                return pNo;
            }
            set
            {
                pNo = value;
            }
        }

        public override ushort PVer
        {
            get
            {
                return pVer;
            }
            set
            {
                pVer = value;
            }
        }

        /// <summary>
        /// Holds the name decoded up to its first zero byte. An assigned string is stored as given,
        /// null included.
        /// </summary>
        public override string PFName
        {
            get
            {
                return pfName;
            }
            set
            {
                pfName = value;
            }
        }
        #endregion

        #region CommunicationDataRenesas

        /// <summary>
        /// [PrmFileInfo]通信モードサポート状態
        /// </summary>
        public override FunctionSupportState[] Mode
        {
            // Returns the array allocated in the constructor itself, not a copy, so a caller that
            // changes an element changes the state this object reports.
            get
            {
                return mode;
            }
            set
            {
                mode = value;
            }
        }

        /// <summary>
        /// [PrmFileInfo]VST通信サポート状態
        /// </summary>
        public override FunctionSupportState VST
        {
            get
            {
                // Comes from the single byte at INDEX_VST, cast to the enum in the same way as the
                // mode bytes.
                return vst;
            }
            set
            {
                vst = value;
            }
        }

        /// <summary>
        /// [PrmFileInfo]パラメータアップロード機能サポート状態
        /// </summary>
        public override FunctionSupportState LockB
        {
            get
            {
                // Fixed for this format: the getter always answers NotSupport, and the empty
                // setter discards any assigned value.
                return FunctionSupportState.NotSupport;
            }
            set
            {
            }
        }

        /// <summary>
        /// [PrmFileInfo]IDサポート状態
        /// </summary>
        public override FunctionSupportState ID
        {
            get
            {
                // Gives the same fixed NotSupport answer as LockB, and assignments are ignored.
                return FunctionSupportState.NotSupport;
            }
            set
            {
            }
        }

        /// <summary>
        /// [PrmFileInfo]ModeG設定サポート状態
        /// </summary>
        public override FunctionSupportState ModeG
        {
            get
            {
                // Also fixed at NotSupport, with the setter discarding input.
                return FunctionSupportState.NotSupport;
            }
            set
            {
            }
        }
        #endregion

        #region GlobalParameterRenesas
        /// <summary>
        /// [CommunicationData]VDD最大電圧値
        /// </summary>
        public override byte VddMax
        {
            get
            {
                // Filled from the first byte of the global block, at INDEX_GLOBAL_BASE with no
                // added offset, while the other global fields add their own offsets to that base.
                return vddMax;
            }
            set
            {
                vddMax = value;
            }
        }

        /// <summary>
        /// [CommunicationData]VDD最小電圧値
        /// </summary>
        public override byte VddMin
        {
            get
            {
                return vddMin;
            }
            set
            {
                vddMin = value;
            }
        }

        /// <summary>
        /// [CommunicationData]VDD初期電圧値
        /// </summary>
        public override byte VddDef
        {
            get
            {
                return vddDef;
            }
            set
            {
                vddDef = value;
            }
        }

        /// <summary>
        /// [CommunicationData]COM初期ポート設定値
        /// </summary>
        public override byte ComDef
        {
            get
            {
                return comDef;
            }
            set
            {
                comDef = value;
            }
        }

        /// <summary>
        /// [CommunicationData]BPS初期通信ボーレート値
        /// </summary>
        public override UInt32 BpsDef
        {
            get
            {
                // The four bytes are decoded by BitConverter in the machine's byte order, as
                // reported by BitConverter.IsLittleEndian.
                return bpsDef;
            }
            set
            {
                bpsDef = value;
            }
        }

        /// <summary>
        /// [CommunicationData]CLOCK初期クロック値
        /// </summary>
        public override ushort ClkDef
        {
            get
            {
                // The clock value is not read from the data. The getter reports 0 and the setter
                // drops any value, so code that stores a clock here reads back 0.
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// [CommunicationData]逓倍率データ数
        /// </summary>
        public override byte MulNum
        {
            get
            {
                // The multiplier count is also fixed at 0, which is consistent with Mul1 and Mul2
                // below returning null.
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// [CommunicationData]逓倍率1初期逓倍率基本データ
        /// </summary>
        public override byte Mul1Def
        {
            get
            {
                // Get-only and constant 0. No bytes of the parameter data feed this getter or any
                // of the other clock, wait and multiplier getters down to Mul2.
                return 0;
            }
        }

        /// <summary>
        /// [CommunicationData]逓倍率2初期逓倍率拡張データ
        /// </summary>
        public override byte Mul2Def
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// [CommunicationData]WSIZE初期:最大ウェイト数
        /// </summary>
        public override ushort WSize
        {
            get 
            {
                return 0;
            }
        }

        /// <summary>
        /// CommunicationDataのCLOCKの最小値
        /// </summary>
        public override ushort CclkMin
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// CommunicationDataのCLOCKの最大値
        /// </summary>
        public override ushort CclkMax
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// CommunicationDataのPCLKの最小値
        /// </summary>
        public override ushort PclkMin
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// CommunicationDataのPCLKの最大値
        /// </summary>
        public override ushort PclkMax
        {
            get
            {
                return 0;
            }
        }

        //[SCLK　初期システムクロック値] ユニーク動作時のシステムクロック値
        public override uint SclkDef
        {
            get
            {
                return 0;
            }
        }

        //[逓倍率1データ] マスター逓倍率データ
        public override byte[] Mul1
        {
            get
            {
                // Returns null rather than an empty array, so a caller must test for null before
                // reading a length.
                return null;
            }
        }

        //[逓倍率2データ] スレーブ逓倍率データ
        public override byte[] Mul2
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region GlobalParameterPSTX
        /// <summary>
        /// [CommunicationData]チップ全消去ID
        /// </summary>
        public override byte[] AllEraseId
        {
            get
            {
                // Returns the buffer filled by analyzeGlobalParameter. Assigning a new array
                // replaces that buffer, and a later AnalyzedData copies as many bytes as the
                // assigned array holds. Assigning null makes that later parse fail, and it fails
                // as an ArgumentException.
                return alleId;
            }
            set
            {
                alleId = value;
            }
        }
        #endregion


        public override SignatureRenesas[] Signature
        {
            // Each entry is a fresh SignatureRenesas created by analyzeSignatureSetting, and the
            // array itself is returned directly.
            get { return signature; }
        }

        public override uint[] ParameterBlockTwm
        {
            // Holds the TWM values in data order, one for each four-byte slot at the start of the
            // parameter block.
            get { return twm; }
        }

        public override uint[] ParameterBlockTwu
        {
            get { return twu; }
        }

		public override bool IsCrcError
		{
			get	{ throw new Exception("The method or operation is not implemented."); }
		}

        #endregion

        /// <summary>
        /// 標準パラメータ情報のコンストラクタ
        /// </summary>
        /// <remarks>
        /// 動的にオブジェクトを作成しないようprotected属性を設定する
        /// </remarks>
        protected PRMFileStandardSerial()
        { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parameterData">
        /// 標準パラメータ解析情報
        /// </param>
        public PRMFileStandardSerial(byte[] parameterData)
        {
            // The arrays must exist before AnalyzedData runs, because every analyzer writes into
            // them by index. Without them the first write raises NullReferenceException, and the
            // catch blocks wrap it as an ArgumentException because its exact type is not
            // SystemException.
            mode = new FunctionSupportState[COMMUNICATIONMODE_COUNT];
            for (int i = 0; i < COMMUNICATIONMODE_COUNT; i++)
            {
                // Entries start as NotSupport. When parsing succeeds,
                // analyzeCommunicationDataParameter overwrites every one of the
                // COMMUNICATIONMODE_COUNT entries.
                mode[i] = FunctionSupportState.NotSupport;
            }
            alleId = new byte[ALLEID_LENGTH];
            signature = new SignatureRenesas[NUMBER_OF_SIGNATURE_SETTING];
            twm = new uint[PARAMETER_BLOCK_TWM_COUNT];
            twu = new uint[PARAMETER_BLOCK_TWU_COUNT];

            // This is a virtual call made through this, so if a derived class overrides
            // AnalyzedData, that override runs here before the derived constructor's own body.
            this.AnalyzedData(parameterData);
        }

        public override void AnalyzedData(byte[] parameterData)
        {
            // The base parse runs first, then the five sections. Each analyzer reads absolute
            // offsets on its own and none uses another's result, so reordering them would change
            // only which section's failure surfaces first.
            base.AnalyzedData(parameterData);

            analyzeParameterInformation(parameterData);
            analyzeCommunicationDataParameter(parameterData);
            analyzeGlobalParameter(parameterData);
            analyzeSignatureSetting(parameterData);
            analyzeParameterBlockSetting(parameterData);
        }

        public override string GetDeviceName(byte sigNo)
        {
            // sigNo is a byte, so it is never negative. A value of NUMBER_OF_SIGNATURE_SETTING or
            // more throws IndexOutOfRangeException.
            return signature[sigNo].DeviceName;
        }

        /// <summary>
        /// メーカ識別子を変換しません。
        /// </summary>
        /// <returns>
        /// R8C
        /// </returns>
        internal override ManufactureType GetManufactureType()
        {
            // The manufacturer is fixed by this class and is not read from the parameter data.
            return ManufactureType.RenesasR8C;
        }

        /// <summary>
        /// パラメータファイル情報の解析結果を返却します。
        /// </summary>
        /// <param name="paramData">パラメータデータ</param>
        private void analyzeParameterInformation(byte[] paramData)
        {
            // A null array or a read past its end raises ArgumentNullException or
            // ArgumentOutOfRangeException from BitConverter, or IndexOutOfRangeException from
            // indexing. The catch below wraps each of these.
            try
            {
                //パラメータファイルバージョン [2bytes]
                pFVer = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_PFVer);
                //パラメータCRC [4bytes]
                pCrc = BitConverter.ToUInt32(paramData, PRMFileRenesas.INDEX_PCRC);
                //パラメータNo. [4bytes]
                pNo = BitConverter.ToUInt32(paramData, PRMFileRenesas.INDEX_PNO);
                //パラメータ Version [2bytes]
                pVer = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_PVER);

                //パラメータファイル名称 [32 characters]
				List<byte> strPfName = new List<byte>();
                // Copies at most PFNAME_LENGTH bytes and stops at the first zero byte. For
                // example, the bytes 0x41 0x42 0x00 0x43 give "AB", and the byte after the zero is
                // ignored. A name that fills every byte needs no terminator.
                for (int i = 0; i < PRMFileRenesas.PFNAME_LENGTH; i++)
                {
					if (paramData[PRMFileRenesas.INDEX_PFNAME + i] == 0)
					{
						break;
					}
					else
					{
						strPfName.Add(paramData[PRMFileRenesas.INDEX_PFNAME + i]);
					}
                }
                // ASCII decoding replaces any byte above 0x7F with '?' rather than failing.
                pfName = ASCIIEncoding.ASCII.GetString(strPfName.ToArray());
            }
            catch (Exception e)
            {
                // The test compares exact runtime types, so only an exception whose type is
                // precisely Exception or SystemException is rethrown unchanged. Derived types such
                // as IndexOutOfRangeException or ArgumentOutOfRangeException become the inner
                // exception of a new ArgumentException. Every analyzer below uses the same
                // pattern.
                if ((e.GetType() == typeof(System.Exception))
                || (e.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }
                else
                {
                    // The original exception is kept as InnerException, and the parameter name
                    // reported is "settingData".
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// 通信データパラメータ解析結果を返却します。
        /// </summary>
        /// <param name="paramData">パラメータデータ</param>
        private void analyzeCommunicationDataParameter(byte[] paramData)
        {
            try
            {
                //通信モードサポート状態[1バイト]
                for (int i = 0; i < PRMFileRenesas.COMMUNICATIONMODE_COUNT; i++)
                {
                    // Each mode byte is cast straight to FunctionSupportState without validation,
                    // so a byte with no named member still becomes a value of that enum.
                    mode[i] = (FunctionSupportState)paramData[PRMFileRenesas.INDEX_COMMUNICATION_MODE + i];
                }

                //VST通信サポート状態[1バイト]
                vst = (FunctionSupportState)paramData[PRMFileRenesas.INDEX_VST];
            }
            catch (Exception e)
            {
                if ((e.GetType() == typeof(System.Exception))
                || (e.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// グローバルパラメータ解析結果を返却します。
        /// </summary>
        /// <param name="paramData">パラメータデータ</param>
        private void analyzeGlobalParameter(byte[] paramData)
        {
            // Gives the erase ID's position relative to INDEX_GLOBAL_BASE, counted the same way as
            // the other global fields, so the ID is read from INDEX_GLOBAL_BASE + 48 onward.
            const int INDEX_RESERVED = 48;
            // Array.Copy throws ArgumentException when fewer than alleId.Length bytes remain after
            // the erase ID offset. That exact type is neither Exception nor SystemException, so it
            // is wrapped like the other failures.
            try
            {
                //VDD最大電圧値[1バイト]
                vddMax = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE];
                //VDD最小電圧値[1バイト]
                vddMin = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_VDDMIN];
                //VDD初期電圧値[1バイト]
                vddDef = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_VDDDEF];
                //COM初期ポート値[1バイト]
                comDef = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_COMDEF];
                //BPS初期通信ボーレート値[4バイト]
                bpsDef = BitConverter.ToUInt32(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_BPSDEF);
                //チップ全消去ID [32バイト]
                Array.Copy(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + INDEX_RESERVED, alleId, 0, alleId.Length);
            }
            catch (Exception e)
            {
                if ((e.GetType() == typeof(System.Exception))
                || (e.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// シグネチャ設定解析結果を返却します。
        /// </summary>
        /// <param name="paramData">パラメータデータ</param>
        private void analyzeSignatureSetting(byte[] paramData)
        {
            try
            {
                //シグネチャ設定情報分繰り返し
                for (int i = 0; i < PRMFileRenesas.NUMBER_OF_SIGNATURE_SETTING; i++)
                {
                    // A new SignatureRenesas replaces each slot, so objects handed out by an
                    // earlier read of Signature are not updated by a later parse.
                    signature[i] = new SignatureRenesas();
                    // Records lie back to back, and record i starts i × SIGNATURE_SETTING_SIZE
                    // bytes past INDEX_SIGNATURE_BASE. For example, record 2 starts at
                    // INDEX_SIGNATURE_BASE + 2 × SIGNATURE_SETTING_SIZE, and every field offset
                    // below is added to that start.
                    int baseIndex = PRMFileRenesas.INDEX_SIGNATURE_BASE + i * PRMFileRenesas.SIGNATURE_SETTING_SIZE;

                    //対象MCUの型名
					List<byte> strDeviceName = new List<byte>();
                    // The device name follows the same zero-terminated rule as the file name and
                    // is limited to DEVNAME_LENGTH bytes from the record start.
                    for (int j = 0; j < PRMFileRenesas.DEVNAME_LENGTH; j++)
                    {
						if (paramData[baseIndex + j] == 0)
						{
							break;
						}
						else
						{
							strDeviceName.Add(paramData[baseIndex + j]);
						}
                    }
					signature[i].DeviceName = ASCIIEncoding.ASCII.GetString(strDeviceName.ToArray());
					
                    //PMEMSIZE
                    signature[i].PMEMSIZE = BitConverter.ToUInt32(paramData, baseIndex + PRMFileRenesas.INDEX_PMEMSIZE);
                    //PSADD
                    signature[i].PSADD = BitConverter.ToUInt32(paramData, baseIndex + PRMFileRenesas.INDEX_PSADD);
                    //PEADD
                    signature[i].PEADD = BitConverter.ToUInt32(paramData, baseIndex + PRMFileRenesas.INDEX_PEADD);
                    //DMEMSIZE
                    signature[i].DMEMSIZE = BitConverter.ToUInt32(paramData, baseIndex + PRMFileRenesas.INDEX_DMEMSIZE);
                    //DSADD
                    signature[i].DSADD = BitConverter.ToUInt32(paramData, baseIndex + PRMFileRenesas.INDEX_DSADD);
                    //DEADD
                    signature[i].DEADD = BitConverter.ToUInt32(paramData, baseIndex + PRMFileRenesas.INDEX_DEADD);
                    //UMEMSIZE
                    signature[i].UMEMSIZE = BitConverter.ToUInt32(paramData, baseIndex + PRMFileRenesas.INDEX_UMEMSIZE);
                    //USADD
                    signature[i].USADD = BitConverter.ToUInt32(paramData, baseIndex + PRMFileRenesas.INDEX_USADD);
                    //UEADD
                    signature[i].UEADD = BitConverter.ToUInt32(paramData, baseIndex + PRMFileRenesas.INDEX_UEADD);
                    //IDADD
                    signature[i].IDADD = BitConverter.ToUInt32(paramData, baseIndex + PRMFileRenesas.INDEX_IDADD);
                    //PSB
                    signature[i].PSB = paramData[baseIndex + PRMFileRenesas.INDEX_PSB];
                    //PEB
                    signature[i].PEB = paramData[baseIndex + PRMFileRenesas.INDEX_PEB];
                    //DSB
                    signature[i].DSB = paramData[baseIndex + PRMFileRenesas.INDEX_DSB];
                    //DEB
                    signature[i].DEB = paramData[baseIndex + PRMFileRenesas.INDEX_DEB];
                    //USB
                    signature[i].USB = paramData[baseIndex + PRMFileRenesas.INDEX_USB];
                    //UEB
                    signature[i].UEB = paramData[baseIndex + PRMFileRenesas.INDEX_UEB];
                    //BATN
                    signature[i].BATN = paramData[baseIndex + PRMFileRenesas.INDEX_BATN];
                    //Device Code
                    signature[i].DevCode = BitConverter.ToUInt32(paramData, baseIndex + PRMFileRenesas.INDEX_DEVCODE);
                }
            }
            catch (Exception e)
            {
                if ((e.GetType() == typeof(System.Exception))
                || (e.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        /// <summary>
        /// パラメータブロック設定解析結果を返却します。
        /// </summary>
        /// <param name="paramData">パラメータデータ</param>
        private void analyzeParameterBlockSetting(byte[] paramData)
        {
            try
            {
                //TWM
                for (int i = 0; i < PRMFileRenesas.PARAMETER_BLOCK_TWM_COUNT; i++)
                {
                    // TWM words are consecutive four-byte values starting at
                    // INDEX_PARAMETER_BLOCK. For example, i = 3 reads bytes INDEX_PARAMETER_BLOCK
                    // + 12 through + 15.
                    twm[i] = BitConverter.ToUInt32(paramData, INDEX_PARAMETER_BLOCK + 4 * i);
                }
                //TWU
                for (int i = 0; i < PRMFileRenesas.PARAMETER_BLOCK_TWU_COUNT; i++)
                {
                    // TWU words start INDEX_TWU bytes into the parameter block and use the same
                    // four-byte stride. For example, i = 1 reads from INDEX_PARAMETER_BLOCK +
                    // INDEX_TWU + 4.
                    twu[i] = BitConverter.ToUInt32(paramData, INDEX_PARAMETER_BLOCK + INDEX_TWU + 4 * i);
                }
            }
            catch (Exception e)
            {
                if ((e.GetType() == typeof(System.Exception))
                || (e.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", e);
                }
            }
        }

        internal override uint[] GetSBlockAddr(int index)
        {
            return null;
        }

        internal override uint[] GetEBlockAddr(int index)
        {
            return null;
        }
    }
}
