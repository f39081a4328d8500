/*
 * Password screen shown after connecting. OK sends the typed password through
 * Command.CheckPassword, and the answer arrives later through ResultEvent, which passes it to
 * NextForm on the UI thread. A reply whose Data is "01" moves on to FrmMain. Any other reply shows
 * FrmErrorDialog, and Cancel on a dialog for an error code drops the connection and goes back to
 * FrmConnect. isExecutingPWD blocks repeated OK clicks between sending and the reply, and
 * isApplicationExit decides whether FormClosing closes tcpCommon or leaves it to the next form.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;


namespace V640UtilityTool
{
  public partial class FrmPassword : BaseForm
  {
    /// <summary>
    /// 実行中フラグ
    /// </summary>
    private bool isExecutingPWD;

    /// <summary>
    /// Language index set by the previous screen through setSelectedIndex and applied to
    /// cmbLanguage in FrmPassword_Load, so it must be set before the form loads.
    /// </summary>
    private int SelectedIndex;
    //Windowフォームが閉じる際にアプリケーション終了するかどうか
    private bool isApplicationExit = true;

    /// <summary>
    /// Lets NextForm call itself again on the UI thread when ResultEvent is raised on another
    /// thread.
    /// </summary>
    private delegate void NextFormDelegate(NotifyData e);

    public void setSelectedIndex(int index)
    {
      SelectedIndex = index;
    }

    public int getSelectedIndex()
    {
      return SelectedIndex;
    }

    /// <summary>
    /// FrmPassword
    /// </summary>
    /// <param name="context"></param>
    public FrmPassword(DevAppContext context)
    {
      InitializeComponent();
      appcontext = context;
    }

    /// <summary>
    /// [参照ボタン] クリックイベント
    /// </summary>
    private void btnPrePW2_Click(object sender, System.EventArgs e)
    {
      // Flips masking on each click: masked text becomes readable, and a second click masks it
      // again.
      bool isUseSystemPasswordChar = tbPassword.UseSystemPasswordChar;
      tbPassword.UseSystemPasswordChar = !isUseSystemPasswordChar;
    }

    /// <summary>
    /// [OKボタン] クリックイベント
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      try
      {
        // Set after a send succeeds, so further clicks do nothing until an error reply's dialog is
        // closed with Cancel, which clears the flag.
        if (isExecutingPWD)
        {
          return;
        }

        ErrCode errCode = Command.CheckPassword(tcpCommon, tbPassword.Text);
        // On a send error the flag stays false, as the guard above shows, so OK remains usable for
        // another try.
        if (errCode != ErrCode.NO_ERROR)
        {
          FrmErrorDialog frm = new FrmErrorDialog();
          frm.setErrCode(errCode);
          frm.setSelectedIndex(cmbLanguage.SelectedIndex);
          if (frm.ShowDialog() == DialogResult.Cancel)
          {
            isExecutingPWD = false;
            cmbLanguage.Enabled = true;
          }
          
        }
        else
        {
          // The result comes back later through ResultEvent, so further clicks and language
          // changes are blocked until then.
          isExecutingPWD = true;
          cmbLanguage.Enabled = false;
        }
      }
      catch (Exception ex)
      {
        //ログ出力
        MyCommon.AddLog(ex.ToString());
      }
    }

    //# override method -----------------------------------------------------------------
    /// <summary>
    /// [言語用コンボボックス] アイテム変更イベント
    /// </summary>
    protected override void ChangeLanguage()
    {
      // Item text such as "Japanese" matches SetLang's case-insensitive check and selects the
      // Japanese strings; any other item gives English.
      ResourceBundle res = ResourceBundle.GetInstance(cmbLanguage.SelectedItem.ToString());

      // Codes 20001 and 20002 are the password-screen entries in ResourceBundle's table.
      lblPassword.Text = res.GetString(20001);
      btnOK.Text = res.GetString(20002);
    }

    /// <summary>
    /// 実行結果イベント
    /// </summary>
    protected override void ResultEvent(object sender, NotifyData e)
    {
      try
      {
        if (e.NType == NotifyType.Command)
        {
          NextForm(e);
        }
      }
      catch (Exception ex)
      {
        //ログ出力
        MyCommon.AddLog(ex.ToString());
      }
    }

    //# private method -----------------------------------------------------------------
    /// <summary>
    /// 次の画面遷移
    /// </summary>
    /// <param name="e"></param>
    private void NextForm(NotifyData e)
    {
      try
      {
        if (this.InvokeRequired)
        {
          // Invoke waits until the UI-thread call returns, and because the branches are exclusive
          // this call then ends.
          this.Invoke(new NextFormDelegate(NextForm), new object[] { e });
        }
        else
        {
          // Only command replies with SubCode 0 are handled here; all others are ignored.
          if ((e.NType == NotifyType.Command) && (e.SubCode == 0))
          {
            if (e.ErrCode != ErrCode.NO_ERROR)
            {
              frmErrorDialog = new FrmErrorDialog();
              frmErrorDialog.setErrCode(e.ErrCode);
              frmErrorDialog.setSelectedIndex(cmbLanguage.SelectedIndex);
              if (frmErrorDialog.ShowDialog() == DialogResult.Cancel)
              {
                // Cancel on a dialog for an error code ends the session. The connection is closed,
                // and isApplicationExit is cleared so that FormClosing skips its own Quit when
                // this form gives way to FrmConnect.
                tcpCommon.Disconnect();
                if (tcpCommon != null)
                {
                  tcpCommon.Quit();
                  tcpCommon = null;
                }
                isApplicationExit = false;

                frmConnect = new FrmConnect(appcontext);
                frmConnect.setSelectedIndex(cmbLanguage.SelectedIndex);
                appcontext.SwitchForm(frmConnect);
              }
            }
            else if(e.Data == "01")
            {
              // Data "01" is the accepted reply. The null check stops a second reply from creating
              // another FrmMain.
              if (frmMain == null)
              {
                isApplicationExit = false;
                frmMain = new FrmMain(appcontext);
                frmMain.setSelectedIndex(cmbLanguage.SelectedIndex);
                appcontext.SwitchForm(frmMain);
              }
            }
            else
            {
              // Any other Data is treated as a wrong password. Cancel clears the busy flag and
              // re-enables the language list so the user can try again.
              frmErrorDialog = new FrmErrorDialog();
              frmErrorDialog.setErrCode(ErrCode.PASSWORD);
              frmErrorDialog.setSelectedIndex(cmbLanguage.SelectedIndex);

              if (frmErrorDialog.ShowDialog() == DialogResult.Cancel)
              {
                isExecutingPWD = false;
                cmbLanguage.Enabled = true;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        //ログ出力
        MyCommon.AddLog(ex.ToString());
      }

    }

    /// <summary>
    /// FrmPassword_Load
    /// </summary>
    private void FrmPassword_Load(object sender, EventArgs e)
    {
      // Restores the language from the previous screen, clears the busy flag and puts the cursor
      // in the password box.
      cmbLanguage.SelectedIndex = getSelectedIndex();
      isExecutingPWD = false;
      this.ActiveControl = tbPassword;
    }

    /// <summary>
    /// FrmPassword_FormClosing
    /// </summary>
    private void FrmPassword_FormClosing(object sender, FormClosingEventArgs e)
    {
      //ソケットの接続を解除
      if (isApplicationExit == true)
      {
        // Runs only when no switch to another form has cleared isApplicationExit, that is, when
        // closing this form ends the application.
        if (tcpCommon != null)
        {
          tcpCommon.Quit();
          tcpCommon = null;
        }
      }
      frmPassword = null;
    }
  }
}
