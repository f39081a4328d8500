using System.Windows.Forms;
namespace V640UtilityTool
{
  partial class FrmPassword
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPassword));
      this.panel2 = new System.Windows.Forms.Panel();
      this.btnOK = new System.Windows.Forms.Button();
      this.tbPassword = new System.Windows.Forms.TextBox();
      this.lblPassword = new System.Windows.Forms.Label();
      this.btnPrePW = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // tbError
      // 
      this.tbError.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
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
            "Japanese"});
      // 
      // panel2
      // 
      this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel2.Controls.Add(this.btnPrePW);
      this.panel2.Controls.Add(this.btnOK);
      this.panel2.Controls.Add(this.tbPassword);
      this.panel2.Controls.Add(this.lblPassword);
      this.panel2.Location = new System.Drawing.Point(110, 116);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(626, 77);
      this.panel2.TabIndex = 11;
      // 
      // btnOK
      // 
      this.btnOK.BackColor = System.Drawing.SystemColors.Control;
      this.btnOK.Font = new System.Drawing.Font("メイリオ", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnOK.Location = new System.Drawing.Point(455, 28);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(67, 24);
      this.btnOK.TabIndex = 12;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = false;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // tbPassword
      // 
      this.tbPassword.BackColor = System.Drawing.SystemColors.Control;
      this.tbPassword.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.tbPassword.Location = new System.Drawing.Point(106, 27);
      this.tbPassword.MaxLength = 16;
      this.tbPassword.Name = "tbPassword";
      this.tbPassword.Size = new System.Drawing.Size(326, 25);
      this.tbPassword.TabIndex = 10;
      this.tbPassword.UseSystemPasswordChar = true;
      // 
      // lblPassword
      // 
      this.lblPassword.AutoSize = true;
      this.lblPassword.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.lblPassword.Location = new System.Drawing.Point(41, 31);
      this.lblPassword.Name = "lblPassword";
      this.lblPassword.Size = new System.Drawing.Size(59, 17);
      this.lblPassword.TabIndex = 9;
      this.lblPassword.Text = "password";
      // 
      // btnPrePW
      // 
      this.btnPrePW.BackColor = System.Drawing.SystemColors.Control;
      this.btnPrePW.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrePW.BackgroundImage")));
      this.btnPrePW.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.btnPrePW.FlatAppearance.BorderSize = 0;
      this.btnPrePW.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.btnPrePW.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.btnPrePW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnPrePW.Location = new System.Drawing.Point(406, 28);
      this.btnPrePW.Name = "btnPrePW";
      this.btnPrePW.Size = new System.Drawing.Size(25, 23);
      this.btnPrePW.TabIndex = 11;
      this.btnPrePW.UseVisualStyleBackColor = false;
      this.btnPrePW.Click += new System.EventHandler(this.btnPrePW2_Click);
      // 
      // FrmPassword
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = false;
      this.ClientSize = new System.Drawing.Size(817, 291);
      this.Controls.Add(this.panel2);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
      this.Name = "FrmPassword";
      this.Text = "frmPassword";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPassword_FormClosing);
      this.Load += new System.EventHandler(this.FrmPassword_Load);
      this.Controls.SetChildIndex(this.cmbLanguage, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      this.Controls.SetChildIndex(this.pictureBox1, 0);
      this.Controls.SetChildIndex(this.label3, 0);
      this.Controls.SetChildIndex(this.tbError, 0);
      this.Controls.SetChildIndex(this.panel2, 0);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private Panel panel2;
    private System.Windows.Forms.TextBox tbPassword;
    private Label lblPassword;
    private Button btnPrePW;
    private Button btnOK;
  }
}
