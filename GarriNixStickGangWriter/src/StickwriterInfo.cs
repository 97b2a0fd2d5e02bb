/*
 * Holds one process-wide snapshot of the gang writer and its up to eight stick-writer slots:
 * firmware and build versions, which slots count as connected, per-slot device codes, the
 * setting-file number and the registered parameter-file list. Other code fills it through the Set
 * methods and the reload calls. It then asks questions of it, such as whether versions agree,
 * whether device kinds are mixed, or how a new parameter number would be registered.
 * SetSWFirmVersion decides which slots count as connected, and the version checks consult only
 * those slots. Parameter answers read the dictionary most recently loaded from the writer.
 */
using System;
using System.Collections.Generic;
using System.Text;

using GarriNix.StickGangWriter.HexFileManagement;
using GarriNix.StickGangWriter.StickWriterAccess;

namespace GarriNix.StickGangWriter
{
    /// <summary>
    /// スティックライタ情報保持クラス
    /// </summary>
    public class StickwriterInfo
    {
        public const int SETTINGFILE_NO_MAX = 8;  // 設定ファイルNo最大数
        /// <summary>
        /// Sets the size of every per-slot array and the bound of the slot loops below.
        /// </summary>
        public const int STICKWRITER_MAX_NUM = 8;

        /// <summary>
        /// Slot indexes run 0 to 7, and larger indexes throw IndexOutOfRangeException. Both
        /// setting-file fields start at 0xFF, the value the setting-file properties treat as unset.
        /// Devices starts zero-filled.
        /// </summary>
        private StickwriterInfo()
        {
            defaultSetFileNo = 0xFF;
            setFileBaseNumber = defaultSetFileNo;
            swFwVer = new FirmVersion[STICKWRITER_MAX_NUM];
            swFwBuildVer = new ushort[STICKWRITER_MAX_NUM];
            swConnect = new bool[STICKWRITER_MAX_NUM];
            Devices = new byte[STICKWRITER_MAX_NUM];
        }

        #region シングルトン生成
        private static StickwriterInfo instance;
        /// <summary>
        /// Created on first access; every later access returns that same instance.
        /// </summary>
        public static StickwriterInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new StickwriterInfo();
                }
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// ゲータイト使用デバイス
        /// </summary>
        public Devices Device { get; set; }
        ///<summary>
        /// 接続スロットのターゲットデバイス
        ///</summary>
        public byte[] Devices{ get; set; }

        #region ゲータイトファームバージョン
        /// <summary>ゲータイトファームバージョン情報</summary>
        private FirmVersion gangFwVer;
        /// <summary>
        /// ゲータイトファームバージョンを取得します
        /// </summary>
        public String GangFwVersion
        {
            get
            {
                // The text comes from FirmVersion.ToString on the value stored by
                // SetGangFirmVersion.
                return gangFwVer.ToString();
            }
        }
        /// <summary>ゲータイトビルドバージョン情報</summary>
        private ushort gangFwBuildVer;
        /// <summary>
        /// ゲータイトビルドバージョンを取得します
        /// </summary>
        public ushort GangFwBuildVersion
        {
            get
            {
                return gangFwBuildVer;
            }
            set
            {
                gangFwBuildVer = value;
            }
        }
        #endregion

        #region 設定ファイルNo関連
        // "実機>設定"で定義している設定ファイルの情報
        private byte defaultSetFileNo;
        // MCU変更で検出した設定ファイルNoを保持
        private byte setFileBaseNumber;

