/*
 * Bilingual string table for the screens and error dialogs, where each numeric code maps to a
 * Message holding a Japanese and an English text. GetInstance builds one shared ResourceBundle on
 * first use and fills its table once through SetTable. On every call it then sets the language
 * from the caller's string, so all callers share both the table and the last chosen language.
 * GetString looks up a code and returns the text for that language, or an empty string for an
 * unknown code.
 */
using System;
using System.Collections.Generic;

namespace V640UtilityTool
{
  //==========================================================
  //	class Message
  //==========================================================
  public class Message
  {
    /// <summary>
    /// Holds the two translations for one code; GetString picks one of them according to
    /// isJapanese.
    /// </summary>
    private string _japanese;
    private string _english;
    
    public string Japanese
    {
      get { return _japanese; }
      set { _japanese = value; }
    }

    public string English
    {
      get { return _english; }
      set { _english = value; }
    }

    /// <summary>
    /// Takes the Japanese text first, matching every Add call in this class.
    /// </summary>
    public Message(string japanese, string english )
    {
      Japanese = japanese;
      English = english;
    }
  }

  //==========================================================
  //	class ResourceBundle
  //==========================================================
  public class ResourceBundle
  {
    /// <summary>
    /// Shared by every caller; it is created on the first GetInstance call and never replaced.
    /// </summary>
    private static ResourceBundle myInstance;
    /// <summary>
    /// Rewritten by SetLang on each GetInstance call, so the last caller's language applies to
    /// everyone holding the instance.
    /// </summary>
    private bool isJapanese;
    /// <summary>
    /// Keyed by message code. Screen codes and error codes share this one dictionary, so each code
    /// may appear only once across SetMsgTable and SetErrTable.
    /// </summary>
    private Dictionary<int, Message> messageTable = new Dictionary<int, Message>();

    //# constructor ---------------------------------------------------------------------
    private ResourceBundle()
    {
      //none
    }

    //# public method -------------------------------------------------------------------
    /// <summary>
    /// ResourceBundle１インスタンス生成[シングルトン]
    /// </summary>
    public static ResourceBundle GetInstance(string strLang)
    {
      // The table is built only here and only once. Later calls skip SetTable, which matters
      // because Dictionary.Add would throw on the repeated keys.
      if (myInstance == null)
      {
          myInstance = new ResourceBundle();
          myInstance.SetTable();
      }

      // Runs on every call, so GetInstance("English") after GetInstance("Japanese") switches the
      // shared instance back to English.
      myInstance.SetLang(strLang);
      return myInstance;
    }

    /// <summary>
    /// コードから文字列を取得
    /// </summary>
    public string GetString(int msgCode)
    {
      // Starting from an empty string means an unknown code yields "" with no extra branch.
      string retString = "";
      Message message = null;

      // A missing code leaves retString empty, so a lookup miss shows as blank text rather than
      // throwing.
      if (messageTable.TryGetValue(msgCode, out message))
      {
        if (isJapanese == true)
        {
          retString = message.Japanese;
        }
        else
        {
          retString = message.English;
        }
      }
      
      return retString;
    }

    /// <summary>
    /// コードから文字列を取得
    /// </summary>
    public string GetString(ErrCode errCode)
    {
      // Casts the enum to int, so it finds text only when that value equals a key added in
      // SetErrTable; otherwise the result is an empty string.
      return GetString((int)errCode);
    }
    //# private method ------------------------------------------------------------------
    /// <summary>
    /// テーブルを設定
    /// </summary>
    private void SetTable()
    {
      // Both methods add to the same dictionary. Their order does not affect lookups, but a key
      // used in both would throw ArgumentException on the second Add.
      SetMsgTable();
      SetErrTable();

    }

