#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

#endregion

namespace GarriNix.StickGangWriter
{
	/// <summary>
	/// MainForm.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = 
				new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.menuStrip=new System.Windows.Forms.MenuStrip();
			this.FileMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileDownloadMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileDownload1=new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileDownload2=new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileUploadMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileUpload1=new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileUpload2=new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileDeleteMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileErase1=new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileErase2=new System.Windows.Forms.ToolStripMenuItem();
			this.HexChecksumMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6=new System.Windows.Forms.ToolStripSeparator();
			this.PrmFileDownloadMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7=new System.Windows.Forms.ToolStripSeparator();
			this.SetFileDownloadMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.SetFileUploadMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.SetFileDeleteMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8=new System.Windows.Forms.ToolStripSeparator();
			this.ExitMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.ProgrammerMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.OptionMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4=new System.Windows.Forms.ToolStripSeparator();
			this.secureModeMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5=new System.Windows.Forms.ToolStripSeparator();
			this.FirmwareUpdateMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.GangFirmwareUpdateMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.DeviceMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.BlankCheckMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.EraseMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.ProgramMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.VerifyMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.EpvMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.SerialEpvMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.ReadMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1=new System.Windows.Forms.ToolStripSeparator();
			this.SecurityMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.DeviceChecksumMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2=new System.Windows.Forms.ToolStripSeparator();
			this.SignatureMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3=new System.Windows.Forms.ToolStripSeparator();
			this.SetupMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.AboutMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1=new System.Windows.Forms.ToolStrip();
			this.SetUpButton=new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator=new System.Windows.Forms.ToolStripSeparator();
			this.BlankCheckButton=new System.Windows.Forms.ToolStripButton();
			this.EraseButton=new System.Windows.Forms.ToolStripButton();
			this.ProgramButton=new System.Windows.Forms.ToolStripButton();
			this.VerifyButton=new System.Windows.Forms.ToolStripButton();
			this.SecurityButton=new System.Windows.Forms.ToolStripButton();
			this.ChecksumButton=new System.Windows.Forms.ToolStripButton();
			this.EpvButton=new System.Windows.Forms.ToolStripButton();
			this.SetUpInfoGroupBox=new System.Windows.Forms.GroupBox();
			this.useHexFileSlotUserFlashTextBox=new System.Windows.Forms.TextBox();
			this.label14=new System.Windows.Forms.Label();
			this.useHexFileSlotDataFlashTextBox=new System.Windows.Forms.TextBox();
			this.label13=new System.Windows.Forms.Label();
			this.useHexFileLabel=new System.Windows.Forms.Label();
			this.useHexFileSlotProgramFlashTextBox=new System.Windows.Forms.TextBox();
			this.OperationModeTextBox=new System.Windows.Forms.TextBox();
			this.CommunicationSpeedTextBox=new System.Windows.Forms.TextBox();
			this.CommunicationTextBox=new System.Windows.Forms.TextBox();
			this.SupplyOscillatorTextBox=new System.Windows.Forms.TextBox();
			this.TargetDeviceTextBox=new System.Windows.Forms.TextBox();
			this.ParameterFileNameTextBox=new System.Windows.Forms.TextBox();
			this.SettingFileNoTextBox=new System.Windows.Forms.TextBox();
			this.SettingFileNameTextBox=new System.Windows.Forms.TextBox();
			this.OperationModeLabel=new System.Windows.Forms.Label();
			this.CommunicationSpeedLabel=new System.Windows.Forms.Label();
			this.CommunicationLabel=new System.Windows.Forms.Label();
			this.SupplyOscillatorLabel=new System.Windows.Forms.Label();
			this.TargetNameLabel=new System.Windows.Forms.Label();
			this.ParameterFileNameLabel=new System.Windows.Forms.Label();
			this.label7=new System.Windows.Forms.Label();
			this.SettingFileNameLabel=new System.Windows.Forms.Label();
			this.HexFile1GroupBox2=new System.Windows.Forms.GroupBox();
			this.label3=new System.Windows.Forms.Label();
			this.HexFileCrcTextBox1=new System.Windows.Forms.TextBox();
			this.HexFileDateTextBox1=new System.Windows.Forms.TextBox();
			this.label2=new System.Windows.Forms.Label();
			this.HexFileNameTextBox1=new System.Windows.Forms.TextBox();
			this.label1=new System.Windows.Forms.Label();
			this.DownloadButton1=new System.Windows.Forms.Button();
			this.progressBar=new System.Windows.Forms.ProgressBar();
			this.progressJobNameTextBox=new System.Windows.Forms.TextBox();
			this.HexFile2GroupBox=new System.Windows.Forms.GroupBox();
			this.label4=new System.Windows.Forms.Label();
			this.HexFileCrcTextBox2=new System.Windows.Forms.TextBox();
			this.HexFileDateTextBox2=new System.Windows.Forms.TextBox();
			this.label5=new System.Windows.Forms.Label();
			this.HexFileNameTextBox2=new System.Windows.Forms.TextBox();
			this.label6=new System.Windows.Forms.Label();
			this.DownloadButton2=new System.Windows.Forms.Button();
			this.traceCheckBox=new System.Windows.Forms.CheckBox();
			this.statusStrip1=new System.Windows.Forms.StatusStrip();
			this.HintLabel=new System.Windows.Forms.ToolStripStatusLabel();
			this.openFileDialog=new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog=new System.Windows.Forms.SaveFileDialog();
			this.traceTextBox=new System.Windows.Forms.RichTextBox();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();

			this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.SW8_Sts_label = new System.Windows.Forms.Label();
            this.SW4_Sts_label = new System.Windows.Forms.Label();
            this.SW7_Sts_label = new System.Windows.Forms.Label();
            this.SW3_Sts_label = new System.Windows.Forms.Label();
            this.SW6_Sts_label = new System.Windows.Forms.Label();
            this.SW2_Sts_label = new System.Windows.Forms.Label();
            this.SW5_Sts_label = new System.Windows.Forms.Label();
            this.SW8_SNoLow_label = new System.Windows.Forms.Label();
            this.SW1_Sts_label = new System.Windows.Forms.Label();
            this.SW8_SNoHi_label = new System.Windows.Forms.Label();
            this.SW4_SNoLow_label = new System.Windows.Forms.Label();
            this.SW7_SNoLow_label = new System.Windows.Forms.Label();
            this.SW4_SNoHi_label = new System.Windows.Forms.Label();
            this.SW7_SNoHi_label = new System.Windows.Forms.Label();
            this.SW3_SNoLow_label = new System.Windows.Forms.Label();
            this.SW6_SNoLow_label = new System.Windows.Forms.Label();
            this.SW3_SNoHi_label = new System.Windows.Forms.Label();
            this.SW6_SNoHi_label = new System.Windows.Forms.Label();
            this.SW2_SNoLow_label = new System.Windows.Forms.Label();
            this.SW5_SNoLow_label = new System.Windows.Forms.Label();
            this.SW2_SNoHi_label = new System.Windows.Forms.Label();
            this.SW5_SNoHi_label = new System.Windows.Forms.Label();
			this.SW1_SNoLow_label = new System.Windows.Forms.Label();
			this.pictureBox_SW8 = new System.Windows.Forms.PictureBox();
            this.SW1_SNoHi_label = new System.Windows.Forms.Label();
            this.pictureBox_SW7 = new System.Windows.Forms.PictureBox();
            this.pictureBox_SW4 = new System.Windows.Forms.PictureBox();
            this.pictureBox_SW6 = new System.Windows.Forms.PictureBox();
            this.pictureBox_SW3 = new System.Windows.Forms.PictureBox();
            this.pictureBox_SW5 = new System.Windows.Forms.PictureBox();
            this.pictureBox_SW2 = new System.Windows.Forms.PictureBox();
            this.pictureBox_SW1 = new System.Windows.Forms.PictureBox();

