/*
 * Turns each user request into a command string and queues it on the given TcpCommon; nothing is
 * sent or awaited here. Each method first validates its input with MyCommon helpers. When a check
 * fails it returns a specific ErrCode without queueing, and after any exception it logs and
 * returns UNKNOWN. A successful return only means the request was queued, tagged with a Sub value
 * of the same enum that result handlers compare with NotifyData.SubCode. Page-based requests map
 * selected page i to bit i+2 of an eight-digit hex page mask.
 */
using System;

namespace V640UtilityTool
{
    /// <summary>
    /// Cmd情報
    /// </summary>
    public static class Command
    {
        /// <summary>
        /// パスワードチェック
        /// </summary>
        /// <param name="strPassword">入力パスワード</param>
        public static ErrCode CheckPassword(TcpCommon tcpCommon, string strPassword)
        {
            ErrCode errCode = ErrCode.NO_ERROR;
            try
            {
                // Only letters and digits pass. A null password makes Regex.IsMatch throw, and the
                // catch turns that into UNKNOWN.
                errCode = MyCommon.CheckPassword(strPassword);
                if(errCode == ErrCode.NO_ERROR)
                {
                    // The prefix A1 is followed by the password as typed, so abc1 becomes A1abc1.
                    string sendString = "A1" + strPassword;
                    QueueParam queueParam = new QueueParam(QueueType.Command, (int)Sub.CheckPassword, sendString);
                    tcpCommon.PutQueue(queueParam);
                }
            }
            catch(Exception ex)
            {
                MyCommon.AddLog(ex.ToString());
                errCode = ErrCode.UNKNOWN;
            }
            return errCode;
        }

        /// <summary>
        /// パラメータ取得
        /// </summary>
        /// <param name="subCode"></param>
        public static ErrCode GetParameter(TcpCommon tcpCommon, int subCode)
        {
            ErrCode errCode = ErrCode.NO_ERROR;
            try
            {
                // 正常であれば応答待ち
                QueueParam queueParam = new QueueParam(QueueType.GetState, subCode, "");
                // A GetState request carries only the caller's sub code and an empty body, so
                // subCode alone selects what is read.
                tcpCommon.PutQueue(queueParam);
            }
            catch (Exception ex)
            {
                MyCommon.AddLog(ex.ToString());
                errCode = ErrCode.UNKNOWN;
            }
            return errCode;
        }

        /// <summary>
        /// ネットワーク設定
        /// </summary>
        /// <param name="strIPAddress"></param>
        /// <param name="strSubnetMask"></param>
        public static ErrCode SetNetwork(TcpCommon tcpCommon, string strIPAddress, string strSubnetMask)
        {
            ErrCode errCode = ErrCode.NO_ERROR;
            try
            {
                // The IP address is checked first, so when both values are invalid only IP_ADDRESS
                // is reported.
                if (!MyCommon.CheckIPAddress(strIPAddress))
                {
                    errCode = ErrCode.IP_ADDRESS;
                }
                else if (!MyCommon.CheckIPAddress(strSubnetMask))
                {
                    errCode = ErrCode.SUBNET;
                }

                if (errCode == ErrCode.NO_ERROR)
                {
                    string ip = MyCommon.ConvIPAddress(strIPAddress);
                    string subnetMask = MyCommon.ConvIPAddress(strSubnetMask);
                    string sendString = "A3" + ip + subnetMask;
                    QueueParam queueParam = new QueueParam(QueueType.Command, (int)Sub.SetNetwork, sendString);
                    tcpCommon.PutQueue(queueParam);
                }
            }
            catch (Exception ex)
            {
                MyCommon.AddLog(ex.ToString());
                errCode = ErrCode.UNKNOWN;
            }
            return errCode;
        }

        /// <summary>
        /// パスワード設定
        /// </summary>
        /// <param name="strPassword"></param>
        public static ErrCode SetPassword(TcpCommon tcpCommon, string strPassword)
        {
            ErrCode errCode = ErrCode.NO_ERROR;
            try
            {
                // パスワードチェック
                if (!string.IsNullOrEmpty(strPassword))
                {
                    // A null or empty password skips this check. Concatenating null or an empty
                    // string adds nothing, so the request is queued as a bare A2.
                    errCode = MyCommon.CheckPassword(strPassword);
                }

                if (errCode == ErrCode.NO_ERROR)
                {
                    string sendString = "A2" + strPassword;
                    QueueParam queueParam = new QueueParam(QueueType.Command, (int)Sub.SetPassword, sendString);
                    tcpCommon.PutQueue(queueParam);
                }
            }
            catch (Exception ex)
            {
                MyCommon.AddLog(ex.ToString());
                errCode = ErrCode.UNKNOWN;
            }
            return errCode;
        }

