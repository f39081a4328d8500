using System.Windows.Forms;

namespace V640UtilityTool
{
  /// <summary>
  /// Read-only description of one queued request: a type, a subcode, the command text, and an
  /// optional offset and length.
  /// </summary>
  public class QueueParam
  {
    private int _subCode = 0;

    public QueueType QType
    {
      get { return _type; }
    }

    public int SubCode
    {
      get { return _subCode; }
    }

    public string Command
    {
      get { return _command; }
    }

    public int Offset
    {
      get { return _offset; }
    }

    public int Length
    {
      get { return _length; }
    }

    private QueueType _type = QueueType.None;
    private string _command = "";
    private int _offset = -1;
    private int _length = -1;

    /// <summary>
    /// Shorter constructor for requests without a range; Offset and Length both report -1.
    /// </summary>
    public QueueParam(QueueType type, int subCode, string command)
      : this(type, subCode, command, -1, -1)
    {
    }

    public QueueParam(QueueType type, int subCode, string command, int offset, int length)
    {
      _type = type;
      _subCode = subCode;
      _command = command;
      _offset = offset;
      _length = length;
    }
  }
}