    private void SetMsgTable()
    {
      // Codes are grouped by range: 1 and 2 are language names, 1000x are IP address and connect
      // texts, 2000x are read by FrmPassword.ChangeLanguage, 30xxx are main-screen tabs, and 4000x
      // are dialog buttons.
      messageTable.Add(1, new Message("日本語", "Japanese"));
      messageTable.Add(2, new Message("英語", "English"));
      messageTable.Add(10001, new Message("IP アドレス", "IP Address"));
      messageTable.Add(10002, new Message("接続", "Connect"));

      messageTable.Add(20001, new Message("パスワード", "Password"));
      messageTable.Add(20002, new Message("OK", "OK"));

      //メイン画面[状態]
      messageTable.Add(30001, new Message("ステータス", "Status"));
      messageTable.Add(30002, new Message("更新", "Refresh"));
      messageTable.Add(30003, new Message("形式", "Model"));
      messageTable.Add(30004, new Message("ファームウェアバージョン", "Firmware Version"));
      messageTable.Add(30005, new Message("MAC アドレス", "MAC Address"));
      messageTable.Add(30006, new Message("DIP-SW", "DIP-SW"));
      messageTable.Add(30007, new Message("ネットワーク設定(DIP)", "Network Settings(DIP)"));
      messageTable.Add(30008, new Message("IP アドレス(DIP)", "IP Address(DIP)"));
      messageTable.Add(30009, new Message("サブネットマスク(DIP)", "Subnet Mask(DIP)"));
      messageTable.Add(30010, new Message("ネットワーク設定(ROM)", "Network Settings(ROM)"));
      messageTable.Add(30011, new Message("IP アドレス(ROM)", "IP Address(ROM)"));
      messageTable.Add(30012, new Message("サブネットマスク(ROM)", "Subnet Mask(ROM)"));
      messageTable.Add(30013, new Message("最新交信情報", "Latest Communication"));
      messageTable.Add(30014, new Message("コマンドコード", "Command Code"));
      messageTable.Add(30015, new Message("レスポンスコード", "Response Code"));
      messageTable.Add(30016, new Message("交信履歴", "Communication History"));
      messageTable.Add(30017, new Message("累計", "Total"));
      messageTable.Add(30018, new Message("交信成功回数", "Success"));
      messageTable.Add(30019, new Message("交信失敗回数", "Error"));
      messageTable.Add(30020, new Message("H/W 状態", "H/W Status"));
      messageTable.Add(30021, new Message("メモリ", "Memory"));
      messageTable.Add(30022, new Message("アンテナ", "Antenna"));
      messageTable.Add(30023, new Message("有効", "Enabled"));
      messageTable.Add(30024, new Message("無効", "Disabled"));
      messageTable.Add(30025, new Message("正常", "OK"));
      messageTable.Add(30026, new Message("異常", "ERROR"));

      //メイン画面[コンフィグ]
      messageTable.Add(30101, new Message("設定", "Settings"));
      messageTable.Add(30102, new Message("ネットワーク設定", "Network Settings"));
      messageTable.Add(30103, new Message("IPアドレス", "IP Address"));
      messageTable.Add(30104, new Message("サブネットマスク", "Subnet Mask"));
      messageTable.Add(30105, new Message("保存", "Save"));
      messageTable.Add(30106, new Message("注意:", "NOTE:"));
      messageTable.Add(30107, new Message("\"DIP-SW\"設定が無効化されると、上の設定が有効となります", "When \"DIP-SW\" setting is disabled, the above settings are enabled."));
      messageTable.Add(30108, new Message("パスワード", "Password"));
      messageTable.Add(30109, new Message("新しいパスワード", "New Password"));
      messageTable.Add(30110, new Message("保存", "Save"));
      messageTable.Add(30111, new Message("保存完了", "Saved successfully."));
      messageTable.Add(30112, new Message("エラーコード: ", "Error Code: "));
      messageTable.Add(30113, new Message("「パスワード欄」が空欄です。\r\nパスワード設定が無くなりますが、よろしいですか？", "Password field is blanks. \r\nThere will be no password setting. Will you be continuing?"));

      //メイン画面[特殊コマンド]
      messageTable.Add(30201, new Message("コマンド", "Command"));
      messageTable.Add(30202, new Message("CID R/W", "CID R/W"));
      messageTable.Add(30203, new Message("オフセット", "Offset"));
      messageTable.Add(30204, new Message("長さ", "Length"));
      messageTable.Add(30205, new Message("CIDの最大長", "Maximum byte of CID"));
      messageTable.Add(30206, new Message("CIDリード", "CID Read"));
      messageTable.Add(30207, new Message("CIDライト", "CID Write"));
      messageTable.Add(30208, new Message("繰り返し", "Repeat"));
      messageTable.Add(30209, new Message("書き込みデータ", "Write Data"));
      messageTable.Add(30210, new Message("コマンド", "Command"));

      //メイン画面[V640 コマンド]
      messageTable.Add(30301, new Message("V640コマンド", "V640 Command"));
      messageTable.Add(30302, new Message("コマンド", "Command"));
      messageTable.Add(30303, new Message("リード", "Read"));
      messageTable.Add(30304, new Message("ライト", "Write"));
      messageTable.Add(30305, new Message("ページ指定", "Page Settings"));
      messageTable.Add(30306, new Message("送信", "Send"));
      messageTable.Add(30307, new Message("送信", "Send"));
      messageTable.Add(30308, new Message("繰り返し", "Repeat"));
      messageTable.Add(30309, new Message("書き込みデータ", "Write Data"));
      messageTable.Add(30310, new Message("コマンド", "Command"));

      //メイン画面[ノイズモニター]
      messageTable.Add(30401, new Message("ノイズモニター", "Noise Monitor"));
      messageTable.Add(30402, new Message("最大値：", "Peak:"));
      messageTable.Add(30403, new Message("スタート", "Start"));
      messageTable.Add(30404, new Message("ストップ", "Stop"));
      messageTable.Add(30405, new Message("レベル", "Level"));
      messageTable.Add(30407, new Message("時間", "Time"));
      messageTable.Add(30408, new Message("グラフクリア", "Graph Clear"));
      //ダイアログ
      messageTable.Add(40001, new Message("OK", "OK"));
      messageTable.Add(40002, new Message("再試行", "Retry"));

      // Added after the dialog codes, but lookup is by key, so its position in this method has no
      // effect.
      messageTable.Add(30114, new Message("エラー(コード:", "Error occurred.(Code:"));

      messageTable.Add(30115, new Message("現在、DIP-SW 設定が有効になっています。\r\n上記設定内容はDIP-SW 設定が無効になった時に反映されます。", "DIP-SW setting is enabled now. \r\nWhen DIP-SW setting became disabled, the above settings are enabled."));
    }