        /// <summary>
        ///  設定ファイルNoの基準値取得/設定
        /// </summary>
        public byte DefaultSetFileNo
        {
            get
            {
                return this.defaultSetFileNo;
            }
            set
            {
                // Clearing a set number back to 0xFF first copies the old number into
                // setFileBaseNumber, so SettingFileBaseNumber keeps returning it. For example,
                // setting 3 and then 0xFF leaves the base at 3. Setting 0xFF when it is already
                // 0xFF changes nothing.
                if (this.defaultSetFileNo != 0xFF && value == 0xFF)
                {
                    this.setFileBaseNumber = defaultSetFileNo;
                }
                this.defaultSetFileNo = value;
            }
        }
        /// <summary>
        /// 設定ファイルNoの基準値を返す(ファイル名の転写で使われる･･･”.STG”ライタ専用に)
        /// </summary>
        public byte SettingFileBaseNumber
        {
            get
            {
                byte baseValue = setFileBaseNumber;
                // A current DefaultSetFileNo wins. Only while it is 0xFF does the remembered base
                // apply, and that base is itself 0xFF until one has been saved.
                if (this.defaultSetFileNo != 0xFF)
                {
                    baseValue = this.defaultSetFileNo;
                }
                return baseValue;
            }
        }
        #endregion

        #region ロータリースイッチ情報関連
        private byte rotarySwNo;
        public byte RotarySwNo
        {
            get
            {   return rotarySwNo;  }
            set
            {   this.rotarySwNo = value;    }
        }
        #endregion

        #region スティックファームバージョン
        /// <summary>ファームバージョン情報</summary>
        FirmVersion[] swFwVer;
        /// <summary>
        /// フィームバージョン情報を取得します
        /// </summary>
        public FirmVersion[] SwFwVer
        {
            get
            {
                return swFwVer;
            }
        }
        /// <summary>ビルドバージョン情報</summary>
        ushort[] swFwBuildVer;
        /// <summary>
        /// ビルドバージョン情報を取得します
        /// </summary>
        public ushort[] SwFwBuildVer
        {
            get
            {
                return swFwBuildVer;
            }
        }
        /// <summary>スロット毎の接続情報</summary>
        private bool[] swConnect;
        #endregion

        #region 登録済みレシピファイル情報
        /// <summary>ライタにハードウェア的に登録可能なPrmファイル数</summary>
        private int prmRegistered;
        /// <summary>ライタにハードウェア的に登録されているPrmファイル数</summary>
        public int RegisteredParameterFileNo
        {
            set
            {   this.prmRegistered = value; }
            get
            {   return this.prmRegistered;  }
        }

        /// <summary>ライタに登録されているPrmファイルのファイル名リスト</summary>
        private Dictionary<uint, string> prmFileNameList;
        public System.Collections.ObjectModel.ReadOnlyCollection<KeyValuePair<uint, string>> PrmFileNameList
        {
            get
            {
                // Each read creates an empty dictionary if none is loaded. It then copies the
                // pairs into a new list, so the caller gets a snapshot that later reloads do not
                // change.
                if (null == this.prmFileNameList)
                {   this.prmFileNameList = new Dictionary<uint, string>();   }
                // 読取り専用のリストを作る
                List<KeyValuePair<uint, string>> lst =
                    new List<KeyValuePair<uint, string>>();
                foreach (KeyValuePair<uint, string> item in this.prmFileNameList)
                {
                    lst.Add(item);
                }
                return new System.Collections.ObjectModel.ReadOnlyCollection<KeyValuePair<uint, string>>(lst);
            }
        }

        private GarriNix.StickGangWriter.Setup.StandAloneModeType standaloneCommand;
        public GarriNix.StickGangWriter.Setup.StandAloneModeType StandAlone
        {
            get
            {
                return standaloneCommand;
            }
            set
            {
                // Values not defined in StandAloneModeType are dropped without notice, leaving the
                // previous mode in place.
                if (Enum.IsDefined(typeof(GarriNix.StickGangWriter.Setup.StandAloneModeType), value))
                {
                    standaloneCommand = value;
                }
            }
        }
        #endregion

