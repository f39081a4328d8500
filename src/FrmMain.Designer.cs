using System.Windows.Forms;
namespace V640UtilityTool
{
  partial class FrmMain
  {
    private System.ComponentModel.IContainer components = null;
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.tabMain = new System.Windows.Forms.TabControl();
      this.tpStatus = new System.Windows.Forms.TabPage();
      this.tpSettings = new System.Windows.Forms.TabPage();
      this.tpCommand = new System.Windows.Forms.TabPage();
      this.tpV640 = new System.Windows.Forms.TabPage();
      this.tpNoise = new System.Windows.Forms.TabPage();
      this.tbLog = new System.Windows.Forms.TextBox();
      this.btnRefresh = new System.Windows.Forms.Button();
      this.lvStatus = new System.Windows.Forms.ListView();
      this.chItem = new System.Windows.Forms.ColumnHeader();
      this.chValue = new System.Windows.Forms.ColumnHeader();
      this.grpNetwork = new System.Windows.Forms.GroupBox();
      this.lblIpAddress = new System.Windows.Forms.Label();
      this.tbIpAddress = new System.Windows.Forms.TextBox();
      this.lblSubnetMask = new System.Windows.Forms.Label();
      this.tbSubnetMask = new System.Windows.Forms.TextBox();
      this.btnSaveNetwork = new System.Windows.Forms.Button();
      this.lblNote = new System.Windows.Forms.Label();
      this.lblNote2 = new System.Windows.Forms.Label();
      this.grpPassword = new System.Windows.Forms.GroupBox();
      this.lblNewPassword = new System.Windows.Forms.Label();
      this.tbNewPassword = new System.Windows.Forms.TextBox();
      this.btnSavePassword = new System.Windows.Forms.Button();
      this.grpCid = new System.Windows.Forms.GroupBox();
      this.lblOffset = new System.Windows.Forms.Label();
      this.tbOffset = new System.Windows.Forms.TextBox();
      this.lblLength = new System.Windows.Forms.Label();
      this.tbLength = new System.Windows.Forms.TextBox();
      this.lblMaxLength = new System.Windows.Forms.Label();
      this.tbMaxLength = new System.Windows.Forms.TextBox();
      this.lblCidData = new System.Windows.Forms.Label();
      this.tbCidData = new System.Windows.Forms.TextBox();
      this.btnCidRead = new System.Windows.Forms.Button();
      this.btnCidWrite = new System.Windows.Forms.Button();
      this.chkCidRepeat = new System.Windows.Forms.CheckBox();
      this.grpV640Command = new System.Windows.Forms.GroupBox();
      this.rbRead = new System.Windows.Forms.RadioButton();
      this.rbWrite = new System.Windows.Forms.RadioButton();
      this.chkV640Repeat = new System.Windows.Forms.CheckBox();
      this.grpPage = new System.Windows.Forms.GroupBox();
      this.clbPage = new System.Windows.Forms.CheckedListBox();
      this.lblV640Data = new System.Windows.Forms.Label();
      this.tbV640Data = new System.Windows.Forms.TextBox();
      this.btnV640Send = new System.Windows.Forms.Button();
      this.lblManualCommand = new System.Windows.Forms.Label();
      this.tbManualCommand = new System.Windows.Forms.TextBox();
      this.btnManualSend = new System.Windows.Forms.Button();
      this.btnNoiseStart = new System.Windows.Forms.Button();
      this.btnNoiseStop = new System.Windows.Forms.Button();
      this.btnGraphClear = new System.Windows.Forms.Button();
      this.lblPeak = new System.Windows.Forms.Label();
      this.lblPeakValue = new System.Windows.Forms.Label();
      this.lblLevel = new System.Windows.Forms.Label();
      this.pnlGraph = new System.Windows.Forms.Panel();
      this.lblTime = new System.Windows.Forms.Label();
      this.tmrNoise = new System.Windows.Forms.Timer(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.tabMain.SuspendLayout();
      this.tpStatus.SuspendLayout();
      this.tpSettings.SuspendLayout();
      this.tpCommand.SuspendLayout();
      this.tpV640.SuspendLayout();
      this.tpNoise.SuspendLayout();
      this.grpNetwork.SuspendLayout();
      this.grpPassword.SuspendLayout();
      this.grpCid.SuspendLayout();
      this.grpV640Command.SuspendLayout();
      this.grpPage.SuspendLayout();
      this.SuspendLayout();
      // 
      // tbError
      // 
      this.tbError.Location = new System.Drawing.Point(12, 592);
      this.tbError.Size = new System.Drawing.Size(793, 18);
      this.tbError.TabStop = false;
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(620, 16);
      this.label3.Text = "";
      // 
      // tabMain
      // 
      this.tabMain.Controls.Add(this.tpStatus);
      this.tabMain.Controls.Add(this.tpSettings);
      this.tabMain.Controls.Add(this.tpCommand);
      this.tabMain.Controls.Add(this.tpV640);
      this.tabMain.Controls.Add(this.tpNoise);
      this.tabMain.Location = new System.Drawing.Point(12, 48);
      this.tabMain.Size = new System.Drawing.Size(793, 400);
      this.tabMain.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.tabMain.Name = "tabMain";
      this.tabMain.TabIndex = 0;
      // 
      // tpStatus
      // 
      this.tpStatus.Controls.Add(this.btnRefresh);
      this.tpStatus.Controls.Add(this.lvStatus);
      this.tpStatus.Padding = new System.Windows.Forms.Padding(3);
      this.tpStatus.Name = "tpStatus";
      this.tpStatus.TabIndex = 1;
      // 
      // tpSettings
      // 
      this.tpSettings.Controls.Add(this.grpNetwork);
      this.tpSettings.Controls.Add(this.grpPassword);
      this.tpSettings.Padding = new System.Windows.Forms.Padding(3);
      this.tpSettings.Name = "tpSettings";
      this.tpSettings.TabIndex = 2;
      // 
      // tpCommand
      // 
      this.tpCommand.Controls.Add(this.grpCid);
      this.tpCommand.Padding = new System.Windows.Forms.Padding(3);
      this.tpCommand.Name = "tpCommand";
      this.tpCommand.TabIndex = 3;
      // 
      // tpV640
      // 
      this.tpV640.Controls.Add(this.grpV640Command);
      this.tpV640.Controls.Add(this.grpPage);
      this.tpV640.Controls.Add(this.lblV640Data);
      this.tpV640.Controls.Add(this.tbV640Data);
      this.tpV640.Controls.Add(this.btnV640Send);
      this.tpV640.Controls.Add(this.lblManualCommand);
      this.tpV640.Controls.Add(this.tbManualCommand);
      this.tpV640.Controls.Add(this.btnManualSend);
      this.tpV640.Padding = new System.Windows.Forms.Padding(3);
      this.tpV640.Name = "tpV640";
      this.tpV640.TabIndex = 4;
      // 
      // tpNoise
      // 
      this.tpNoise.Controls.Add(this.btnNoiseStart);
      this.tpNoise.Controls.Add(this.btnNoiseStop);
      this.tpNoise.Controls.Add(this.btnGraphClear);
      this.tpNoise.Controls.Add(this.lblPeak);
      this.tpNoise.Controls.Add(this.lblPeakValue);
      this.tpNoise.Controls.Add(this.lblLevel);
      this.tpNoise.Controls.Add(this.pnlGraph);
      this.tpNoise.Controls.Add(this.lblTime);
      this.tpNoise.Padding = new System.Windows.Forms.Padding(3);
      this.tpNoise.Name = "tpNoise";
      this.tpNoise.TabIndex = 5;
      // 
      // tbLog
      // 
      this.tbLog.Location = new System.Drawing.Point(12, 454);
      this.tbLog.Size = new System.Drawing.Size(793, 130);
      this.tbLog.Multiline = true;
      this.tbLog.ReadOnly = true;
      this.tbLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.tbLog.Name = "tbLog";
      this.tbLog.TabIndex = 6;
      // 
      // btnRefresh
      // 
      this.btnRefresh.Location = new System.Drawing.Point(12, 12);
      this.btnRefresh.Size = new System.Drawing.Size(100, 26);
      this.btnRefresh.Name = "btnRefresh";
      this.btnRefresh.TabIndex = 7;
      this.btnRefresh.UseVisualStyleBackColor = true;
      this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
      // 
      // lvStatus
      // 
      this.lvStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chItem,
            this.chValue});
      this.lvStatus.Location = new System.Drawing.Point(12, 44);
      this.lvStatus.Size = new System.Drawing.Size(760, 316);
      this.lvStatus.View = System.Windows.Forms.View.Details;
      this.lvStatus.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.lvStatus.FullRowSelect = true;
      this.lvStatus.GridLines = true;
      this.lvStatus.Name = "lvStatus";
      this.lvStatus.TabIndex = 8;
      // 
      // chItem
      // 
      this.chItem.Width = 300;
      // 
      // chValue
      // 
      this.chValue.Width = 440;
      // 
      // grpNetwork
      // 
      this.grpNetwork.Controls.Add(this.lblIpAddress);
      this.grpNetwork.Controls.Add(this.tbIpAddress);
      this.grpNetwork.Controls.Add(this.lblSubnetMask);
      this.grpNetwork.Controls.Add(this.tbSubnetMask);
      this.grpNetwork.Controls.Add(this.btnSaveNetwork);
      this.grpNetwork.Controls.Add(this.lblNote);
      this.grpNetwork.Controls.Add(this.lblNote2);
      this.grpNetwork.Location = new System.Drawing.Point(12, 12);
      this.grpNetwork.Size = new System.Drawing.Size(760, 160);
      this.grpNetwork.Name = "grpNetwork";
      this.grpNetwork.TabIndex = 9;
      // 
      // lblIpAddress
      // 
      this.lblIpAddress.AutoSize = true;
      this.lblIpAddress.Location = new System.Drawing.Point(16, 30);
      this.lblIpAddress.Name = "lblIpAddress";
      this.lblIpAddress.TabIndex = 10;
      // 
      // tbIpAddress
      // 
      this.tbIpAddress.Location = new System.Drawing.Point(200, 27);
      this.tbIpAddress.Size = new System.Drawing.Size(200, 24);
      this.tbIpAddress.Name = "tbIpAddress";
      this.tbIpAddress.TabIndex = 11;
      // 
      // lblSubnetMask
      // 
      this.lblSubnetMask.AutoSize = true;
      this.lblSubnetMask.Location = new System.Drawing.Point(16, 62);
      this.lblSubnetMask.Name = "lblSubnetMask";
      this.lblSubnetMask.TabIndex = 12;
      // 
      // tbSubnetMask
      // 
      this.tbSubnetMask.Location = new System.Drawing.Point(200, 59);
      this.tbSubnetMask.Size = new System.Drawing.Size(200, 24);
      this.tbSubnetMask.Name = "tbSubnetMask";
      this.tbSubnetMask.TabIndex = 13;
      // 
      // btnSaveNetwork
      // 
      this.btnSaveNetwork.Location = new System.Drawing.Point(420, 58);
      this.btnSaveNetwork.Size = new System.Drawing.Size(100, 26);
      this.btnSaveNetwork.Name = "btnSaveNetwork";
      this.btnSaveNetwork.TabIndex = 14;
      this.btnSaveNetwork.UseVisualStyleBackColor = true;
      this.btnSaveNetwork.Click += new System.EventHandler(this.btnSaveNetwork_Click);
      // 
      // lblNote
      // 
      this.lblNote.AutoSize = true;
      this.lblNote.Location = new System.Drawing.Point(16, 100);
      this.lblNote.Name = "lblNote";
      this.lblNote.TabIndex = 15;
      // 
      // lblNote2
      // 
      this.lblNote2.Location = new System.Drawing.Point(80, 100);
      this.lblNote2.Size = new System.Drawing.Size(670, 50);
      this.lblNote2.Name = "lblNote2";
      this.lblNote2.TabIndex = 16;
      // 
      // grpPassword
      // 
      this.grpPassword.Controls.Add(this.lblNewPassword);
      this.grpPassword.Controls.Add(this.tbNewPassword);
      this.grpPassword.Controls.Add(this.btnSavePassword);
      this.grpPassword.Location = new System.Drawing.Point(12, 184);
      this.grpPassword.Size = new System.Drawing.Size(760, 80);
      this.grpPassword.Name = "grpPassword";
      this.grpPassword.TabIndex = 17;
      // 
      // lblNewPassword
      // 
      this.lblNewPassword.AutoSize = true;
      this.lblNewPassword.Location = new System.Drawing.Point(16, 34);
      this.lblNewPassword.Name = "lblNewPassword";
      this.lblNewPassword.TabIndex = 18;
      // 
      // tbNewPassword
      // 
      this.tbNewPassword.Location = new System.Drawing.Point(200, 31);
      this.tbNewPassword.Size = new System.Drawing.Size(200, 24);
      this.tbNewPassword.MaxLength = 16;
      this.tbNewPassword.UseSystemPasswordChar = true;
      this.tbNewPassword.Name = "tbNewPassword";
      this.tbNewPassword.TabIndex = 19;
      // 
      // btnSavePassword
      // 
      this.btnSavePassword.Location = new System.Drawing.Point(420, 30);
      this.btnSavePassword.Size = new System.Drawing.Size(100, 26);
      this.btnSavePassword.Name = "btnSavePassword";
      this.btnSavePassword.TabIndex = 20;
      this.btnSavePassword.UseVisualStyleBackColor = true;
      this.btnSavePassword.Click += new System.EventHandler(this.btnSavePassword_Click);
      // 
      // grpCid
      // 
      this.grpCid.Controls.Add(this.lblOffset);
      this.grpCid.Controls.Add(this.tbOffset);
      this.grpCid.Controls.Add(this.lblLength);
      this.grpCid.Controls.Add(this.tbLength);
      this.grpCid.Controls.Add(this.lblMaxLength);
      this.grpCid.Controls.Add(this.tbMaxLength);
      this.grpCid.Controls.Add(this.lblCidData);
      this.grpCid.Controls.Add(this.tbCidData);
      this.grpCid.Controls.Add(this.btnCidRead);
      this.grpCid.Controls.Add(this.btnCidWrite);
      this.grpCid.Controls.Add(this.chkCidRepeat);
      this.grpCid.Location = new System.Drawing.Point(12, 12);
      this.grpCid.Size = new System.Drawing.Size(760, 170);
      this.grpCid.Name = "grpCid";
      this.grpCid.TabIndex = 21;
      // 
      // lblOffset
      // 
      this.lblOffset.AutoSize = true;
      this.lblOffset.Location = new System.Drawing.Point(16, 32);
      this.lblOffset.Name = "lblOffset";
      this.lblOffset.TabIndex = 22;
      // 
      // tbOffset
      // 
      this.tbOffset.Location = new System.Drawing.Point(200, 29);
      this.tbOffset.Size = new System.Drawing.Size(60, 24);
      this.tbOffset.Text = "0";
      this.tbOffset.Name = "tbOffset";
      this.tbOffset.TabIndex = 23;
      // 
      // lblLength
      // 
      this.lblLength.AutoSize = true;
      this.lblLength.Location = new System.Drawing.Point(16, 62);
      this.lblLength.Name = "lblLength";
      this.lblLength.TabIndex = 24;
      // 
      // tbLength
      // 
      this.tbLength.Location = new System.Drawing.Point(200, 59);
      this.tbLength.Size = new System.Drawing.Size(60, 24);
      this.tbLength.Text = "16";
      this.tbLength.Name = "tbLength";
      this.tbLength.TabIndex = 25;
      // 
      // lblMaxLength
      // 
      this.lblMaxLength.AutoSize = true;
      this.lblMaxLength.Location = new System.Drawing.Point(16, 92);
      this.lblMaxLength.Name = "lblMaxLength";
      this.lblMaxLength.TabIndex = 26;
      // 
      // tbMaxLength
      // 
      this.tbMaxLength.Location = new System.Drawing.Point(200, 89);
      this.tbMaxLength.Size = new System.Drawing.Size(60, 24);
      this.tbMaxLength.Text = "16";
      this.tbMaxLength.Name = "tbMaxLength";
      this.tbMaxLength.TabIndex = 27;
      // 
      // lblCidData
      // 
      this.lblCidData.AutoSize = true;
      this.lblCidData.Location = new System.Drawing.Point(16, 122);
      this.lblCidData.Name = "lblCidData";
      this.lblCidData.TabIndex = 28;
      // 
      // tbCidData
      // 
      this.tbCidData.Location = new System.Drawing.Point(200, 119);
      this.tbCidData.Size = new System.Drawing.Size(300, 24);
      this.tbCidData.MaxLength = 16;
      this.tbCidData.Name = "tbCidData";
      this.tbCidData.TabIndex = 29;
      // 
      // btnCidRead
      // 
      this.btnCidRead.Location = new System.Drawing.Point(540, 28);
      this.btnCidRead.Size = new System.Drawing.Size(120, 26);
      this.btnCidRead.Name = "btnCidRead";
      this.btnCidRead.TabIndex = 30;
      this.btnCidRead.UseVisualStyleBackColor = true;
      this.btnCidRead.Click += new System.EventHandler(this.btnCidRead_Click);
      // 
      // btnCidWrite
      // 
      this.btnCidWrite.Location = new System.Drawing.Point(540, 118);
      this.btnCidWrite.Size = new System.Drawing.Size(120, 26);
      this.btnCidWrite.Name = "btnCidWrite";
      this.btnCidWrite.TabIndex = 31;
      this.btnCidWrite.UseVisualStyleBackColor = true;
      this.btnCidWrite.Click += new System.EventHandler(this.btnCidWrite_Click);
      // 
      // chkCidRepeat
      // 
      this.chkCidRepeat.AutoSize = true;
      this.chkCidRepeat.Location = new System.Drawing.Point(540, 64);
      this.chkCidRepeat.Name = "chkCidRepeat";
      this.chkCidRepeat.TabIndex = 51;
      this.chkCidRepeat.UseVisualStyleBackColor = true;
      // 
      // grpV640Command
      // 
      this.grpV640Command.Controls.Add(this.rbRead);
      this.grpV640Command.Controls.Add(this.rbWrite);
      this.grpV640Command.Controls.Add(this.chkV640Repeat);
      this.grpV640Command.Location = new System.Drawing.Point(12, 12);
      this.grpV640Command.Size = new System.Drawing.Size(180, 120);
      this.grpV640Command.Name = "grpV640Command";
      this.grpV640Command.TabIndex = 32;
      // 
      // rbRead
      // 
      this.rbRead.AutoSize = true;
      this.rbRead.Location = new System.Drawing.Point(16, 28);
      this.rbRead.Checked = true;
      this.rbRead.Name = "rbRead";
      this.rbRead.TabIndex = 33;
      // 
      // rbWrite
      // 
      this.rbWrite.AutoSize = true;
      this.rbWrite.Location = new System.Drawing.Point(16, 56);
      this.rbWrite.Name = "rbWrite";
      this.rbWrite.TabIndex = 34;
      // 
      // chkV640Repeat
      // 
      this.chkV640Repeat.AutoSize = true;
      this.chkV640Repeat.Location = new System.Drawing.Point(16, 88);
      this.chkV640Repeat.Name = "chkV640Repeat";
      this.chkV640Repeat.TabIndex = 52;
      this.chkV640Repeat.UseVisualStyleBackColor = true;
      // 
      // grpPage
      // 
      this.grpPage.Controls.Add(this.clbPage);
      this.grpPage.Location = new System.Drawing.Point(204, 12);
      this.grpPage.Size = new System.Drawing.Size(200, 346);
      this.grpPage.Name = "grpPage";
      this.grpPage.TabIndex = 35;
      // 
      // clbPage
      // 
      this.clbPage.Location = new System.Drawing.Point(12, 24);
      this.clbPage.Size = new System.Drawing.Size(176, 310);
      this.clbPage.CheckOnClick = true;
      this.clbPage.Name = "clbPage";
      this.clbPage.TabIndex = 36;
      // 
      // lblV640Data
      // 
      this.lblV640Data.AutoSize = true;
      this.lblV640Data.Location = new System.Drawing.Point(420, 16);
      this.lblV640Data.Name = "lblV640Data";
      this.lblV640Data.TabIndex = 37;
      // 
      // tbV640Data
      // 
      this.tbV640Data.Location = new System.Drawing.Point(420, 40);
      this.tbV640Data.Size = new System.Drawing.Size(350, 120);
      this.tbV640Data.Multiline = true;
      this.tbV640Data.Name = "tbV640Data";
      this.tbV640Data.TabIndex = 38;
      // 
      // btnV640Send
      // 
      this.btnV640Send.Location = new System.Drawing.Point(420, 168);
      this.btnV640Send.Size = new System.Drawing.Size(100, 26);
      this.btnV640Send.Name = "btnV640Send";
      this.btnV640Send.TabIndex = 39;
      this.btnV640Send.UseVisualStyleBackColor = true;
      this.btnV640Send.Click += new System.EventHandler(this.btnV640Send_Click);
      // 
      // lblManualCommand
      // 
      this.lblManualCommand.AutoSize = true;
      this.lblManualCommand.Location = new System.Drawing.Point(420, 236);
      this.lblManualCommand.Name = "lblManualCommand";
      this.lblManualCommand.TabIndex = 40;
      // 
      // tbManualCommand
      // 
      this.tbManualCommand.Location = new System.Drawing.Point(420, 260);
      this.tbManualCommand.Size = new System.Drawing.Size(240, 24);
      this.tbManualCommand.Name = "tbManualCommand";
      this.tbManualCommand.TabIndex = 41;
      // 
      // btnManualSend
      // 
      this.btnManualSend.Location = new System.Drawing.Point(670, 259);
      this.btnManualSend.Size = new System.Drawing.Size(100, 26);
      this.btnManualSend.Name = "btnManualSend";
      this.btnManualSend.TabIndex = 42;
      this.btnManualSend.UseVisualStyleBackColor = true;
      this.btnManualSend.Click += new System.EventHandler(this.btnManualSend_Click);
      // 
      // btnNoiseStart
      // 
      this.btnNoiseStart.Location = new System.Drawing.Point(12, 12);
      this.btnNoiseStart.Size = new System.Drawing.Size(90, 26);
      this.btnNoiseStart.Name = "btnNoiseStart";
      this.btnNoiseStart.TabIndex = 43;
      this.btnNoiseStart.UseVisualStyleBackColor = true;
      this.btnNoiseStart.Click += new System.EventHandler(this.btnNoiseStart_Click);
      // 
      // btnNoiseStop
      // 
      this.btnNoiseStop.Location = new System.Drawing.Point(110, 12);
      this.btnNoiseStop.Size = new System.Drawing.Size(90, 26);
      this.btnNoiseStop.Name = "btnNoiseStop";
      this.btnNoiseStop.TabIndex = 44;
      this.btnNoiseStop.UseVisualStyleBackColor = true;
      this.btnNoiseStop.Click += new System.EventHandler(this.btnNoiseStop_Click);
      // 
      // btnGraphClear
      // 
      this.btnGraphClear.Location = new System.Drawing.Point(208, 12);
      this.btnGraphClear.Size = new System.Drawing.Size(120, 26);
      this.btnGraphClear.Name = "btnGraphClear";
      this.btnGraphClear.TabIndex = 45;
      this.btnGraphClear.UseVisualStyleBackColor = true;
      this.btnGraphClear.Click += new System.EventHandler(this.btnGraphClear_Click);
      // 
      // lblPeak
      // 
      this.lblPeak.AutoSize = true;
      this.lblPeak.Location = new System.Drawing.Point(350, 17);
      this.lblPeak.Name = "lblPeak";
      this.lblPeak.TabIndex = 46;
      // 
      // lblPeakValue
      // 
      this.lblPeakValue.AutoSize = true;
      this.lblPeakValue.Location = new System.Drawing.Point(430, 17);
      this.lblPeakValue.Name = "lblPeakValue";
      this.lblPeakValue.TabIndex = 47;
      // 
      // lblLevel
      // 
      this.lblLevel.AutoSize = true;
      this.lblLevel.Location = new System.Drawing.Point(12, 48);
      this.lblLevel.Name = "lblLevel";
      this.lblLevel.TabIndex = 48;
      // 
      // pnlGraph
      // 
      this.pnlGraph.BackColor = System.Drawing.Color.White;
      this.pnlGraph.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlGraph.Location = new System.Drawing.Point(12, 70);
      this.pnlGraph.Size = new System.Drawing.Size(760, 270);
      this.pnlGraph.Name = "pnlGraph";
      this.pnlGraph.TabIndex = 49;
      this.pnlGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlGraph_Paint);
      // 
      // lblTime
      // 
      this.lblTime.AutoSize = true;
      this.lblTime.Location = new System.Drawing.Point(370, 344);
      this.lblTime.Name = "lblTime";
      this.lblTime.TabIndex = 50;
      // 
      // tmrNoise
      // 
      this.tmrNoise.Interval = 1000;
      this.tmrNoise.Tick += new System.EventHandler(this.tmrNoise_Tick);
      // 
      // FrmMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(817, 620);
      this.Controls.Add(this.tabMain);
      this.Controls.Add(this.tbLog);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "FrmMain";
      this.Text = "frmMain";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
      this.Load += new System.EventHandler(this.FrmMain_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.tabMain.ResumeLayout(false);
      this.tpStatus.ResumeLayout(false);
      this.tpStatus.PerformLayout();
      this.tpSettings.ResumeLayout(false);
      this.tpSettings.PerformLayout();
      this.tpCommand.ResumeLayout(false);
      this.tpCommand.PerformLayout();
      this.tpV640.ResumeLayout(false);
      this.tpV640.PerformLayout();
      this.tpNoise.ResumeLayout(false);
      this.tpNoise.PerformLayout();
      this.grpNetwork.ResumeLayout(false);
      this.grpNetwork.PerformLayout();
      this.grpPassword.ResumeLayout(false);
      this.grpPassword.PerformLayout();
      this.grpCid.ResumeLayout(false);
      this.grpCid.PerformLayout();
      this.grpV640Command.ResumeLayout(false);
      this.grpV640Command.PerformLayout();
      this.grpPage.ResumeLayout(false);
      this.grpPage.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private TabControl tabMain;
    private TabPage tpStatus;
    private TabPage tpSettings;
    private TabPage tpCommand;
    private TabPage tpV640;
    private TabPage tpNoise;
    private TextBox tbLog;
    private Button btnRefresh;
    private ListView lvStatus;
    private ColumnHeader chItem;
    private ColumnHeader chValue;
    private GroupBox grpNetwork;
    private Label lblIpAddress;
    private TextBox tbIpAddress;
    private Label lblSubnetMask;
    private TextBox tbSubnetMask;
    private Button btnSaveNetwork;
    private Label lblNote;
    private Label lblNote2;
    private GroupBox grpPassword;
    private Label lblNewPassword;
    private TextBox tbNewPassword;
    private Button btnSavePassword;
    private GroupBox grpCid;
    private Label lblOffset;
    private TextBox tbOffset;
    private Label lblLength;
    private TextBox tbLength;
    private Label lblMaxLength;
    private TextBox tbMaxLength;
    private Label lblCidData;
    private TextBox tbCidData;
    private Button btnCidRead;
    private Button btnCidWrite;
    private CheckBox chkCidRepeat;
    private GroupBox grpV640Command;
    private RadioButton rbRead;
    private RadioButton rbWrite;
    private CheckBox chkV640Repeat;
    private GroupBox grpPage;
    private CheckedListBox clbPage;
    private Label lblV640Data;
    private TextBox tbV640Data;
    private Button btnV640Send;
    private Label lblManualCommand;
    private TextBox tbManualCommand;
    private Button btnManualSend;
    private Button btnNoiseStart;
    private Button btnNoiseStop;
    private Button btnGraphClear;
    private Label lblPeak;
    private Label lblPeakValue;
    private Label lblLevel;
    private Panel pnlGraph;
    private Label lblTime;
    private Timer tmrNoise;
  }
}
