// Stand-in for the game server: TCP and UDP (KCP) on 127.0.0.1. Frames are as MessageProtocal
// writes them: a 4-byte length counting the whole frame, a 4-byte RequestId, a 2-byte CommandId,
// the protobuf body, numbers big-endian. Each frame is answered with the same RequestId and
// CommandId and an STC_Ping_MSG body: field 1 the server time in ms, field 2 the received command
// id, field 3 the received body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class GameServer : IDisposable
{
    private readonly TcpListener _tcp;
    private readonly Socket _udp;
    private readonly uint _conv;
    private volatile bool _running = true;
    private readonly List<Thread> _threads = new List<Thread>();

    public int TcpPort { get; private set; }
    public int UdpPort { get; private set; }

    public GameServer(int tcpPort, int udpPort, uint conv)
    {
        _conv = conv;
        _tcp = new TcpListener(IPAddress.Loopback, tcpPort);
        _tcp.Start();
        TcpPort = ((IPEndPoint)_tcp.LocalEndpoint).Port;
        _udp = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        _udp.Bind(new IPEndPoint(IPAddress.Loopback, udpPort));
        _udp.ReceiveTimeout = 10;
        UdpPort = ((IPEndPoint)_udp.LocalEndPoint).Port;
        Start(AcceptLoop);
        Start(UdpLoop);
    }

    private void Start(ThreadStart loop)
    {
        var thread = new Thread(loop) { IsBackground = true };
        _threads.Add(thread);
        thread.Start();
    }

    private void AcceptLoop()
    {
        while (_running)
        {
            System.Net.Sockets.TcpClient client;
            try
            {
                client = _tcp.AcceptTcpClient();
            }
            catch (Exception)
            {
                return;
            }
            Start(() => ServeTcp(client));
        }
    }

    private void ServeTcp(System.Net.Sockets.TcpClient client)
    {
        using (client)
        {
            NetworkStream stream = client.GetStream();
            var pending = new MemoryStream();
            var buffer = new byte[4096];
            while (_running)
            {
                int read;
                try
                {
                    read = stream.Read(buffer, 0, buffer.Length);
                }
                catch (Exception)
                {
                    return;
                }
                if (read <= 0)
                {
                    return;
                }
                pending.Write(buffer, 0, read);
                foreach (byte[] reply in TakeFrames(pending))
                {
                    stream.Write(reply, 0, reply.Length);
                }
            }
        }
    }

    private void UdpLoop()
    {
        var sessions = new Dictionary<EndPoint, Kcp>();
        var pending = new Dictionary<EndPoint, MemoryStream>();
        var buffer = new byte[2048];
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (_running)
        {
            EndPoint remote = new IPEndPoint(IPAddress.Any, 0);
            int read = 0;
            try
            {
                read = _udp.ReceiveFrom(buffer, ref remote);
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            if (read > 0)
            {
                Kcp kcp;
                if (!sessions.TryGetValue(remote, out kcp))
                {
                    EndPoint to = remote;
                    kcp = new Kcp(_conv, (data, len) => _udp.SendTo(data, 0, len, SocketFlags.None, to));
                    kcp.NoDelay(1, 10, 2, 1);
                    kcp.SetMtu(1024);
                    sessions[remote] = kcp;
                    pending[remote] = new MemoryStream();
                }
                kcp.Input(buffer, read);
                var message = new byte[65536];
                int size;
                while ((size = kcp.Recv(message)) > 0)
                {
                    pending[remote].Write(message, 0, size);
                    foreach (byte[] reply in TakeFrames(pending[remote]))
                    {
                        kcp.Send(reply, 0, reply.Length);
                    }
                }
            }
            foreach (Kcp kcp in sessions.Values)
            {
                kcp.Update((uint)clock.ElapsedMilliseconds);
            }
        }
    }

    /// <summary>Answers every whole frame in the buffer and keeps the rest for later.</summary>
    private List<byte[]> TakeFrames(MemoryStream pending)
    {
        var replies = new List<byte[]>();
        byte[] data = pending.ToArray();
        int offset = 0;
        while (data.Length - offset >= 10)
        {
            int length = ReadInt(data, offset);
            if (length < 10 || data.Length - offset < length)
            {
                break;
            }
            int requestId = ReadInt(data, offset + 4);
            int commandId = (short)(data[offset + 8] << 8 | data[offset + 9]);
            var body = new byte[length - 10];
            Array.Copy(data, offset + 10, body, 0, body.Length);
            replies.Add(Frame(requestId, commandId, PingReply(commandId, body)));
            offset += length;
        }
        pending.SetLength(0);
        pending.Write(data, offset, data.Length - offset);
        return replies;
    }

    private static byte[] PingReply(int commandId, byte[] body)
    {
        var ms = new MemoryStream();
        ms.WriteByte(8);
        Varint(ms, (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
        var ids = new MemoryStream();
        Varint(ids, (ulong)(long)commandId);
        ms.WriteByte(18);
        Varint(ms, (ulong)ids.Length);
        ids.WriteTo(ms);
        ms.WriteByte(26);
        Varint(ms, (ulong)body.Length);
        ms.Write(body, 0, body.Length);
        return ms.ToArray();
    }

    private static void Varint(Stream s, ulong value)
    {
        while (value >= 0x80)
        {
            s.WriteByte((byte)(value | 0x80));
            value >>= 7;
        }
        s.WriteByte((byte)value);
    }

    public static byte[] Frame(int requestId, int commandId, byte[] body)
    {
        var frame = new byte[10 + body.Length];
        WriteInt(frame, 0, frame.Length);
        WriteInt(frame, 4, requestId);
        frame[8] = (byte)(commandId >> 8);
        frame[9] = (byte)commandId;
        Array.Copy(body, 0, frame, 10, body.Length);
        return frame;
    }

    private static int ReadInt(byte[] b, int o)
    {
        return b[o] << 24 | b[o + 1] << 16 | b[o + 2] << 8 | b[o + 3];
    }

    private static void WriteInt(byte[] b, int o, int v)
    {
        b[o] = (byte)(v >> 24);
        b[o + 1] = (byte)(v >> 16);
        b[o + 2] = (byte)(v >> 8);
        b[o + 3] = (byte)v;
    }

    public void Dispose()
    {
        _running = false;
        _tcp.Stop();
        _udp.Close();
    }

    /// <summary>GameServer TCP_PORT UDP_PORT CONV: serves until it is killed.</summary>
    public static void Main(string[] args)
    {
        var server = new GameServer(int.Parse(args[0]), int.Parse(args[1]), uint.Parse(args[2]));
        Console.WriteLine("[GameServer] tcp 127.0.0.1:" + server.TcpPort + ", udp 127.0.0.1:" + server.UdpPort + ", conv " + args[2]);
        Thread.Sleep(Timeout.Infinite);
    }
}