        #region RL78 Pno Table
        /// <summary>
        /// RL78デバイスのPno(開始番号、終了番号)テーブル
        /// </summary>
        public static readonly ushort[,] RL78_PNO_TABLE = new ushort[,]
        {
			//Pno(開始番号,終了番号)
			{  8292,  8341},   //ファミリ1-グループ1
			{  8342,  8391},   //ファミリ1-グループ2
			{  8392,  8441},   //ファミリ1-グループ3
			{  8442,  8491},   //ファミリ1-グループ4
			{  8492,  8541},   //ファミリ1-グループ5
			{  8542,  8591},   //ファミリ1-グループ6
			{  8592,  8641},   //ファミリ1-グループ7
			{  8642,  8691},   //ファミリ1-グループ8

			{  8692,  8741},   //ファミリ2-グループ1
			{  8742,  8791},   //ファミリ2-グループ2
			{  8792,  8841},   //ファミリ2-グループ3
			{  8842,  8891},   //ファミリ2-グループ4
			{  8892,  8941},   //ファミリ2-グループ5
			{  8942,  8991},   //ファミリ2-グループ6
			{  8992,  9041},   //ファミリ2-グループ7
			{  9042,  9091},   //ファミリ2-グループ8
			{  9092,  9141},   //ファミリ2-グループ9
			{  9142,  9191},   //ファミリ2-グループ10
        };

        /// <summary>
        /// RL78ファミリ数
        /// </summary>
        public const int RL78_DEVICE_FAMILY_NUM = 18;
        /// <summary>
        /// RL78デバイス数
        /// </summary>
        public const int RL78_DEVICE_TYPE_NUM = 50;
        /// <summary>
        /// RL78デバイスIndex数
        /// </summary>
        public const int RL78_DEVICE_INDEX_NUM = 2;
        #endregion

        #region 各メソッド

        /// <summary>
        /// ゲータイトのファームバージョン情報をセットする
        /// </summary>
        /// <param name="major">メジャー</param>
        /// <param name="minor">マイナー</param>
        public void SetGangFirmVersion(byte major, byte minor)
        {
            // Stored as is; GangFwVersion renders it.
            this.gangFwVer.SetFirmVersion(major, minor);
        }

        /// <summary>
        /// ゲータイト単独動作スロットのファームバージョン情報をセットする
        /// </summary>
        /// <param name="slotIdx">スロット(0～7)</param>
        /// <param name="major">メジャー</param>
        /// <param name="minor">マイナー</param>
        public void SetSWFirmVersion(int slotIdx, byte major, byte minor)
        {
            // The version is stored either way. A reply with major and minor both 0xFF marks the
            // slot as not connected; any other pair, including one with a single 0xFF byte, marks
            // it connected.
            swFwVer[slotIdx].SetFirmVersion(major, minor);
            if ((major == 0xFF) && (minor == 0xFF))
            {
                this.swConnect[slotIdx] = false;
            }
            else
            {
                this.swConnect[slotIdx] = true;
            }
        }

        /// <summary>
        /// ゲータイト単独動作スロットのビルドバージョン情報をセットする
        /// </summary>
        /// <param name="slotIdx">スロット(0～7)</param>
        /// <param name="buildNo">ビルド番号</param>
        public void SetSWFirmBuildVersion(int slotIdx, ushort buildNo)
        {
            swFwBuildVer[slotIdx] = buildNo;
        }

        /// <summary>
        /// ゲータイト単独動作スロットのファームバージョン情報を取得する
        /// </summary>
        /// <param name="slotIdx">スロット(0～7)</param>
        /// <returns>ファームバージョン</returns>
        public String GetSWFirmVersion(int slotIdx)
        {
            return this.swFwVer[slotIdx].ToString();
        }

        /// <summary>
        /// ゲータイト単独動作スロットのビルドバージョン情報を取得する
        /// </summary>
        /// <param name="slotIdx">スロット(0～7)</param>
        /// <returns>ビルド番号(文字列)</returns>
        public String GetSWFirmBuildVersion(int slotIdx)
        {
            // Padded to at least four digits, so build 37 becomes "0037"; larger numbers print in
            // full.
            return this.swFwBuildVer[slotIdx].ToString("0000");
        }

