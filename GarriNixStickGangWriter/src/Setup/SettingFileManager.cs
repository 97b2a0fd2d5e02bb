/*
 * Keeps an eight-row DataTable of setting-file slots read from the device through
 * StickwriterAccess, shared as a lazily created singleton. Each row holds a two-digit slot number,
 * a setting-file name and a parameter-file name, with empty strings for unused slots. TableReflesh
 * re-reads the device list and overwrites rows in place through UpdateRowData, so grids bound to
 * SettingFileDataTable see the new values. Disposing drops the table, and the next
 * SettingFileDataTable access builds it again from the device.
 */
using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Collections.Generic;
using GarriNix.StickGangWriter.StickWriterAccess;

namespace GarriNix.StickGangWriter.Setup
{
	internal class SettingFileManager : IDisposable 
	{
		#region --- 定数宣言 ---
		
		/// <summary>
		/// Number of slots; the table gets exactly this many rows and slot indexes are checked
		/// against it.
		/// </summary>
		public const int MAX_RECORD_COUNT = 8;
		
		// 各番号のインデックス(列)
		public const int COL_IDX_NO = 0;
		/// <summary>
		/// Column indexes follow the order in which initializeTable adds the columns: number,
		/// setting file, parameter file.
		/// </summary>
		public const int COL_IDX_SET_FILE_NAME = 1;
		public const int COL_IDX_PRM_FILE_NAME = 2;
		
		#endregion

		#region --- プロパティ ---
		
		#region private Resource
		
		private System.Resources.ResourceManager resource; 
		/// <summary>
		/// Created on first use from the resources named after this type's full name in the
		/// executing assembly.
		/// </summary>
		private System.Resources.ResourceManager Resource 
		{
			get
			{
				if (resource == null)
				{
					resource = 
						new ResourceManager(
							typeof(SettingFileManager).ToString(),
							System.Reflection.Assembly.GetExecutingAssembly()
						);
				}
				return resource;
			}
		}
		
		#endregion
		
		#region instance

		private static SettingFileManager instance;
		
		/// <summary>
		/// このクラスのインスタンスを取得する。
		/// </summary>
		public static SettingFileManager Instance
		{
			get
			{
				if (instance == null)
				{
					// Created on first access; the constructor already reads the device list.
					instance = new SettingFileManager();
				}
				return instance;
			}
		}
		#endregion

		#region SettingFileDataTable

		private DataTable settingFileTable = null;
		/// <summary>
		/// Rebuilds the table when it is null, as it is after Dispose, so callers receive a filled
		/// table.
		/// </summary>
		public DataTable SettingFileDataTable
		{
			get
			{
				// 設定ファイル一覧のテーブルを作成する。
				if (settingFileTable == null)
				{
					initializeTable();
				}
				return settingFileTable;
			}
		}
		#endregion
				
		#endregion
		
		#region --- デストラクタ ---
		
		private bool notYetDisposed = true; // Dispose()が呼ばれたらfalseにする
	
		#endregion

		#region --- コンストラクタ ---
		
		/// <summary>
		/// SettingFileManager のコンストラクタです
		/// </summary>
		public SettingFileManager()
		{
			// Loads the table at construction, which queries the device.
			initializeTable();
		}
		#endregion
		
		#region --- CheckCheck ---
		
		/// <summary>
		/// ファイルのCRCチェック
		/// </summary>
		/// <param name="data">ファイル</param>
		/// <returns>チェック値</returns>
		public static bool CrcCheck(byte[] data)
		{
			// The stored CRC is the 32-bit value at bytes 2 to 5, read in the machine's byte
			// order; an array shorter than six bytes makes BitConverter throw.
			uint checkSum = BitConverter.ToUInt32(data, 2);
			// The stored value must equal the CRC that CrcCalculation computes over the whole
			// array.
			uint newSum = CrcCalculation.CalculateFileCrc(data);
			return checkSum == newSum;
		}
		#endregion
		
		#region --- getLocalizedName ---
		
		/// <summary>
		/// ローカライズされた文字列を取得する
		/// </summary>
		/// <param name="key">リソースのキー</param>
		/// <returns>ローカライズした文字列</returns>
		private string getLocalizedName(string key)
		{
			// Looks the key up for the current UI culture.
			return Resource.GetString(key, CultureInfo.CurrentUICulture);
		}

		#endregion
		
		#region --- initializeTable ---
		