        /// <summary>
        /// CIDリード要求
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        /// <param name="maxLength"></param>
        public static ErrCode ReadCID(TcpCommon tcpCommon, int offset, int length, int maxLength)
        {
            ErrCode errCode = ErrCode.NO_ERROR;
            try
            {
                // パラメータチェック
                if (!MyCommon.CheckCID(offset, length, maxLength))
                {
                    errCode = ErrCode.CID_PARAM;
                }

                if (errCode == ErrCode.NO_ERROR)
                {
                    // 送信コマンド生成
                    int index = offset / 8;
                    // index is the page that holds the first byte. fromIndex and toIndex split the
                    // end position (offset + length) into a page number and a remainder.
                    int fromIndex = (offset + length) / 8;
                    int toIndex = (offset + length) % 8;
                    int pageSeq = 0;
                    // Page 0 maps to bit 2 (0x04), and each later page doubles the value.
                    int pageCode = 0x04;

                    // 使用するページを算定
                    int lastIndex = ((toIndex == 0) ? (fromIndex - 1) : fromIndex);

                    // Marks every page from index to lastIndex. Offset 6 with length 4 ends at 10,
                    // giving fromIndex 1, toIndex 2 and lastIndex 1; pages 0 and 1 then give
                    // 0x04|0x08 = 0x0C and the command 01000000000C. Offset 0 with length 8 gives
                    // toIndex 0, so lastIndex steps back to page 0 because the end lies exactly on
                    // a page boundary. CheckCID caps offset + length at 16, so at most pages 0 and
                    // 1 are set.
                    for (int i = 0; i < 17; i++)
                    {
                        if(i >= index && i <= lastIndex)
                        {
                            pageSeq |= pageCode;
                        }
                        pageCode <<= 1;
                    }
                    // 送信コマンド生成
                    string sendString = "0100" + pageSeq.ToString("X8");

                    // 正常であれば応答待ち
                    QueueParam queueParam = new QueueParam(QueueType.Command, (int)Sub.ReadCID, sendString, offset, length);
                    // Unlike the V640 requests, the CID requests also hand offset and length to
                    // QueueParam.
                    tcpCommon.PutQueue(queueParam);
                }
            }
            catch (Exception ex)
            {
                MyCommon.AddLog(ex.ToString());
                errCode = ErrCode.UNKNOWN;
            }
            return errCode;
        }

        /// <summary>
        /// CIDライト要求
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        /// <param name="maxLength"></param>
        /// <param name="strData"></param>
        public static ErrCode WriteCID(TcpCommon tcpCommon, int offset, int length, int maxLength, string strData)
        {
            ErrCode errCode = ErrCode.NO_ERROR;
            try
            {
                // パラメータチェック
                if(!MyCommon.CheckCID(offset, length, maxLength))
                {
                    errCode = ErrCode.CID_PARAM;
                }
                else if(strData.Length != length)
                {
                    // The data length is counted in characters and must equal length exactly. A
                    // null strData throws here and the method returns UNKNOWN.
                    errCode = ErrCode.WRITE_LENGTH;
                }

                // The command is 0400, then the offset as two hex digits, then the hex code of
                // each character. Offset 3 with AB gives 0400034142.
                if (errCode == ErrCode.NO_ERROR)
                {
                    // 送信コマンド生成
                    string sendString = "0400" + offset.ToString("X2") + MyCommon.ConvAsciiToHex(strData);

                    // 正常であれば応答待ち
                    QueueParam queueParam = new QueueParam(QueueType.Command, (int)Sub.WriteCID, sendString, offset, length);
                    tcpCommon.PutQueue(queueParam);
                }
            }
            catch (Exception ex)
            {
                MyCommon.AddLog(ex.ToString());
                errCode = ErrCode.UNKNOWN;
            }
            return errCode;
        }