        /// <summary>
        /// ライタに登録されているPrmファイルの個数をセットする
        /// </summary>
        public void SetPrmFileNameListCount()
        {
            if (this.prmFileNameList == null)
            {   this.prmFileNameList = new Dictionary<uint, string>();  }
            // Overwrites any value given through RegisteredParameterFileNo with the count of the
            // loaded dictionary, which is 0 when none is loaded.
            this.prmRegistered = this.prmFileNameList.Count;
        }

        /// <summary>
        /// ゲータイト単独動作スロットの接続情報を取得する
        /// </summary>
        /// <returns>ゲータイトに接続されているスロットの情報</returns>
        public Boolean[] GetSWConnect()
        {
            // Returns the internal array itself, so changes made by the caller change the
            // connection state seen by every other method.
            return this.swConnect;
        }

        /// <summary>
        /// ライタを全く接続しないかどうか
        /// </summary>
        /// <returns>true:1台も接続されていない</returns>
        public bool GetStickWriterNotConnected()
        {
            // True only when all eight slots are unconnected; the loop stops at the first
            // connected slot.
            bool notConnected = true;
            foreach (bool isConnected in this.swConnect)
            {
                if (isConnected)
                {
                    notConnected = false;
                    break;
                }
            }
            return notConnected;
        }

        /// <summary>
        /// ゲータイト単独動作スロットの最大接続スロット番号を取得する
        /// </summary>
        /// <returns>ゲータイトに接続されているスロットの最大スロット番号</returns>
        public int GetSWConnectMaxSlotNo()
        {
            // Returns a 1-based number. With slots 0 and 5 connected the loop ends with 6, and
            // with none connected it returns 0.
            int SlotMax = 0;    // 未接続ＳＷ(スロット)は計上せず(20141211)
            for (int i = 0; i < STICKWRITER_MAX_NUM; i++)
            {
                if (this.swConnect[i])
                {   SlotMax = i + 1; }  // 接続されているスロットの番号を記憶(最大) 
            }
            return SlotMax;
        }

        /// <summary>
        /// ファイル名からPrmファイル番号を取得する
        /// </summary>
        /// <param name="prmFileName">ファイル名</param>
        /// <returns></returns>
        public uint GetPrmFileNo(string prmFileName)
        {
            // A name that matches no entry returns 0. If several entries share the name, the last
            // one enumerated wins, because the loop does not stop at a match.
            uint prmfilenumber = 0;
            foreach (KeyValuePair<uint, string> item in prmFileNameList)
            {
                if (item.Value == prmFileName)
                {
                    prmfilenumber = item.Key;
                }
            }
            return prmfilenumber;
        }