		/// <summary>
		/// 設定ファイル一覧のテーブルを初期化する。
		/// </summary>
		private void initializeTable()
		{
			List<KeyValuePair<string, string>> settingFileNameList;

			// 本体に登録されている設定ファイルを取得する
			StickWriterAccessResult result = StickwriterAccess.Instance.GetSettingFileNameList(false);
			// ReturnObject is cast to a list of pairs whose key is the setting-file name and whose
			// value is the parameter-file name.
			settingFileNameList = (List<KeyValuePair<string, string>>)result.ReturnObject;

			if (settingFileTable == null)
			{
				settingFileTable = new DataTable("SettingFile");
				
				// No列
				DataColumn colNo = new DataColumn("No.");
				// The No. column keeps a fixed name; the other two take localized titles as names,
				// each with a separate localized caption.
				colNo.Caption = getLocalizedName("COL_NAME_NO");
				colNo.DataType = typeof(string);
				settingFileTable.Columns.Add(colNo);

				// 設定ファイル名列
				DataColumn colSetFile = new DataColumn(getLocalizedName("COL_TITLE_SET_NAME"));
				colSetFile.Caption = getLocalizedName("COL_NAME_SET_FILE");
				colSetFile.DataType = typeof(string);
				settingFileTable.Columns.Add(colSetFile);

				// パラメータファイル名列
				DataColumn colPrmFile = new DataColumn(getLocalizedName("COL_TITLE_PRM_NAME"));
				colPrmFile.Caption = getLocalizedName("COL_NAME_PRM_FILE");
				colPrmFile.DataType = typeof(string);
				settingFileTable.Columns.Add(colPrmFile);
			}

			// Slots beyond the device list get empty strings: with three entries, rows 01 to 03
			// are filled and 04 to 08 are blank.
			for (int i = 0; i < MAX_RECORD_COUNT; i++)
			{
				DataRow dataRow = settingFileTable.NewRow();
				// i + 1 formatted with two digits, so slot 0 shows as "01".
				dataRow[COL_IDX_NO] = string.Format("{0:D2}", i + 1);
				if (settingFileNameList.Count > i)
				{
					dataRow[COL_IDX_SET_FILE_NAME] = settingFileNameList[i].Key;
					dataRow[COL_IDX_PRM_FILE_NAME] = settingFileNameList[i].Value;
				}
				else
				{
					dataRow[COL_IDX_SET_FILE_NAME] = string.Empty;
					dataRow[COL_IDX_PRM_FILE_NAME] = string.Empty;
				}

				settingFileTable.Rows.Add(dataRow);
			}

			// Marks all rows unchanged so the new table starts with no pending edits.
			settingFileTable.AcceptChanges();
		}

		#endregion
		
		#region --- TableReflesh ---
		
		public void TableReflesh()
		{
			List<KeyValuePair<string, string>> settingFileNameList;

			// A missing table is built from a fresh device read, so nothing is left to refresh.
			if (settingFileTable == null)
			{
				initializeTable();
				return;
			}

			// 本体に登録されている設定ファイルを取得する
			StickWriterAccessResult result = StickwriterAccess.Instance.GetSettingFileNameList(false);
			settingFileNameList = (List<KeyValuePair<string, string>>)result.ReturnObject;

			// Rows are overwritten in place instead of recreating the table, so the same DataTable
			// stays bound to any grid.
			for (int i = 0; i < MAX_RECORD_COUNT; i++)
			{
				if (settingFileNameList.Count > i)
				{
					UpdateRowData(i, settingFileNameList[i].Key, settingFileNameList[i].Value);
				}
				else
				{
					UpdateRowData(i, string.Empty, string.Empty);
				}
			}
		}
		#endregion

		#region --- RowDataUpdate ---
		
		/// <summary>
		/// 設定ファイル名の指定行のデータを書き換えます。
		/// </summary>
		public void UpdateRowData(int no, string settingFileName, string parameterFileName)
		{
			// Valid slots are 0 to MAX_RECORD_COUNT - 1; anything else throws
			// ArgumentOutOfRangeException.
			if (no < 0 || no >= MAX_RECORD_COUNT)
			{
				throw new ArgumentOutOfRangeException("number");
			}
			settingFileTable.Rows[no][COL_IDX_SET_FILE_NAME] = settingFileName;
			settingFileTable.Rows[no][COL_IDX_PRM_FILE_NAME] = parameterFileName;
			
			// Each row update is committed at once.
			settingFileTable.AcceptChanges();
		}
		#endregion

		#region --- GetSettingFileRegistCount ---
		/// <summary>
		/// 名称ファイル登録数取得
		/// </summary>
		/// <returns>登録数</returns>
		public int GetSettingFileRegistCount()
		{
			SettingFileManager manager = SettingFileManager.Instance;
			int count = 0;

			for (int no = 0; no < this.SettingFileDataTable.Rows.Count; no++)
			{
				// Counts rows whose setting-file name is not empty; three named slots give 3.
				if (string.Empty != (string)manager.SettingFileDataTable.Rows[no][COL_IDX_SET_FILE_NAME])
				{
					count++;
				}
			}
			return count;
		}
		#endregion

		#region --- IDisposable Members ---

		protected virtual void Dispose(bool disposing)
		{
			// notYetDisposed starts true and is cleared after the first disposal, so later calls do
			// nothing.
			if (disposing && this.notYetDisposed)
			{
				// Dispose固有のメソッド呼び出し
				if (settingFileTable != null)
				{
					// The table is set to null after disposal so SettingFileDataTable rebuilds it
					// on next access.
					settingFileTable.Dispose();
					settingFileTable = null;
				}
				
				notYetDisposed = false;
			}
		}

		/// <summary>
		/// オブジェクトリソースの解放を行います。
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
		
	}
}
