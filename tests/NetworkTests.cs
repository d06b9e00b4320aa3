/*
 * Tests the client's networking stack: ConnectSession over TCP and over KCP on UDP against a local
 * GameServer, MessageProtocal framing fed by hand, MessageDispatcher ordering, and the connect,
 * close, ping and heartbeat events of the session's NetClient. The constructor resets static state
 * and registers PING to create CTS_Ping_MSG and to deserialize STC_Ping_MSG, so outgoing pings and
 * incoming replies are different types. Most tests wire a session to a dispatcher, connect, wait
 * through WaitFor on flags set by event listeners, then disconnect. TCP tests wait out the connect
 * helper thread before sending or closing, and some tests reach private client fields by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Google.Protobuf;
using IxnoMex.Message;
using IxnoMex.Net;
using PAccount;
using Xunit;

/// <summary>
/// ConnectSession over TCP and KCP/UDP against the stand-in game server, the framing of
/// MessageProtocal, the ordering of MessageDispatcher and the client's events.
/// </summary>
public class NetworkTests : IDisposable
{
    private const int PING = 101;
    /// <summary>
    /// Conversation id given to both the GameServer and the KCP connect. KCP peers accept only
    /// segments carrying the id they share.
    /// </summary>
    private const uint CONV = 77;
    /// <summary>
    /// Field initializers run before the constructor body, so this server is started before
    /// Domain.Reload runs.
    /// </summary>
    private readonly GameServer server = new GameServer(0, 0, CONV);

    public NetworkTests()
    {
        Domain.Reload();
        MessageDataFactory.RegisterCreatingDataType<CTS_Ping_MSG>(PING);
        MessageDataFactory.RegisterDeserializeDataType<STC_Ping_MSG>(PING);
    }

    public void Dispose()
    {
        server.Dispose();
    }

    /// <summary>
    /// Same poll as in the download tests, but with a settable limit. The timeout test uses it to
    /// wait 3 s on a condition expected to stay false.
    /// </summary>
    private static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!condition() && clock.ElapsedMilliseconds < milliseconds)
        {
            Thread.Sleep(10);
        }
        return condition();
    }

    /// <summary>
    /// Waits out the TCP client's connect helper thread (it ends 100 ms after connecting): Close
    /// aborts it, and Mono may crash later when a live thread was aborted.
    /// </summary>
    private static void LetTheConnectHelperEnd()
    {
        Thread.Sleep(250);
    }

    /// <summary>
    /// Binds a socket of the given kind to port 0, then disposes it, leaving the OS-chosen port
    /// unbound. A TCP connect there is refused, and the KCP client can bind it as its local port.
    /// </summary>
    private static int FreePort(SocketType type, ProtocolType protocol)
    {
        using (var probe = new Socket(AddressFamily.InterNetwork, type, protocol))
        {
            probe.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            return ((IPEndPoint)probe.LocalEndPoint).Port;
        }
    }

    /// <summary>A session joined as the game joins it: protocol, dispatcher, ping handler.</summary>
    private static STC_Ping_MSG PingThrough(ConnectSession session, Action connect)
    {
        // Replies flow from session to dispatcher and requests from dispatcher to session.
        // Handlers run only inside Tick, which is why the wait below ticks on every poll.
        var dispatcher = new MessageDispatcher();
        session.DispatcherReceiveMessage = dispatcher.ReceiveMessage;
        dispatcher.SendMessageDelegate = session.SendMessage;
        STC_Ping_MSG reply = null;
        dispatcher.RegHandler(PING, m => reply = (STC_Ping_MSG)((BaseMessage)m).MessageData);
        // Connects only once the wiring and the handler are in place.
        connect();

        BaseMessage ping = MessageDataFactory.CreateCSMessage(PING, session.SessionId);
        ((CTS_Ping_MSG)ping.MessageData).Notnull = 5;
        dispatcher.SendMessage(ping);
        Assert.True(WaitFor(() => { dispatcher.Tick(0.01f); return reply != null; }), "no reply");
        // The dispatcher gave this first send request id 1.
        Assert.Equal(1, ping.RequestId);
        return reply;
    }

    private static void AssertEchoes(STC_Ping_MSG reply)
    {
        // The server's reply lists the command ids and bodies of the requests it answers. A fresh
        // CTS_Ping_MSG with Notnull 5 encodes to the same bytes, which shows the body arrived
        // intact.
        Assert.Equal(new[] { PING }, reply.MsgIdAll.ToArray());
        var sent = new CTS_Ping_MSG { Notnull = 5 };
        Assert.Equal(sent.ToByteArray(), reply.RequestAll[0].ToByteArray());
        // Wtime is compared with Unix time in milliseconds, allowing up to a minute of difference.
        Assert.True(Math.Abs(reply.Wtime - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()) < 60000);
    }

    [Fact]
    public void PingOverTcpComesBackToItsHandler()
    {
        var session = new ConnectSession(1);
        session.MessageProtocal = new MessageProtocal("TCP");
        bool connected = false;
        session.NetClient.AddEventListener(ConnectEventType.ConnectedEvent, c => connected = true);
        STC_Ping_MSG reply = PingThrough(session, () =>
        {
            // The connect completes in the background; the ConnectedEvent listener sets connected.
            session.TryConnect("127.0.0.1", server.TcpPort);
            Assert.True(WaitFor(() => connected));
            LetTheConnectHelperEnd();
        });
        AssertEchoes(reply);
        session.Disconnect();
    }

    [Fact]
    public void PingOverKcpComesBackToItsHandler()
    {
        var session = new ConnectSession(2, true);
        session.MessageProtocal = new MessageProtocal("UDP");
        int connected = 0;
        session.NetClient.AddEventListener(ConnectEventType.ConnectedEvent, c => connected++);
        STC_Ping_MSG reply = PingThrough(session, () =>
        {
            // The local UDP port is chosen up front so the test can aim a datagram at the client's
            // socket.
            int bindPort = FreePort(SocketType.Dgram, ProtocolType.Udp);
            session.TryConnect("127.0.0.1", server.UdpPort, bindPort, CONV);
            // An empty datagram reaches the client first; it must go on receiving.
            using (var stray = new UdpClient())
            {
                stray.Send(new byte[0], 0, new IPEndPoint(IPAddress.Loopback, bindPort));
            }
            // No ConnectedEvent yet after TryConnect and the stray datagram. After the ping it
            // must have come exactly once.
            Assert.Equal(0, connected);
        });
        AssertEchoes(reply);
        Assert.Equal(1, connected);
        Assert.True(session.NetClient.IsConnected());
        session.Disconnect();
    }

    [Fact]
    public void KcpClientSendsToAnIpv6Server()
    {
        using (var peer = new Socket(AddressFamily.InterNetworkV6, SocketType.Dgram, ProtocolType.Udp))
        {
            peer.Bind(new IPEndPoint(IPAddress.IPv6Loopback, 0));
            // With this timeout, Receive throws after 5 s instead of blocking forever if nothing
            // arrives.
            peer.ReceiveTimeout = 5000;
            var session = new ConnectSession(4, true);
            session.MessageProtocal = new MessageProtocal("UDP");
            // The client binds a port found by an IPv4 probe; only the port number is reused.
            session.TryConnect("::1", ((IPEndPoint)peer.LocalEndPoint).Port, FreePort(SocketType.Dgram, ProtocolType.Udp), CONV);
            session.SendMessage(MessageDataFactory.CreateCSMessage(PING, session.SessionId));
            // Any datagram from the client passes; its content is not checked.
            Assert.True(peer.Receive(new byte[2048]) > 0);
            session.Disconnect();
        }
    }

    [Fact]
    public void FramesAreCutFromChunksInOrderAndABadLengthIsInvalid()
    {
        byte[] body = new CTS_Ping_MSG { Notnull = 9 }.ToByteArray();
        // Each Frame call takes a request id, the command and a body; the third frame has an empty
        // body.
        byte[] one = GameServer.Frame(1, PING, body), two = GameServer.Frame(2, PING, body), three = GameServer.Frame(3, PING, new byte[0]);
        byte[] stream = one.Concat(two).Concat(three).ToArray();
        var ids = new List<int>();
        var protocal = new MessageProtocal("TCP");
        protocal.OnSessionPocessMessage = m => ids.Add(m.RequestId);

        // The first two frames and a piece of the third, then the rest of the third.
        int cut = one.Length + two.Length + 3;
        protocal.ReceiveData(stream.Take(cut).ToArray(), cut);
        Assert.Equal(new[] { 1, 2 }, ids.ToArray());
        protocal.ReceiveData(stream.Skip(cut).ToArray(), stream.Length - cut);
        Assert.Equal(new[] { 1, 2, 3 }, ids.ToArray());

        // Each ten-byte buffer goes to a fresh protocol, so neither rejection depends on leftover
        // data; both must return INVALID.
        Assert.Equal(DecodeStatus.INVALID, new MessageProtocal("TCP").ReceiveData(new byte[] { 0, 0, 0, 9, 0, 0, 0, 0, 0, 0 }, 10));
        Assert.Equal(DecodeStatus.INVALID, new MessageProtocal("TCP").ReceiveData(new byte[] { 0, 1, 0, 5, 0, 0, 0, 0, 0, 0 }, 10));
    }

    [Fact]
    public void ClientClosesWhenTheServerSendsABadLength()
    {
        // A bare listener lets the test write any bytes it likes to the client.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var session = new ConnectSession(3);
        session.MessageProtocal = new MessageProtocal("TCP");
        bool closed = false;
        session.NetClient.AddEventListener(ConnectEventType.CloseEvent, c => closed = true);
        session.TryConnect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        // Written out in full because the imported IxnoMex.Net has its own TcpClient, the one cast
        // to below.
        using (System.Net.Sockets.TcpClient peer = listener.AcceptTcpClient())
        {
            LetTheConnectHelperEnd();
            // Ten bytes the client's protocol must reject; the client then has to close and raise
            // CloseEvent.
            peer.GetStream().Write(new byte[] { 0, 0, 0, 3, 1, 2, 3, 4, 5, 6 }, 0, 10);
            Assert.True(WaitFor(() => closed));
        }
        Assert.False(session.NetClient.IsConnected());
        listener.Stop();
    }

    [Fact]
    public void DispatcherHandsRepliesOnInRequestOrderOnce()
    {
        var dispatcher = new MessageDispatcher();
        var handled = new List<int>();
        dispatcher.RegHandler(PING, m => handled.Add(m.RequestId));
        // The ids arrive out of order, with 1 and 3 repeated.
        foreach (int id in new[] { 1, 3, 2, 3, 1, 5, 4 })
        {
            var reply = new BaseMessage { RequestId = id };
            reply.InitMessage(PING);
            dispatcher.ReceiveMessage(reply);
        }
        dispatcher.Tick(0);
        // A single Tick hands each id on once, in ascending order, whatever order they arrived in.
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, handled.ToArray());

        var sent = new List<int>();
        dispatcher.SendMessageDelegate = m => sent.Add(m.RequestId);
        dispatcher.SendMessage(new BaseMessage());
        dispatcher.SendMessage(new BaseMessage());
        // Called between the second and third sends. By the Tick, only one message has reached the
        // delegate, and it is numbered 1.
        dispatcher.ReleaseMessageData();
        dispatcher.SendMessage(new BaseMessage());
        dispatcher.Tick(0);
        Assert.Equal(new[] { 1 }, sent.ToArray());
    }

    [Fact]
    public void RefusedPortRaisesConnectFailed()
    {
        var session = new ConnectSession(4);
        session.MessageProtocal = new MessageProtocal("TCP");
        bool failed = false;
        session.NetClient.AddEventListener(ConnectEventType.ConnectedFailedEvent, c => failed = true);
        session.TryConnect("127.0.0.1", FreePort(SocketType.Stream, ProtocolType.Tcp));
        Assert.True(WaitFor(() => failed));
        // The client's state is private, so it is read by reflection; after a refused connect it
        // must be back at disconnect.
        FieldInfo state = typeof(AbstractClient).GetField("_curState", BindingFlags.Instance | BindingFlags.NonPublic);
        Assert.Equal(ClientState.disconnect, state.GetValue(session.NetClient));
    }

    [Fact]
    public void ConnectTimeoutFailsOnceAndTheServerAcceptingLateDoesNotConnect()
    {
        // A listener whose one-place backlog is taken: the next connect waits unanswered.
        var listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        listener.Bind(new IPEndPoint(IPAddress.Loopback, 0));
        listener.Listen(0);
        int port = ((IPEndPoint)listener.LocalEndPoint).Port;
        var queued = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        queued.Connect(IPAddress.Loopback, port);
        var session = new ConnectSession(8);
        ((IxnoMex.Net.TcpClient)session.NetClient).ConnectOutTime = 300;
        int failed = 0;
        bool connected = false;
        session.NetClient.AddEventListener(ConnectEventType.ConnectedFailedEvent, c => failed++);
        session.NetClient.AddEventListener(ConnectEventType.ConnectedEvent, c => connected = true);
        session.TryConnect("127.0.0.1", port);
        Assert.True(WaitFor(() => failed > 0));

        // The server now takes what waits; the client gave up, and its connect, ended by the
        // timeout, completes without a crash.
        listener.Blocking = false;
        // On a non-blocking socket, Accept throws SocketException when nothing is pending, and
        // accepted sockets are dropped. The wait's result is ignored: connected should stay false,
        // so this runs the full 3 s and gives a late accept time to raise an event.
        WaitFor(() => { try { listener.Accept(); } catch (SocketException) { } return connected; }, 3000);
        Assert.Equal(1, failed);
        Assert.False(connected);
        Assert.False(session.NetClient.IsConnected());
        queued.Close();
        listener.Close();
    }

    [Fact]
    public void MergedTcpSendsCarryAMessageLongerThanTheirBuffer()
    {
        var session = new ConnectSession(9);
        session.MessageProtocal = new MessageProtocal("TCP");
        // isSendMultiPackage is private, so reflection is used to switch the client to merged
        // sends.
        typeof(AbstractClient).GetField("isSendMultiPackage", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(session.NetClient, true);
        var dispatcher = new MessageDispatcher();
        session.DispatcherReceiveMessage = dispatcher.ReceiveMessage;
        dispatcher.SendMessageDelegate = session.SendMessage;
        var replies = new List<STC_Ping_MSG>();
        dispatcher.RegHandler(PING, m => replies.Add((STC_Ping_MSG)((BaseMessage)m).MessageData));
        bool connected = false;
        session.NetClient.AddEventListener(ConnectEventType.ConnectedEvent, c => connected = true);
        session.TryConnect("127.0.0.1", server.TcpPort);
        Assert.True(WaitFor(() => connected));
        LetTheConnectHelperEnd();

        // A 2000-character name makes the encoded body over 2000 bytes long.
        var name = new CTS_ChangeName_MSG { Name = new string('n', 2000) };
        BaseMessage longOne = MessageDataFactory.CreateCSMessage(PING, session.SessionId);
        // The PING message's body is swapped for a CTS_ChangeName_MSG, since the echo check
        // compares bytes, not types.
        longOne.MessageData = name;
        dispatcher.SendMessage(longOne);
        dispatcher.SendMessage(MessageDataFactory.CreateCSMessage(PING, session.SessionId));
        // Both the long message and the ordinary ping after it must be answered.
        Assert.True(WaitFor(() => { dispatcher.Tick(0.01f); return replies.Count == 2; }), "replies: " + replies.Count);
        Assert.Equal(name.ToByteArray(), replies[0].RequestAll[0].ToByteArray());
        session.Disconnect();
    }

    [Fact]
    public void EveryTcpConnectIsConnectedOnceItsEventHasCome()
    {
        // Repeats the connect so that any connect whose state lags behind its event would fail.
        for (int i = 0; i < 30; i++)
        {
            var session = new ConnectSession(10 + i);
            session.MessageProtocal = new MessageProtocal("TCP");
            bool connected = false;
            session.NetClient.AddEventListener(ConnectEventType.ConnectedEvent, c => connected = true);
            session.TryConnect("127.0.0.1", server.TcpPort);
            Assert.True(WaitFor(() => connected));
            // Checked right after the event, with no further wait.
            Assert.True(session.NetClient.IsConnected(), "connect " + i);
            LetTheConnectHelperEnd();
            session.Disconnect();
        }
    }

    [Fact]
    public void PingHeartbeatAndSilenceEventsComeAfterTheirIntervals()
    {
        var session = new ConnectSession(5);
        session.MessageProtocal = new MessageProtocal("TCP");
        AbstractClient client = session.NetClient;
        var events = new List<string>();
        Stopwatch clock = Stopwatch.StartNew();
        bool connected = false;
        client.AddEventListener(ConnectEventType.ConnectedEvent, c => connected = true);
        // Listeners may run off the test thread, so the list is locked both where it is written
        // and where it is read.
        client.AddEventListener(ConnectEventType.Ping, c => { lock (events) events.Add("ping " + clock.ElapsedMilliseconds); });
        client.AddEventListener(ConnectEventType.HeartTimeOver, c => { lock (events) events.Add("heart " + clock.ElapsedMilliseconds); });
        client.AddEventListener(ConnectEventType.CloseEvent, c => { lock (events) events.Add("close " + clock.ElapsedMilliseconds); });
        session.TryConnect("127.0.0.1", server.TcpPort);
        Assert.True(WaitFor(() => connected));
        // Restarted after connect so event times count from when the intervals are set.
        clock.Restart();
        client.SetPingTime(200);
        client.BeginPing();
        client.SetHeartTime(300);
        client.BeginHeartbeat();
        client.SetOutTime(1000);

        // Nothing is sent, so the server stays silent and the client closes after the out time.
        Assert.True(WaitFor(() => { lock (events) return events.Any(e => e.StartsWith("close")); }));
        string[] seen;
        lock (events) seen = events.ToArray();
        // Finds the first event of a kind and parses its time; for example, "ping 180" gives 180.
        Func<string, long> first = kind => long.Parse(seen.First(e => e.StartsWith(kind)).Split(' ')[1]);
        // The ranges allow for scheduling delays: ping near 200, heartbeat near 300, close after
        // the 1000 out time.
        Assert.InRange(first("ping"), 150, 600);
        Assert.InRange(first("heart"), 250, 700);
        Assert.InRange(first("close"), 900, 3000);
        Assert.False(client.IsConnected());
    }

    [Fact]
    public void DisconnectClosesWithTheCloseEvent()
    {
        var session = new ConnectSession(6);
        session.MessageProtocal = new MessageProtocal("TCP");
        bool connected = false, closed = false;
        session.NetClient.AddEventListener(ConnectEventType.ConnectedEvent, c => connected = true);
        session.NetClient.AddEventListener(ConnectEventType.CloseEvent, c => closed = true);
        session.TryConnect("127.0.0.1", server.TcpPort);
        Assert.True(WaitFor(() => connected));
        LetTheConnectHelperEnd();
        // closed is asserted without waiting, so Disconnect(true) must raise CloseEvent before it
        // returns.
        session.Disconnect(true);
        Assert.True(closed);
        Assert.False(session.NetClient.IsConnected());
    }
}
