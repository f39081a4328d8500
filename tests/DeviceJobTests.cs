using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using DeviceStub;
using V640UtilityTool;
using Xunit;

public class DeviceFixture
{
    public DeviceFixture()
    {
        new Device(false).Start();
    }
}

/// <summary>
/// Classes marked with Collection("Device") share the fixture above.
/// </summary>
[CollectionDefinition("Device")]
public class DeviceCollection : ICollectionFixture<DeviceFixture>
{
}

/// <summary>
/// One connection to the device stand-in, joined to Command the way the screens join it: requests
/// go through the queue and the results come back through TcpCommon.Result.
/// </summary>
public sealed class Session : IDisposable
{
    /// <summary>
    /// Each session has its own TcpCommon, so its Result events carry only this session's requests.
    /// </summary>
    public readonly TcpCommon Tcp = new TcpCommon();
    /// <summary>
    /// This queue carries results from the event thread to the test thread; Run waits on it.
    /// </summary>
    private readonly BlockingCollection<NotifyData> results = new BlockingCollection<NotifyData>();

    public Session()
    {
        // Log notifications are left out so that Run pairs each request with a result and not with
        // a log message.
        Tcp.Result += (sender, e) => { if (e.NType != NotifyType.Log) results.Add(e); };
    }

    public NotifyData Connect()
    {
        // Connect only queues the connection, and its outcome arrives through Result like any
        // other request's.
        return Run(Tcp.Connect("127.0.0.1"));
    }

    /// <summary>
    /// The result of a request that Command queued without error.
    /// </summary>
    public NotifyData Run(ErrCode queued)
    {
        // A request refused before queuing has no result coming, so the queue code is checked
        // first instead of waiting for the timeout.
        Assert.Equal(ErrCode.NO_ERROR, queued);
        NotifyData e;
        // Waits up to ten seconds for the next result, then fails with "no result".
        Assert.True(results.TryTake(out e, 10000), "no result");
        return e;
    }

    public NotifyData Ok(ErrCode queued)
    {
        NotifyData e = Run(queued);
        // Beyond Run, this also requires the device's own result to carry no error.
        Assert.Equal(ErrCode.NO_ERROR, e.ErrCode);
        return e;
    }

    public string[] Status(int subCode)
    {
        // The result's Data is a comma-separated list; for sub-code 1 the test below expects 15
        // fields.
        return Ok(Command.GetParameter(Tcp, subCode)).Data.Split(',');
    }

    public void Dispose()
    {
        Tcp.Quit();
    }
}

[Collection("Device")]
public class DeviceJobTests
{
    [Fact]
    public void ConnectOpensThePasswordCheckOnlyOnceAPasswordIsSet()
    {
        using (Session s = new Session())
        {
            NotifyData first = s.Connect();
            Assert.Equal(NotifyType.Connect, first.NType);
            Assert.Equal(ErrCode.NO_ERROR, first.ErrCode);
            Assert.Equal(0, first.SubCode);

            s.Ok(Command.SetPassword(s.Tcp, "Secret1"));
            // Once a password is set, Connect reports Sub.Connect instead of 0.
            Assert.Equal((int)Sub.Connect, s.Connect().SubCode);
            NotifyData right = s.Ok(Command.CheckPassword(s.Tcp, "Secret1"));
            Assert.Equal((int)Sub.CheckPassword, right.SubCode);
            Assert.Equal("01", right.Data);
            Assert.Equal("00", s.Ok(Command.CheckPassword(s.Tcp, "secret1")).Data);

            s.Ok(Command.SetPassword(s.Tcp, ""));
            Assert.Equal(0, s.Connect().SubCode);
        }
    }

    [Fact]
    public void FullStatusIsFormattedAndShortStatusFollowsTheLastTagCommand()
    {
        using (Session s = new Session())
        {
            s.Connect();
            string[] full = s.Status(1);
            Assert.Equal(15, full.Length);
            Assert.Equal("1.02", full[1]);
            Assert.Matches("^([0-9A-F]{2}:){5}[0-9A-F]{2}$", full[2]);
            Assert.Equal("00", full[3]);
            Assert.Equal("192.168.1.200", full[4]);
            Assert.Equal("255.255.255.0", full[5]);

            s.Ok(Command.ReadCID(s.Tcp, 0, 16, 16));
            string[] after = s.Status((int)Sub.GetState);
            Assert.Equal(7, after.Length);
            Assert.Equal("0100", after[0]);
            Assert.Equal("00", after[1]);
            Assert.Equal(int.Parse(full[10]) + 1, int.Parse(after[2]));
            Assert.Equal(int.Parse(full[11]) + 1, int.Parse(after[3]));
            Assert.Equal(full[12], after[4]);
            Assert.Equal("00", after[5]);
        }
    }