			this.menuStrip.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SetUpInfoGroupBox.SuspendLayout();
			this.HexFile1GroupBox2.SuspendLayout();
			this.HexFile2GroupBox.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.groupBox1.SuspendLayout();

			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SW8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SW7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SW4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SW6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SW3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SW5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SW2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SW1)).BeginInit();

			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.BackColor=System.Drawing.SystemColors.ActiveBorder;
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.FileMenuItem,
				this.ProgrammerMenuItem,
				this.DeviceMenuItem,
				this.HelpMenuItem});
			resources.ApplyResources(this.menuStrip, "menuStrip");
			this.menuStrip.Name="menuStrip";
			this.menuStrip.RenderMode=System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// FileMenuItem
			// 
			this.FileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.HexFileDownloadMenuItem,
				this.HexFileUploadMenuItem,
				this.HexFileDeleteMenuItem,
				this.HexChecksumMenuItem,
				this.toolStripSeparator6,
				this.PrmFileDownloadMenuItem,
				this.toolStripSeparator7,
				this.SetFileDownloadMenuItem,
				this.SetFileUploadMenuItem,
				this.SetFileDeleteMenuItem,
				this.toolStripSeparator8,
				this.ExitMenuItem});
			resources.ApplyResources(this.FileMenuItem, "FileMenuItem");
			this.FileMenuItem.Name="FileMenuItem";
			// 
			// HexFileDownloadMenuItem
			// 
			this.HexFileDownloadMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.HexFileDownload1,
				this.HexFileDownload2});
			resources.ApplyResources(this.HexFileDownloadMenuItem, NHexFileDownload);
			this.HexFileDownloadMenuItem.Name=NHexFileDownload;
			this.HexFileDownloadMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.HexFileDownloadMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			// 
			// HexFileDownload1
			// 
			resources.ApplyResources(this.HexFileDownload1, "HexFileDownload1");
			this.HexFileDownload1.Name="HexFileDownload1";
			this.HexFileDownload1.Click += new System.EventHandler(this.HexFileDownloadClick);
			// 
			// HexFileDownload2
			// 
			resources.ApplyResources(this.HexFileDownload2, "HexFileDownload2");
			this.HexFileDownload2.Name="HexFileDownload2";
			this.HexFileDownload2.Click += new System.EventHandler(this.HexFileDownloadClick);
			// 
			// HexFileUploadMenuItem
			// 
			this.HexFileUploadMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.HexFileUpload1,
				this.HexFileUpload2});
			resources.ApplyResources(this.HexFileUploadMenuItem, NHexFileUpload);
			this.HexFileUploadMenuItem.Name=NHexFileUpload;
			this.HexFileUploadMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.HexFileUploadMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			// 
			// HexFileUpload1
			// 
			this.HexFileUpload1.Name="HexFileUpload1";
			resources.ApplyResources(this.HexFileUpload1, "HexFileUpload1");
			this.HexFileUpload1.Click += new System.EventHandler(this.HexFileUploadClick);
			// 
			// HexFileUpload2
			// 
			this.HexFileUpload2.Name="HexFileUpload2";
			resources.ApplyResources(this.HexFileUpload2, "HexFileUpload2");
			this.HexFileUpload2.Click += new System.EventHandler(this.HexFileUploadClick);
			// 
			// HexFileDeleteMenuItem
			// 
			this.HexFileDeleteMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.HexFileErase1,
				this.HexFileErase2});
			resources.ApplyResources(this.HexFileDeleteMenuItem, NHexFileDelete);
			this.HexFileDeleteMenuItem.Name=NHexFileDelete;
			this.HexFileDeleteMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.HexFileDeleteMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			// 
			// HexFileErase1
			// 
			this.HexFileErase1.Name="HexFileErase1";
			resources.ApplyResources(this.HexFileErase1, "HexFileErase1");
			this.HexFileErase1.Click += new System.EventHandler(this.HexFileEraseClick);
			// 
			// HexFileErase2
			// 
			this.HexFileErase2.Name="HexFileErase2";
			resources.ApplyResources(this.HexFileErase2, "HexFileErase2");
			this.HexFileErase2.Click += new System.EventHandler(this.HexFileEraseClick);
			// 
			// HexChecksumMenuItem
			// 
			resources.ApplyResources(this.HexChecksumMenuItem, NHexChecksum);
			this.HexChecksumMenuItem.Name=NHexChecksum;
			this.HexChecksumMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.HexChecksumMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.HexChecksumMenuItem.Click += new System.EventHandler(this.HexChecksumMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name="toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// PrmFileDownloadMenuItem
			// 
			resources.ApplyResources(this.PrmFileDownloadMenuItem, NPrmDownLoad);
			this.PrmFileDownloadMenuItem.Name=NPrmDownLoad;
			this.PrmFileDownloadMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.PrmFileDownloadMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.PrmFileDownloadMenuItem.Click += new System.EventHandler(this.ParameterFileDownloadMenuItemClick);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name="toolStripSeparator7";
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			// 
			// SetFileDownloadMenuItem
			// 
			resources.ApplyResources(this.SetFileDownloadMenuItem, NSetFileDownload);
			this.SetFileDownloadMenuItem.Name=NSetFileDownload;
			this.SetFileDownloadMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.SetFileDownloadMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SetFileDownloadMenuItem.Click += new System.EventHandler(this.SetFileDownloadMenuItemClick);
			// 
			// SetFileUploadMenuItem
			// 
			resources.ApplyResources(this.SetFileUploadMenuItem, NSetFileUpload);
			this.SetFileUploadMenuItem.Name=NSetFileUpload;
			this.SetFileUploadMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.SetFileUploadMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SetFileUploadMenuItem.Click += new System.EventHandler(this.SetFileUploadMenuItemClick);
			// 
			// SetFileDeleteMenuItem
			// 
			resources.ApplyResources(this.SetFileDeleteMenuItem, NSetFileDelete);
			this.SetFileDeleteMenuItem.Name=NSetFileDelete;
			this.SetFileDeleteMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.SetFileDeleteMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SetFileDeleteMenuItem.Click += new System.EventHandler(this.SetFileDeleteMenuItemClick);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name="toolStripSeparator8";
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			// 
			// ExitMenuItem
			// 
			resources.ApplyResources(this.ExitMenuItem, NExitMenu);
			this.ExitMenuItem.Name=NExitMenu;
			this.ExitMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.ExitMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.ExitMenuItem.Click += new System.EventHandler(this.ExitMenuItemClick);
			// 
			// ProgrammerMenuItem
			// 
			this.ProgrammerMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.OptionMenuItem,
				this.toolStripSeparator4,
				this.secureModeMenuItem,
				this.toolStripSeparator5,
				this.FirmwareUpdateMenuItem,
				this.GangFirmwareUpdateMenuItem});
			resources.ApplyResources(this.ProgrammerMenuItem, "ProgrammerMenuItem");
			this.ProgrammerMenuItem.Name="ProgrammerMenuItem";
			// 
			// OptionMenuItem
			// 
			this.OptionMenuItem.Name=NOption;
			resources.ApplyResources(this.OptionMenuItem, NOption);
			this.OptionMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.OptionMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.OptionMenuItem.Click += new System.EventHandler(this.OptionMenuItemClick);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name="toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// secureModeMenuItem
			// 
			this.secureModeMenuItem.Name=MSecureMode;
			resources.ApplyResources(this.secureModeMenuItem, MSecureMode);
			this.secureModeMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.secureModeMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.secureModeMenuItem.Click += new System.EventHandler(this.secureModeMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name="toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// FirmwareUpdateMenuItem
			// 
			this.FirmwareUpdateMenuItem.Name=NFirmwareUpdate;
			resources.ApplyResources(this.FirmwareUpdateMenuItem, NFirmwareUpdate);
			this.FirmwareUpdateMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.FirmwareUpdateMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.FirmwareUpdateMenuItem.Click += new System.EventHandler(this.FirmwareUpdateMenuItemClick);
			// 
			// GangFirmwareUpdateMenuItem
			// 
			this.GangFirmwareUpdateMenuItem.Name="GangFirmwareUpdateMenuItem";
			resources.ApplyResources(this.GangFirmwareUpdateMenuItem, "GangFirmwareUpdateMenuItem");
			this.GangFirmwareUpdateMenuItem.Click += new System.EventHandler(this.GangFirmwareUpdateMenuItem_Click);
			// 
			// DeviceMenuItem
			// 
			this.DeviceMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.BlankCheckMenuItem,
				this.EraseMenuItem,
				this.ProgramMenuItem,
				this.VerifyMenuItem,
				this.EpvMenuItem,
				this.SerialEpvMenuItem,
				this.ReadMenuItem,
				this.toolStripSeparator1,
				this.SecurityMenuItem,
				this.DeviceChecksumMenuItem,
				this.toolStripSeparator2,
				this.SignatureMenuItem,
				this.toolStripSeparator3,
				this.SetupMenuItem});
			resources.ApplyResources(this.DeviceMenuItem, "DeviceMenuItem");
			this.DeviceMenuItem.Name="DeviceMenuItem";
			// 
			// BlankCheckMenuItem
			// 
			this.BlankCheckMenuItem.Name=NBlankCheck;
			resources.ApplyResources(this.BlankCheckMenuItem, NBlankCheck);
			this.BlankCheckMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.BlankCheckMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.BlankCheckMenuItem.Click += new System.EventHandler(this.blankCheckButtonClick);
			// 
			// EraseMenuItem
			// 
			this.EraseMenuItem.Name=NErase;
			resources.ApplyResources(this.EraseMenuItem, NErase);
			this.EraseMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.EraseMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.EraseMenuItem.Click += new System.EventHandler(this.eraseButtonClick);
			// 
			// ProgramMenuItem
			// 
			this.ProgramMenuItem.Name=NProgram;
			resources.ApplyResources(this.ProgramMenuItem, NProgram);
			this.ProgramMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.ProgramMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.ProgramMenuItem.Click += new System.EventHandler(this.programButtonClick);
			// 
			// VerifyMenuItem
			// 
			this.VerifyMenuItem.Name=NVerify;
			resources.ApplyResources(this.VerifyMenuItem, NVerify);
			this.VerifyMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.VerifyMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.VerifyMenuItem.Click += new System.EventHandler(this.verifyButtonClick);
			// 
			// EpvMenuItem
			// 
			this.EpvMenuItem.Name=NEpv;
			resources.ApplyResources(this.EpvMenuItem, NEpv);
			this.EpvMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.EpvMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.EpvMenuItem.Click += new System.EventHandler(this.epvButtonClick);
			// 
			// SerialEpvMenuItem
			// 
			this.SerialEpvMenuItem.Name=NSerialEpv;
			resources.ApplyResources(this.SerialEpvMenuItem, NSerialEpv);
			this.SerialEpvMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.SerialEpvMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SerialEpvMenuItem.Click += new System.EventHandler(this.SerialEpvMenuItemClick);
			// 
			// ReadMenuItem
			// 
			this.ReadMenuItem.Name=NRead;
			resources.ApplyResources(this.ReadMenuItem, NRead);
			this.ReadMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.ReadMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.ReadMenuItem.Click += new System.EventHandler(this.ReadMenuItemClick);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name="toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// SecurityMenuItem
			// 
			this.SecurityMenuItem.Name=NSecurity;
			resources.ApplyResources(this.SecurityMenuItem, NSecurity);
			this.SecurityMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.SecurityMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SecurityMenuItem.Click += new System.EventHandler(this.securityButtonClick);
			// 
			// DeviceChecksumMenuItem
			// 
			this.DeviceChecksumMenuItem.Name=NDeviceChecksum;
			resources.ApplyResources(this.DeviceChecksumMenuItem, NDeviceChecksum);
			this.DeviceChecksumMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.DeviceChecksumMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.DeviceChecksumMenuItem.Click += new System.EventHandler(this.checksumButtonClick);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name="toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// SignatureMenuItem
			// 
			this.SignatureMenuItem.Name=NSignature;
			resources.ApplyResources(this.SignatureMenuItem, NSignature);
			this.SignatureMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.SignatureMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SignatureMenuItem.Click += new System.EventHandler(this.signatureMenuItemClick);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name="toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// SetupMenuItem
			// 
			this.SetupMenuItem.Name=NSetup;
			resources.ApplyResources(this.SetupMenuItem, NSetup);
			this.SetupMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.SetupMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SetupMenuItem.Click += new System.EventHandler(this.SetUpButtonClick);
			// 
			// HelpMenuItem
			// 
			this.HelpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.AboutMenuItem});
			resources.ApplyResources(this.HelpMenuItem, "HelpMenuItem");
			this.HelpMenuItem.Name="HelpMenuItem";
			// 
			// AboutMenuItem
			// 
			this.AboutMenuItem.Name=NAbout;
			resources.ApplyResources(this.AboutMenuItem, NAbout);
			this.AboutMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.AboutMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.AboutMenuItem.Click += new System.EventHandler(this.AboutMenuItemClick);
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor=System.Drawing.SystemColors.ActiveBorder;
			this.toolStrip1.CanOverflow=false;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.SetUpButton,
				this.toolStripSeparator,
				this.BlankCheckButton,
				this.EraseButton,
				this.ProgramButton,
				this.VerifyButton,
				this.SecurityButton,
				this.ChecksumButton,
				this.EpvButton});
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name="toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// SetUpButton
			// 
			resources.ApplyResources(this.SetUpButton, NSetUpButton);
			this.SetUpButton.Image=((System.Drawing.Image)(GarriNix.StickGangWriter.Properties.Resources.setup));
			this.SetUpButton.Name=NSetUpButton;
			this.SetUpButton.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.SetUpButton.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SetUpButton.Click += new System.EventHandler(this.SetUpButtonClick);
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name="toolStripSeparator";
			resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
			// 
			// BlankCheckButton
			// 
			resources.ApplyResources(this.BlankCheckButton, NBlankCheckButton);
			this.BlankCheckButton.Image=((System.Drawing.Image)(GarriNix.StickGangWriter.Properties.Resources.blankcheck));
			this.BlankCheckButton.Name=NBlankCheckButton;
			this.BlankCheckButton.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.BlankCheckButton.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.BlankCheckButton.Click += new System.EventHandler(this.blankCheckButtonClick);
			// 
			// EraseButton
			// 
			resources.ApplyResources(this.EraseButton, NEraseButton);
			this.EraseButton.Image=((System.Drawing.Image)(GarriNix.StickGangWriter.Properties.Resources.erase));
			this.EraseButton.Name=NEraseButton;
			this.EraseButton.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.EraseButton.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.EraseButton.Click += new System.EventHandler(this.eraseButtonClick);
			// 
			// ProgramButton
			// 
			resources.ApplyResources(this.ProgramButton, NProgramButton);
			this.ProgramButton.Image=((System.Drawing.Image)(GarriNix.StickGangWriter.Properties.Resources.write));
			this.ProgramButton.Name=NProgramButton;
			this.ProgramButton.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.ProgramButton.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.ProgramButton.Click += new System.EventHandler(this.programButtonClick);
			// 
			// VerifyButton
			// 
			resources.ApplyResources(this.VerifyButton, NVerifyButton);
			this.VerifyButton.Image=((System.Drawing.Image)(GarriNix.StickGangWriter.Properties.Resources.verify));
			this.VerifyButton.Name=NVerifyButton;
			this.VerifyButton.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.VerifyButton.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.VerifyButton.Click += new System.EventHandler(this.verifyButtonClick);
			// 
			// SecurityButton
			// 
			resources.ApplyResources(this.SecurityButton, NSecurityButton);
			this.SecurityButton.Image=((System.Drawing.Image)(GarriNix.StickGangWriter.Properties.Resources.key));
			this.SecurityButton.Name=NSecurityButton;
			this.SecurityButton.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.SecurityButton.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SecurityButton.Click += new System.EventHandler(this.securityButtonClick);
			// 
			// ChecksumButton
			// 
			resources.ApplyResources(this.ChecksumButton, NChecksumButton);
			this.ChecksumButton.Image=((System.Drawing.Image)(GarriNix.StickGangWriter.Properties.Resources.checksum));
			this.ChecksumButton.Name=NChecksumButton;
			this.ChecksumButton.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.ChecksumButton.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.ChecksumButton.Click += new System.EventHandler(this.checksumButtonClick);
			// 
			// EpvButton
			// 
			resources.ApplyResources(this.EpvButton, NEpvButton);
			this.EpvButton.Image=((System.Drawing.Image)(GarriNix.StickGangWriter.Properties.Resources.epv));
			this.EpvButton.Name=NEpvButton;
			this.EpvButton.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			this.EpvButton.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.EpvButton.Click += new System.EventHandler(this.epvButtonClick);
			// 
			// SetUpInfoGroupBox
			// 
			this.SetUpInfoGroupBox.Controls.Add(this.useHexFileSlotUserFlashTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.label14);
			this.SetUpInfoGroupBox.Controls.Add(this.useHexFileSlotDataFlashTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.label13);
			this.SetUpInfoGroupBox.Controls.Add(this.useHexFileLabel);
			this.SetUpInfoGroupBox.Controls.Add(this.useHexFileSlotProgramFlashTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.OperationModeTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.CommunicationSpeedTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.CommunicationTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.SupplyOscillatorTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.TargetDeviceTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.ParameterFileNameTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.SettingFileNoTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.SettingFileNameTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.OperationModeLabel);
			this.SetUpInfoGroupBox.Controls.Add(this.CommunicationSpeedLabel);
			this.SetUpInfoGroupBox.Controls.Add(this.CommunicationLabel);
			this.SetUpInfoGroupBox.Controls.Add(this.SupplyOscillatorLabel);
			this.SetUpInfoGroupBox.Controls.Add(this.TargetNameLabel);
			this.SetUpInfoGroupBox.Controls.Add(this.ParameterFileNameLabel);
			this.SetUpInfoGroupBox.Controls.Add(this.label7);
			this.SetUpInfoGroupBox.Controls.Add(this.SettingFileNameLabel);
			resources.ApplyResources(this.SetUpInfoGroupBox, "SetUpInfoGroupBox");
			this.SetUpInfoGroupBox.Name="SetUpInfoGroupBox";
			this.SetUpInfoGroupBox.TabStop=false;
			// 
			// useHexFileSlotUserFlashTextBox
			// 
			this.useHexFileSlotUserFlashTextBox.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.useHexFileSlotUserFlashTextBox, "useHexFileSlotUserFlashTextBox");
			this.useHexFileSlotUserFlashTextBox.Name="useHexFileSlotUserFlashTextBox";
			this.useHexFileSlotUserFlashTextBox.ReadOnly=true;
			this.useHexFileSlotUserFlashTextBox.ShortcutsEnabled=false;
			this.useHexFileSlotUserFlashTextBox.TabStop=false;
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name="label14";
			// 
			// useHexFileSlotDataFlashTextBox
			// 
			this.useHexFileSlotDataFlashTextBox.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.useHexFileSlotDataFlashTextBox, "useHexFileSlotDataFlashTextBox");
			this.useHexFileSlotDataFlashTextBox.Name="useHexFileSlotDataFlashTextBox";
			this.useHexFileSlotDataFlashTextBox.ReadOnly=true;
			this.useHexFileSlotDataFlashTextBox.ShortcutsEnabled=false;
			this.useHexFileSlotDataFlashTextBox.TabStop=false;
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name="label13";
			// 
			// useHexFileLabel
			// 
			resources.ApplyResources(this.useHexFileLabel, "useHexFileLabel");
			this.useHexFileLabel.Name="useHexFileLabel";
			// 
			// useHexFileSlotProgramFlashTextBox
			// 
			this.useHexFileSlotProgramFlashTextBox.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.useHexFileSlotProgramFlashTextBox, "useHexFileSlotProgramFlashTextBox");
			this.useHexFileSlotProgramFlashTextBox.Name="useHexFileSlotProgramFlashTextBox";
			this.useHexFileSlotProgramFlashTextBox.ReadOnly=true;
			this.useHexFileSlotProgramFlashTextBox.ShortcutsEnabled=false;
			this.useHexFileSlotProgramFlashTextBox.TabStop=false;
			// 
			// OperationModeTextBox
			// 
			this.OperationModeTextBox.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.OperationModeTextBox, "OperationModeTextBox");
			this.OperationModeTextBox.Name="OperationModeTextBox";
			this.OperationModeTextBox.ReadOnly=true;
			this.OperationModeTextBox.ShortcutsEnabled=false;
			this.OperationModeTextBox.TabStop=false;
			// 
			// CommunicationSpeedTextBox
			// 
			this.CommunicationSpeedTextBox.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.CommunicationSpeedTextBox, "CommunicationSpeedTextBox");
			this.CommunicationSpeedTextBox.Name="CommunicationSpeedTextBox";
			this.CommunicationSpeedTextBox.ReadOnly=true;
			this.CommunicationSpeedTextBox.ShortcutsEnabled=false;
			this.CommunicationSpeedTextBox.TabStop=false;
			// 
			// CommunicationTextBox
			// 
			this.CommunicationTextBox.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.CommunicationTextBox, "CommunicationTextBox");
			this.CommunicationTextBox.Name="CommunicationTextBox";
			this.CommunicationTextBox.ReadOnly=true;
			this.CommunicationTextBox.ShortcutsEnabled=false;
			this.CommunicationTextBox.TabStop=false;
			// 
			// SupplyOscillatorTextBox
			// 
			this.SupplyOscillatorTextBox.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.SupplyOscillatorTextBox, "SupplyOscillatorTextBox");
			this.SupplyOscillatorTextBox.Name="SupplyOscillatorTextBox";
			this.SupplyOscillatorTextBox.ReadOnly=true;
			this.SupplyOscillatorTextBox.ShortcutsEnabled=false;
			this.SupplyOscillatorTextBox.TabStop=false;
			// 
			// TargetDeviceTextBox
			// 
			this.TargetDeviceTextBox.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.TargetDeviceTextBox, "TargetDeviceTextBox");
			this.TargetDeviceTextBox.Name="TargetDeviceTextBox";
			this.TargetDeviceTextBox.ReadOnly=true;
			this.TargetDeviceTextBox.ShortcutsEnabled=false;
			this.TargetDeviceTextBox.TabStop=false;
			// 
			// ParameterFileNameTextBox
			// 
			this.ParameterFileNameTextBox.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.ParameterFileNameTextBox, "ParameterFileNameTextBox");
			this.ParameterFileNameTextBox.Name="ParameterFileNameTextBox";
			this.ParameterFileNameTextBox.ReadOnly=true;
			this.ParameterFileNameTextBox.ShortcutsEnabled=false;
			this.ParameterFileNameTextBox.TabStop=false;
			// 
			// SettingFileNoTextBox
			// 
			this.SettingFileNoTextBox.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.SettingFileNoTextBox, "SettingFileNoTextBox");
			this.SettingFileNoTextBox.Name="SettingFileNoTextBox";
			this.SettingFileNoTextBox.ReadOnly=true;
			this.SettingFileNoTextBox.ShortcutsEnabled=false;
			this.SettingFileNoTextBox.TabStop=false;
			// 
			// SettingFileNameTextBox
			// 
			this.SettingFileNameTextBox.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.SettingFileNameTextBox, "SettingFileNameTextBox");
			this.SettingFileNameTextBox.Name="SettingFileNameTextBox";
			this.SettingFileNameTextBox.ReadOnly=true;
			this.SettingFileNameTextBox.ShortcutsEnabled=false;
			this.SettingFileNameTextBox.TabStop=false;
			// 
			// OperationModeLabel
			// 
			resources.ApplyResources(this.OperationModeLabel, "OperationModeLabel");
			this.OperationModeLabel.Name="OperationModeLabel";
			// 
			// CommunicationSpeedLabel
			// 
			resources.ApplyResources(this.CommunicationSpeedLabel, "CommunicationSpeedLabel");
			this.CommunicationSpeedLabel.Name="CommunicationSpeedLabel";
			// 
			// CommunicationLabel
			// 
			resources.ApplyResources(this.CommunicationLabel, "CommunicationLabel");
			this.CommunicationLabel.Name="CommunicationLabel";
			// 
			// SupplyOscillatorLabel
			// 
			resources.ApplyResources(this.SupplyOscillatorLabel, "SupplyOscillatorLabel");
			this.SupplyOscillatorLabel.Name="SupplyOscillatorLabel";
			// 
			// TargetNameLabel
			// 
			resources.ApplyResources(this.TargetNameLabel, "TargetNameLabel");
			this.TargetNameLabel.Name="TargetNameLabel";
			// 
			// ParameterFileNameLabel
			// 
			resources.ApplyResources(this.ParameterFileNameLabel, "ParameterFileNameLabel");
			this.ParameterFileNameLabel.Name="ParameterFileNameLabel";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name="label7";
			// 
			// SettingFileNameLabel
			// 
			resources.ApplyResources(this.SettingFileNameLabel, "SettingFileNameLabel");
			this.SettingFileNameLabel.Name="SettingFileNameLabel";
			// 
			// HexFile1GroupBox2
			// 
			this.HexFile1GroupBox2.Controls.Add(this.label3);
			this.HexFile1GroupBox2.Controls.Add(this.HexFileCrcTextBox1);
			this.HexFile1GroupBox2.Controls.Add(this.HexFileDateTextBox1);
			this.HexFile1GroupBox2.Controls.Add(this.label2);
			this.HexFile1GroupBox2.Controls.Add(this.HexFileNameTextBox1);
			this.HexFile1GroupBox2.Controls.Add(this.label1);
			this.HexFile1GroupBox2.Controls.Add(this.DownloadButton1);
			resources.ApplyResources(this.HexFile1GroupBox2, "HexFile1GroupBox2");
			this.HexFile1GroupBox2.Name="HexFile1GroupBox2";
			this.HexFile1GroupBox2.TabStop=false;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name="label3";
			// 
			// HexFileCrcTextBox1
			// 
			this.HexFileCrcTextBox1.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.HexFileCrcTextBox1, "HexFileCrcTextBox1");
			this.HexFileCrcTextBox1.Name="HexFileCrcTextBox1";
			this.HexFileCrcTextBox1.ReadOnly=true;
			this.HexFileCrcTextBox1.ShortcutsEnabled=false;
			this.HexFileCrcTextBox1.TabStop=false;
			// 
			// HexFileDateTextBox1
			// 
			this.HexFileDateTextBox1.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.HexFileDateTextBox1, "HexFileDateTextBox1");
			this.HexFileDateTextBox1.Name="HexFileDateTextBox1";
			this.HexFileDateTextBox1.ReadOnly=true;
			this.HexFileDateTextBox1.ShortcutsEnabled=false;
			this.HexFileDateTextBox1.TabStop=false;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name="label2";
			// 
			// HexFileNameTextBox1
			// 
			this.HexFileNameTextBox1.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.HexFileNameTextBox1, "HexFileNameTextBox1");
			this.HexFileNameTextBox1.Name="HexFileNameTextBox1";
			this.HexFileNameTextBox1.ReadOnly=true;
			this.HexFileNameTextBox1.ShortcutsEnabled=false;
			this.HexFileNameTextBox1.TabStop=false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name="label1";
			// 
			// DownloadButton1
			// 
			resources.ApplyResources(this.DownloadButton1, "DownloadButton1");
			this.DownloadButton1.Name="DownloadButton1";
			this.DownloadButton1.UseVisualStyleBackColor = true;
			this.DownloadButton1.Click += new System.EventHandler(this.HexFileDownloadClick);
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name="progressBar";
			this.progressBar.Style=System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// progressJobNameTextBox
			// 
			this.progressJobNameTextBox.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.progressJobNameTextBox, "progressJobNameTextBox");
			this.progressJobNameTextBox.Name="progressJobNameTextBox";
			this.progressJobNameTextBox.ReadOnly=true;
			this.progressJobNameTextBox.ShortcutsEnabled=false;
			this.progressJobNameTextBox.TabStop=false;
			this.progressJobNameTextBox.TextChanged += new System.EventHandler(this.progressJobNameTextBox_TextChanged);
			// 
			// HexFile2GroupBox
			// 
			this.HexFile2GroupBox.Controls.Add(this.label4);
			this.HexFile2GroupBox.Controls.Add(this.HexFileCrcTextBox2);
			this.HexFile2GroupBox.Controls.Add(this.HexFileDateTextBox2);
			this.HexFile2GroupBox.Controls.Add(this.label5);
			this.HexFile2GroupBox.Controls.Add(this.HexFileNameTextBox2);
			this.HexFile2GroupBox.Controls.Add(this.label6);
			this.HexFile2GroupBox.Controls.Add(this.DownloadButton2);
			resources.ApplyResources(this.HexFile2GroupBox, "HexFile2GroupBox");
			this.HexFile2GroupBox.Name="HexFile2GroupBox";
			this.HexFile2GroupBox.TabStop=false;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name="label4";
			// 
			// HexFileCrcTextBox2
			// 
			this.HexFileCrcTextBox2.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.HexFileCrcTextBox2, "HexFileCrcTextBox2");
			this.HexFileCrcTextBox2.Name="HexFileCrcTextBox2";
			this.HexFileCrcTextBox2.ReadOnly=true;
			this.HexFileCrcTextBox2.ShortcutsEnabled=false;
			this.HexFileCrcTextBox2.TabStop=false;
			// 
			// HexFileDateTextBox2
			// 
			this.HexFileDateTextBox2.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.HexFileDateTextBox2, "HexFileDateTextBox2");
			this.HexFileDateTextBox2.Name="HexFileDateTextBox2";
			this.HexFileDateTextBox2.ReadOnly=true;
			this.HexFileDateTextBox2.ShortcutsEnabled=false;
			this.HexFileDateTextBox2.TabStop=false;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name="label5";
			// 
			// HexFileNameTextBox2
			// 
			this.HexFileNameTextBox2.BorderStyle=System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.HexFileNameTextBox2, "HexFileNameTextBox2");
			this.HexFileNameTextBox2.Name="HexFileNameTextBox2";
			this.HexFileNameTextBox2.ReadOnly=true;
			this.HexFileNameTextBox2.ShortcutsEnabled=false;
			this.HexFileNameTextBox2.TabStop=false;
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name="label6";
			// 
			// DownloadButton2
			// 
			resources.ApplyResources(this.DownloadButton2, "DownloadButton2");
			this.DownloadButton2.Name="DownloadButton2";
			this.DownloadButton2.UseVisualStyleBackColor = true;
			this.DownloadButton2.Click += new System.EventHandler(this.HexFileDownloadClick);
			// 
			// traceCheckBox
			// 
			resources.ApplyResources(this.traceCheckBox, "traceCheckBox");
			this.traceCheckBox.Name="traceCheckBox";
			this.traceCheckBox.UseVisualStyleBackColor = true;
			this.traceCheckBox.CheckedChanged += new System.EventHandler(this.traceCheckBox_CheckedChanged);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.HintLabel});
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Name="statusStrip1";
			// 
			// HintLabel
			// 
			this.HintLabel.Name="HintLabel";
			resources.ApplyResources(this.HintLabel, "HintLabel");
			// 
			// traceTextBox
			// 
			this.traceTextBox.ContextMenuStrip = this.contextMenuStrip1;
			resources.ApplyResources(this.traceTextBox, "traceTextBox");
			this.traceTextBox.Name="traceTextBox";
			this.traceTextBox.ReadOnly=true;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																								this.copyToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.progressBar);
			this.groupBox1.Controls.Add(this.progressJobNameTextBox);
			this.groupBox1.Controls.Add(this.traceTextBox);
			this.groupBox1.Controls.Add(this.traceCheckBox);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.SW8_Sts_label);
            this.groupBox2.Controls.Add(this.SW4_Sts_label);
            this.groupBox2.Controls.Add(this.SW7_Sts_label);
            this.groupBox2.Controls.Add(this.SW3_Sts_label);
            this.groupBox2.Controls.Add(this.SW6_Sts_label);
            this.groupBox2.Controls.Add(this.SW2_Sts_label);
            this.groupBox2.Controls.Add(this.SW5_Sts_label);
            this.groupBox2.Controls.Add(this.SW8_SNoLow_label);
            this.groupBox2.Controls.Add(this.SW1_Sts_label);
            this.groupBox2.Controls.Add(this.SW8_SNoHi_label);
            this.groupBox2.Controls.Add(this.SW4_SNoLow_label);
            this.groupBox2.Controls.Add(this.SW7_SNoLow_label);
            this.groupBox2.Controls.Add(this.SW4_SNoHi_label);
            this.groupBox2.Controls.Add(this.SW7_SNoHi_label);
            this.groupBox2.Controls.Add(this.SW3_SNoLow_label);
            this.groupBox2.Controls.Add(this.SW6_SNoLow_label);
            this.groupBox2.Controls.Add(this.SW3_SNoHi_label);
            this.groupBox2.Controls.Add(this.SW6_SNoHi_label);
            this.groupBox2.Controls.Add(this.SW2_SNoLow_label);
            this.groupBox2.Controls.Add(this.SW5_SNoLow_label);
            this.groupBox2.Controls.Add(this.SW2_SNoHi_label);
            this.groupBox2.Controls.Add(this.SW5_SNoHi_label);
			this.groupBox2.Controls.Add(this.SW1_SNoLow_label);
			this.groupBox2.Controls.Add(this.pictureBox_SW8);
			this.groupBox2.Controls.Add(this.SW1_SNoHi_label);
			this.groupBox2.Controls.Add(this.pictureBox_SW7);
			this.groupBox2.Controls.Add(this.pictureBox_SW4);
            this.groupBox2.Controls.Add(this.pictureBox_SW6);
            this.groupBox2.Controls.Add(this.pictureBox_SW3);
            this.groupBox2.Controls.Add(this.pictureBox_SW5);
            this.groupBox2.Controls.Add(this.pictureBox_SW2);
            this.groupBox2.Controls.Add(this.pictureBox_SW1);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// SW8_Sts_label
			// 
			this.SW8_Sts_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW8_Sts_label, "SW8_Sts_label");
			this.SW8_Sts_label.Name = "SW8_Sts_label";
			// 
			// SW4_Sts_label
			// 
			this.SW4_Sts_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW4_Sts_label, "SW4_Sts_label");
			this.SW4_Sts_label.Name = "SW4_Sts_label";
			// 
			// SW7_Sts_label
			// 
			this.SW7_Sts_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW7_Sts_label, "SW7_Sts_label");
			this.SW7_Sts_label.Name = "SW7_Sts_label";

			// 
			// SW3_Sts_label
			// 
			this.SW3_Sts_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW3_Sts_label, "SW3_Sts_label");
			this.SW3_Sts_label.Name = "SW3_Sts_label";
			// 
			// SW6_Sts_label
			// 
			this.SW6_Sts_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW6_Sts_label, "SW6_Sts_label");
			this.SW6_Sts_label.Name = "SW6_Sts_label";
			// 
			// SW2_Sts_label
			// 
			this.SW2_Sts_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW2_Sts_label, "SW2_Sts_label");
			this.SW2_Sts_label.Name = "SW2_Sts_label";
			// 
			// SW5_Sts_label
			// 
			this.SW5_Sts_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW5_Sts_label, "SW5_Sts_label");
			this.SW5_Sts_label.Name = "SW5_Sts_label";
			// 
			// SW8_SNoLow_label
			// 
			this.SW8_SNoLow_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW8_SNoLow_label, "SW8_SNoLow_label");
			this.SW8_SNoLow_label.Name = "SW8_SNoLow_label";
			// 
			// SW1_Sts_label
			// 
			this.SW1_Sts_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW1_Sts_label, "SW1_Sts_label");
			this.SW1_Sts_label.Name = "SW1_Sts_label";
			// 
			// SW8_SNoHi_label
			// 
			this.SW8_SNoHi_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW8_SNoHi_label, "SW8_SNoHi_label");
			this.SW8_SNoHi_label.Name = "SW8_SNoHi_label";
			// 
			// SW4_SNoLow_label
			// 
			this.SW4_SNoLow_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW4_SNoLow_label, "SW4_SNoLow_label");
			this.SW4_SNoLow_label.Name = "SW4_SNoLow_label";
			// 
			// SW7_SNoLow_label
			// 
			this.SW7_SNoLow_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW7_SNoLow_label, "SW7_SNoLow_label");
			this.SW7_SNoLow_label.Name = "SW7_SNoLow_label";
			// 
			// SW4_SNoHi_label
			// 
			this.SW4_SNoHi_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW4_SNoHi_label, "SW4_SNoHi_label");
			this.SW4_SNoHi_label.Name = "SW4_SNoHi_label";
			// 
			// SW7_SNoHi_label
			// 
			this.SW7_SNoHi_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW7_SNoHi_label, "SW7_SNoHi_label");
			this.SW7_SNoHi_label.Name = "SW7_SNoHi_label";
			// 
			// SW3_SNoLow_label
			// 
			this.SW3_SNoLow_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW3_SNoLow_label, "SW3_SNoLow_label");
			this.SW3_SNoLow_label.Name = "SW3_SNoLow_label";
			// 
			// SW6_SNoLow_label
			// 
			this.SW6_SNoLow_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW6_SNoLow_label, "SW6_SNoLow_label");
			this.SW6_SNoLow_label.Name = "SW6_SNoLow_label";
			// 
			// SW3_SNoHi_label
			// 
			this.SW3_SNoHi_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW3_SNoHi_label, "SW3_SNoHi_label");
			this.SW3_SNoHi_label.Name = "SW3_SNoHi_label";
			// 
			// SW6_SNoHi_label
			// 
			this.SW6_SNoHi_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW6_SNoHi_label, "SW6_SNoHi_label");
			this.SW6_SNoHi_label.Name = "SW6_SNoHi_label";
			// 
			// SW2_SNoLow_label
			// 
			this.SW2_SNoLow_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW2_SNoLow_label, "SW2_SNoLow_label");
			this.SW2_SNoLow_label.Name = "SW2_SNoLow_label";
			// 
			// SW5_SNoLow_label
			// 
			this.SW5_SNoLow_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW5_SNoLow_label, "SW5_SNoLow_label");
			this.SW5_SNoLow_label.Name = "SW5_SNoLow_label";
			// 
			// SW2_SNoHi_label
			// 
			this.SW2_SNoHi_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW2_SNoHi_label, "SW2_SNoHi_label");
			this.SW2_SNoHi_label.Name = "SW2_SNoHi_label";
			// 
			// SW5_SNoHi_label
			// 
			this.SW5_SNoHi_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW5_SNoHi_label, "SW5_SNoHi_label");
			this.SW5_SNoHi_label.Name = "SW5_SNoHi_label";
			// 
			// SW1_SNoLow_label
			// 
			this.SW1_SNoLow_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW1_SNoLow_label, "SW1_SNoLow_label");
			this.SW1_SNoLow_label.Name = "SW1_SNoLow_label";
			// 
			// pictureBox_SW8
			// 
			this.pictureBox_SW8.Image = global::GarriNix.StickGangWriter.Properties.Resources.SW_SetDevice;
			resources.ApplyResources(this.pictureBox_SW8, "pictureBox_SW8");
			this.pictureBox_SW8.Name = "pictureBox_SW8";
			this.pictureBox_SW8.TabStop = false;
			// 
			// SW1_SNoHi_label
			// 
			this.SW1_SNoHi_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.SW1_SNoHi_label, "SW1_SNoHi_label");
			this.SW1_SNoHi_label.Name = "SW1_SNoHi_label";
			// 
			// pictureBox_SW7
			// 
			this.pictureBox_SW7.Image = global::GarriNix.StickGangWriter.Properties.Resources.SW_SetDevice;
			resources.ApplyResources(this.pictureBox_SW7, "pictureBox_SW7");
			this.pictureBox_SW7.Name = "pictureBox_SW7";
			this.pictureBox_SW7.TabStop = false;

			this.pictureBox_SW4.Image = global::GarriNix.StickGangWriter.Properties.Resources.SW_SetDevice;
			resources.ApplyResources(this.pictureBox_SW4, "pictureBox_SW4");
			this.pictureBox_SW4.Name = "pictureBox_SW4";
			this.pictureBox_SW4.TabStop = false;

			this.pictureBox_SW6.Image = global::GarriNix.StickGangWriter.Properties.Resources.SW_SetDevice;
			resources.ApplyResources(this.pictureBox_SW6, "pictureBox_SW6");
			this.pictureBox_SW6.Name = "pictureBox_SW6";
			this.pictureBox_SW6.TabStop = false;

			this.pictureBox_SW3.Image = global::GarriNix.StickGangWriter.Properties.Resources.SW_SetDevice;
			resources.ApplyResources(this.pictureBox_SW3, "pictureBox_SW3");
			this.pictureBox_SW3.Name = "pictureBox_SW3";
			this.pictureBox_SW3.TabStop = false;

			this.pictureBox_SW5.Image = global::GarriNix.StickGangWriter.Properties.Resources.SW_SetDevice;
			resources.ApplyResources(this.pictureBox_SW5, "pictureBox_SW5");
			this.pictureBox_SW5.Name = "pictureBox_SW5";
			this.pictureBox_SW5.TabStop = false;

			this.pictureBox_SW2.Image = global::GarriNix.StickGangWriter.Properties.Resources.SW_SetDevice;
			resources.ApplyResources(this.pictureBox_SW2, "pictureBox_SW2");
			this.pictureBox_SW2.Name = "pictureBox_SW2";
			this.pictureBox_SW2.TabStop = false;

			this.pictureBox_SW1.Image = global::GarriNix.StickGangWriter.Properties.Resources.SW_SetDevice;
			resources.ApplyResources(this.pictureBox_SW1, "pictureBox_SW1");
			this.pictureBox_SW1.Name = "pictureBox_SW1";
			this.pictureBox_SW1.TabStop = false;
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.SetUpInfoGroupBox);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.HexFile1GroupBox2);
			this.Controls.Add(this.menuStrip);
			this.Controls.Add(this.HexFile2GroupBox);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MainMenuStrip=this.menuStrip;
			this.MaximizeBox=false;
			this.Name="MainForm";
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.SetUpInfoGroupBox.ResumeLayout(false);
			this.SetUpInfoGroupBox.PerformLayout();
			this.HexFile1GroupBox2.ResumeLayout(false);
			this.HexFile1GroupBox2.PerformLayout();
			this.HexFile2GroupBox.ResumeLayout(false);
			this.HexFile2GroupBox.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();

			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SW8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SW7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SW4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SW6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SW3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SW5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SW2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SW1)).EndInit();

			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem FileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem HexFileDownloadMenuItem;
		private System.Windows.Forms.ToolStripMenuItem HexFileDownload1;
		private System.Windows.Forms.ToolStripMenuItem HexFileDownload2;
		private System.Windows.Forms.ToolStripMenuItem HexFileUploadMenuItem;
		private System.Windows.Forms.ToolStripMenuItem HexFileUpload1;
		private System.Windows.Forms.ToolStripMenuItem HexFileUpload2;
		private System.Windows.Forms.ToolStripMenuItem HexFileDeleteMenuItem;
		private System.Windows.Forms.ToolStripMenuItem HexFileErase1;
		private System.Windows.Forms.ToolStripMenuItem HexFileErase2;
		private System.Windows.Forms.ToolStripMenuItem HexChecksumMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem PrmFileDownloadMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem SetFileDownloadMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SetFileUploadMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SetFileDeleteMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem ExitMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ProgrammerMenuItem;
		private System.Windows.Forms.ToolStripMenuItem OptionMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem secureModeMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem FirmwareUpdateMenuItem;
		private System.Windows.Forms.ToolStripMenuItem GangFirmwareUpdateMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DeviceMenuItem;
		private System.Windows.Forms.ToolStripMenuItem BlankCheckMenuItem;
		private System.Windows.Forms.ToolStripMenuItem EraseMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ProgramMenuItem;
		private System.Windows.Forms.ToolStripMenuItem VerifyMenuItem;
		private System.Windows.Forms.ToolStripMenuItem EpvMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SerialEpvMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ReadMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem SecurityMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DeviceChecksumMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem SignatureMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem SetupMenuItem;
		private System.Windows.Forms.ToolStripMenuItem HelpMenuItem;
		private System.Windows.Forms.ToolStripMenuItem AboutMenuItem;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton SetUpButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
		private System.Windows.Forms.ToolStripButton BlankCheckButton;
		private System.Windows.Forms.ToolStripButton EraseButton;
		private System.Windows.Forms.ToolStripButton ProgramButton;
		private System.Windows.Forms.ToolStripButton VerifyButton;
		private System.Windows.Forms.ToolStripButton SecurityButton;
		private System.Windows.Forms.ToolStripButton ChecksumButton;
		private System.Windows.Forms.ToolStripButton EpvButton;
		private System.Windows.Forms.GroupBox SetUpInfoGroupBox;
		private System.Windows.Forms.TextBox useHexFileSlotUserFlashTextBox;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox useHexFileSlotDataFlashTextBox;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label useHexFileLabel;
		private System.Windows.Forms.TextBox useHexFileSlotProgramFlashTextBox;
		private System.Windows.Forms.TextBox OperationModeTextBox;
		private System.Windows.Forms.TextBox CommunicationSpeedTextBox;
		private System.Windows.Forms.TextBox CommunicationTextBox;
		private System.Windows.Forms.TextBox SupplyOscillatorTextBox;
		private System.Windows.Forms.TextBox TargetDeviceTextBox;
		private System.Windows.Forms.TextBox ParameterFileNameTextBox;
		private System.Windows.Forms.TextBox SettingFileNoTextBox;
		private System.Windows.Forms.TextBox SettingFileNameTextBox;
		private System.Windows.Forms.Label OperationModeLabel;
		private System.Windows.Forms.Label CommunicationSpeedLabel;
		private System.Windows.Forms.Label CommunicationLabel;
		private System.Windows.Forms.Label SupplyOscillatorLabel;
		private System.Windows.Forms.Label TargetNameLabel;
		private System.Windows.Forms.Label ParameterFileNameLabel;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label SettingFileNameLabel;
		private System.Windows.Forms.GroupBox HexFile1GroupBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox HexFileCrcTextBox1;
		private System.Windows.Forms.TextBox HexFileDateTextBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox HexFileNameTextBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button DownloadButton1;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.TextBox progressJobNameTextBox;
		private System.Windows.Forms.GroupBox HexFile2GroupBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox HexFileCrcTextBox2;
		private System.Windows.Forms.TextBox HexFileDateTextBox2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox HexFileNameTextBox2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button DownloadButton2;
		private System.Windows.Forms.CheckBox traceCheckBox;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel HintLabel;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		internal System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.RichTextBox traceTextBox;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label SW8_Sts_label;
		private System.Windows.Forms.Label SW4_Sts_label;
		private System.Windows.Forms.Label SW7_Sts_label;
		private System.Windows.Forms.Label SW3_Sts_label;
		private System.Windows.Forms.Label SW6_Sts_label;
		private System.Windows.Forms.Label SW2_Sts_label;
		private System.Windows.Forms.Label SW5_Sts_label;
		private System.Windows.Forms.Label SW8_SNoLow_label;
		private System.Windows.Forms.Label SW1_Sts_label;
		private System.Windows.Forms.Label SW8_SNoHi_label;
		private System.Windows.Forms.Label SW4_SNoLow_label;
		private System.Windows.Forms.Label SW7_SNoLow_label;
		private System.Windows.Forms.Label SW4_SNoHi_label;
		private System.Windows.Forms.Label SW7_SNoHi_label;
		private System.Windows.Forms.Label SW3_SNoLow_label;
		private System.Windows.Forms.Label SW6_SNoLow_label;
		private System.Windows.Forms.Label SW3_SNoHi_label;
		private System.Windows.Forms.Label SW6_SNoHi_label;
		private System.Windows.Forms.Label SW2_SNoLow_label;
		private System.Windows.Forms.Label SW5_SNoLow_label;
		private System.Windows.Forms.Label SW2_SNoHi_label;
		private System.Windows.Forms.Label SW5_SNoHi_label;
		private System.Windows.Forms.Label SW1_SNoLow_label;
		private System.Windows.Forms.PictureBox pictureBox_SW8;
		private System.Windows.Forms.Label SW1_SNoHi_label;
		private System.Windows.Forms.PictureBox pictureBox_SW7;
		private System.Windows.Forms.PictureBox pictureBox_SW4;
		private System.Windows.Forms.PictureBox pictureBox_SW6;
		private System.Windows.Forms.PictureBox pictureBox_SW3;
		private System.Windows.Forms.PictureBox pictureBox_SW5;
		private System.Windows.Forms.PictureBox pictureBox_SW2;
		private System.Windows.Forms.PictureBox pictureBox_SW1;
	}
}
