/*
 * Connection screen. The Connect button asks the shared TcpCommon to connect to the typed address,
 * and the outcome arrives later through ResultEvent. NextForm brings that result onto the UI
 * thread and shows an error dialog on failure. On success it switches to the password form when
 * the reply is tagged Sub.Connect, and to the main form otherwise. Closing this form quits and
 * drops the connection unless a switch to another form has cleared isApplicationExit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace V640UtilityTool
{
    public class FrmConnect : BaseForm
    {
        /// <summary>
        /// Set once a connect request is accepted and cleared in NextForm. While it is set, further
        /// clicks return at once.
        /// </summary>
        private bool isExecutingCon = false;

        /// <summary>
        /// Language index that Load applies to cmbLanguage; whoever creates this form sets it.
        /// </summary>
        private int SelectedIndex;
        public void setSelectedIndex(int index) { SelectedIndex = index; }
        public int getSelectedIndex() { return SelectedIndex; }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblIpAddress;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.TextBox tbIpAddress;

        /// <summary>
        /// Stays true unless NextForm hands over to another form. FrmConnect_FormClosing quits the
        /// connection only when this is true, so the shared link survives a switch.
        /// </summary>
        private bool isApplicationExit = true;
        public FrmConnect(DevAppContext context)
        {
            InitializeComponent();

            MyCommon.DeleteOldLog();

            appcontext = context;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // 接続処理中は動作させない（キャンセルできないので）
                if (isExecutingCon)
                {
                    return; // do nothing
                }

                // tcpCommon is null after this form has closed with isApplicationExit set. A fresh
                // instance needs the event hook again, and the cached password and main forms are
                // dropped so they are rebuilt for the new link.
                if (tcpCommon == null)
                {
                    tcpCommon = new TcpCommon();
                    tcpCommon.Result += ResultEvent;

                    // 新規取得のためパスワード情報初期化
                    frmPassword = null;
                    // 新規取得のためメイン情報初期化
                    frmMain = null;
                }

                // 接続処理 コネクト後はキューにメッセージを設定する
                ErrCode errCode = tcpCommon.Connect(tbIpAddress.Text);
                // A failing code here is reported at once. On success the screen locks itself and
                // waits for a Connect notification in ResultEvent.
                if (errCode != ErrCode.NO_ERROR)
                {
                    // エラー
                    if (frmErrorDialog == null)
                    {
                        // The static frmErrorDialog also acts as a guard, so only one such dialog
                        // opens at a time. It is cleared once the modal dialog returns.
                        frmErrorDialog = new FrmErrorDialog();
                        frmErrorDialog.setErrCode(errCode);
                        frmErrorDialog.setSelectedIndex(cmbLanguage.SelectedIndex);
                        frmErrorDialog.ShowDialog();
                        frmErrorDialog = null;
                    }
                }
                else
                {
                    isExecutingCon = true;
                    cmbLanguage.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MyCommon.AddLog(ex.ToString());
            }
        }

        protected override void ChangeLanguage()
        {
            // This local rb hides the inherited field of the same name.
            ResourceBundle rb = ResourceBundle.GetInstance(cmbLanguage.SelectedItem.ToString()); // リソースバンドル インスタンス取得

            lblIpAddress.Text = rb.GetString(10001);
            btnConnect.Text = rb.GetString(10002);
        }

        protected override void ResultEvent(object sender, NotifyData e)
        {
            try
            {
                // Only Connect notifications matter to this form; every other type is ignored.
                if (e.NType == NotifyType.Connect)
                {
                    NextForm(e);
                }
            }
            catch (Exception ex)
            {
                MyCommon.AddLog(ex.ToString());
            }
        }

        private delegate void NextFormDelegate(NotifyData e);

        private void NextForm(NotifyData e)
        {
            try
            {
                // The result may be raised off the UI thread. Invoke re-enters this method on the
                // UI thread with the same data before any control is touched.
                if (this.InvokeRequired)
                {
                    this.Invoke(new NextFormDelegate(NextForm), e);
                }
                else
                {
                    isExecutingCon = false;
                    cmbLanguage.Enabled = true;
                    if (e.ErrCode != ErrCode.NO_ERROR)
                    {
                        FrmErrorDialog frm = new FrmErrorDialog();
                        frm.setErrCode(e.ErrCode);
                        frm.setSelectedIndex(cmbLanguage.SelectedIndex);

                        frm.ShowDialog();
                    }
                    else if (e.SubCode == (int)Sub.Connect)
                    {
                        // A reply tagged Sub.Connect leads to the password form. The null check
                        // keeps a second reply from opening another one.
                        if (frmPassword == null)
                        {
                            // Cleared before SwitchForm closes this form, so FormClosing keeps the
                            // connection open.
                            isApplicationExit = false;
                            frmPassword = new FrmPassword(appcontext);
                            frmPassword.setSelectedIndex(cmbLanguage.SelectedIndex);
                            appcontext.SwitchForm(frmPassword);
                        }
                    }
                    else
                    {
                        // Any other successful sub code opens the main form instead.
                        if(frmMain == null)
                        {
                            isApplicationExit = false;
                            frmMain = new FrmMain(appcontext);
                            frmMain.setSelectedIndex(cmbLanguage.SelectedIndex);
                            appcontext.SwitchForm(frmMain);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyCommon.AddLog(ex.ToString());
            }
        }

        private void FrmConnect_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isApplicationExit)
            {
                if (tcpCommon != null)
                {
                    tcpCommon.Quit();
                    tcpCommon = null;
                }
            }
            // The static reference is dropped on every close, whether or not the connection was
            // kept.
            frmConnect = null;
        }

        /// <summary>
        /// baseForm_Load was attached first and has already refilled cmbLanguage with English and
        /// Japanese. The stored index (0 when it was never set) therefore selects from those two
        /// entries.
        /// </summary>
        private void FrmConnect_Load(object sender, EventArgs e)
        {
            // カーソル初期位置セット
            this.ActiveControl = tbIpAddress;

            // 言語情報を退避していれば設定
            cmbLanguage.SelectedIndex = getSelectedIndex();
        }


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
            this.lblIpAddress = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnConnect = new System.Windows.Forms.Button();
            this.tbIpAddress = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            //
            // tbError
            //
            this.tbError.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.tbError.Size = new System.Drawing.Size(19, 18);
            this.tbError.TabStop = false;
            //
            // label3
            //
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Size = new System.Drawing.Size(0, 18);
            this.label3.Text = "";
            //
            // cmbLanguage
            //
            this.cmbLanguage.Items.AddRange(new object[] {
            "English",
            "Japanese",
            "English",
            "Japanese",
            "English",
            "Japanese",
            "English",
            "Japanese",
            "English",
            "Japanese",
            "English",
            "Japanese",
            "English",
            "Japanese",
            "English",
            "Japanese"});
            //
            // lblIpAddress
            //
            this.lblIpAddress.AutoSize = true;
            this.lblIpAddress.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblIpAddress.Location = new System.Drawing.Point(39, 31);
            this.lblIpAddress.Name = "lblIpAddress";
            this.lblIpAddress.Size = new System.Drawing.Size(65, 17);
            this.lblIpAddress.TabIndex = 9;
            this.lblIpAddress.Text = "IP Address";
            //
            // panel2
            //
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.btnConnect);
            this.panel2.Controls.Add(this.tbIpAddress);
            this.panel2.Controls.Add(this.lblIpAddress);
            this.panel2.Location = new System.Drawing.Point(110, 116);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(626, 77);
            this.panel2.TabIndex = 10;
            //
            // btnConnect
            //
            this.btnConnect.BackColor = System.Drawing.SystemColors.Control;
            this.btnConnect.Font = new System.Drawing.Font("メイリオ", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnConnect.Location = new System.Drawing.Point(455, 28);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(67, 24);
            this.btnConnect.TabIndex = 11;
            this.btnConnect.Text = "connect";
            this.btnConnect.UseVisualStyleBackColor = false;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            //
            // tbIpAddress
            //
            this.tbIpAddress.BackColor = System.Drawing.SystemColors.Control;
            this.tbIpAddress.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbIpAddress.Location = new System.Drawing.Point(112, 27);
            this.tbIpAddress.Name = "tbIpAddress";
            this.tbIpAddress.Size = new System.Drawing.Size(320, 25);
            this.tbIpAddress.TabIndex = 0;
            this.tbIpAddress.Text = "192.168.1.200";
            //
            // FrmConnect
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = false;
            this.ClientSize = new System.Drawing.Size(817, 291);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "FrmConnect";
            this.Text = "frmConnect";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmConnect_FormClosing);
            this.Load += new System.EventHandler(this.FrmConnect_Load);
            this.Controls.SetChildIndex(this.cmbLanguage, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.tbError, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