        /// <summary>
        /// 登録時にFlashLicenseが0になるか識別する
        /// </summary>
        /// <param name="PNo">PNo</param>
        /// <returns></returns>
        public ParameterFileRegisterType GetParameterFileRegisterType(uint PNo)
        {
            // Reading the property creates an empty dictionary when none is loaded, so the direct
            // prmFileNameList lookups below always have one to query.
            if (PrmFileNameList == null)
            {
                return ParameterFileRegisterType.New;
            }

            // Numbers 201 and 204 form a pair. With neither registered the answer is New, and with
            // both it is ExistOverWrite. With one registered, asking for the other gives
            // LicenseLessNew, while asking for the registered one gives ExistOverWrite.
            if (PNo == 201 || PNo == 204)
            {
                bool is201 = prmFileNameList.ContainsKey(201);
                bool is204 = prmFileNameList.ContainsKey(204);

                if ((!is201) && (!is204))
                {
                    // 両方入ってない
                    return ParameterFileRegisterType.New;
                }
                else if (is201 && is204)
                {
                    // 両方入ってる
                    return ParameterFileRegisterType.ExistOverWrite;
                }
                else
                {
                    // どちらか1つが入ってる
                    if ((PNo == 201 && is204) || (PNo == 204 && is201))
                    {
                        // 入っていないファイルナンバーを検索した場合
                        return ParameterFileRegisterType.LicenseLessNew;
                    }
                    else
                    {
                        // 存在するファイルナンバーを検索した場合
                        return ParameterFileRegisterType.ExistOverWrite;
                    }
                }
            }
            else if (PNo >= 4196 && PNo <= 4205)//pnoが指定の範囲で
            {
                // For 4196 through 4205 an exact match overwrites. Otherwise any other registered
                // number in that range gives LicenseLessNew, as when asking for 4200 with only
                // 4198 registered. An empty range gives New.
                if (prmFileNameList.ContainsKey(PNo))
                {
                    // prmFileNameListに入っているのでOverWrite
                    return ParameterFileRegisterType.ExistOverWrite;
                }

                for (uint i = 4196; i <= 4205; i++)
                {
                    if (prmFileNameList.ContainsKey(i))
                    {   // ファイル登録済みだった
                        return ParameterFileRegisterType.LicenseLessNew;
                    }
                }
                //ファイル未登録だった
                return ParameterFileRegisterType.New;
            }
            // RL78用追加
            else if ((RL78_PNO_TABLE[0,0] <= PNo) && (PNo <= RL78_PNO_TABLE[(RL78_DEVICE_FAMILY_NUM - 1), 1]))
            {
                // This branch covers the whole RL78 table span, from the first row's start to the
                // end of the last row, index RL78_DEVICE_FAMILY_NUM - 1. Each of its 18 rows is an
                // inclusive range of 50 numbers starting one after the previous row ends.
                if (prmFileNameList.ContainsKey(PNo))
                {
                    // prmFileNameListに入っているのでOverWrite
                    return ParameterFileRegisterType.ExistOverWrite;
                }

                uint group = 0;
                //どれか１つのPno登録誕生または作成後の登録時 ⇒ 他のファミリのPnoで削除となる場合がある。 //
                //搭載デバイス変更・異常Busy復帰操作 ⇒ 操作側で制御済み //
                for (uint j = 0; j < RL78_DEVICE_FAMILY_NUM; j++)
                {
                    // Because the rows are contiguous, any PNo reaching here matches one row, and
                    // group never stays at its initial 0 by default. For example, 8800 lies in row
                    // 10, which spans 8792 to 8841.
                    if ((RL78_PNO_TABLE[j, 0] <= PNo) && (PNo <= RL78_PNO_TABLE[j, 1]))
                    {
                        group = j;
                        break;
                    }
                }

                // Only numbers in the same row count. With 8795 registered, 8800 gives
                // LicenseLessNew, while a registration in a different row leaves it New.
                for (uint k = RL78_PNO_TABLE[group, 0]; k <= RL78_PNO_TABLE[group, 1]; k++)
                {
                    if (prmFileNameList.ContainsKey(k))
                    {   // ファイル登録済みだった
                        return ParameterFileRegisterType.LicenseLessNew;
                    }
                }
                // ファイル未登録だった
                return ParameterFileRegisterType.New;
            }
            else
            {
                //prmFileNameListに入っていたら0になる
                if (prmFileNameList.ContainsKey(PNo))
                {
                    // Any other number depends only on an exact match.
                    return ParameterFileRegisterType.ExistOverWrite;
                }
                else
                {
                    return ParameterFileRegisterType.New;
                }
            }
        }

        /// <summary>
        /// ライタに登録しているPrmファイルのファイル名リストの再読込
        /// </summary>
        /// <returns></returns>
        public StickWriterAccessResult PrmFileNameListReload()
        {
            // Clearing first means a failed read leaves no list loaded. Later readers then see an
            // empty list, while prmRegistered keeps its old value.
            prmFileNameList = null;
            StickWriterAccessResult ret = StickwriterAccess.Instance.GetParameterFileNameList(false);
            if (ret.AccessStickWriterResult == StickwriterResult.NormalEnd)
            {
                // On success ReturnObject is cast to Dictionary<uint, string>. The count is
                // refreshed only after the new dictionary is stored, since SetPrmFileNameListCount
                // reads it.
                this.prmFileNameList = (Dictionary<uint, string>)ret.ReturnObject;
                this.SetPrmFileNameListCount();
            }
            return ret;
        }

