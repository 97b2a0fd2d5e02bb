using System;
using GarriNix.StickGangWriter.Setup;

namespace GarriNix.StickGangWriter.HexFileManagement
{
	/// <summary>
	/// 本体のHEXファイル保存スロットの情報を保持し、HEXファイルのFP4 CRCを計算するクラス。
	/// </summary>
	internal class HexFileManager
	{
		/// <summary>
		/// The FP4 CRCs cover the image padded with 0xFF (or cut) to 1 Mbyte and 2 Mbyte.
		/// </summary>
		private static readonly int FP4_CRC_SIZE_1MBYTE = 1024 * 1024;
		private static readonly int FP4_CRC_SIZE_2MBYTE = 2 * 1024 * 1024;

		private static HexFileManager instance = null;

		/// <summary>
		/// Slot information as the unit reported it, indexed by HexFileSaveSlotNo (Slot1 = 0).
		/// </summary>
		private HexFileInfo[] hexFileInfo = new HexFileInfo[2];

		/// <summary>
		/// スロットの情報が変わったときに通知します（sender はスロット順の HexFileInfo[]）。
		/// </summary>
		public event HexFileInformationChangedEventHandler HexFileInformationChanged;

		/// <summary>
		/// 唯一のインスタンスを取得します。
		/// </summary>
		public static HexFileManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new HexFileManager();
				}
				return instance;
			}
		}

		private HexFileManager()
		{
		}

		/// <summary>
		/// スロットにHEXファイルが登録されているか。None は常に false。
		/// </summary>
		public bool IsHexFileNotEmpty(HexFileSaveSlotNo slot)
		{
			if (slot == HexFileSaveSlotNo.None)
			{
				return false;
			}
			return this.hexFileInfo[(int)slot].FileEnable;
		}

		/// <summary>
		/// 本体から読み出したスロットの情報を設定します。空のファイル名は未登録を表します。
		/// </summary>
		public void SetHexInfo(HexFileSaveSlotNo slot, string name, DateTime timeStamp, uint checksum)
		{
			HexFileInfo info = new HexFileInfo();
			info.Name = name;
			info.TimeStamp = timeStamp;
			info.Crc = checksum;
			info.FileEnable = !string.IsNullOrEmpty(name);
			this.hexFileInfo[(int)slot] = info;
			if (this.HexFileInformationChanged != null)
			{
				this.HexFileInformationChanged(this.hexFileInfo, EventArgs.Empty);
			}
		}

		/// <summary>
		/// HEXファイルのイメージからFP4 CRC（1Mbyte/2Mbyte）を計算します。
		/// </summary>
		/// <param name="hexData">本体から読み出したHEXファイルのイメージ</param>
		public HexFileChecksumValue FP4CheckSum(byte[] hexData)
		{
			uint sum = 0;
			foreach (byte b in hexData)
			{
				sum += b;
			}
			return new HexFileChecksumValue(
				sum,
				calcCrc32(hexData, FP4_CRC_SIZE_1MBYTE).ToString("X8"),
				calcCrc32(hexData, FP4_CRC_SIZE_2MBYTE).ToString("X8"));
		}

		/// <summary>
		/// CRC-32 (reflected 0xEDB88320, initial and final value 0xFFFFFFFF) over the first size
		/// bytes of the image; bytes past its end count as 0xFF.
		/// </summary>
		private static uint calcCrc32(byte[] data, int size)
		{
			uint crc = 0xFFFFFFFF;
			for (int i = 0; i < size; i++)
			{
				crc = CrcCalculation.Update(crc, (i < data.Length) ? data[i] : (byte)0xFF);
			}
			return ~crc;
		}
	}
}
