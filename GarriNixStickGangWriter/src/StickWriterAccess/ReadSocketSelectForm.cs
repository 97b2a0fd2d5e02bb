#region using

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarriNix.StickGangWriter.Messaging;

#endregion using

namespace GarriNix.StickGangWriter.StickWriterAccess
{
	/// <summary>
	/// 読込ソケット選択画面
	/// </summary>
	public partial class ReadSocketSelectForm : Form
	{

		#region privateメンバ

		///<summary>フォーム終了時制御フラグ</summary>
		private bool closingFlg = false;

		/// <summary>
		/// チェックボックスコレクション
		/// </summary>
		List<CheckBox> checkBoxList = new List<CheckBox>();

		#endregion privateメンバ


		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ReadSocketSelectForm()
		{
			InitializeComponent();

			// The list must be filled before checkBoxInit, which indexes it by socket position.
			checkBoxStrSet();				//	配列にセット
			checkBoxInit();						// コネクト状態でEnableを変更するよう初期化
		}

		/// <summary>
		/// 配列にセット
		/// </summary>
		private void checkBoxStrSet() {
			//配列に格納
			checkBoxList.Add(checkBoxSoket1);
			checkBoxList.Add(checkBoxSoket2);
			checkBoxList.Add(checkBoxSoket3);
			checkBoxList.Add(checkBoxSoket4);
			checkBoxList.Add(checkBoxSoket5);
			checkBoxList.Add(checkBoxSoket6);
			checkBoxList.Add(checkBoxSoket7);
			checkBoxList.Add(checkBoxSoket8);
		}

		/// <summary>
		/// ソケットの有無により、チェックボックスの使用可否を初期化する (CheckBoxList update.)
		/// </summary>
		private void checkBoxInit()
		{
			// Entry cnt is the connection state of the socket whose check box sits at position
			// cnt. The array needs at least 8 entries.
			bool[] b = StickwriterInfo.Instance.GetSWConnect();
			for (int cnt = 0; cnt < StickwriterInfo.STICKWRITER_MAX_NUM; cnt++)		//	ポート数文ループする。
			{
				// Sockets with nothing connected are disabled, so only occupied ones can be
				// picked.
				if (b[cnt])							//	配列の存在が真の場合
				{
					checkBoxList[cnt].Enabled = true;
				} else {
					checkBoxList[cnt].Enabled = false;
				}
			}
		}

		#endregion コンストラクタ

		#region メソッド

		/// <summary>
		/// 値返却処理用 (ポート番号とチェックボックスのステータス)
		/// </summary>
		///
		/// <remarks>
		///	返す時はKeyValuePair（ポート番号、ステータス）のリスト
		/// </remarks>
		/// 
		public List<KeyValuePair<int, bool>> getCheckBoxSts()
		{
			List<KeyValuePair<int, bool>> kvList = new List<KeyValuePair<int, bool>>();

			// The key comes from each box's Tag ("1" to "8"), so ports are 1-based. All eight
			// boxes are returned, including disabled ones.
			foreach (CheckBox cb in checkBoxList)
			{
				// KeyがPort番号
				kvList.Add(new KeyValuePair<int, bool>(Int16.Parse(cb.Tag.ToString()), cb.Checked));
			}
			return kvList;
		}


		/// <summary>
		/// 一つでもチェックボックスがチェックされているか（CheckBoxList status)
		/// </summary>
		public bool chkCheckBoxChecked()
		{
			foreach (CheckBox cb in checkBoxList)
			{
				if (cb.Checked)
				{
					return true;
				}
			}
			return false;
		}
		#endregion メソッド

		#region フォームロード以後の動作（動的に生成したスタティックコントローラ）

		#region スタティックコントロール関連

		/// <summary>
		/// OKボタンクリック
		/// </summary>
		///
		/// <remarks>
		///	戻り値はなし
		/// </remarks>
		/// 
		/// <param name="sender" />
		/// <param name="e" />
		private void buttonReadSocketOK_Click(object sender, EventArgs e)
		{
			// The form closes with OK only once a socket is checked (Mono would close a form whose
			// button carries DialogResult.OK before this handler could refuse). The flag is reset
			// first so an earlier refusal does not carry over.
			this.closingFlg = false;
					if ( !this.chkCheckBoxChecked() )
					{
						MessageBox.Show(StickWriterMessageResources.MessageReadSlotNoCheckError, StickWriterMessageResources.MessageBoxTitleWarning,
										MessageBoxButtons.OK, MessageBoxIcon.Warning);
						// FormClosing reads this flag and cancels the close, keeping the dialog
						// open until a socket is checked.
						this.closingFlg = true;
					}
					else
					{
						this.DialogResult = DialogResult.OK;
					}
		}

		/// <summary>
		/// Cancelボタンクリック(No return process)
		/// </summary>
		/// 
		/// <param name="sender" />
		/// <param name="e" />
		private void buttonReadSocketCancel_Click(object sender, EventArgs e)
		{
			// Cancel always closes, even after a refused OK.
			this.closingFlg = false;
		}

		/// <summary>
		/// Form Close
		/// </summary>
		///
		/// <param name="sender" />
		/// <param name="e" />
		private void ReadSocketSelectForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = this.closingFlg;
		}
		#endregion スタティックコントロール関連
		#endregion フォームロード以後の動作（動的に生成したスタティックコントローラ）
	}
}