    [Fact]
    public void SetNetworkStoresTheRomAddressAndSubnet()
    {
        using (Session s = new Session())
        {
            s.Connect();
            Assert.Equal((int)Sub.SetNetwork, s.Ok(Command.SetNetwork(s.Tcp, "10.1.20.3", "255.255.0.0")).SubCode);
            string[] full = s.Status(1);
            Assert.Equal("10.1.20.3", full[6]);
            Assert.Equal("255.255.0.0", full[7]);
            Assert.Equal("192.168.1.200", full[4]);
        }
    }

    [Fact]
    public void CidWrittenAcrossAPageBoundaryReadsBack()
    {
        using (Session s = new Session())
        {
            s.Connect();
            s.Ok(Command.WriteCID(s.Tcp, 0, 16, 16, "0123456789abcdef"));
            // Bytes 6 to 9 cross from page 0 into page 1, giving "012345WXYZabcdef".
            s.Ok(Command.WriteCID(s.Tcp, 6, 4, 16, "WXYZ"));
            Assert.Equal("WXYZ", s.Ok(Command.ReadCID(s.Tcp, 6, 4, 16)).Data);
            Assert.Equal("012345WXYZabcdef", s.Ok(Command.ReadCID(s.Tcp, 0, 16, 16)).Data);
            // Bytes 8 to 11 of "012345WXYZabcdef" are "YZab", which shows that the part written to
            // page 1 landed there.
            Assert.Equal("YZab", s.Ok(Command.ReadCID(s.Tcp, 8, 4, 16)).Data);
        }
    }

    [Fact]
    public void V640PagesWrittenReadBackAsHex()
    {
        using (Session s = new Session())
        {
            s.Connect();
            string data = "0011223344556677" + "8899AABBCCDDEEFF";
            // Mask 0x5 selects two pages, so the data holds two 8-byte pages as 32 hex digits.
            Assert.Equal((int)Sub.WriteV640, s.Ok(Command.WriteV640(s.Tcp, 0x5, data)).SubCode);
            Assert.Equal(data, s.Ok(Command.ReadV640(s.Tcp, 0x5)).Data);
            // Reading page mask 0x4 alone gives the second half of the data. So the pages were
            // filled in order of page number.
            Assert.Equal("8899AABBCCDDEEFF", s.Ok(Command.ReadV640(s.Tcp, 0x4)).Data);
        }
    }

    [Fact]
    public void ManualCommandReportsTheDeviceErrorCode()
    {
        using (Session s = new Session())
        {
            s.Connect();
            Assert.StartsWith("DEVICE", s.Ok(Command.ManualCommand(s.Tcp, "1401")).Data);
            NotifyData unknown = s.Run(Command.ManualCommand(s.Tcp, "99"));
            Assert.Equal(ErrCode.FORMAT, unknown.ErrCode);
            Assert.Equal("14", unknown.ResCode);
            Assert.Equal(ErrCode.WRITE_AREA, s.Run(Command.ManualCommand(s.Tcp, "0400FF4142")).ErrCode);
        }
    }

    [Fact]
    public void NoiseMeasurementGivesAFourDigitLevel()
    {
        using (Session s = new Session())
        {
            s.Connect();
            NotifyData noise = s.Ok(Command.NoiseMeasurement(s.Tcp));
            Assert.Equal((int)Sub.Noise, noise.SubCode);
            Assert.Matches("^[0-9A-F]{4}$", noise.Data);
        }
    }

    [Fact]
    public void DisposeEndsTheWorkerAsQuitDoes()
    {
        // A worker left running would fail on the disposed queue lock and log it, again and again.
        string log = LogTests.TodaysFile();
        // A TcpCommon that never connected is disposed directly, without a Session.
        new TcpCommon().Dispose();
        Thread.Sleep(200);
        // Writing a line here makes sure today's file exists before its size is taken.
        MyCommon.AddLog("after Dispose");
        long size = new FileInfo(log).Length;
        // This gives a worker that is still running time to write to the log, which would change
        // the file's size.
        Thread.Sleep(200);
        Assert.Equal(size, new FileInfo(log).Length);
    }

    [Fact]
    public void FailedConnectAndRequestsWithoutAConnectionReportErrors()
    {
        using (Session s = new Session())
        {
            // The stand-in listens on 127.0.0.1 only, so this address refuses the connection.
            Assert.Equal(ErrCode.SOCKET, s.Run(s.Tcp.Connect("127.0.0.2")).ErrCode);
            // After the failed connect, requests still queue without error, and each comes back as
            // NOT_CONNECT.
            Assert.Equal(ErrCode.NOT_CONNECT, s.Run(Command.NoiseMeasurement(s.Tcp)).ErrCode);
            Assert.Equal(ErrCode.NOT_CONNECT, s.Run(Command.GetParameter(s.Tcp, 1)).ErrCode);
            // "reader" is not an IP address, so Connect refuses it before queuing. The code comes
            // back directly, so no result is awaited.
            Assert.Equal(ErrCode.IP_ADDRESS, s.Tcp.Connect("reader"));
        }
    }
}
