/*
 * Modal dialog that shows one error message. Callers set the error code and the language index,
 * then call ShowDialog. Load reads both values to pick the bundle (index 0 for English, any higher
 * index for Japanese), the button label and the message text. It uses the error code's numeric
 * value as the message id.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace V640UtilityTool
{
    public class FrmErrorDialog : Form
    {
        ErrCode errCode = ErrCode.NO_ERROR;
        public void setErrCode(ErrCode Code) { errCode = Code; }
        public ErrCode getErrCode() { return errCode; }

        private int SelectedIndex;
        public void setSelectedIndex(int index) { SelectedIndex = index; }
        public int getSelectedIndex() { return SelectedIndex; }

        public FrmErrorDialog()
        {
            InitializeComponent();
        }

        private void BtnOK1_Click(object sender, EventArgs e)
        {
            try
            {
                // Every branch ends in Close, whatever the code is.
                if (getErrCode() == ErrCode.PASSWORD)
                {
                    Close();
                }
                else if (getErrCode() == ErrCode.NOT_CONNECT)
                {
                    Close();
                }
                else
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                MyCommon.AddLog(ex.ToString());
            }
        }

        private void FrmErrorDialog_Load(object sender, EventArgs e)
        {
            int selLanguage = getSelectedIndex();
            string lang = "english";
            // Any index above 0 selects Japanese; 0 or a negative index stays English.
            if (selLanguage > 0)
            {
                lang = "japanese";
            }
            tbError1.SelectionStart = 0;              // 選択範囲の位置

            // タイトル
            this.Text = Application.ProductName + " Ver " + Application.ProductVersion;

            ResourceBundle rb = ResourceBundle.GetInstance(lang); // リソースバンドル インスタンス取得

            // A PASSWORD error labels the button with text 40002 instead of the usual 40001.
            if (getErrCode() == ErrCode.PASSWORD)
            {
                btnOK1.Text = rb.GetString(40002);
            }
            else
            {
                btnOK1.Text = rb.GetString(40001); // OK
            }

            // The enum's integer value is looked up directly as the resource id.
            tbError1.Text = rb.GetString((int)getErrCode());
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox tbError1;
        private System.Windows.Forms.Button btnOK1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmErrorDialog));
            this.tbError1 = new System.Windows.Forms.TextBox();
            this.btnOK1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // tbError1
            //
            this.tbError1.BackColor = System.Drawing.SystemColors.Control;
            this.tbError1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbError1.Enabled = false;
            this.tbError1.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbError1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbError1.Location = new System.Drawing.Point(27, 38);
            this.tbError1.Multiline = true;
            this.tbError1.Name = "tbError1";
            this.tbError1.ReadOnly = true;
            this.tbError1.Size = new System.Drawing.Size(628, 121);
            this.tbError1.TabIndex = 9;
            this.tbError1.TabStop = false;
            this.tbError1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // btnOK1
            //
            this.btnOK1.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK1.Font = new System.Drawing.Font("メイリオ", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOK1.Location = new System.Drawing.Point(306, 176);
            this.btnOK1.Name = "btnOK1";
            this.btnOK1.Size = new System.Drawing.Size(67, 24);
            this.btnOK1.TabIndex = 12;
            this.btnOK1.Text = "OK";
            this.btnOK1.UseVisualStyleBackColor = false;
            this.btnOK1.Click += new System.EventHandler(this.BtnOK1_Click);
            //
            // FrmErrorDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(679, 215);
            this.Controls.Add(this.btnOK1);
            this.Controls.Add(this.tbError1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmErrorDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmErrorDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
