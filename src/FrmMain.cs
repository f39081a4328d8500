/*
 * Sends device commands through Command over tcpCommon and shows their results on five tabs. Each
 * button handler starts a command and reports only its immediate ErrCode through ShowError. The
 * real result arrives later through ResultEvent, and ShowResult then acts on it according to its
 * SubCode. statusData is written by status results and read by ShowStatus and by the network-save
 * handling. noiseLevels and noisePeak are filled by AddNoiseLevel and drawn by pnlGraph_Paint.
 * After each CID or V640 result, RepeatCommand may call the same click handler again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;


namespace V640UtilityTool
{
  public partial class FrmMain : BaseForm
  {
    /// <summary>
    /// GetParameter reads 1 as the full status request; any other value asks the short one.
    /// </summary>
    private const int STATE_ALL = 1;

    /// <summary>
    /// First row that a short status result fills.
    /// </summary>
    private const int STATE_SHORT_TOP = 8;

    /// <summary>
    /// Points the noise graph keeps; older ones drop off the left.
    /// </summary>
    private const int NOISE_POINTS = 60;

    /// <summary>
    /// Label code of each status row; row i shows field i of a full status result.
    /// </summary>
    private static readonly int[] StatusCodes = {
      30003, 30004, 30005, 30006, 30008, 30009, 30011, 30012,
      30014, 30015, 30017, 30018, 30019, 30021, 30022 };

    /// <summary>
    /// One raw string per status row, indexed like StatusCodes. An entry stays null until a result
    /// fills it, and ShowStatus shows it as blank.
    /// </summary>
    private string[] statusData = new string[15];
    /// <summary>
    /// Measured noise levels, oldest first; AddNoiseLevel keeps at most NOISE_POINTS of them.
    /// </summary>
    private List<int> noiseLevels = new List<int>();
    private int noisePeak = 0;

    /// <summary>
    /// Language combo index. FrmMain_Load copies it into cmbLanguage, so setSelectedIndex has any
    /// effect only if called before the form loads.
    /// </summary>
    private int SelectedIndex;
    //Windowフォームが閉じる際にアプリケーション終了するかどうか
    private bool isApplicationExit = true;

    private delegate void ShowResultDelegate(NotifyData e);

    public void setSelectedIndex(int index)
    {
      SelectedIndex = index;
    }

    public int getSelectedIndex()
    {
      return SelectedIndex;
    }

    /// <summary>
    /// FrmMain
    /// </summary>
    /// <param name="context"></param>
    public FrmMain(DevAppContext context)
    {
      InitializeComponent();
      appcontext = context;
      // Item i is labelled i + 1 and becomes bit i of the page mask built in btnV640Send_Click.
      for (int i = 0; i < MyCommon.V640_PAGE; i++)
      {
        clbPage.Items.Add((i + 1).ToString());
      }
    }

    //# event method -------------------------------------------------------------------
    private void FrmMain_Load(object sender, EventArgs e)
    {
      cmbLanguage.SelectedIndex = getSelectedIndex();
      // Only the send is checked here; the status values fill the list later, when ResultEvent
      // delivers them.
      ShowError(Command.GetParameter(tcpCommon, STATE_ALL));
    }

    private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Stopped before the connection is quit and set to null, so no later tick sends through it.
      tmrNoise.Stop();
      //ソケットの接続を解除
      if (isApplicationExit == true)
      {
        if (tcpCommon != null)
        {
          tcpCommon.Quit();
          tcpCommon = null;
        }
      }
      frmMain = null;
    }

    private void btnRefresh_Click(object sender, EventArgs e)
    {
      ShowError(Command.GetParameter(tcpCommon, STATE_ALL));
    }

    private void btnSaveNetwork_Click(object sender, EventArgs e)
    {
      ShowError(Command.SetNetwork(tcpCommon, tbIpAddress.Text, tbSubnetMask.Text));
    }

    private void btnSavePassword_Click(object sender, EventArgs e)
    {
      // An empty password clears the device's password, so it is sent only after a Yes.
      if (tbNewPassword.Text.Length == 0
        && MessageBox.Show(rb.GetString(30113), Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
      {
        return;
      }
      ShowError(Command.SetPassword(tcpCommon, tbNewPassword.Text));
    }

    private void btnCidRead_Click(object sender, EventArgs e)
    {
      int offset, length, maxLength;
      // The && chain parses the three boxes in order and sends only if all of them parse. A bad
      // box or a failed send clears Repeat, which ends any repeat loop. For example, an offset of
      // "a" shows NUMERIC_ONLY, focuses that box and sends nothing.
      if (!(GetNumber(tbOffset, out offset) && GetNumber(tbLength, out length) && GetNumber(tbMaxLength, out maxLength)
        && ShowError(Command.ReadCID(tcpCommon, offset, length, maxLength))))
      {
        chkCidRepeat.Checked = false;
      }
    }

    private void btnCidWrite_Click(object sender, EventArgs e)
    {
      int offset, length, maxLength;
      // Same checks as a read; the write also sends tbCidData's text.
      if (!(GetNumber(tbOffset, out offset) && GetNumber(tbLength, out length) && GetNumber(tbMaxLength, out maxLength)
        && ShowError(Command.WriteCID(tcpCommon, offset, length, maxLength, tbCidData.Text))))
      {
        chkCidRepeat.Checked = false;
      }
    }

    private void btnV640Send_Click(object sender, EventArgs e)
    {
      // Item i of the page list is bit i of selPage.
      int selPage = 0;
      foreach (int index in clbPage.CheckedIndices)
      {
        // Example: with pages 1 and 3 checked (indices 0 and 2), selPage = 1 | 4 = 5. With nothing
        // checked it stays 0.
        selPage |= 1 << index;
      }
      if (!ShowError(rbRead.Checked ? Command.ReadV640(tcpCommon, selPage) : Command.WriteV640(tcpCommon, selPage, tbV640Data.Text)))
      {
        chkV640Repeat.Checked = false;
      }
    }

    private void btnManualSend_Click(object sender, EventArgs e)
    {
      ShowError(Command.ManualCommand(tcpCommon, tbManualCommand.Text));
    }

    private void btnNoiseStart_Click(object sender, EventArgs e)
    {
      // Each tick, every 1000 ms, starts one measurement; its level arrives later as a Noise
      // result.
      tmrNoise.Start();
    }

    private void btnNoiseStop_Click(object sender, EventArgs e)
    {
      tmrNoise.Stop();
    }

    private void btnGraphClear_Click(object sender, EventArgs e)
    {
      // The timer is not touched, so a running measurement keeps adding points to the now empty
      // graph.
      noiseLevels.Clear();
      noisePeak = 0;
      lblPeakValue.Text = "";
      pnlGraph.Invalidate();
    }

    private void tmrNoise_Tick(object sender, EventArgs e)
    {
      ErrCode errCode = Command.NoiseMeasurement(tcpCommon);
      if (errCode != ErrCode.NO_ERROR)
      {
        // Stopped before the modal dialog opens, so ticks do not keep sending and opening further
        // dialogs while it is shown.
        tmrNoise.Stop();
        ShowError(errCode);
      }
    }

    private void pnlGraph_Paint(object sender, PaintEventArgs e)
    {
      // DrawLines needs at least two points.
      if (noiseLevels.Count < 2)
      {
        return;
      }
      // The peak is the top of the graph, one point per measurement from the left.
      float width = pnlGraph.ClientSize.Width - 1;
      float height = pnlGraph.ClientSize.Height - 1;
      PointF[] points = new PointF[noiseLevels.Count];
      for (int i = 0; i < noiseLevels.Count; i++)
      {
        // Example: for a width of 758, x steps by 758 / 59 ≈ 12.85, so the 60th point lands on the
        // right edge. For a height of 267 and a peak of 200, a level of 100 gives y = 133.5.
        // Math.Max keeps the divisor at 1 or more when every level is 0.
        points[i] = new PointF(i * width / (NOISE_POINTS - 1), height - noiseLevels[i] * height / Math.Max(noisePeak, 1));
      }
      e.Graphics.DrawLines(Pens.Blue, points);
    }

    //# override method -----------------------------------------------------------------
    /// <summary>
    /// [言語用コンボボックス] アイテム変更イベント
    /// </summary>
    protected override void ChangeLanguage()
    {
      tpStatus.Text = rb.GetString(30001);
      btnRefresh.Text = rb.GetString(30002);

      tpSettings.Text = rb.GetString(30101);
      grpNetwork.Text = rb.GetString(30102);
      lblIpAddress.Text = rb.GetString(30103);
      lblSubnetMask.Text = rb.GetString(30104);
      btnSaveNetwork.Text = rb.GetString(30105);
      lblNote.Text = rb.GetString(30106);
      lblNote2.Text = rb.GetString(30107);
      grpPassword.Text = rb.GetString(30108);
      lblNewPassword.Text = rb.GetString(30109);
      btnSavePassword.Text = rb.GetString(30110);

      tpCommand.Text = rb.GetString(30201);
      grpCid.Text = rb.GetString(30202);
      lblOffset.Text = rb.GetString(30203);
      lblLength.Text = rb.GetString(30204);
      lblMaxLength.Text = rb.GetString(30205);
      btnCidRead.Text = rb.GetString(30206);
      btnCidWrite.Text = rb.GetString(30207);
      chkCidRepeat.Text = rb.GetString(30208);
      lblCidData.Text = rb.GetString(30209);

      tpV640.Text = rb.GetString(30301);
      grpV640Command.Text = rb.GetString(30302);
      rbRead.Text = rb.GetString(30303);
      rbWrite.Text = rb.GetString(30304);
      grpPage.Text = rb.GetString(30305);
      btnV640Send.Text = rb.GetString(30306);
      btnManualSend.Text = rb.GetString(30307);
      chkV640Repeat.Text = rb.GetString(30308);
      lblV640Data.Text = rb.GetString(30309);
      lblManualCommand.Text = rb.GetString(30310);

      tpNoise.Text = rb.GetString(30401);
      lblPeak.Text = rb.GetString(30402);
      btnNoiseStart.Text = rb.GetString(30403);
      btnNoiseStop.Text = rb.GetString(30404);
      lblLevel.Text = rb.GetString(30405);
      lblTime.Text = rb.GetString(30407);
      btnGraphClear.Text = rb.GetString(30408);

      // Rebuilds the status rows, because their labels and translated values come from rb.
      ShowStatus();
    }

    /// <summary>
    /// 実行結果イベント
    /// </summary>
    protected override void ResultEvent(object sender, NotifyData e)
    {
      try
      {
        // An exception, such as bad hex in a noise result, is logged here and not rethrown. The
        // rest of ShowResult, including its final ShowError, is skipped.
        ShowResult(e);
      }
      catch (Exception ex)
      {
        //ログ出力
        MyCommon.AddLog(ex.ToString());
      }
    }

    //# private method -----------------------------------------------------------------
    /// <summary>
    /// 実行結果の表示
    /// </summary>
    private void ShowResult(NotifyData e)
    {
      // Results arrive on the worker thread; controls and dialogs must be used on the UI thread.
      if (this.InvokeRequired)
      {
        // Invoke waits while ShowResult runs again on the UI thread, where InvokeRequired is
        // false.
        this.Invoke(new ShowResultDelegate(ShowResult), new object[] { e });
      }
      else if (e.NType == NotifyType.Log)
      {
        tbLog.AppendText(e.Data + Environment.NewLine);
      }
      else if (e.NType == NotifyType.Command)
      {
        bool ok = (e.ErrCode == ErrCode.NO_ERROR);
        switch (e.SubCode)
        {
          case STATE_ALL:
          case (int)Sub.GetState:
            if (ok)
            {
              // A full status result writes from row 0 and a short one from row 8. Extra fields
              // beyond the 15 rows are dropped, and rows the result does not reach keep their old
              // values. For example, a short result of 7 fields fills rows 8 to 14.
              string[] fields = e.Data.Split(',');
              int top = (e.SubCode == STATE_ALL) ? 0 : STATE_SHORT_TOP;
              for (int i = 0; (i < fields.Length) && (top + i < statusData.Length); i++)
              {
                statusData[top + i] = fields[i];
              }
              ShowStatus();
            }
            break;

          case (int)Sub.SetNetwork:
            if (ok)
            {
              // While DIP-SW is enabled the saved address only applies once it is disabled.
              MessageBox.Show(rb.GetString((statusData[3] == "01") ? 30115 : 30111), Text);
              // Status is read again, so the list shows the saved network settings.
              ShowError(Command.GetParameter(tcpCommon, STATE_ALL));
            }
            break;

          case (int)Sub.SetPassword:
            if (ok)
            {
              MessageBox.Show(rb.GetString(30111), Text);
            }
            break;

          case (int)Sub.ReadCID:
          case (int)Sub.WriteCID:
          case (int)Sub.ReadV640:
          case (int)Sub.WriteV640:
          case (int)Sub.ManualCommand:
            // The short status shows the last tag command and its response code.
            ShowError(Command.GetParameter(tcpCommon, (int)Sub.GetState));
            // A manual command is never repeated.
            if (e.SubCode != (int)Sub.ManualCommand)
            {
              RepeatCommand(e.SubCode, ok);
            }
            break;

          case (int)Sub.Noise:
            if (ok)
            {
              // Data is read as hexadecimal, so "1A" gives 26.
              AddNoiseLevel(Convert.ToInt32(e.Data, 16));
            }
            else
            {
              tmrNoise.Stop();
            }
            break;
        }
        // Every Command result reports its error here, after its case work; Log notifications do
        // not.
        ShowError(e.ErrCode);
      }
    }

    /// <summary>
    /// 状態一覧の表示
    /// </summary>
    private void ShowStatus()
    {
      lvStatus.BeginUpdate();
      lvStatus.Items.Clear();
      for (int i = 0; i < StatusCodes.Length; i++)
      {
        string value = statusData[i];
        if (string.IsNullOrEmpty(value))
        {
          value = "";
        }
        else if (i == 3)
        {
          value = rb.GetString((value == "01") ? 30023 : 30024);
        }
        else if (i >= 13)
        {
          value = rb.GetString((value == "00") ? 30025 : 30026);
        }
        lvStatus.Items.Add(new ListViewItem(new string[] { rb.GetString(StatusCodes[i]), value }));
      }
      lvStatus.EndUpdate();
    }

    /// <summary>
    /// 繰り返し送信
    /// </summary>
    /// <remarks>
    /// While the tab's Repeat box is checked, each result sends the command again through its
    /// click handler with the values then on the screen. An error result clears the box, so its
    /// dialog shows once.
    /// </remarks>
    private void RepeatCommand(int subCode, bool ok)
    {
      bool cid = (subCode == (int)Sub.ReadCID) || (subCode == (int)Sub.WriteCID);
      // Only ReadCID and WriteCID use the CID box. ReadV640 and WriteV640 use the V640 box.
      CheckBox chkRepeat = cid ? chkCidRepeat : chkV640Repeat;
      if (!chkRepeat.Checked)
      {
        return;
      }
      if (!ok)
      {
        chkRepeat.Checked = false;
      }
      else if (subCode == (int)Sub.ReadCID)
      {
        // The handler rereads the text boxes, so edits made during a repeat apply to the next
        // send.
        btnCidRead_Click(this, EventArgs.Empty);
      }
      else if (subCode == (int)Sub.WriteCID)
      {
        btnCidWrite_Click(this, EventArgs.Empty);
      }
      else
      {
        btnV640Send_Click(this, EventArgs.Empty);
      }
    }

    private void AddNoiseLevel(int level)
    {
      noiseLevels.Add(level);
      if (noiseLevels.Count > NOISE_POINTS)
      {
        // Sliding window: the 61st point pushes out the oldest.
        noiseLevels.RemoveAt(0);
      }
      // The peak only resets in btnGraphClear_Click; it stays even after its point leaves the
      // window, so the graph scale does not shrink.
      noisePeak = Math.Max(noisePeak, level);
      lblPeakValue.Text = noisePeak.ToString();
      pnlGraph.Invalidate();
    }

    /// <summary>
    /// 数値入力の取得(数字以外はエラー表示)
    /// </summary>
    private bool GetNumber(TextBox textBox, out int value)
    {
      // NumberStyles.None accepts digits only: "", "-1", " 5" and values above int.MaxValue fail,
      // while "007" gives 7.
      if (int.TryParse(textBox.Text, NumberStyles.None, CultureInfo.InvariantCulture, out value))
      {
        return true;
      }
      ShowError(ErrCode.NUMERIC_ONLY);
      textBox.Focus();
      return false;
    }

    /// <summary>
    /// エラー表示(正常時はなにもしない)
    /// </summary>
    /// <returns>true when errCode is NO_ERROR</returns>
    private bool ShowError(ErrCode errCode)
    {
      if (errCode != ErrCode.NO_ERROR)
      {
        // A modal dialog in the currently selected language. It blocks until closed, then the
        // method returns false.
        FrmErrorDialog frm = new FrmErrorDialog();
        frm.setErrCode(errCode);
        frm.setSelectedIndex(cmbLanguage.SelectedIndex);
        frm.ShowDialog();
        return false;
      }
      return true;
    }
  }
}
