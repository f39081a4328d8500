namespace V640UtilityTool
{
    //======================================================================
    /// <summary>
    /// キュー種別
    /// </summary>
    public enum QueueType
    {
        /// <summary>
        /// The worker has no case for None, so such an item is dequeued and dropped without a
        /// notification.
        /// </summary>
        Connect,        // V640接続
        Disconnect,     // TCP切断
        GetState,       // 状態取得
        Command,        // コマンド
        None,           // なし
    }

    //======================================================================
    /// <summary>
    /// 通知種別
    /// </summary>
    public enum NotifyType
    {
        Connect,        // 接続
        Disconnect,     // 切断
        Command,        // コマンド
        Log,            // ログ
        None,           // 指定なし
    }

    //======================================================================
    /// <summary>
    /// サブコード
    /// </summary>
    public enum Sub
    {
        CheckPassword = 0,  // パスワード確認
        Connect = 1,        // 接続(パスワードあり)
        GetState = 2,       // 状態取得
        SetNetwork = 3,     // ネットワーク設定
        SetPassword = 4,    // パスワード設定
        ReadCID = 5,        // CIDリード
        WriteCID = 6,       // CIDライト
        ReadV640 = 7,       // V640ページリード
        WriteV640 = 8,      // V640ページライト
        ManualCommand = 9,  // 手動コマンド
        Noise = 10,         // ノイズ計測
    }

    //============================================================================
    /// <summary>
    /// エラーコード
    /// </summary>
    public enum ErrCode
    {
        NONE = 0,               // エラー情報初期値

        /// <summary>
        /// Tool-defined codes sit in the 990_000 range, apart from NONE. NONE is only an initial
        /// value, and TcpCommon reports NO_ERROR for success.
        /// </summary>
        NO_ERROR = 990_000,     // 正常

        SOCKET = 990_001,               // ソケットエラー
        IP_ADDRESS = 990_002,           // IPアドレスエラー
        SUBNET = 990_003,               // サブネットマスクエラー
        PASSWORD_TOO_LONG = 990_004,    // パスワード長エラー
        PASSWORD = 990_005,             // パスワードエラー
        CID_PARAM = 990_006,            // CIDパラメータエラー
        WRITE_LENGTH = 990_007,         // 書込み長エラー
        PAGE = 990_008,                 // ページエラー
        NUMERIC_ONLY = 990_009,         // 数字のみ
        OVER_MAX_LENGTH = 990_010,      // 最大長超過
        NOT_HEX_FORMAT = 990_011,       // 16進数形式エラー
        NOT_CONNECT = 990_012,          // 未接続

        RECV_TIMEOUT = 990_013,         // 受信タイムアウト
        UNKNOWN = 990_014,              // 不明エラー
        /// <summary>
        /// FORMAT through ID_SYSTEM_2 are the device response codes mapped by ConvErrCode. Other
        /// nonzero device codes become UNKNOWN.
        /// </summary>
        FORMAT = 990_015,               // フォーマットエラー
        COMMUNICATION = 990_016,        // 通信エラー
        VERIFY = 990_017,               // ベリファイエラー
        NO_TAG = 990_018,               // タグなしエラー
        WRITE_AREA = 990_019,           // 書込みエリアエラー
        ID_SYSTEM_1 = 990_020,          // IDシステムエラー1
        ID_SYSTEM_2 = 990_021,          // IDシステムエラー2
    }
}
