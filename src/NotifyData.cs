using System;
using System.Windows.Forms;

namespace V640UtilityTool
{
  /// <summary>
  /// Read-only event payload for a result. The constructor sets every field once, and the get-only
  /// properties expose them, so handlers such as FrmPassword.ResultEvent can branch on NType,
  /// SubCode, ErrCode and Data.
  /// </summary>
  public class NotifyData : EventArgs
  {
    private int _subCode = 0;

    public NotifyType NType
    {
      get { return _type; }
    }

    public int SubCode
    {
      get { return _subCode; }
    }

    public ErrCode ErrCode
    {
      get { return _errCode; }
    }

    public string ResCode
    {
      get { return _resCode; }
    }

    public string Command
    {
      get { return _command; }
    }

    public string Data
    {
      get { return _data; }
    }

    /// <summary>
    /// These defaults are overwritten by the constructor, which is the only one.
    /// </summary>
    private NotifyType _type = NotifyType.None;
    private ErrCode _errCode = ErrCode.NO_ERROR;
    private string _resCode = "";
    private string _command = "";
    private string _data = "";

    public NotifyData(NotifyType type, int subCode, ErrCode errCode, string resCode, string command, string data )
    {
      _type = type;
      _subCode = subCode;
      _errCode = errCode;
      _resCode = resCode;
      _command = command;
      _data = data;
    }
  }
}
