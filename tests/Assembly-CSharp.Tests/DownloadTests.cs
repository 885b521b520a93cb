/*
 * Each test starts stubs/xmlhost.py with python3, makes it the proxy that HttpClient uses by
 * default, starts the game, sets the "reset" preference to 1 and runs DownloadXML as a coroutine,
 * pumping engine frames until the talk list loads. The first test runs the host without --root and
 * reads rows back. The second points the host at a temporary folder of eight "<table/>" files.
 * Dispose, which xUnit calls after each test, puts back the proxy saved when the instance was made
 * and stops the host.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

/// <summary>
/// DownloadXML against stubs/xmlhost.py, reached through HttpClient.DefaultProxy.
/// </summary>
public class DownloadTests : IDisposable
{
    private readonly IWebProxy systemProxy = HttpClient.DefaultProxy;
    private Process textHost;

    private DataSet Download(string folder)
    {
        string top = AppContext.BaseDirectory;
        // Climbs from the test binaries' folder until one holds stubs/xmlhost.py; the trailing
        // slash is trimmed first because GetDirectoryName of "/a/b/" gives "/a/b" rather than
        // "/a".
        while (!File.Exists(Path.Combine(top, "stubs", "xmlhost.py")))
        {
            top = Path.GetDirectoryName(top.TrimEnd('/'));
        }
        ProcessStartInfo start = new ProcessStartInfo("python3", "stubs/xmlhost.py --port 0" + (folder == null ? string.Empty : " --root " + folder));
        start.WorkingDirectory = top;
        start.RedirectStandardOutput = true;
        this.textHost = Process.Start(start);
        // The port is the text after the first colon of the host's first output line, so a line
        // "port:5000" gives "5000".
        string port = this.textHost.StandardOutput.ReadLine().Split(':')[1];
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
        DataSet ds = Game.Start();
        PlayerPrefs.SetInt("reset", 1);
        ds.StartCoroutine(ds.DownloadXML());
        Stopwatch clock = Stopwatch.StartNew();
        // Frames run with 10 ms sleeps between them so the host can answer; once the talk list has
        // a root element, or 20 seconds have passed, the set is returned, loaded or not.
        while (ds.dc_talkList.DocumentElement == null && clock.ElapsedMilliseconds < 20000)
        {
            System.Threading.Thread.Sleep(10);
            Engine.Run(Engine.FrameTime);
        }
        return ds;
    }

    public void Dispose()
    {
        HttpClient.DefaultProxy = this.systemProxy;
        this.textHost.Kill();
        this.textHost.WaitForExit();
    }

    [Fact]
    public void DownloadsTheEightTextDocumentsReadsTheTablesAgainAndReloadsOnAPendingReset()
    {
        DataSet ds = this.Download(null);
        Assert.Equal("Quit the game?", ds.dc_infoText.SelectSingleNode("//row[infoTextID='627']/infoText").InnerText);
        Assert.StartsWith("The Witch Wakes^n^nn", ds.dc_story.SelectSingleNode("//row[StoryTextID='1']/StoryText").InnerText);
        Assert.Equal("Liat Village", ds.dc_nameList.SelectSingleNode("//row[nameTextID='Village_Liat']/nameText").InnerText);
        Assert.Equal("Quit the game?", ds.GetInfoText(627));
        Assert.Equal(0, PlayerPrefs.GetInt("reset"));
        Assert.Null(GameObject.Find("Canvas"));
    }

    [Fact]
    public void ShortDocumentsClearThePendingResetSoNoReload()
    {
        string folder = Path.Combine(Path.GetTempPath(), "xmlhost-short-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        foreach (string table in new[] { "infoTextXML", "enemyNameXML", "dollNameXML", "itemNameXML", "magicNameXML", "nameListXML", "storyTextXML", "talkListXML" })
        {
            File.WriteAllText(Path.Combine(folder, table + "_en.xml"), "<table/>");
        }
        DataSet ds = this.Download(folder);
        Assert.Equal("table", ds.dc_talkList.DocumentElement.Name);
        Assert.Equal(0, PlayerPrefs.GetInt("reset"));
        Assert.True(GameObject.Find("Canvas"));
        Directory.Delete(folder, true);
    }
}
