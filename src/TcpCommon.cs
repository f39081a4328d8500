/*
 * Runs one background worker that takes queued requests (connect, disconnect, state query,
 * command) and carries them out over a single TCP socket, reporting each outcome through the
 * Result event as NotifyData. Connect, Disconnect and PutQueue only enqueue under mutexQueue; the
 * worker thread started in the constructor dequeues one request per pass and does every exchange
 * through SendAndRecv, which sends a carriage-return-terminated text command and reads until a
 * carriage-return-terminated reply while holding mutexSocket. Each reply begins with a
 * two-character response code: "00" means success, and other codes are mapped to ErrCode by
 * ConvErrCode. Traffic is written to MyCommon.AddLog, and tag and sub-code 9 exchanges are also
 * raised as Log notifications. Quit or Dispose sets fQuit to end the loop and closes the socket.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;

namespace V640UtilityTool
{
    //========================================================================
    /// <summary>
    /// TCP通信
    /// </summary>
    /// <remarks>
    /// TCP通信を行うための各種メソッドを定義する．<br></br>
    /// </remarks>
    public class TcpCommon : IDisposable
    {
        /// <summary>
        /// Sentinel that SendAndRecv returns for any socket error other than a receive timeout.
        /// Callers test for it before the length checks because it is longer than four characters
        /// and would otherwise be parsed as a reply whose response code is "So".
        /// </summary>
        private const string    SOCKET_ERR = "SocketError";
        /// <summary>
        /// TCP port that every connection attempt targets; only the IP address comes from the
        /// caller.
        /// </summary>
        private const int       PORT_NO = 7090;
        /// <summary>
        /// Milliseconds the worker waits on BeginConnect's wait handle before it checks
        /// socket.Connected.
        /// </summary>
        private const int       CONNECT_TIMEOUT = 10000;
        /// <summary>
        /// Receive timeout in milliseconds for commands starting "0100", "0200" or "0400", which
        /// SendAndRecv treats as tag access. Every other command gets RECV_TIMEOUT_ETC, 2000 ms.
        /// </summary>
        private const int       RECV_TIMEOUT_TAG = 30000;
        private const int       RECV_TIMEOUT_ETC = 2000;

        /// <summary>
        /// イベント
        /// </summary>
        /// <remarks>
        /// 通信結果を通知する．<br></br>
        /// </remarks>
        public event EventHandler<NotifyData> Result;
        //====================================================================
        // 内部変数
        private Socket                          socket;
        /// <summary>
        /// Pending requests, filled by PutQueue from any thread and drained one item per pass by
        /// run. Every access to it holds mutexQueue.
        /// </summary>
        private Queue<QueueParam>               myQueue = new Queue<QueueParam>();
        private Mutex                           mutexQueue = new Mutex();
        /// <summary>
        /// Serializes SendAndRecv exchanges and ConnectedCallback's EndConnect, so one command and
        /// its reply are never interleaved with another on the socket.
        /// </summary>
        private Mutex                           mutexSocket = new Mutex();
        /// <summary>
        /// Read by run at the top of each pass and by ConnectedCallback. Once it is true, the
        /// worker ends after the request it is handling.
        /// </summary>
        private bool                            fQuit = false;

        //====================================================================
        // メソッド定義
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TcpCommon()
        {
            try
            {
                // The worker starts as soon as the object exists, so requests queued right after
                // construction are handled without another call. It is a foreground thread and
                // keeps looping until fQuit is set.
                Thread thread = new Thread(run);
                thread.Start();
            }
            catch (Exception e)
            {
                // If the thread cannot start, the object is still returned, but nothing ever
                // dequeues the requests put on it.
                MyCommon.AddLog(e.ToString());
            }
        }

        /// <summary>
        /// 破棄処理
        /// </summary>
        /// <param name="disposing">Dispose 処理を指定情報</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases anything; a call with false leaves the socket and
            // mutexes as they are.
            if (disposing)
            {
                // The worker loop ends here too, so Dispose alone leaves no thread on the
                // disposed mutexes.
                fQuit = true;
                try
                {
                    // The socket is already null after a Disconnect request or an earlier Dispose,
                    // so a repeated disposal skips it.
                    if (socket != null)
                    {
                        socket.Close();
                        socket.Dispose();
                        socket = null;
                    }
                    // The mutexes are disposed after the socket is closed. An exception from
                    // either step is logged rather than thrown, so Dispose does not fail for its
                    // caller.
                    mutexQueue.Dispose();
                    mutexSocket.Dispose();
                }
                catch (Exception e)
                {
                    MyCommon.AddLog(e.ToString());
                }
            }
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 強制切断
        /// </summary>
        public void Quit()
        {
            // Setting fQuit before Dispose makes a late ConnectedCallback return at once and ends
            // the worker loop after its current pass.
            fQuit = true;
            Dispose();
        }

        /// <summary>
        /// V640接続
        /// </summary>
        /// <remarks>
        /// V640との接続を要求する．
        /// </remarks>
        /// <param name="strIPAddress">IPアドレス</param>
        /// <returns>エラーコード</returns>
        /// <seealso cref="ErrCode"/>
        public ErrCode Connect(string strIPAddress)
        {
            ErrCode res = ErrCode.NO_ERROR;

            try
            {
                // An address rejected by MyCommon.CheckIPAddress is reported straight back as
                // IP_ADDRESS, and nothing is queued.
                if (MyCommon.CheckIPAddress(strIPAddress) == false)
                {
                    res = ErrCode.IP_ADDRESS;
                }
                else
                {
                    // NO_ERROR from here only means the request was queued; the real outcome comes
                    // later as a Connect notification on Result. The -1 offset and length keep
                    // SendAndRecv from treating the handshake as a tag read.
                    QueueParam param = new QueueParam(QueueType.Connect, 0, strIPAddress, -1, -1);
                    PutQueue(param);
                }
            }
            catch (Exception e)
            {
                MyCommon.AddLog(e.ToString());
                res = ErrCode.UNKNOWN;
            }
            return res;
        }

        /// <summary>
        /// V640切断
        /// </summary>
        /// <remarks>
        /// V640との接続を切断する．
        /// </remarks>
        /// <returns>エラーコード</returns>
        /// <seealso cref="ErrCode"/>
        public ErrCode Disconnect()
        {
            ErrCode res = ErrCode.NO_ERROR;

            try
            {
                // The disconnect is queued behind any earlier requests, so those are still sent
                // before the socket closes.
                QueueParam param = new QueueParam(QueueType.Disconnect, 0, "", -1, -1);
                PutQueue(param);
            }
            catch (Exception e)
            {
                MyCommon.AddLog(e.ToString());
                res = ErrCode.UNKNOWN;
            }
            return res;
        }

        /// <summary>
        /// キューに登録
        /// </summary>
        /// <remarks>
        /// スレッドで送信するデータの登録を行う<br></br>
        /// </remarks>
        /// <param name="param">キューに登録する情報</param>
        public void PutQueue(QueueParam param)
        {
            try
            {
                // The enqueue holds mutexQueue because run dequeues from the same queue on the
                // worker thread at the same time.
                mutexQueue.WaitOne();
                myQueue.Enqueue(param);
            }
            catch (Exception e)
            {
                MyCommon.AddLog(e.ToString());
            }
            finally
            {
                mutexQueue.ReleaseMutex();
            }
        }

        /// <summary>
        /// スレッド用関数
        /// </summary>
        /// <remarks>
        /// キューを監視して送信データをソケット送信する．<br></br>
        /// </remarks>
        private void run()
        {
            // Each pass takes at most one request out under the lock and handles it after
            // releasing the lock, so callers can keep queuing while a slow exchange is running.
            while (fQuit == false)
            {
                try
                {
                    QueueParam param = null;
                    try
                    {
                        // キュー確認
                        mutexQueue.WaitOne();
                        // When the queue is empty, param stays null and the pass ends without
                        // doing anything.
                        if (myQueue.Count > 0)
                        {
                            param = myQueue.Dequeue();
                        }
                    }
                    finally
                    {
                        mutexQueue.ReleaseMutex();
                    }

                    // データがあれば送信
                    if (param != null)
                    {
                        // Notification defaults: NO_ERROR, the caller's sub-code, no response code
                        // and no reply data. Each branch below overwrites only what applies to it.
                        ErrCode res = ErrCode.NO_ERROR;
                        int subCode = param.SubCode;
                        string errCode = "";
                        // The notification echoes the queued command text; for a Connect request
                        // this is the IP address.
                        string sendData = param.Command;
                        string receiveData = "";
                        QueueType qType = param.QType;
                        // A request of QueueType.None matches no case and is dropped without a
                        // notification.
                        switch (qType)
                        {
                            // V640接続
                            case QueueType.Connect:
                            {
                                // ソケット確認
                                if (socket != null)
                                {
                                    // 初期化済みであれば切断してから破棄
                                    if (socket.Connected)
                                    {
                                        // A repeated Connect tears down the current session first,
                                        // so the object never holds more than one socket.
                                        socket.Shutdown(SocketShutdown.Both);
                                    }
                                    // Close and Dispose run whether or not the old socket was
                                    // connected; only a connected one gets Shutdown first.
                                    socket.Close();
                                    socket.Dispose();
                                }

                                // ソケット初期化
                                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                                // ソケット接続
                                socket.BeginConnect(
                                    IPAddress.Parse(param.Command),
                                    PORT_NO, 
                                    new AsyncCallback(ConnectedCallback), 
                                    socket).AsyncWaitHandle.WaitOne(CONNECT_TIMEOUT);

                                // The wait on BeginConnect returns after at most CONNECT_TIMEOUT
                                // either way, so Connected is the only test of success. A connect
                                // still pending after 10 s is reported as SOCKET.
                                if (socket.Connected)
                                {
                                    // After connecting, "A0" is sent. The reply needs at least
                                    // four characters: a response code, then a two-character flag.
                                    // For example, "0001" gives NO_ERROR with sub-code 1, "0000"
                                    // gives sub-code 0, and "0002" gives UNKNOWN.
                                    string strReceiveData = SendAndRecv("A0", -1, -1, subCode);
                                    if (strReceiveData.Equals(SOCKET_ERR))
                                    {
                                        res = ErrCode.SOCKET;
                                    }
                                    else if (strReceiveData.Length == 0)
                                    {
                                        // An empty reply comes from a receive timeout, from the
                                        // peer closing before a carriage return, or from an
                                        // exception raised before a reply was stored. All of these
                                        // are reported as RECV_TIMEOUT.
                                        res = ErrCode.RECV_TIMEOUT;
                                    }
                                    else if (strReceiveData.Length < 4)
                                    {
                                        res = ErrCode.UNKNOWN;
                                    }
                                    else
                                    {
                                        errCode = strReceiveData.Substring(0,2);
                                        if (errCode == "00")
                                        {
                                            res = ErrCode.NO_ERROR;

                                            if (strReceiveData.Substring(2, 2).Equals("00"))
                                            {
                                                // The flag replaces the queued sub-code in the
                                                // Connect notification; its values 0 and 1 equal
                                                // Sub.CheckPassword and Sub.Connect.
                                                subCode = 0;
                                            }
                                            else if (strReceiveData.Substring(2, 2).Equals("01"))
                                            {
                                                subCode = 1;
                                            }
                                            else
                                            {
                                                res = ErrCode.UNKNOWN;
                                            }
                                        }
                                        else
                                        {
                                            // For any non-"00" code the sub-code stays as queued,
                                            // and errCode keeps the raw two characters for the
                                            // notification.
                                            res = ConvErrCode(errCode);
                                        }
                                    }
                                }
                                else
                                {
                                    res = ErrCode.SOCKET;
                                }
                                // In a Connect notification receiveData is always empty; the
                                // result lies in res and in the sub-code set above.
                                NotifyData notifyData = new NotifyData(
                                    NotifyType.Connect,
                                    subCode,
                                    res,
                                    errCode,
                                    sendData,
                                    receiveData);
                                NotifyEvent(notifyData);
                            }
                            break;

                            // V640切断
                            case QueueType.Disconnect:
                            {
                                // ソケット確認
                                if (socket != null)
                                {
                                    // 初期化済みであれば切断してから破棄
                                    if (socket.Connected)
                                    {
                                        socket.Shutdown(SocketShutdown.Both);
                                    }
                                    socket.Close();
                                    socket.Dispose();
                                    // Clearing the field makes later GetState and Command requests
                                    // report NOT_CONNECT instead of using a closed socket.
                                    socket = null;
                                }
                                // The Disconnect notification always carries NO_ERROR, even when
                                // there was no socket to close.
                                NotifyData notifyData = new NotifyData(
                                    NotifyType.Disconnect,
                                    subCode,
                                    res,
                                    errCode,
                                    sendData,
                                    receiveData);
                                NotifyEvent(notifyData);
                            }
                            break;

                            // 状態取得
                            case QueueType.GetState:
                            {
                                if ((socket != null) && (socket.Connected))
                                {
                                    // The formatting below is chosen by table index, so the order
                                    // is fixed: index 1 gives a version, 2 colon-separated pairs,
                                    // 4 to 7 dotted addresses, 9 the raw response code, and 10
                                    // three decimal values.
                                    string[] commandTbl = {
                                        "1401",
                                        "1402",
                                        "1403",
                                        "1410",
                                        "1411",
                                        "1412",
                                        "1413",
                                        "1414",
                                        "15",
                                        "12",
                                        "16",
                                        "1420",
                                        "1421"
                                    };
                                    // Sub-code 1 runs indexes 0 to 12; any other sub-code runs
                                    // only indexes 8 to 12, that is "15", "12", "16", "1420" and
                                    // "1421".
                                    int start = (param.SubCode == 1) ? 0 : 8;
                                    res = ErrCode.NO_ERROR;
                                    // The loop stops at the first command whose result is not
                                    // NO_ERROR. The notification then carries that error together
                                    // with the fields gathered before it.
                                    for (int i = start; (i < commandTbl.Length) && (res == ErrCode.NO_ERROR); i++)
                                    {
                                        string strReceiveData = SendAndRecv(commandTbl[i], -1, -1, subCode);
                                        if (strReceiveData.Equals(SOCKET_ERR))
                                        {
                                            res = ErrCode.SOCKET;
                                        }
                                        else if (strReceiveData.Length == 0) 
                                        {
                                            res = ErrCode.RECV_TIMEOUT;
                                        }
                                        else if (strReceiveData.Length < 2) 
                                        {
                                            res = ErrCode.UNKNOWN;
                                        }
                                        else
                                        {
                                            // For command "12" at index 9, the response code is
                                            // itself the data. It is appended without a success
                                            // check, so its value never ends the loop.
                                            errCode = strReceiveData.Substring(0,2);
                                            // 応答コードをそのまま返す
                                            if (i == 9)
                                            {
                                                // A comma goes before every field except the first
                                                // one requested. For example, start 8 with no errors
                                                // yields five comma-separated fields.
                                                if (i > start)
                                                {
                                                    receiveData += ",";
                                                }
                                                receiveData += errCode;
                                            }
                                            else if (errCode == "00")
                                            {
                                                // The payload after the response code is reformatted
                                                // only when its length matches the expected form;
                                                // any other length passes through unchanged.
                                                string msg = strReceiveData.Substring(2);
                                                if (string.IsNullOrEmpty(msg))
                                                {
                                                    if (i == 10)
                                                    {
                                                        // An empty payload becomes a blank placeholder so
                                                        // the field count stays stable. Index 10 gets " , ,
                                                        // " to stand in for its three values.
                                                        msg = " , , ";
                                                    }
                                                    else
                                                    {
                                                        msg = " ";
                                                    }
                                                }
                                                // バージョン(整数部.小数部)
                                                else if ((i == 1) && (msg.Length == 4))
                                                {
                                                    // The integer part loses leading zeros and the
                                                    // fraction keeps both digits, so "0102" becomes
                                                    // "1.02".
                                                    string strMsg = msg.Substring(0, 2);
                                                    string strMsgDot = msg.Substring(2, 2);
                                                    msg = Convert.ToInt32(strMsg).ToString();
                                                    msg += ".";
                                                    msg += strMsgDot;
                                                }
                                                // 2桁ごとにコロンで区切る
                                                else if ((i == 2) && (msg.Length == 12))
                                                {
                                                    // Twelve characters are split into six pairs, so
                                                    // "0A1B2C3D4E5F" becomes "0A:1B:2C:3D:4E:5F".
                                                    string strMsg = msg.Substring(0, 2);
                                                    string strMsg1 = msg.Substring(2, 2);
                                                    string strMsg2 = msg.Substring(4, 2);
                                                    string strMsg3 = msg.Substring(6, 2);
                                                    string strMsg4 = msg.Substring(8, 2);
                                                    string strMsg5 = msg.Substring(10, 2);

                                                    msg = strMsg;
                                                    msg += ":";
                                                    msg += strMsg1;
                                                    msg += ":";
                                                    msg += strMsg2;
                                                    msg += ":";
                                                    msg += strMsg3;
                                                    msg += ":";
                                                    msg += strMsg4;
                                                    msg += ":";
                                                    msg += strMsg5;
                                                }
                                                // IPアドレス形式
                                                else if (((i >= 4) && (i <= 7)) && (msg.Length == 12))
                                                {
                                                    string strMsg = msg.Substring(0, 3);
                                                    string strMsg1 = msg.Substring(3, 3);
                                                    string strMsg2 = msg.Substring(6, 3);
                                                    string strMsg3 = msg.Substring(9, 3);

                                                    msg = Convert.ToInt32(strMsg).ToString();
                                                    msg += ".";
                                                    msg += Convert.ToInt32(strMsg1).ToString();
                                                    msg += ".";
                                                    msg += Convert.ToInt32(strMsg2).ToString();
                                                    msg += ".";
                                                    msg += Convert.ToInt32(strMsg3).ToString();
                                                }
                                                // 16進数4桁×3を10進数に変換
                                                else if ((i == 10) && (msg.Length == 12))
                                                {
                                                    // Three four-digit hex words are converted to
                                                    // decimal, so "000A00FF0100" becomes "10,255,256".
                                                    string strMsg = msg.Substring(0, 4);
                                                    string strMsg1 = msg.Substring(4, 4);
                                                    string strMsg2 = msg.Substring(8, 4);

                                                    msg = Convert.ToInt32(strMsg, 16).ToString();
                                                    msg += ",";
                                                    msg += Convert.ToInt32(strMsg1, 16).ToString();
                                                    msg += ",";
                                                    msg += Convert.ToInt32(strMsg2, 16).ToString();
                                                }

                                                if (i > start)
                                                {
                                                    receiveData += ",";
                                                }
                                                receiveData += msg;
                                            }
                                            else 
                                            {
                                                // A failing response code other than at index 9 is
                                                // mapped through ConvErrCode, and that also ends the
                                                // loop.
                                                res = ConvErrCode(errCode);
                                            }
                                        }
                                    } 
                                }
                                else
                                {
                                    // A null or disconnected socket is reported as NOT_CONNECT,
                                    // and a notification is still raised.
                                    res = ErrCode.NOT_CONNECT;
                                }
                                // State results use NotifyType.Command, with the comma-joined
                                // fields in receiveData and the caller's sub-code.
                                NotifyData notifyData = new NotifyData(
                                    NotifyType.Command,
                                    subCode,
                                    res,
                                    errCode,
                                    sendData,
                                    receiveData);
                                NotifyEvent(notifyData);
                            }
                            break;

                            // コマンド
                            case QueueType.Command:
                            {
                                // ソケット確認
                                if ((socket != null) && (socket.Connected))
                                {
                                    // コマンド送信
                                    string strReceiveData = "";

                                    // Sub-code 3, the value of Sub.SetNetwork, splits one queued
                                    // command into two sends. The command needs at least 26
                                    // characters: a 2-character head, block A at 2 to 13, block B
                                    // at 14 to 25, then the rest. The first send is head + "00" +
                                    // A + rest, and the second is head + "01" + B + rest.
                                    if (param.SubCode == 3) 
                                    { 
                                        // 参照(00)
                                        string strSendData = param.Command.Remove(14, 12).Insert(2, "00");
                                        strReceiveData = SendAndRecv(strSendData, param.Offset, param.Length, subCode);
                                        // The update is sent only when the first reply starts with
                                        // "00". If the first reply fails, it is the one evaluated
                                        // below, so the error comes from the reference step.
                                        if ((strReceiveData.Length >= 2) && (strReceiveData.Substring(0,2).Equals("00")))
                                        {
                                            // 更新(01)
                                            string strSendData2 = param.Command.Remove(2, 12).Insert(2, "01");
                                            // The update reply replaces the first one, so a
                                            // success notification carries the second exchange's
                                            // data.
                                            strReceiveData = SendAndRecv(strSendData2, param.Offset, param.Length, subCode);
                                        }
                                    }
                                    else
                                    {
                                        // Other commands are sent unchanged. Offset and length
                                        // pass through so that SendAndRecv can trim a tag read.
                                        strReceiveData = SendAndRecv(param.Command, param.Offset, param.Length, subCode);
                                    }
                                    if (strReceiveData.Equals(SOCKET_ERR))
                                    {
                                        res = ErrCode.SOCKET;
                                    }
                                    else if (strReceiveData.Length == 0) 
                                    {
                                        res = ErrCode.RECV_TIMEOUT;
                                    }
                                    else if (strReceiveData.Length < 2) 
                                    {
                                        res = ErrCode.UNKNOWN;
                                    }
                                    else
                                    {
                                        errCode = strReceiveData.Substring(0,2);
                                        if (errCode == "00")
                                        {
                                            res = ErrCode.NO_ERROR;
                                            // On success the response code is stripped and the
                                            // rest becomes the notified data. On failure
                                            // receiveData stays empty and errCode keeps the raw
                                            // code.
                                            receiveData = strReceiveData.Substring(2);
                                        }
                                        else
                                        {
                                            res = ConvErrCode(errCode);
                                        }
                                    }
                                }
                                else
                                {
                                    // A null or disconnected socket gives NOT_CONNECT without
                                    // sending anything.
                                    res = ErrCode.NOT_CONNECT;
                                } 
                                NotifyData notifyData = new NotifyData(
                                    NotifyType.Command,
                                    subCode,
                                    res,
                                    errCode,
                                    sendData,
                                    receiveData);
                                NotifyEvent(notifyData);
                            }
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception while handling a request is logged and the loop moves on to
                    // the next request. An example is a sub-code 3 command shorter than 26
                    // characters. No notification is sent for such a request.
                    MyCommon.AddLog(e.ToString());
                }
            }
        }

        /// <summary>
        /// 通信実行
        /// </summary>
        /// <param name="sendData">送信データ</param>
        /// <param name="offset">オフセット</param>
        /// <param name="length">データ長</param>
        /// <param name="subCode">サブコード</param>
        /// <returns>通信結果</returns>
        public string SendAndRecv(string sendData, int offset, int length, int subCode) 
        {
            // Sub-code 9, the value of Sub.ManualCommand, turns on Log notifications in both
            // directions; the tag commands below turn them on as well.
            bool fRcvLog = (subCode == 9) ? true : false;
            bool fRead = false;
            bool fWrite = false;
            string receiveData = "";

            try
            {
                // The whole send and receive runs under mutexSocket. This public method may be
                // called from outside the worker too, and the lock keeps each reply with its own
                // command.
                mutexSocket.WaitOne();
                {
                    //--------------------------------------------------------------------------------
                    if (sendData.Length >= 4)
                    {
                        // "0100" counts as a read only when both offset and length are given (not
                        // -1); "0400" always counts as a write, whatever the offset.
                        if (sendData.Substring(0, 4).Equals("0100") || sendData.Substring(0, 4).Equals("0200") || sendData.Substring(0, 4).Equals("0400"))
                        {
                            // ログ出力
                            fRcvLog = true; 
                            // 読出し
                            if (sendData.Substring(0, 4).Equals("0100") && offset != -1 && length != -1) { fRead = true; }
                            // 書込み
                            if (sendData.Substring(0, 4).Equals("0400")) { fWrite = true; }
                            socket.ReceiveTimeout = RECV_TIMEOUT_TAG;
                        }
                        else
                        {
                            // Commands shorter than four characters, and every command without a
                            // tag prefix, use the 2 s timeout.
                            socket.ReceiveTimeout = RECV_TIMEOUT_ETC;
                        }
                    }
                    else
                    {
                        socket.ReceiveTimeout = RECV_TIMEOUT_ETC;
                    }
                    //--------------------------------------------------------------------------------

                    // データ送信
                    byte[] sendBytes = Encoding.UTF8.GetBytes(sendData + "\r");
                    // Each command goes out as UTF-8 text ending in a carriage return, the same
                    // terminator the receive loop waits for. MyCommon.AddLog always gets the raw
                    // command, whatever the Log notification shows.
                    socket.Send(sendBytes);

                    // 送信ログ出力
                    MyCommon.AddLog("[TX] " + sendData);
                    if (fRcvLog)
                    {
                        string strLog = "";
                        if (fRead || fWrite)
                        {
                            if (fRead)
                            {
                                strLog = "[TX] Read Offset=" + offset.ToString() + " Length=" + length.ToString();
                            }
                            if (fWrite)
                            {
                                strLog = "[TX] Write Offset=" + offset.ToString() + " Length=" + length.ToString();
                                string strData = "";
                                // The write data is taken as hex pairs from character 6 onward.
                                // Each pair is shown as its printable ASCII character, and bytes
                                // outside 0x20 to 0x7E or pairs that are not hex are shown as
                                // '*'. A lone last character is left out, so the reply is still
                                // received.
                                string data = (sendData.Length > 6) ? sendData.Substring(6) : "";
                                // For example, data "414243" is shown as "ABC", and "41FF" as
                                // "A*".
                                for (int i = 0; i + 1 < data.Length; i += 2)
                                {
                                    int j;
                                    char wk;
                                    if (!int.TryParse(data.Substring(i, 2), NumberStyles.HexNumber, null, out j) || j < 0x20 || j > 0x7e)
                                    {
                                        wk = '*';
                                    }
                                    else
                                    {
                                        wk = Convert.ToChar(j);
                                    }
                                    strData += wk.ToString();
                                }
                                strLog += " Data=" + strData;
                            }
                        }
                        else
                        {
                            strLog = "[TX] " + sendData;
                        }
                        // The Log notification carries its text in the receive-data field, with
                        // sub-code 0 and NO_ERROR, whatever the request's outcome.
                        NotifyData notifyLog = new NotifyData(
                            NotifyType.Log,
                            0,
                            ErrCode.NO_ERROR,
                            "",
                            "",
                            strLog);
                        NotifyEvent(notifyLog);
                    }

                    // データ受信
                    bool fExit = false;
                    // readBytes collects the chunks, with pos as the write position; recvBytes
                    // takes each single Receive call.
                    int pos = 0;
                    byte[] readBytes = new byte[1024];
                    byte[] recvBytes = new byte[1024];
                    int n;
                    // Receive blocks until the timeout set above. A chunk whose last byte is a
                    // carriage return ends the reply, and pos then excludes the terminator. For
                    // example, chunks "00" and "12\r" give pos 4 and the text "0012". A return of
                    // 0 ends the loop with fExit false, so the result stays empty.
                    while ((n = socket.Receive(recvBytes)) > 0)
                    {
                        // 返事が来るの待ち(タイムアウト有)
                        Array.Copy(recvBytes, 0, readBytes, pos, n);
                        if (readBytes[pos + n - 1] == '\r')
                        {
                            pos += n - 1;
                            fExit = true;
                            break;
                        }
                        pos += n;
                    }
                    // 受信完了
                    if (fExit == true)
                    {
                        string strRecv = Encoding.UTF8.GetString(readBytes, 0, pos);
                        //-------------------------------------------------------------------------------
                        // 読出し時は、指定したオフセットとデータ長の範囲を切り出す
                        if (fRead && strRecv.Substring(0, 2).Equals("00") && (strRecv.Substring(2)).Length >= 2 && (strRecv.Substring(2)).Length % 2 == 0)
                        {
                            // 開始位置までの余りデータ
                            int top8 = offset % 8;
                            // 終了位置までの余りデータ
                            int end8 = (offset + length) % 8;
                            // 全体を文字に変換
                            string strData = "";
                            // Each hex pair after the response code becomes one character:
                            // printable ASCII 0x20 to 0x7E as itself, anything else as '*'. A read
                            // reply is therefore returned as text, not hex. A non-hex pair throws,
                            // and the general catch leaves the result empty.
                            for (int i = 2; i < strRecv.Length; i += 2)
                            {
                                int j = Convert.ToInt32(strRecv.Substring(i, 2), 16);
                                char wk;
                                if (j < 0x20 || j > 0x7e)
                                {
                                    wk = '*';
                                }
                                else
                                {
                                    wk = Convert.ToChar(j);
                                }
                                strData += wk.ToString();
                            }
                            // 開始位置から終了位置まで抽出する
                            int cutlength = strData.Length - top8;
                            // The cut drops offset % 8 characters from the front and, when offset
                            // + length is not a multiple of 8, another 8 - (offset + length) % 8
                            // from the end. For example, offset 3, length 10 and 16 bytes received
                            // give 16 - 3 - 3 = 10 characters starting at 3.
                            if (end8 > 0)
                            {
                                cutlength -= (8 - end8);
                            }
                            // 応答データ
                            if (cutlength > 0 && strData.Length >= (top8 + cutlength))
                            {
                                // If the cut is empty or out of range, receiveData stays empty,
                                // and run reports the exchange as RECV_TIMEOUT.
                                receiveData = strRecv.Substring(0, 2) + strData.Substring(top8, cutlength);
                            }
                        }
                        else
                        {
                            // Every other reply, including failed or odd-length reads, is returned
                            // whole with its response code.
                            receiveData = strRecv;
                        }
                        //--------------------------------------------------------------------------------

                        // 受信ログ出力
                        MyCommon.AddLog("[RX] " + receiveData);
                        // The response code is shown in parentheses, so "0012" is logged as "[RX]
                        // (00)12" and a bare "72" as "[RX] (72)".
                        if (fRcvLog)
                        {
                            string strLog = "";
                            if (fRead || fWrite)
                            {
                                strLog = "[RX] (" + receiveData.Substring(0, 2) + ")" + receiveData.Substring(2);
                            }
                            else
                            {
                                if(receiveData.Length >2)
                                {
                                    strLog = "[RX] (" + receiveData.Substring(0, 2) + ")" + receiveData.Substring(2);
                                }
                                else
                                {
                                    strLog = "[RX] (" + receiveData + ")";
                                }
                            }
                            NotifyData notifyLog = new NotifyData(
                                NotifyType.Log,
                                0,
                                ErrCode.NO_ERROR,
                                "",
                                "",
                                strLog);
                            NotifyEvent(notifyLog);
                        }
                    }
                }
            }
            catch (SocketException e)
            {
                // タイムアウト時は10060が発生する。
                if (e.ErrorCode == 10060)
                {
                    receiveData = "";
                }
                else
                {
                    // Any socket error other than the timeout returns the sentinel, so callers
                    // report SOCKET rather than RECV_TIMEOUT.
                    receiveData = SOCKET_ERR;
                }
                MyCommon.AddLog(e.ToString());
            }
            catch (Exception e)
            {
                // Other exceptions keep whatever receiveData held, which is empty unless the reply
                // was stored before the failure.
                MyCommon.AddLog(e.ToString());
            }
            finally
            {
                mutexSocket.ReleaseMutex();
            }
            return receiveData;
        }

        /// <summary>
        /// エラー変換
        /// </summary>
        /// <param name="resCode">応答コード</param>
        /// <returns>エラーコード</returns>
        private static ErrCode ConvErrCode(string resCode) 
        {
            // Codes not listed, including lowercase forms such as "7b", map to UNKNOWN. run only
            // calls this for codes other than "00".
            ErrCode code = ErrCode.UNKNOWN;

            try
            {
                if (resCode.Equals("14"))
                {
                    code = ErrCode.FORMAT;
                }
                else if (resCode.Equals("70"))
                {
                    code = ErrCode.COMMUNICATION;
                }
                else if (resCode.Equals("71"))
                {
                    code = ErrCode.VERIFY;
                }
                else if (resCode.Equals("72"))
                {
                    code = ErrCode.NO_TAG;
                }
                else if (resCode.Equals("7B"))
                {
                    code = ErrCode.WRITE_AREA;
                }
                else if (resCode.Equals("7E"))
                {
                    code = ErrCode.ID_SYSTEM_1;
                }
                else if (resCode.Equals("7F"))
                {
                    code = ErrCode.ID_SYSTEM_2;
                }
            }
            catch (Exception e)
            {
                MyCommon.AddLog(e.ToString());
            }
            return code;
        }

        /// <summary>
        /// 接続コールバック
        /// </summary>
        /// <param name="ar">非同期ソケットの状態</param>
        private void ConnectedCallback(IAsyncResult ar)
        {
            // After Quit the callback returns at once, without touching the mutex or the socket.
            if (fQuit) { return; }

            try
            {
                // EndConnect completes the pending connect and rethrows any failure, which is only
                // logged. run learns the outcome from socket.Connected after its timed wait.
                mutexSocket.WaitOne();
                {
                    // The socket comes from the state object passed to BeginConnect, not from the
                    // field, so the call ends the connect that was actually started.
                    Socket conSocket = (Socket)ar.AsyncState;
                    conSocket.EndConnect(ar);
                }
            }
            catch (Exception e)
            {
                MyCommon.AddLog(e.ToString());
            }
            finally
            {
                mutexSocket.ReleaseMutex();
            }
        }

        /// <summary>
        /// 結果通知
        /// </summary>
        /// <remarks>
        /// スレッドで実行した結果を通知する<br></br>
        /// </remarks>
        /// <param name="e">通知データ</param>
        private void NotifyEvent(NotifyData e)
        {
            // Handlers run on the thread that raised the notification, which is the worker thread
            // for run's results, so form code has to marshal to the UI itself. An exception from a
            // handler is logged and does not stop the worker.
            try
            {
                // 結果をイベントで通知
                if (Result != null) Result(this, e);
            }
            catch (Exception ex)
            {
                MyCommon.AddLog(ex.ToString());
            }
        }
    }
}
