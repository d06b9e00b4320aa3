/*
 * Runs the client's resource download classes in the test process against a local HTTP update
 * server. Each test instance resets static state, points Application.persistentDataPath at a new
 * temp folder with a content folder holding a version file and an empty download folder, and
 * starts an UpdateServer over the content folder. Dispose stops the server and deletes the folder.
 * Downloads and verifies finish in the background, so the tests poll their flags through WaitFor.
 * Two tests use a bare HttpListener on a free port to control the reply byte by byte.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using glacier.Download;
using glacier.Http;
using UnityEngine;
using Xunit;

/// <summary>
/// The parts of the resource update in-process: URLVerify's query and AsyHttpDownload with its
/// temp file, against the stand-in update server.
/// </summary>
public class DownloadTests : IDisposable
{
    /// <summary>
    /// A new GUID per instance gives each test its own folder, apart from any earlier run's.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "download_" + Guid.NewGuid().ToString("N"));
    private readonly UpdateServer server;

    public DownloadTests()
    {
        // Resets static state before this test's folder, path and server are set up.
        Domain.Reload();
        Directory.CreateDirectory(Path.Combine(dir, "content"));
        Directory.CreateDirectory(Path.Combine(dir, "download"));
        File.WriteAllText(Path.Combine(dir, "content", "version"), "2");
        Application.persistentDataPath = dir;
        server = new UpdateServer(0, 2, Path.Combine(dir, "content"));
    }

    public void Dispose()
    {
        server.Dispose();
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Polls every 10 ms for up to 5 s and returns the condition's last value, so a condition that
    /// turns true at the deadline still passes.
    /// </summary>
    private static bool WaitFor(Func<bool> condition)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!condition() && clock.ElapsedMilliseconds < 5000)
        {
            Thread.Sleep(10);
        }
        return condition();
    }

    /// <summary>
    /// Binding port 0 lets the OS pick an unused loopback port, which is then released. Nothing
    /// listens there afterwards, so a connect to it is refused.
    /// </summary>
    private static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    [Fact]
    public void TempFileIsClosedOnAFailedReplyAndStartedOverOnAFullOne()
    {
        string zipUrl = "http://127.0.0.1:" + server.Port + "/res_2.zip";
        bool failed = false;
        // The server answers this URL with 404, the first status asserted below, and the failure
        // callback must see it.
        new AsyHttpDownload(zipUrl + ".missing").Start("res_2.zip", d => { }, d => failed = true);
        Assert.True(WaitFor(() => failed));

        // The zip changed since an older attempt: its data and stamp are in the temp file, and the
        // server answers the whole file.
        string temp = Path.Combine(dir, "download", "res_2.zip.temp");
        File.WriteAllBytes(temp, new byte[3000]);
        // The stamp is 32 zero-padded decimal digits following the 3000 data bytes.
        File.AppendAllText(temp, new DateTime(2020, 1, 1).Ticks.ToString("d32"));
        var download = new AsyHttpDownload(zipUrl);
        download.Start("res_2.zip", d => { }, d => { });
        // isFinish is polled because the completion callback does nothing.
        Assert.True(WaitFor(() => download.isFinish));
        // Exactly two requests reached the server, the 404 and one full 200 reply. The final file
        // then equals the server's zip byte for byte, so none of the old temp data survived.
        Assert.Equal(new[] { 404, 200 }, server.Statuses.ToArray());
        Assert.Equal(File.ReadAllBytes(server.ZipPath), File.ReadAllBytes(Path.Combine(dir, "download", "res_2.zip")));
    }

    [Fact]
    public void AbortWhileAReadIsPendingFailsTheDownloadOnce()
    {
        int port = FreePort();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        var release = new ManualResetEvent(false);
        ThreadPool.QueueUserWorkItem(s =>
        {
            HttpListenerContext context = listener.GetContext();
            // The reply announces 100000 bytes but sends only 1000 and stays open, so the client's
            // next read waits with neither data nor end.
            context.Response.ContentLength64 = 100000;
            context.Response.OutputStream.Write(new byte[1000], 0, 1000);
            context.Response.OutputStream.Flush();
            // Holds the reply open for up to 10 s, until the test sets release after the abort.
            release.WaitOne(10000);
        });
        int failures = 0;
        var download = new AsyHttpDownload("http://127.0.0.1:" + port + "/res_2.zip");
        download.Start("res_2.zip", d => { }, d => failures++);
        Assert.True(WaitFor(() => download.curCompleteSize >= 1000));
        download.Abort();
        // Leaves time for a late read completion or error, so any second failure callback would be
        // counted.
        Thread.Sleep(500);
        release.Set();
        listener.Close();
        Assert.Equal(1, failures);
        Assert.Equal(AsyHttpDownload.ErrorStatus.Abort, download.errorStatus);
    }

    [Fact]
    public void VerifyFailsOnAFailedOrUnreadableReplyAndReadsOneWithoutALength()
    {
        // Nothing listens on a fresh free port, so the connect is refused; isFinish and isFailed
        // must both be set.
        var refused = new URLVerify("http://127.0.0.1:" + FreePort() + "/verify?");
        refused.Start();
        Assert.True(WaitFor(() => refused.isFinish));
        Assert.True(refused.isFailed);

        // A real verify reply from the update server, replayed through the listener below.
        string json = new WebClient().DownloadString(server.VerifyUrl + "resource_version=0");
        int port = FreePort();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        // The worker answers exactly two requests in turn, so the chunked verify must run before
        // the unreadable one.
        ThreadPool.QueueUserWorkItem(s =>
        {
            // A chunked reply, then a reply that is not JSON, each sent in two parts.
            foreach (string reply in new[] { json, "not json" })
            {
                HttpListenerContext context = listener.GetContext();
                // Chunked encoding sends no Content-Length, so the client has to read until the
                // stream ends.
                context.Response.SendChunked = true;
                byte[] body = Encoding.UTF8.GetBytes(reply);
                context.Response.OutputStream.Write(body, 0, 1);
                context.Response.OutputStream.Flush();
                Thread.Sleep(200);
                context.Response.OutputStream.Write(body, 1, body.Length - 1);
                context.Response.Close();
            }
        });
        var chunked = new URLVerify("http://127.0.0.1:" + port + "/verify?");
        chunked.Start();
        // Waiting on either flag lets a failure end the wait early, where the next assert reports
        // it.
        Assert.True(WaitFor(() => chunked.isFinish || chunked.isFailed));
        Assert.False(chunked.isFailed);
        Assert.True(chunked.canUpdate);
        // The replayed JSON carries the update server's zip URL.
        Assert.Equal("http://127.0.0.1:" + server.Port + "/res_2.zip", chunked.URL);

        var unreadable = new URLVerify("http://127.0.0.1:" + port + "/verify?");
        unreadable.Start();
        Assert.True(WaitFor(() => unreadable.isFailed));
        listener.Close();
    }
}
