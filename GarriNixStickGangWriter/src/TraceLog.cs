/*
 * Keeps one in-memory list of trace strings for the whole process and tells MainForm to refresh
 * its trace box after every change. Add records only while MainForm.Instance.IsTraceEnable is
 * true, AddForce always records, and Clear empties the list.
 */
using System;
using System.Collections.Generic;

namespace GarriNix.StickGangWriter
{
	/// <summary>
	/// ゲータイト通信情報クラス
	/// </summary>
	internal class TraceLog
	{
		#region シングルトン生成
		private static TraceLog instance;
		public static TraceLog Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new TraceLog();
				}
				return instance;
			}
		}
		#endregion

        private List<String> log;

		/// <summary>
		/// プロトコルログ情報
		/// </summary>
		public String[] Log
		{
			get
			{
                // Returns a copy, so callers do not see later additions.
                return log.ToArray();
			}
		}

		private TraceLog()
		{
            log = new List<string>();
        }

		/// <summary>
		/// ログを追加する
		/// </summary>
		/// <param name="str">追加するログ文字列</param>
		public void Add(string str)
		{
			if (MainForm.Instance.IsTraceEnable)
			{
				log.Add(str);
                MainForm.Instance.TraceTextBoxResetBinding(false);
			}
		}

        /// <summary>
        /// ログを追加する(通信ログ取得OFFでも記録を行う)
        /// </summary>
        /// <param name="str">追加するログ文字列</param>
        internal void AddForce(string str)
        {
            log.Add(str);
            MainForm.Instance.TraceTextBoxResetBinding(false);
        }

		/// <summary>
		/// ログをクリアする
		/// </summary>
		public void Clear()
		{
            log.Clear();
            MainForm.Instance.TraceTextBoxResetBinding(false);
		}
	}
}
