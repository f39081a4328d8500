using V640UtilityTool;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The input rules of MyCommon and Command, and the texts of ResourceBundle; no device needed.
/// </summary>
public class RulesTests
{
    [Fact]
    public void PasswordTakesLettersAndDigitsOnly()
    {
        Assert.Equal(ErrCode.NO_ERROR, MyCommon.CheckPassword("abc123XYZ"));
        Assert.Equal(ErrCode.PASSWORD, MyCommon.CheckPassword(""));
        Assert.Equal(ErrCode.PASSWORD, MyCommon.CheckPassword("ab c"));
        Assert.Equal(ErrCode.PASSWORD, MyCommon.CheckPassword("abc!"));
    }

    [Fact]
    public void IpAddressIsCheckedAndPaddedToTwelveDigits()
    {
        Assert.True(MyCommon.CheckIPAddress("192.168.1.200"));
        Assert.False(MyCommon.CheckIPAddress("192.168.1.256"));
        Assert.False(MyCommon.CheckIPAddress("device"));
        // Each part is padded to three digits (1 becomes 001, 5 becomes 005), giving twelve
        // digits. Text with fewer than four parts comes back unchanged.
        Assert.Equal("192168001005", MyCommon.ConvIPAddress("192.168.1.5"));
        Assert.Equal("10.1", MyCommon.ConvIPAddress("10.1"));
    }

    [Fact]
    public void CidRangeKeepsOffsetPlusLengthWithinTheMaximum()
    {
        // Offset plus length must not pass the maximum: 10 + 6 = 16 passes, 10 + 7 = 17 does not.
        // A zero length and a negative offset are refused, and so is a length of 17 even with a
        // maximum of 17.
        Assert.True(MyCommon.CheckCID(10, 6, 16));
        Assert.True(MyCommon.CheckCID(15, 1, 16));
        Assert.False(MyCommon.CheckCID(10, 7, 16));
        Assert.False(MyCommon.CheckCID(16, 1, 16));
        Assert.False(MyCommon.CheckCID(0, 0, 16));
        Assert.False(MyCommon.CheckCID(0, 17, 17));
        Assert.False(MyCommon.CheckCID(-1, 1, 16));
    }

    [Fact]
    public void PageSelectionTakesOneToSixteenOfTheSeventeenPages()
    {
        // Bits 0 to 16 select the 17 pages. CheckV640 accepts one to sixteen pages, so bit 16
        // alone passes but all seventeen (0x1FFFF) fail.
        Assert.False(MyCommon.CheckV640(0));
        Assert.True(MyCommon.CheckV640(1 << 16));
        Assert.True(MyCommon.CheckV640(0xFFFF));
        Assert.False(MyCommon.CheckV640(0x1FFFF));
        // Only the 17 page bits are counted, so the extra bit 20 adds nothing.
        Assert.Equal(17, MyCommon.CountV640Page(0x1FFFF | (1 << 20)));
        Assert.Equal(2, MyCommon.CountV640Page(0x5));
    }

    [Fact]
    public void HexNeedsPairsOfHexDigitsAndAsciiBecomesTwoDigitsAChar()
    {
        Assert.True(MyCommon.CheckHexFormat("0A1bFf"));
        Assert.False(MyCommon.CheckHexFormat("ABC"));
        Assert.False(MyCommon.CheckHexFormat("0G"));
        Assert.False(MyCommon.CheckHexFormat(""));
        // 'A', space and 'z' become 41, 20 and 7A.
        Assert.Equal("41207A", MyCommon.ConvAsciiToHex("A z"));
        Assert.Equal("", MyCommon.ConvAsciiToHex(""));
    }

    [Fact]
    public void CommandsRefuseBadInputBeforeAnythingIsQueued()
    {
        // With no connection object, a request that got as far as the queue would end as UNKNOWN.
        TcpCommon none = null;
        Assert.Equal(ErrCode.IP_ADDRESS, Command.SetNetwork(none, "192.168.1.999", "255.255.255.0"));
        Assert.Equal(ErrCode.SUBNET, Command.SetNetwork(none, "192.168.1.10", "mask"));
        Assert.Equal(ErrCode.PASSWORD, Command.SetPassword(none, "new pw"));
        Assert.Equal(ErrCode.PASSWORD, Command.CheckPassword(none, ""));
        Assert.Equal(ErrCode.CID_PARAM, Command.ReadCID(none, 10, 7, 16));
        Assert.Equal(ErrCode.CID_PARAM, Command.WriteCID(none, 0, 4, 3, "abcd"));
        Assert.Equal(ErrCode.WRITE_LENGTH, Command.WriteCID(none, 0, 4, 16, "abc"));
        Assert.Equal(ErrCode.PAGE, Command.ReadV640(none, 0));
        Assert.Equal(ErrCode.PAGE, Command.WriteV640(none, 0x1FFFF, ""));
        // Mask 0x3 selects two pages, which need 16 bytes, or 32 hex digits; only 16 digits are
        // given.
        Assert.Equal(ErrCode.WRITE_LENGTH, Command.WriteV640(none, 0x3, "0011223344556677"));
        // One page with the right length of 16 digits still fails, because "GG" is not hex.
        Assert.Equal(ErrCode.NOT_HEX_FORMAT, Command.WriteV640(none, 0x1, "00112233445566GG"));
        Assert.Equal(ErrCode.UNKNOWN, Command.ManualCommand(none, "1401"));
    }

    [Fact]
    public void LanguageSwitchChangesTheTextOfEveryHolder()
    {
        // Language names are matched without regard to case ("English", "english", "JAPANESE"),
        // and GetString takes both numeric codes and ErrCode values.
        ResourceBundle english = ResourceBundle.GetInstance("English");
        Assert.Equal("Connect", english.GetString(10002));
        ResourceBundle japanese = ResourceBundle.GetInstance("JAPANESE");
        Assert.Equal("接続", japanese.GetString(10002));
        // One bundle serves every screen, so the earlier holder follows the switch.
        Assert.Equal("接続", english.GetString(10002));
        Assert.Equal("Password Error.", ResourceBundle.GetInstance("english").GetString(ErrCode.PASSWORD));
    }

    [Fact]
    public void UnknownCodeGivesAnEmptyText()
    {
        ResourceBundle rb = ResourceBundle.GetInstance("English");
        // A code with no text, and NO_ERROR, both give an empty string.
        Assert.Equal("", rb.GetString(30406));
        Assert.Equal("", rb.GetString(ErrCode.NO_ERROR));
    }
}
