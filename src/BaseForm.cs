/*
 * Common base for the tool's forms. Its static fields hold the forms, the connection and the
 * application context, and every form shares them. It adds the language selector, the error box
 * and the header controls, and it subscribes each new instance to the shared connection's Result
 * event. Choosing a language loads a ResourceBundle into rb and then calls ChangeLanguage, which
 * subclasses override to relabel their own controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace V640UtilityTool
{
    public class BaseForm : Form
    {
        protected static TcpCommon tcpCommon = null; // 排他処理対象
        protected static FrmConnect frmConnect = null;
        protected static FrmPassword frmPassword = null;
        protected static FrmMain frmMain = null;
        protected static FrmErrorDialog frmErrorDialog = null;
        protected static DevAppContext appcontext = null;

        protected ResourceBundle rb;

        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.PictureBox pictureBox1;
        protected System.Windows.Forms.TextBox tbError;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.ComboBox cmbLanguage;

        public BaseForm()
        {
            InitializeComponent();

            // エラー通知のコールバックメソッドの登録
            if (tcpCommon == null)
            {
                tcpCommon = new TcpCommon();
            }
            // Every form that is built adds its own handler. Because ResultEvent is virtual, the
            // subclass override is the one that receives the notifications.
            tcpCommon.Result += ResultEvent;
        }

        private void baseForm_Load(object sender, EventArgs e)
        {
            cmbLanguage.Items.Clear(); // コンボボックスを初期化
            cmbLanguage.Items.Add("English");
            cmbLanguage.Items.Add("Japanese");
            // After Clear the index is -1, so setting it to 0 raises SelectedIndexChanged, which
            // loads rb and runs ChangeLanguage once on load.
            cmbLanguage.SelectedIndex = 0;

            // タイトル
            this.Text = Application.ProductName + " Ver " + Application.ProductVersion;
        }

        private void CmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            rb = ResourceBundle.GetInstance(cmbLanguage.SelectedItem.ToString()); // リソースバンドル インスタンス取得

            ChangeLanguage();
        }

        protected virtual void ChangeLanguage()
        {
            // なにもしない
        }

        protected virtual void ResultEvent(object sender, NotifyData e)
        {
            Console.WriteLine(e);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseForm));
            this.label1 = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbError = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            //
            // cmbLanguage
            //
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.CmbLanguage_SelectedIndexChanged);
            //
            // label3
            //
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Navy;
            this.label3.Name = "label3";
            //
            // tbError
            //
            this.tbError.BackColor = System.Drawing.SystemColors.Control;
            this.tbError.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tbError, "tbError");
            this.tbError.ForeColor = System.Drawing.Color.Red;
            this.tbError.Name = "tbError";
            this.tbError.ReadOnly = true;
            //
            // pictureBox1
            //
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            //
            // BaseForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbError);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbLanguage);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "BaseForm";
            this.Load += new System.EventHandler(this.baseForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
