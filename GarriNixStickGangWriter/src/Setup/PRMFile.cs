/*
 * Abstract base for a parsed parameter file. A subclass takes the raw bytes through AnalyzedData,
 * then reports CRC status, per-signature device use and names, the byte image and the manufacturer
 * type.
 */
namespace GarriNix.StickGangWriter.Setup {
    /// <summary>
    /// パラメータファイルクラス
    /// </summary>
    abstract class PRMFile {
        /// <summary>
        /// プロパティ：CRCエラー確認
        /// </summary>
        /// <value>true:エラー有り</value>
        public abstract bool IsCrcError { get; }



        /// <summary>
        /// sigNo selects one signature entry of the parsed file.
        /// </summary>
        public abstract bool IsCheckDeviceCanUse(byte sigNo);

        public abstract string GetDeviceName(byte sigNo);

        /// <summary>
        /// パラメータファイルの内容を解析する
        /// </summary>
        public abstract void AnalyzedData(byte[] paramData);

        internal abstract byte[] GetByteArray();

        /// <summary>
        /// メーカー仕様プロトコルでフラッシュマイコンの制御を行うフラッシュマイコンの製造メーカーを取得する
        /// </summary>
        internal abstract GarriNix.StickGangWriter.Setup.enumType.ManufactureType GetManufactureType();
    }
}