        /// <summary>
        /// V640ページリード要求
        /// </summary>
        /// <param name="selPage"></param>
        public static ErrCode ReadV640(TcpCommon tcpCommon, int selPage)
        {
            ErrCode errCode = ErrCode.NO_ERROR;
            try
            {
                // パラメータチェック
                if (!MyCommon.CheckV640(selPage))
                {
                    // CheckV640 accepts between 1 and 16 selected pages among the 17 low bits.
                    errCode = ErrCode.PAGE;
                }

                if (errCode == ErrCode.NO_ERROR)
                {
                    // 送信コマンド生成
                    int pageCode = 0x04;
                    int pageSeq = 0;

                    // Copies selected page bit i to bit i+2. selPage 5 selects pages 0 and 2,
                    // which gives 0x04|0x10 = 0x14 and the command 010000000014.
                    for (int i = 0; i < 17; i++)
                    {
                        int chkBit = 1 << i;
                        if((selPage & chkBit) == chkBit)
                        {
                            pageSeq |= pageCode;
                        }
                        pageCode <<= 1;
                    }
                    // 送信コマンド生成
                    string sendString = "0100" + pageSeq.ToString("X8");

                    // 正常であれば応答待ち
                    QueueParam queueParam = new QueueParam(QueueType.Command, (int)Sub.ReadV640, sendString);
                    tcpCommon.PutQueue(queueParam);
                }
            }
            catch (Exception ex)
            {
                MyCommon.AddLog(ex.ToString());
                errCode = ErrCode.UNKNOWN;
            }
            return errCode;
        }

        /// <summary>
        /// V640ページライト要求
        /// </summary>
        /// <param name="selPage"></param>
        public static ErrCode WriteV640(TcpCommon tcpCommon, int selPage, string strData)
        {
            ErrCode errCode = ErrCode.NO_ERROR;
            try
            {
                // パラメータチェック
                if (!MyCommon.CheckV640(selPage))
                {
                    errCode = ErrCode.PAGE;
                }
                else if (strData.Length != MyCommon.CountV640Page(selPage) * 8 * 2)
                {
                    // Each page holds 8 bytes and each byte takes 2 hex characters, so two
                    // selected pages need 32 characters. The hex check runs only after the length
                    // matches.
                    errCode = ErrCode.WRITE_LENGTH;
                }
                else if (!MyCommon.CheckHexFormat(strData))
                {
                    // CheckHexFormat also requires an even, non-empty string, and the length rule
                    // already guarantees that here.
                    errCode = ErrCode.NOT_HEX_FORMAT;
                }

                if(errCode == ErrCode.NO_ERROR)
                {
                    int pageCode = 0x04;
                    int pageSeq = 0;

                    // Uses the same page-to-bit mapping as ReadV640. The hex data follows the mask
                    // unchanged after the 0200 prefix.
                    for (int i = 0; i < 17; i++)
                    {
                        int chkBit = 1 << i;
                        if ((selPage & chkBit) == chkBit)
                        {
                            pageSeq |= pageCode;
                        }
                        pageCode <<= 1;
                    }
                    // 送信コマンド生成
                    string sendString = "0200" + pageSeq.ToString("X8") + strData;

                    // 正常であれば応答待ち
                    QueueParam queueParam = new QueueParam(QueueType.Command, (int)Sub.WriteV640, sendString);
                    tcpCommon.PutQueue(queueParam);
                }
            }
            catch(Exception ex)
            {
                MyCommon.AddLog(ex.ToString());
                errCode = ErrCode.UNKNOWN;
            }
            return errCode;
        }

        /// <summary>
        /// 手動コマンド
        /// </summary>
        /// <param name="strCommand"></param>
        public static ErrCode ManualCommand(TcpCommon tcpCommon, string strCommand)
        {
            ErrCode errCode = ErrCode.NO_ERROR;
            try
            {
                // 正常であれば応答待ち
                QueueParam queueParam = new QueueParam(QueueType.Command, (int)Sub.ManualCommand, strCommand);
                // The text is queued exactly as typed, with no validation. Only an exception while
                // queueing produces an error here.
                tcpCommon.PutQueue(queueParam);
            }
            catch(Exception ex)
            {
                MyCommon.AddLog(ex.ToString());
                errCode = ErrCode.UNKNOWN;
            }
            return errCode;
        }

        /// <summary>
        /// ノイズ計測
        /// </summary>
        public static ErrCode NoiseMeasurement(TcpCommon tcpCommon)
        {
            ErrCode errCode = ErrCode.NO_ERROR;
            try
            {
                // Noise measurement takes no parameters, so the whole command is the code 40.
                string sendString = "40";

                // 正常であれば応答待ち
                QueueParam queueParam = new QueueParam(QueueType.Command, (int)Sub.Noise, sendString);
                tcpCommon.PutQueue(queueParam);
            }
            catch (Exception ex)
            {
                MyCommon.AddLog(ex.ToString());
                errCode = ErrCode.UNKNOWN;
            }
            return errCode;
        }
    }
}
