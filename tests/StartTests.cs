/*
 * Runs Launcher.exe as a child process against a local UpdateServer, then checks the launcher's
 * combined output, the server's statuses and the files left on disk. The constructor builds a temp
 * tree in which StreamingAssets holds copies of the built Windows bundles and a content folder
 * holds the same bundles plus a version file reading 2. Serve passes that content folder, the
 * version to offer and optional padding to the server, and writes its verify URL into
 * StreamingAssets/UpdateServer.txt. Launch points the launcher at the streaming, persistent and
 * source folders and collects everything it prints.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

/// <summary>
/// The start as a user runs it: the launcher process against the stand-in update server.
/// </summary>
public class StartTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "start_" + Guid.NewGuid().ToString("N"));
    private string Streaming { get { return Path.Combine(dir, "StreamingAssets"); } }
    private string Persistent { get { return Path.Combine(dir, "PersistentData"); } }
    /// <summary>
    /// Folder under the persistent data where the unpacked update lands; tests read its version
    /// file and look for its bundles.
    /// </summary>
    private string Update { get { return Path.Combine(Persistent, "udpate"); } }

    public StartTests()
    {
        string bundles = Path.Combine(Streaming, "AssetBundles", "Windows");
        Directory.CreateDirectory(bundles);
        Directory.CreateDirectory(Path.Combine(dir, "content"));
        foreach (string file in Directory.GetFiles(Path.Combine(TestPaths.Repo, "build", "StreamingAssets", "AssetBundles", "Windows")))
        {
            File.Copy(file, Path.Combine(bundles, Path.GetFileName(file)));
            File.Copy(file, Path.Combine(dir, "content", Path.GetFileName(file)));
        }
        // The version file sits in the content the server offers, so after a full update
        // Update/version reads 2.
        File.WriteAllText(Path.Combine(dir, "content", "version"), "2");
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    private UpdateServer Serve(int version, int pad = 0)
    {
        // Port 0 is passed, and the port actually used is read back from server.Port where a test
        // needs it. pad enlarges the offered zip and unpacks as pad.bin.
        var server = new UpdateServer(0, version, Path.Combine(dir, "content"), pad);
        File.WriteAllText(Path.Combine(Streaming, "UpdateServer.txt"), server.VerifyUrl);
        return server;
    }

    private string Launch()
    {
        // Each path is wrapped in quotes so a temp path with spaces stays one argument.
        var info = new ProcessStartInfo("mono", "\"" + Path.Combine(TestPaths.Bin, "Launcher.exe") + "\" --auto-yes --seconds 40"
            + " --streaming \"" + Streaming + "\" --persistent \"" + Persistent + "\" --data \"" + Path.Combine(TestPaths.Repo, "src") + "\"")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        var output = new StringBuilder();
        using (Process process = Process.Start(info))
        {
            // Both streams are read asynchronously into one buffer under a lock; the handlers can
            // run on different threads, and an unread pipe could stall the launcher.
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // The timed wait fails the test after 60 seconds; the following untimed WaitForExit
            // waits until the asynchronous readers have delivered the last lines.
            Assert.True(process.WaitForExit(60000), "launcher did not end");
            process.WaitForExit();
        }
        return output.ToString();
    }

    [Fact]
    public void OfferedZipIsDownloadedUnpackedAndTheGameEnters()
    {
        string output;
        using (Serve(2))
        {
            output = Launch();
        }
        // The verify request must carry these fixed query values, with client_version=1 and
        // resource_version=0.
        Assert.Contains("channel=ks&loginChannel=ks&client_version=1&resource_version=0&os=android", output);
        Assert.DoesNotContain("[Launcher] confirm panel", output);
        Assert.Equal("2", File.ReadAllText(Path.Combine(Update, "version")).Trim());
        // The script bundle is loaded from the update folder rather than from StreamingAssets once
        // the zip is unpacked.
        Assert.Contains("[AssetBundle] loaded " + Path.Combine(Update, "outscript.ab"), output);
        Assert.Contains("[EdenScript] MainGameScript.Startup()", output);
        Assert.Contains("[Launcher] game entered", output);
    }

    [Fact]
    public void ZipFromSixMegabytesWaitsForTheConfirmPanelsYes()
    {
        string output;
        using (Serve(2, 6 * 1024 * 1024))
        {
            output = Launch();
        }
        Assert.Contains("[Launcher] confirm panel: Resources 2 (6MB)", output);
        // Comparing positions in the output checks that the download request is sent only after
        // Yes is logged.
        Assert.True(output.IndexOf("[Launcher] Yes") < output.IndexOf("AsyHttpDownload send url"));
        Assert.True(File.Exists(Path.Combine(Update, "pad.bin")));
        Assert.Contains("[EdenScript] MainGameScript.Startup()", output);
    }

    [Fact]
    public void ServerOfferingNothingEntersWithoutDownload()
    {
        string output;
        using (UpdateServer server = Serve(0))
        {
            output = Launch();
            // Offering version 0 leads to exactly one request, answered 200, with no download.
            Assert.Equal(new[] { 200 }, server.Statuses.ToArray());
        }
        Assert.False(Directory.Exists(Update) && Directory.GetFiles(Update).Length > 0);
        // With no update files, the script bundle comes from StreamingAssets.
        Assert.Contains("[AssetBundle] loaded " + Path.Combine(Streaming, "AssetBundles", "Windows", "outscript.ab"), output);
        Assert.Contains("[EdenScript] MainGameScript.Startup()", output);
    }

    [Fact]
    public void ServerDownFailsTheUpdateAndTheGameStillEnters()
    {
        int port;
        using (UpdateServer server = Serve(2))
        {
            // The server is disposed before launch, so the verify URL names a port where nothing
            // answers; the game must still enter.
            port = server.Port;
        }
        string output = Launch();
        Assert.Contains("http://127.0.0.1:" + port + "/verify?", output);
        Assert.Contains("[EdenScript] MainGameScript.Startup()", output);
        Assert.Contains("[Launcher] game entered", output);
    }

    [Fact]
    public void EmptyServerSettingFailsTheUpdateAndTheGameStillEnters()
    {
        // An empty server setting makes the launcher log the error line asserted below and skip
        // the update.
        File.WriteAllText(Path.Combine(Streaming, "UpdateServer.txt"), string.Empty);
        string output = Launch();
        Assert.Contains("更新器获取更新URL出错，中断更新!", output);
        Assert.Contains("[Launcher] game entered", output);
    }

    [Fact]
    public void TempFileOfAFailedDownloadIsResumed()
    {
        using (UpdateServer server = Serve(2))
        {
            // What a failed download leaves: the data it got, then the 32-digit stamp of the
            // file's Last-Modified.
            byte[] zip = File.ReadAllBytes(server.ZipPath);
            // The temp file is named res_<version>.zip.temp in the persistent download folder.
            string download = Path.Combine(Persistent, "download");
            Directory.CreateDirectory(download);
            using (FileStream temp = File.Create(Path.Combine(download, "res_2.zip.temp")))
            {
                // Only the first 1000 bytes of the zip are written, so the remainder has to be
                // fetched.
                temp.Write(zip, 0, 1000);
                // d32 zero-pads the tick count to 32 digits, so 12345 ticks would be written as 27
                // zeros followed by 12345.
                byte[] stamp = Encoding.UTF8.GetBytes(File.GetLastWriteTime(server.ZipPath).Ticks.ToString("d32"));
                temp.Write(stamp, 0, stamp.Length);
            }
            Launch();
            // Statuses in order: 200 for verify, 304 for a conditional request that finds the file
            // unchanged, then 206 for the partial content.
            Assert.Equal(new[] { 200, 304, 206 }, server.Statuses.ToArray());
            // The finished zip must match the served file byte for byte, so the stamp was dropped
            // and the data was joined at the right offset.
            Assert.Equal(zip, File.ReadAllBytes(Path.Combine(download, "res_2.zip")));
        }
        // The resumed zip was also unpacked, as the version file shows.
        Assert.Equal("2", File.ReadAllText(Path.Combine(Update, "version")).Trim());
    }
}
