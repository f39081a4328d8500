/*
 * Checks MyCommon's daily log files in a relative Log folder: one file per day named by date,
 * lines that start with the date, and removal of old files by their last write time. The tests
 * write real files under the working directory, and DeviceJobTests uses TodaysFile to watch the
 * log's size.
 */
using System;
using System.IO;
using V640UtilityTool;
using Xunit;

/// <summary>
/// The log files MyCommon keeps; the path is MyCommon's own, so it maps the same way here.
/// </summary>
public class LogTests
{
    private const string LogPath = @".\Log\";

    internal static string TodaysFile()
    {
        return LogPath + DateTime.Now.ToString("yyyyMMdd") + ".log";
    }

    [Fact]
    public void AddLogAppendsATimeStampedLineToTheDaysFile()
    {
        string text = "log test " + Guid.NewGuid();
        MyCommon.AddLog(text);
        string line = Array.Find(File.ReadAllLines(TodaysFile()), l => l.EndsWith(" " + text));
        Assert.NotNull(line);
        Assert.StartsWith(DateTime.Now.ToString("yyyy/MM/dd "), line);
    }

    [Fact]
    public void DeleteOldLogRemovesFilesOlderThanKeepDays()
    {
        // Writes to today's log first so that the test can check the file survives the cleanup.
        MyCommon.AddLog("kept");
        string old = LogPath + "20000101.log";
        string recent = LogPath + "recent.log";
        File.WriteAllText(old, "old");
        // Eight days and six days fall on either side of the keep period. recent.log carries no
        // date in its name, which shows that removal goes by write time.
        File.SetLastWriteTime(old, DateTime.Now.AddDays(-8));
        File.WriteAllText(recent, "recent");
        File.SetLastWriteTime(recent, DateTime.Now.AddDays(-6));
        MyCommon.DeleteOldLog();
        Assert.False(File.Exists(old));
        Assert.True(File.Exists(recent));
        Assert.True(File.Exists(TodaysFile()));
        File.Delete(recent);
    }
}