    /// <summary>
    /// エラーメッセージ定義ファイルの作成
    /// </summary>
    private void SetErrTable()
    {
      //エラーコード追加
      messageTable.Add(990001, new Message("ソケットが切断されているか、またはV640が動作しています。\r\nLANケーブルが正しく接続されていることと、V640が動作していないことを\r\n確認したのち、アプリを再接続してください。"
        , "The socket is disconnected or the V640 is working.\r\nMake sure the LAN cable is connected correctly \r\nand the V640 is not working, then reconnect the app."));
      // Error texts use six-digit 99xxxx codes, kept apart from the screen codes above.
      messageTable.Add(990002, new Message("IPアドレスの値が間違っています", "The value of the ip address is illegal."));
      messageTable.Add(990003, new Message("サブネットの値が間違っています", "The value of the subnet is illegal."));
      messageTable.Add(990004, new Message("パスワードが長すぎます", "Password is too long."));
      messageTable.Add(990005, new Message("パスワードエラー", "Password Error."));

      // The rule in this text is checked elsewhere, not here. For example, offset 10 with length 6
      // sums to 16 and fits a 16-byte maximum, while length 7 would exceed it.
      messageTable.Add(990006, new Message("オフセット: 0 ～ 15\r\n長さ : 1 ～ 16\r\nCIDの最大長 : 1 ～ 16\r\nただし、\"Offset + Length\"の値は\"Maximum byte of CID\"\r\n以下でなければなりません。\r\n上述の範囲内で「オフセット」と「長さ」を指定してください。",
        "Offset : 0 to 15\r\nLength : 1 to 16\r\nMaximum byte of CID  : 1 to 16\r\n\"Offset+Length\" must be equal to or less than \"Maximum byte of CID\"\r\nPlease set within the statement above."));
      messageTable.Add(990007, new Message("「書き込みデータ」の文字列長と「長さ」値が一致していません。", "Length value does not accord with character string length of \"Write Data\""));
      messageTable.Add(990008, new Message("ページ指定は 1ページ以上、16 ページ以下で指定してください。", "Please specify pages From 1 to 16."));
      messageTable.Add(990009, new Message("数字以外は無効です", "Please input it by the figure."));
      messageTable.Add(990010, new Message("offset+lengthがCIDの最大値を超えています", "Offset+length exceeds the maximum value of CID."));
      messageTable.Add(990011, new Message("16進文字以外は無効です", "Please input it by the hexadecimal character."));
      messageTable.Add(990012, new Message("ソケットが接続できていません", "Socket is disconnected."));
      messageTable.Add(990013, new Message("受信タイムアウトエラーが発生しました", "Receive Timeout Error"));
      messageTable.Add(990014, new Message("不明なエラーが発生しました", "Unknown Error"));

      // Codes 990015 to 990021 put a heading line and an explanation together, split by \r\n so
      // dialogs show them on separate lines.
      messageTable.Add(990015, new Message("フォーマットエラー\r\nコマンドフォーマットに誤りがあります。", "Format error\r\nThere is a mistake in the command format."));
      messageTable.Add(990016, new Message("交信エラー\r\nIDタグとの交信途中にノイズなどの障害が発生し、正常に交信完了できませんでした。", "Communication error\r\nNoise or another hindrance occurs\r\nduring communication with an ID Tag,\r\nand communications cannot be completed\r\nnormally."));
      messageTable.Add(990017, new Message("ベリファイエラー\r\nIDタグに正しいデータが書き込めませんでした。", "Verification error\r\nCorrect data cannot be written to an ID Tag."));
      messageTable.Add(990018, new Message("IDタグ不在エラー\r\nCIDRWヘッドの前にIDタグが存在しないか、周囲環境（ノイズなど）によりCIDRWヘッドがIDタグを検知できませんでした。", "No Tag error\r\nEither there is no ID Tag in front of\r\nthe CIDRW Head, or the CIDRW Head is\r\nunable to detect the ID Tag due to\r\nenvironmental factors (e.g. noise)."));
      messageTable.Add(990019, new Message("ライト領域外エラー\r\nライトが正常完了しませんでした。", "Outside write area error\r\nWriting is not completed normally."));
      messageTable.Add(990020, new Message("IDシステムエラー(1)\r\nIDタグがコマンドの処理を実行できない状態でした。", "ID System error 1\r\nThe ID Tag is in a status where it\r\ncannot execute command processing."));
      messageTable.Add(990021, new Message("IDシステムエラー(2)\r\n使用対象外のIDタグを検知しました。", "ID System error 2\r\nAn inapplicable ID Tag has been used."));

    }

    /// <summary>
    /// 言語(日本語:true/英語:false)切り替え
    /// </summary>
    private void SetLang(string strLang)
    {
      // Case-insensitive match against "japanese": "Japanese" or "JAPANESE" gives true, while
      // "English", any other text or null gives false, so English is the fallback.
      if (String.Compare(strLang, "japanese", true, System.Globalization.CultureInfo.CurrentCulture) == 0)
      {
        isJapanese = true;
      }
      else
      {
        isJapanese = false;
      }
    }


  }

}
