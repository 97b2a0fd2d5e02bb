/*
 * Wraps a designer-built dialog that shows three checksum strings in labels and two FP4 CRC
 * strings in read-only text boxes. Callers set the five string properties, which read and write
 * the controls' Text directly, and then show the shared instance.
 */
using System;
using System.Windows.Forms;

namespace GarriNix.StickGangWriter.HexFileManagement
{
	/// <summary>
	/// HEXファイルのチェックサムを表示する画面。
	/// </summary>
	public partial class HexFileChecksumForm : Form
	{
		private static HexFileChecksumForm instance = null;

		/// <summary>
		/// The form is reused: ShowDialog hides it on close instead of disposing it.
		/// </summary>
		public static HexFileChecksumForm Instance
		{
			get
			{
				// A disposed form cannot be shown again, so it is replaced; otherwise values set
				// earlier stay in the controls until set again.
				if (instance == null || instance.IsDisposed)
				{
					instance = new HexFileChecksumForm();
				}
				return instance;
			}
		}

		private HexFileChecksumForm()
		{
			// The properties below use controls created here, so they are null until this has run.
			InitializeComponent();
		}

		/// <summary>プログラムフラッシュのチェックサム（表示文字列）</summary>
		public string ProgramChecksum
		{
			get { return this.programChecksumLabel.Text; }
			set { this.programChecksumLabel.Text = value; }
		}

		/// <summary>データフラッシュのチェックサム（表示文字列）</summary>
		public string DataChecksum
		{
			get { return this.dataChecksumLabel.Text; }
			set { this.dataChecksumLabel.Text = value; }
		}

		/// <summary>ユーザーブートフラッシュのチェックサム（表示文字列）</summary>
		public string UserBootChecksum
		{
			get { return this.userBootChecksumLabel.Text; }
			set { this.userBootChecksumLabel.Text = value; }
		}

		/// <summary>FP4 CRC（1Mbyte）</summary>
		public string Fp4Crc1Mbyte
		{
			get { return this.fp4Crc1MbyteTextBox.Text; }
			set { this.fp4Crc1MbyteTextBox.Text = value; }
		}

		/// <summary>FP4 CRC（2Mbyte）</summary>
		public string Fp4Crc2Mbyte
		{
			get { return this.fp4Crc2MbyteTextBox.Text; }
			set { this.fp4Crc2MbyteTextBox.Text = value; }
		}
	}
}
