// Stand-in for the game's update/CDN server, an HttpListener on 127.0.0.1. It packs a folder as
// the resource zip of its resource version and answers:
//   /verify?...&resource_version=N...  the JSON URLVerify reads; the zip is offered (type 2, url,
//                                      len, notice) only when N is below the server's version.
//   /<zip name>                        the zip, with Content-Length and Last-Modified; 304 for an
//                                      If-Modified-Since not older than the file; 206 for a Range.
// Every request is logged as "[UpdateServer] <path and query> -> <status>".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;

public class UpdateServer : IDisposable
{
    private readonly HttpListener _listener = new HttpListener();
    private readonly int _version;
    private readonly string _zipPath;
    private readonly string _zipName;
    private readonly Thread _thread;

    /// <summary>The status code of each request, in order.</summary>
    public readonly List<int> Statuses = new List<int>();

    public int Port { get; private set; }
    public string VerifyUrl { get { return "http://127.0.0.1:" + Port + "/verify?"; } }
    public long ZipSize { get { return new FileInfo(_zipPath).Length; } }

    /// <summary>Packs contentDir (plus padBytes of random data in pad.bin, when given) and starts listening.</summary>
    public UpdateServer(int port, int version, string contentDir, int padBytes = 0)
    {
        _version = version;
        _zipName = "res_" + version + ".zip";
        string dir = Path.Combine(Path.GetTempPath(), "updateserver_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        _zipPath = Path.Combine(dir, _zipName);
        using (ZipArchive zip = ZipFile.Open(_zipPath, ZipArchiveMode.Create))
        {
            foreach (string file in Directory.GetFiles(contentDir, "*", SearchOption.AllDirectories))
            {
                zip.CreateEntryFromFile(file, file.Substring(contentDir.Length).TrimStart('/', '\\').Replace('\\', '/'));
            }
            if (padBytes > 0)
            {
                var pad = new byte[padBytes];
                new Random(version).NextBytes(pad);
                using (Stream s = zip.CreateEntry("pad.bin", CompressionLevel.NoCompression).Open())
                {
                    s.Write(pad, 0, pad.Length);
                }
            }
        }
        File.SetLastWriteTimeUtc(_zipPath, WholeSeconds(DateTime.UtcNow.AddSeconds(-10)));

        Port = port > 0 ? port : FreePort();
        _listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
        _listener.Start();
        _thread = new Thread(Serve) { IsBackground = true };
        _thread.Start();
    }

    public string ZipPath { get { return _zipPath; } }

    private static int FreePort()
    {
        var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    private void Serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                int status = Answer(context.Request, context.Response);
                lock (Statuses)
                {
                    Statuses.Add(status);
                }
                Console.WriteLine("[UpdateServer] " + context.Request.Url.PathAndQuery + " -> " + status);
            }
            catch (Exception e)
            {
                Console.WriteLine("[UpdateServer] " + e.Message);
            }
            finally
            {
                try { context.Response.Close(); } catch (Exception) { }
            }
        }
    }

    private int Answer(HttpListenerRequest request, HttpListenerResponse response)
    {
        string path = request.Url.AbsolutePath.TrimStart('/');
        if (path == "verify")
        {
            int clientVersion;
            int.TryParse(request.QueryString["resource_version"], out clientVersion);
            bool offer = clientVersion < _version;
            string url = offer ? "http://127.0.0.1:" + Port + "/" + _zipName : string.Empty;
            string json = "{\"errorCode\":0,\"list\":{\"fields\":["
                + Field("url", url) + "," + Field("type", offer ? "2" : "1") + ","
                + Field("len", offer ? ZipSize.ToString() : "0") + "," + Field("notice", offer ? "Resources " + _version : string.Empty)
                + "]},\"serverList\":[{\"host\":\"127.0.0.1\",\"name\":\"local\",\"id\":1,\"notice\":\"\",\"newer\":\"true\",\"test\":\"false\"}]}";
            return Send(response, 200, Encoding.UTF8.GetBytes(json), "application/json");
        }
        if (path != _zipName)
        {
            return Send(response, 404, new byte[0], "text/plain");
        }

        byte[] data = File.ReadAllBytes(_zipPath);
        DateTime modified = WholeSeconds(File.GetLastWriteTimeUtc(_zipPath));
        response.Headers["Last-Modified"] = modified.ToString("R");
        string since = request.Headers["If-Modified-Since"];
        DateTime sinceTime;
        if (since != null && DateTime.TryParse(since, null, System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal, out sinceTime) && sinceTime >= modified)
        {
            return Send(response, 304, null, null);
        }
        string range = request.Headers["Range"];
        if (range != null && range.StartsWith("bytes="))
        {
            long from = long.Parse(range.Substring(6).Split('-')[0]);
            if (from >= data.Length)
            {
                return Send(response, 416, new byte[0], "text/plain");
            }
            var rest = new byte[data.Length - from];
            Array.Copy(data, from, rest, 0, rest.Length);
            response.Headers["Content-Range"] = "bytes " + from + "-" + (data.Length - 1) + "/" + data.Length;
            return Send(response, 206, rest, "application/zip");
        }
        return Send(response, 200, data, "application/zip");
    }

    /// <summary>HTTP dates carry whole seconds.</summary>
    private static DateTime WholeSeconds(DateTime time)
    {
        return new DateTime(time.Ticks - time.Ticks % TimeSpan.TicksPerSecond, time.Kind);
    }

    private static string Field(string name, string value)
    {
        return "{\"name\":\"" + name + "\",\"type\":1,\"value\":\"" + value + "\"}";
    }

    private static int Send(HttpListenerResponse response, int status, byte[] body, string contentType)
    {
        response.StatusCode = status;
        if (body != null)
        {
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }
        return status;
    }

    public void Dispose()
    {
        _listener.Close();
    }

    /// <summary>UpdateServer PORT VERSION CONTENT_DIR [PAD_BYTES]: serves until it is killed.</summary>
    public static void Main(string[] args)
    {
        var server = new UpdateServer(int.Parse(args[0]), int.Parse(args[1]), args[2], args.Length > 3 ? int.Parse(args[3]) : 0);
        Console.WriteLine("[UpdateServer] " + server.VerifyUrl + " version " + args[1] + ", zip " + server.ZipSize + " bytes");
        Thread.Sleep(Timeout.Infinite);
    }
}
