using System;
using System.Windows.Forms;
using GarriNix.StickGangWriter.HexFileManagement;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    /// 設定ファイルをベースとした設定クラスです。
    /// </summary>
    internal abstract class SETFile
    {
        /// <summary>
        /// 設定ファイルのバージョン
        /// </summary>
        public static readonly ushort CHG_SFVer = 0x0006;

        /// <summary>
        /// 設定ファイルのバージョン
        /// </summary>
        public static readonly ushort SFVer = 0x0006;

        /// <summary>
        /// バージョンチェックをするバイトフラグ
        /// </summary>
        public static readonly ushort SFVer_Format = 0x0003;



        #region セーフティモードをサポートするデバイス用プロパティー＆定数
        /// <summary>
        /// セーフティーモードをonにするか
        /// </summary>
        private bool secureMode;
        /// <summary>
        /// スマートカードモードをonにするか
        /// </summary>
        protected const byte SC_MODE = 0x01;
        /// <summary>
        /// 0x3E00_3E0f バイトコード位置
        /// </summary>
        protected const int SC_MODE_INDEX = 0x3E00;
        /// <summary>
        /// 0x3E00_3E0f バイトコードバイト長
        /// </summary>
        protected const int SC_MODE_LENGTH = 0x20;

        /// <summary>
        /// 保存したスマートカード用バイトコードはこちらで保持
        /// </summary>
        private byte[] scByte;


        /// <summary>
        /// セーフティーモードをonにするかどうかを取得･設定するメソッド
        /// デバイス種類本部でセーフティモードをon/offさせる処理の実装を行う
        /// </summary>
        internal bool scMode
        {
            // This is only a stored flag. Turning the mode on or off on the device is left to the
            // derived device classes.
            get { return secureMode; }
            set { secureMode = value; }
        }



		#endregion


        /// <summary>
        /// サポートしている設定ファイルのバージョンのバイトを返します。
        /// 既知以外の場合は false が返ります
        /// </summary>
        /// <param name="version">設定ファイルのバージョン</param>
        /// <param name="formatType">設定ファイルのバージョンフォーマットタイプ</param>
        /// <returns>true:読み込みＯＫ false:知らないバージョン</returns>
        internal static bool IsConfirmVersion(byte version, byte formatType)
        {
            // Rejects a format type newer than SFVer_Format (3); any lower or equal format,
            // including 0, is accepted.
            if (formatType > SFVer_Format) 
            {
                return false;
            }

            // Only versions newer than SFVer are refused, so any older version passes. The byte
            // widens to ushort, so 6 passes and 7 fails.
            if (version > SFVer)
            {
                return false;
            }

            return true;
        }

        #region S_BYTE取扱い

        /// <summary>
        /// scByteを検査し、設定値を格納します。
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        internal bool SetScByte(byte[] data)
        {
            // The buffer is created once and then reused, so later calls overwrite the same
            // 0x20-byte array in place.
            if (this.scByte == null)
            {
                this.scByte = new byte[SC_MODE_LENGTH];
            }
            // Zeroes the buffer before the length check, so a rejected call still leaves an
            // all-zero block rather than the old contents.
            for (int i = 0; i < this.scByte.Length; i++ )
            {
                this.scByte[i] = 0;
            }

            // Data longer than SC_MODE_LENGTH (0x20) is refused after the clear. A shorter array
            // fills the front and leaves the tail zero, so 10 bytes gives 10 copied and 22 zero. A
            // null array throws here.
            if (data.Length > SC_MODE_LENGTH)
            {
                return false;
            }
            // Copies only data.Length bytes, so an empty array leaves the whole block zero and
            // returns true.
            Array.Copy(data, this.scByte, data.Length);

            return true;
        }



        /// <summary>
        /// scByteの取得します
        /// </summary>
        internal byte[] GetScByte()
        {
            // Always returns a fresh 0x20-byte array, so callers cannot change the held block
            // through it. Before any SetScByte it is all zero.
            byte[] returnData = new byte[SC_MODE_LENGTH];

            if (scByte != null)
            {
                Array.Copy(scByte, returnData, SC_MODE_LENGTH);
            }

            return returnData;
        }

        /// <summary>
        /// Compares the first SC_MODE_LENGTH bytes only. It requires that SetScByte has run, or
        /// scByte is null and this throws, and that data holds at least 0x20 bytes, or the index
        /// goes out of range. Extra bytes in data are ignored.
        /// </summary>
        internal bool CheckScByte(byte[] data)
        {
            // 内容を検査します
            for (int i = 0; i < SC_MODE_LENGTH; i++ )
            {
                if (scByte[i] != data[i])
                {
                    return false;
                }

            }
            return true;
        }
        #endregion




        /// <summary>
        /// 設定ファイル名を指定します。
        /// </summary>
        public abstract string SfName
        {
            get;
            set;
        }

        /// <summary>
        /// プロジェクトファイル名を指定します。
        /// </summary>
        public abstract string PfName
        {
            get;
            set;
        }

        /// <summary>
        /// Vddの値を指定します。
        /// </summary>
        public abstract VolTageType Vdd
        {
            get;
            set;
        }

        /// <summary>
        /// 署名処理をするか。
        /// </summary>
        public abstract byte SigNo
        {
            get;
            set;
        }

        /// <summary>
        /// 設定ファイルのバージョンを指定します。
        /// </summary>
        public abstract ushort SettingFileVersion
        {
            get;
            set;
        }

        /// <summary>
        /// モードの文字列を取得します。
        /// </summary>
        /// <returns>モードの文字列</returns>
        public abstract string GetModeString();

        /// <summary>
        /// supply oscillatorの文字列を取得します。
        /// </summary>
        /// <returns>supply oscillatorの文字列</returns>
        public abstract string GetSupplyOscillatorString();

        /// <summary>
        /// operation modeの文字列を取得します。
        /// </summary>
        /// <returns>operation modeの文字列</returns>
        public abstract string GetOperationModeString();

        /// <summary>
        /// communication speedの文字列を取得します。
        /// </summary>
        /// <returns>communication speedの文字列</returns>
        public abstract string GetCommunicationSpeed();

        /// <summary>
        /// program flashに使用するhexファイルの保存先スロットNoを取得します。
        /// </summary>
        /// <returns></returns>
        public abstract HexFileSaveSlotNo GetProgramFlashUseHexFileSlotNo();

        /// <summary>
        /// data flashに使用するhexファイルの保存先スロットNoを取得します。
        /// </summary>
        /// <returns></returns>
        public abstract HexFileSaveSlotNo GetDataFlashUseHexFileSlotNo();

        /// <summary>
        /// useflashに使用するhexファイルの保存先スロットNoを取得します。
        /// </summary>
        /// <returns></returns>
        public abstract HexFileSaveSlotNo GetUserBootFlashUseHexFileSlotNo();

        /// <summary>
        /// program flashに使用するhexファイルの保存先文字列を取得します。
        /// </summary>
        /// <returns></returns>
        public abstract string GetProgramFlashUseHexFileSlotString();

        /// <summary>
        /// data flashに使用するhexファイルの保存先文字列を取得します。
        /// </summary>
        /// <returns></returns>
        public abstract string GetDataFlashUseHexFileSlotString();

        /// <summary>
        /// userflashに使用するhexファイルの保存先文字列を取得します。
        /// </summary>
        /// <returns></returns>
        public abstract string GetUserFlashUseHexFileSlotString();

        /// <summary>
        /// Byte size of the program memory area, read from the settings by the device class.
        /// </summary>
        internal abstract UInt32 GetPMemSize();

        internal abstract UInt32 GetDMemSize();

        internal abstract UInt32 GetUMemSize();

        /// <summary>
        /// Lets callers pick the programming flow without knowing the concrete settings class.
        /// </summary>
        internal abstract FlowType GetFlowType();



        /// <summary>
        /// 読み取り実行可能デバイスであるかを取得します。
        /// </summary>
        /// <returns>
        /// true 読み取り実行可能
        /// false 読み取り実行不可
        /// </returns>
        public abstract bool IsReadableDevice();

        /// <summary>
        /// ベリファイ実行可能デバイスであるかを取得します。
        /// </summary>
        /// <returns>
        /// true ベリファイ実行可能
        /// false ベリファイ実行不可
        /// </returns>
        public abstract bool IsVerifiableDevice();

        /// <summary>
        /// プロテクト実行可能デバイスであるかを取得します。
        /// </summary>
        /// <returns>
        /// true プロテクト実行可能
        /// false プロテクト実行不可
        /// </returns>
        public abstract bool IsSecurableDevice();

        /// <summary>
        /// 署名実行可能デバイスであるかを取得します。
        /// </summary>
        /// <returns>
        /// true 署名実行可能
        /// false 署名実行不可
        /// </returns>
        public abstract bool IsSignatureDevice();

        /// <summary>
        /// ブランクチェック実行可能デバイスであるかを取得します。
        /// </summary>
        /// <returns>
        /// true ブランクチェック実行可能
        /// false ブランクチェック実行不可
        /// </returns>
        public abstract bool IsBlankDevice();
        
        /// <summary>
        /// プログラミング実行可能デバイスであるかを取得します。
        /// </summary>
        /// <returns>
        /// true プログラミング実行可能
        /// false プログラミング実行不可
        /// </returns>
        public abstract bool IsProgramDevice();

        /// <summary>
        /// チェックサム実行可能デバイスであるかを取得します。
        /// </summary>
        /// <returns>
        /// true デバイスのRAM・ROM内のデータの16ビットの総和(チェックサム値)の取得を実行可能
        /// false デバイスのRAM・ROM内のデータの16ビットの総和(チェックサム値)の取得を実行不可
        /// </returns>
        public abstract bool IsCheckSumDevice();

        /// <summary>
        /// ログ取得設定であるかを取得します
        /// </summary>
        /// <returns>
        /// true ログを取得する
        /// false ログを取得しない
        /// </returns>
        public abstract bool IsLog();

        /// <summary>
        /// スタンドアロンモードの種類を取得します
        /// </summary>
        /// <returns>
        /// スタンドアロンモードの種類を返します
        /// </returns>
        public abstract StandAloneModeType GetStandAloneMode();

        /// <summary>
        /// 設定情報から各プロパティを初期化する
        /// </summary>
        /// <param name="settingData">設定情報列</param>
        public abstract void AnalyzedData(byte[] settingData);

        /// <summary>
        /// PRMファイルのアドレスリストを解析する
        /// </summary>
        /// <param name="paramData">PRMファイルデータ</param>
        public abstract void AnalyzedDataFromParam(PRMFile paramData, String settingName);

        /// <summary>
        /// 割り当て先アドレスに対する各種情報をバイト型配列として返します。
        /// </summary>
        /// <returns>各種情報のバイト型配列</returns>
        public abstract uint[] GetAddressList();

        /// <summary>
        /// 各種情報をバイト型配列として返します。
        /// </summary>
        /// <returns>各種情報のバイト型配列</returns>
        public abstract byte[] ToByteArray();

    }

    
}
