/*
 * Builds a fixed About dialog with one label and an OK button. The label lists the product name,
 * the GANG unit firmware version and build, and one line per connected socket writer. The text is
 * read from StickwriterInfo only when Initialize runs, so call it before each showing to get
 * current versions.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace GarriNix.StickGangWriter
{
	/// <summary>
	/// バージョン情報画面
	/// </summary>
	public class AboutForm : Form
	{
		/// <summary>
		/// Holds the one dialog handed out by Instance; the private constructor leaves Instance as
		/// the only way to get it.
		/// </summary>
		private static AboutForm instance;
		private Label versionLabel;
		private Button okButton;

		private AboutForm()
		{
			this.versionLabel = new Label();
			this.versionLabel.Location = new Point(12, 12);
			this.versionLabel.Size = new Size(300, 170);
			this.okButton = new Button();
			this.okButton.Text = "OK";
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(237, 190);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.okButton);
			this.AcceptButton = this.okButton;
			// The 324×225 client area leaves room below the 170-high label for the OK button at y
			// 190.
			this.ClientSize = new Size(324, 225);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About";
		}

		/// <summary>
		/// The form is created on first access, and the same instance is returned after that.
		/// </summary>
		public static AboutForm Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new AboutForm();
				}
				return instance;
			}
		}

		/// <summary>
		/// ゲータイトと接続中のスティックライタのファームバージョンを表示し直す
		/// </summary>
		public void Initialize()
		{
			// Rebuilds the whole text each time, so versions from an earlier call never linger.
			StringBuilder text = new StringBuilder();
			text.AppendLine(Application.ProductName);
			text.AppendLine();
			text.AppendLine("Stick GANG Writer : " + StickwriterInfo.Instance.GangFwVersion +
				" (Build" + StickwriterInfo.Instance.GangFwBuildVersion.ToString("00000") + ")");
			bool[] swConnect = StickwriterInfo.Instance.GetSWConnect();
			for (int i = 0; i < StickwriterInfo.STICKWRITER_MAX_NUM; i++)
			{
				// Only connected sockets get a line, numbered from 1, so index 2 appears as "SW3".
				if (swConnect[i])
				{
					text.AppendLine("SW" + (i + 1) + " : " + StickwriterInfo.Instance.GetSWFirmVersion(i) +
						" (Build" + StickwriterInfo.Instance.GetSWFirmBuildVersion(i) + ")");
				}
			}
			this.versionLabel.Text = text.ToString();
		}
	}
}
