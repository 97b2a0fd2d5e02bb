namespace GarriNix.StickGangWriter.HexFileManagement
{
	/// <summary>
	/// HEXファイルのチェックサム値（ターゲットのチェックサムとFP4 CRC）。
	/// </summary>
	public class HexFileChecksumValue
	{
		/// <summary>
		/// The target's checksums are filled in by the caller after construction.
		/// </summary>
		public HexFileChecksumValue(uint sum, string fp4Crc1m, string fp4Crc2m)
		{
			this.Sum = sum;
			this.Fp4Crc1m = fp4Crc1m;
			this.Fp4Crc2m = fp4Crc2m;
		}

		/// <summary>HEXファイルイメージのバイト加算値</summary>
		public uint Sum { get; private set; }

		/// <summary>プログラムフラッシュのチェックサム</summary>
		public string ProgramChecksum { get; set; }

		/// <summary>データフラッシュのチェックサム</summary>
		public string DataChecksum { get; set; }

		/// <summary>ユーザーブートフラッシュのチェックサム</summary>
		public string UserBootChecksum { get; set; }

		/// <summary>FP4 CRC（1Mbyte）</summary>
		public string Fp4Crc1m { get; private set; }

		/// <summary>FP4 CRC（2Mbyte）</summary>
		public string Fp4Crc2m { get; private set; }
	}
}
