/*
 * Collects a password in one shared dialog and keeps it as a fixed 32-byte buffer. Instance builds
 * the form once, then disables OK on every read; typing re-enables OK only while the box is
 * non-empty. On OK the text must contain only characters 0x20 to 0x7F, and is then written as
 * ASCII into the zero-cleared buffer, which callers read through GetSecureByte as a copy. Each
 * show or hide clears the text box.
 */
#region using

using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GarriNix.StickGangWriter.Messaging;

#endregion using

namespace GarriNix.StickGangWriter.StickWriterAccess
{
	/// <summary>
	/// セキュアモード用画面
	/// </summary>
	public partial class SecureModeForm : Form
	{

		#region 変数

		/// <summary>
		/// インスタンス作成用
		/// </summary>
		private static SecureModeForm instance = null;

		#region イベント
		/// <summary>
		/// 親フォームのテキストを変更するイベント
		/// </summary>
		private event FormTextChange mainformTextChangeEvent = null;

		#endregion

		/// <summary>
		/// パスワード（バイト列）
		/// </summary>
		private byte[] secureByte = new byte[32];

		#endregion 変数

		#region  コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private SecureModeForm()
		{
			this.InitializeComponent();
		}

		#endregion  コンストラクタ

		#region プロパティ

		/// <summary>
		/// 本クラスのインスタンスを返す
		/// </summary>
		///
		public static SecureModeForm Instance
		{
			get
			{
				// まだインスタンスが生成されていなかったらインスタンスを作っておく。
				if (SecureModeForm.instance == null)
				{
					// Initialize runs only on this first creation, so the main form handler is
					// attached once however often Instance is read.
					SecureModeForm.instance = new SecureModeForm();
					SecureModeForm.instance.Initialize();
				}

				// OKボタンをFalseへ変更
				SecureModeForm.instance.buttonSecureModeOK.Enabled = false;

				return SecureModeForm.instance;
			}
		}

		#endregion プロパティ

		#region メソッド

		/// <summary>
		/// 設定された値（パスワード）を返す
		/// </summary>
		public byte[] GetSecureByte()
		{
			// アドレス代入（値渡し）対策
			byte[] array = new byte[this.secureByte.Length];
			// Callers get a separate copy, so changing the returned array leaves the stored
			// password untouched.
			Array.Copy(this.secureByte, array, this.secureByte.Length);

			return array;
		}

		/// <summary>
		/// フォームで利用する初期化処理を行う
		/// </summary>
		private void Initialize()
		{
			// 親フォームのテキストを変更するイベント
			this.mainformTextChangeEvent += new FormTextChange(MainForm.Instance.FormTextChangedHandler);
		}

		#endregion メソッド

		#region フォームロード以後の動作（スタティックコントローラ）

		#region コントロールのイベント

		/// <summary>
		/// OKボタンクリック時の処理
		/// </summary>
		///
		/// <remarks>
		///	正規表現で確認する （ASCII[#x20-#x7F]）
		/// </remarks>
		/// 
		private void buttonSecureModeOK_Click(object sender, EventArgs e)
		{
			// ASCII文字列以外はエラー
			Regex regex = new Regex(@"[^\x20-\x7F]");

			// エラーの場合は終了
			Match m = regex.Match(this.secureModeTextBox.Text);
			// A match means at least one character lies outside 0x20-0x7F, for example "é"; the
			// buffer and DialogResult stay unchanged and the dialog stays open.
			if (m.Success)
			{

				MessageBox.Show(StickWriterMessageResources.MessageSecureModeIllegalPassword, StickWriterMessageResources.MessageBoxTitleError,
							MessageBoxButtons.OK, MessageBoxIcon.Error);

				return;
			}

			// 戻り値を返します。
			// OKボタン処理
			string strResult = this.secureModeTextBox.Text;

			// Clearing first zero-pads the buffer, so a shorter password such as "ab" leaves bytes
			// 2 to 31 as zero rather than earlier characters.
			Array.Clear(this.secureByte, 0, this.secureByte.Length);
			Encoding.ASCII.GetBytes(strResult, 0, strResult.Length, this.secureByte, 0);
			// Setting DialogResult closes a modally shown form and reports OK to the caller.
			this.DialogResult = DialogResult.OK;

			return;
		}

		/// <summary>
		/// Cancelボタンクリック時の処理
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// パスワード入力欄変更時の処理
		/// </summary>
		///
		/// <remarks>
		/// （未入力の場合はOKボタン無効、入力がある場合はOKボタン有効）
		/// </remarks>
		/// 
		private void secureModeTextBox_TextChanged(object sender, EventArgs e)
		{
			// テキストボックスが未入力の場合はOKボタンをDisable
			if(this.secureModeTextBox.Text.Length == 0)
			{
				this.buttonSecureModeOK.Enabled = false;
			} else {
				this.buttonSecureModeOK.Enabled = true;
			}
		}

		#endregion コントロールのイベント




		#region 入力フォーム使用待機用デレゲート

		// デレゲート　フォーム操作時の初期化用
		private delegate void visibleChanggedDelegate();

		/// <summary>
		/// 呼出時の初期化処理
		/// </summary>
		private void SecureModeForm_VisibleChanged(object sender, EventArgs e)
		{
			// テキスト欄クリア
			this.secureModeTextBox.Text = String.Empty;

			// The clearing above also runs on hide, so after the dialog closes only the byte
			// buffer holds the password.
			if (this.Visible)
			{
				// OKボタンのDisable
				this.buttonSecureModeOK.Enabled = false;

				// フォーカス初期設定
				this.ActiveControl = this.secureModeTextBox;
			}
		}

		#endregion 入力フォーム使用待機用デレゲート

		#endregion フォームロード以後の動作（スタティックコントローラ）
	}
}
