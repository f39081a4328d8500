/*
 * Static helpers used by the forms and by Command. They check passwords, addresses, CID ranges,
 * page selections and hex text, and they convert addresses and text into the digit strings the
 * commands send. Page selections are bit masks in which bit i stands for page i of V640_PAGE
 * pages. AddLog appends to one file per day under a lock and swallows its own failures, and
 * DeleteOldLog removes files older than KeepDays.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace V640UtilityTool
{
    /// <summary>
    /// ライブラリ情報
    /// </summary>
    public static class MyCommon
    {
        // V640ページ数 fn_count_select_v640xx()
        public const int V640_PAGE = 17;

        // 1ページ = 8バイト = 64bit
        public const int PAGE_BYTE = 8;

        // ログファイル格納場所
        private const string LogPath = @".\Log\";

        // ログ保持日数
        private const int KeepDays = 7;

        // ログ書込みの排他
        private static readonly object logLock = new object();

        /// <summary>
        /// パスワードチェック
        /// </summary>
        /// <param name="strPassword">入力パスワード</param>
        public static ErrCode CheckPassword(string strPassword)
        {
            // 入力パスワード＝「0～9 a～z A～Z」 以外の文字
            string pattern = "^[0-9a-zA-Z]+$";
            // The + in the pattern makes an empty string fail as well, so it returns PASSWORD.
            if (!Regex.IsMatch(strPassword, pattern))
            {
                return ErrCode.PASSWORD;
            }
            return ErrCode.NO_ERROR;
        }

        /// <summary>
        /// IPアドレスフォーマットチェック
        /// </summary>
        /// <param name="strIPAddress"></param>
        public static bool CheckIPAddress(string strIPAddress)
        {
            IPAddress address;
            // Only the parse result is used, so any form IPAddress.TryParse accepts passes,
            // including IPv6.
            return IPAddress.TryParse(strIPAddress, out address);
        }

        /// <summary>
        /// IPアドレス変換
        /// </summary>
        /// <param name="strIPAddress"></param>
        public static string ConvIPAddress(string strIPAddress)
        {
            string retString = "";
            string[] wkAddress = strIPAddress.Split('.');
            if (wkAddress.Length == 4)
            {
                for (int i = 0;i < 4;i++)
                {
                    int numAddress = Int32.Parse(wkAddress[i]);
                    retString += numAddress.ToString("D3");
                }
            }
            else
            {
                retString = strIPAddress;
            }
            return retString;
        }

        /// <summary>
        /// CIDパラメータチェック
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        /// <param name="maxLength"></param>
        public static bool CheckCID(int offset, int length, int maxLength)
        {
            // offset + length <= maxLength together with maxLength <= 16 keeps the range inside 16
            // bytes. Offset 10 with length 6 and maxLength 16 passes, while offset 10 with length
            // 7 fails.
            if(0 <= offset && offset <= 15            // 地位バイト offsetの範囲(0～15)
                && 1 <= length && length <= 16        // Byte数     lengthの範囲(1～16)
                && 1 <= maxLength && maxLength <= 16  // CID容量設定値     lengthの範囲(1～16)
                && (offset + length) <= maxLength)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// V640ページパラメータチェック
        /// </summary>
        /// <param name="selPage"></param>
        public static bool CheckV640(int selPage)
        {
            // 何個選択されているか
            int pageCount = 0;
            // Counts set bits among the low 17 only; any higher bits are ignored.
            for (int i = 0; i < V640_PAGE; i++)
            {
                int chkBit = 1 << i;
                if ((selPage & chkBit) == chkBit)
                {
                    pageCount++;
                }
            }

            // One to sixteen pages are accepted, so selecting no page or all 17 fails.
            if(1 <= pageCount && pageCount <= 16)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ページラジオボタンで選択された個数をカウント
        /// </summary>
        /// <param name="selPage"></param>
        public static int CountV640Page(int selPage)
        {
            // 何個選択されているか
            int pageCount = 0;
            for (int i = 0; i < V640_PAGE; i++)
            {
                int chkBit = 1 << i;
                if ((selPage & chkBit) == chkBit)
                {
                    pageCount++;
                }
            }

            // This is the same count as CheckV640 without the range limit. WriteV640 uses it to
            // size the expected data.
            return pageCount;
        }

        /// <summary>
        /// HEXフォーマットチェック
        /// </summary>
        /// <param name="strData"></param>
        public static bool CheckHexFormat(string strData)
        {
            // 偶数であるか
            if (strData.Length % 2 == 0)
            {
                // HEXフォーマットか
                string pattern = "^[0-9a-fA-F]+$";
                // An empty string has even length but fails the + in the pattern, so it returns
                // false.
                if (Regex.IsMatch(strData, pattern))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ASCII文字→HEX変換
        /// </summary>
        /// <param name="strAscii"></param>
        public static string ConvAsciiToHex(string strAscii)
        {
            string strResult = "";
            string checkString = strAscii;
            foreach(var ch in checkString)
            {
                // X2 pads each UTF-16 code unit to at least two hex digits, so A gives 41.
                strResult += (((int)ch).ToString("X2"));
            }

            return strResult;
        }

        /// <summary>
        /// ログ記録
        /// </summary>
        /// <param name="strLog"></param>
        public static void AddLog(string strLog)
        {
            try
            {
                // The worker thread and the UI thread log at once, so one line is written at a time.
                lock (logLock)
                {
                    DateTime now = DateTime.Now;
                    // CreateDirectory does nothing when the folder already exists. The relative
                    // path resolves against the working directory, and the file is named
                    // yyyyMMdd.log after the current local date.
                    Directory.CreateDirectory(LogPath);
                    File.AppendAllText(LogPath + now.ToString("yyyyMMdd") + ".log",
                        now.ToString("yyyy/MM/dd HH:mm:ss.fff") + " " + strLog + Environment.NewLine);
                }
            }
            catch (Exception)
            {
                // ログ出力の失敗で処理を止めない
            }
        }

        /// <summary>
        /// 古いファイルを削除する
        /// </summary>
        public static void DeleteOldLog()
        {
            try
            {
                if (Directory.Exists(LogPath))
                {
                    DateTime limit = DateTime.Now.AddDays(-KeepDays);
                    foreach (string file in Directory.GetFiles(LogPath))
                    {
                        // Age is judged by last write time, so a file written within the last
                        // KeepDays days stays.
                        if (File.GetLastWriteTime(file) < limit)
                        {
                            File.Delete(file);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors during cleanup are written through AddLog instead of being rethrown.
                AddLog(ex.ToString());
            }
        }
    }
}