        /// <summary>
        /// ライタに登録しているPrmファイルのファイル名リストの読み込み: 指定Prmファイルの存在確認などに利用
        /// </summary>
        public StickWriterAccessResult PrmFileNameListLoad()
        {
            // Same steps and same handling of a failed read as PrmFileNameListReload.
            prmFileNameList = null;
            StickWriterAccessResult ret = StickwriterAccess.Instance.GetParameterFileNameList(false);
            if (ret.AccessStickWriterResult == StickwriterResult.NormalEnd)
            {
                this.prmFileNameList = (Dictionary<uint, string>)ret.ReturnObject;
                this.SetPrmFileNameListCount();
            }
            return ret;
        }

        /// <summary>
        /// ライタに読込ませるファイルNo(スロット番号?)取得
        /// </summary>
        /// <param name="slot"></param>
        /// <returns></returns>
        public byte GetSlotNumber(HexFileSaveSlotNo slot)
        {
            byte slotNo;

            // Numbers are 1-based. With DefaultSetFileNo 2 the result is 3, and with
            // DefaultSetFileNo 0xFF and a saved base of 3 it is 4. Slot2 adds 8, giving 11 or 12.
            // The sums are cast to byte, so a base of 0xFF wraps to 0.
            slotNo = 1;
            if (defaultSetFileNo == 0xFF)
            {   slotNo = (byte)(slotNo + SettingFileBaseNumber);    }
            else
            {   slotNo = (byte)(slotNo + defaultSetFileNo); }

            if( slot == HexFileSaveSlotNo.Slot2 )
            {
                slotNo += 8;	// 2個めは8足す
            }
            return slotNo;
        }

