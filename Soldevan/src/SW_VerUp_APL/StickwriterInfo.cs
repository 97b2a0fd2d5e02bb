/*
 * Holds the device information read at start-up in one shared instance, created on first access to
 * Instance. The firmware version and serial number are kept in their own types and handed out as
 * strings, while the counts, license and file numbers are plain properties that callers set and
 * read directly.
 */
using System;

namespace Soldevan.SW_VerUp_APL
{
    /// <summary>
    /// スティックライタ情報保持クラス（スタートアップで読み出した内容）
    /// </summary>
    public class StickwriterInfo
    {
        /// <summary>
        /// The private constructor makes all code go through Instance, so every reader sees the
        /// same values.
        /// </summary>
        private StickwriterInfo()
        {
        }

        #region シングルトン生成
        private static StickwriterInfo instance;
        public static StickwriterInfo Instance
        {
            get
            {
                // Created on the first access and reused for every later one.
                if (instance == null)
                {
                    instance = new StickwriterInfo();
                }
                return instance;
            }
        }
        #endregion

        /// <summary>ファームウェアバージョン</summary>
        private FirmVersion firmVersion;
        /// <summary>シリアルナンバー</summary>
        private SerialNumber serialNo;

        /// <summary>
        /// ファームウェアバージョンを設定します
        /// </summary>
        public void SetFirmVersion(byte major, byte minor)
        {
            // The two bytes are stored here, and the FirmVersion property formats them through
            // ToString.
            firmVersion.SetFirmVersion(major, minor);
        }

        /// <summary>ファームウェアバージョン</summary>
        public string FirmVersion
        {
            get { return firmVersion.ToString(); }
        }

        /// <summary>シリアルナンバー（19文字）</summary>
        public string SerialNo
        {
            // An unset serial string yields an empty string rather than calling ToString, so
            // callers can display it without a null check.
            get { return serialNo.SerialString == null ? "" : serialNo.ToString(); }
            set { serialNo.SetSerialNumber(value); }
        }

        /// <summary>登録パラメータファイル数</summary>
        public byte RegisteredParameterFileNo { get; set; }

        /// <summary>ライセンス</summary>
        public byte License { get; set; }

        /// <summary>OKカウント</summary>
        public ushort OKCount { get; set; }

        /// <summary>NGカウント</summary>
        public ushort NGCount { get; set; }

        /// <summary>デフォルト設定ファイルNo</summary>
        public byte DefaultSetFileNo { get; set; }

        /// <summary>ビルドバージョン</summary>
        public ushort BuildVer { get; set; }
    }
}