        /// <summary>
        /// Prmファイルを登録したかを判定する
        /// </summary>
        /// <param name="pno">Prmファイル</param>
        /// <returns>true:登録されている false:未登録</returns>
        public bool IsPrmFileContain(uint pno)
        {
            try
            {
                // An unloaded list is replaced by an empty dictionary, so it answers false.
                if (this.prmFileNameList == null)
                {
                    this.prmFileNameList = new Dictionary<uint, string>();
                }
                return this.prmFileNameList.ContainsKey(pno);
            }
            catch (ArgumentNullException)
            {
                return false;
            }
        }
        /// <summary>
        /// ライタファームバージョンの統一をチェックする
        /// </summary>
        /// <returns>true:統一されている false:統一されていない</returns>
        public bool checkSWFirmVersion()
        {
            bool ret = true;
            Byte ohde_major = 255;
            Byte ohde_minor = 255;
            Byte new_major = 255;
            Byte new_minor = 255;


            // The first connected slot's version becomes the reference, with 255/255 meaning no
            // reference yet. Each later connected slot is compared to it, and the loop stops at
            // the first difference. With no connected slot, or only one, the result is true.
            for (int i = 0; i < STICKWRITER_MAX_NUM; i++)
            {
                if (this.swConnect[i])
                {
                    //比較値に値が入っていない場合は、比較値に代入
                    if ((ohde_major == 255) && (ohde_minor == 255))
                    {
                        this.swFwVer[i].GetFirmVersion(out ohde_major, out ohde_minor);
                    }
                    else 
                    {
                        this.swFwVer[i].GetFirmVersion(out new_major, out new_minor);                        
                        //前値と比較
                        if ((ohde_major != new_major) || (ohde_minor != new_minor))
                        {
                            ret = false;
                            break;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 古いゲータイトを指定したファームのバージョン判定
        /// </summary>
        /// <returns>false:ファーム最新 / true:最新版ではない</returns>
        public bool checkOldGANGFirmVersion()
        {
           // The threshold is parsed from the VERSIONUP_GANG_FIRM_VERSION resource string on each
           // call. ushort.Parse throws if that text is not a number from 0 to 65535. The result is
           // true only when the stored build is strictly below the threshold.
           if (this.GangFwBuildVersion < ushort.Parse(Properties.Resources.VERSIONUP_GANG_FIRM_VERSION))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 古いスティックライタを指定したファームのバージョン判定
        /// </summary>
        /// <returns>false:ファーム最新 / true:最新版ではない</returns>
        public bool checkOldSWFirmVersion()
        {
            for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++)
            {
                // Only connected slots are tested. The first one whose build is below the
                // VERSIONUP_SW_FIRM_VERSION resource value returns true.
                if (this.swConnect[i] && this.SwFwBuildVer[i] < ushort.Parse(Properties.Resources.VERSIONUP_SW_FIRM_VERSION))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 各スロット毎のデバイスの種別の混在判定
        /// </summary>
        /// <returns>true:混在していない false:混在している</returns>
        public bool CheckDeviceMixed()
        {
            bool result = true;
            Byte ohde_device = 0;

            // Entries of 0xFF are skipped. While the reference is still 0, the next entry becomes
            // it. Any later entry that differs ends the scan with false and Device Unidentified.
            // For example, codes 3, 3, 0xFF give true and Device JG3.
            foreach (Byte device in this.Devices)
            {
                if (device != 0xFF)
                {
                    //比較値に値が入っていない場合は、比較値に代入
                    if (ohde_device == 0)
                    {
                        ohde_device = device;
                    }else
                    {
                        //前値と比較
                        if (ohde_device != device )
                        {
                            result = false;
                            this.Device = GarriNix.StickGangWriter.Devices.Unidentified;
                            break;
                        }
                    }
                }
            }
            // Sets Device as a side effect. Only SG2 (2) and JG3 (3) map to a type, and when no
            // slot holds a device the result is true with Device Unidentified.
            if (result)
            {
                switch (ohde_device)
                {
                    case (byte)GarriNix.StickGangWriter.Devices.SG2:
                        this.Device = GarriNix.StickGangWriter.Devices.SG2;
                        break;
                    case (byte)GarriNix.StickGangWriter.Devices.JG3:
                        this.Device = GarriNix.StickGangWriter.Devices.JG3;
                        break;
                    default:
                        this.Device = GarriNix.StickGangWriter.Devices.Unidentified;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// ライタ2、つまり旧世代のライタの溜め込み(接続口)を示す
        /// </summary>
        /// <returns>スロット番号</returns>
        public string GetOldStickWriters()
        {
            // Builds a 1-based list such as "No.1, No.3" for SG2 entries at indexes 0 and 2. The
            // final Remove drops the trailing ", " left by the last AppendFormat.
            StringBuilder slot = new StringBuilder();
            for (int i = 0; i < this.Devices.Length; i++)
            {
                if (this.Devices[i] == (byte)GarriNix.StickGangWriter.Devices.SG2)
                {
                    slot.AppendFormat("No.{0}, ", i + 1);
                }
            }
            slot.Remove(slot.Length - 2, 2);

            return slot.ToString();
        }

        /// <summary>
        /// Builds the same kind of list for JG3 entries, so JG3 at index 4 gives "No.5".
        /// </summary>
        public string GetNewStickWriters()
        {
            StringBuilder slot = new StringBuilder();
            for (int i = 0; i < this.Devices.Length; i++)
            {
                if (this.Devices[i] == (byte)GarriNix.StickGangWriter.Devices.JG3)
                {
                    slot.AppendFormat("No.{0}, ", i + 1);
                }
            }
            slot.Remove(slot.Length - 2, 2);

            return slot.ToString();
        }
        #endregion
    }
}
