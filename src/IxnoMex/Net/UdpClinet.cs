/*
 * Carries a client connection as KCP over a UDP socket, with a single worker thread doing the
 * timing and socket work. Connect resolves the host, binds a local port, creates the Kcp instance
 * whose output callback queues datagrams, and starts ReceiveSendRun. Each loop pass counts the
 * heartbeat and timeout timers down, updates Kcp, posts at most one pending receive and one
 * pending send, and sleeps. Completed datagrams go into Kcp, and whole messages come out through
 * OnReceiveDataProcess. Kcp is shared by the worker, the socket completion callbacks and SendData,
 * so every use of it takes syncLock. Close stops the loop and releases the socket, event args,
 * queue and Kcp.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace IxnoMex.Net{
    public sealed class UdpClinet : AbstractClient
    {
        private Socket socket;
        private SocketAsyncEventArgs _receiveAsyncEventArgs = null;
        private SocketAsyncEventArgs _sendAsyncEventArgs = null;
        /// <summary>
        /// Filled by SendUdpPackage (inside Kcp calls made under syncLock) and emptied by the
        /// worker loop, which is why a thread-safe queue is used.
        /// </summary>
        private ThreadSafeQueue<KcpToUdpDataObj> _kcpDataObjQueue = null;
        private IPEndPoint ipEnd = null;
        private Thread udpThread;
        private Kcp kcp;
        /// <summary>
        /// Guards every Kcp call; the receive completion can run on a socket I/O thread while the
        /// worker updates Kcp.
        /// </summary>
        private readonly object syncLock = new object();
        private DataProcess onReceiveDataProcess;
        public UdpClinet()
        {
        }


        public override ClientType GetClientType(){
            return ClientType.Type_Udp;
        }

        /// <summary>
        /// Kcp exists only after Connect, so a callback set before Connect is dropped.
        /// </summary>
        public override void SetRTTCallBack(Action<uint, uint> callback)
        {
            if (kcp != null)
            {
                kcp.UpdateRTTCallBack = callback;
            }
        }

        public override int GetSRTT()
        {
            // -1 means no Kcp yet, that is Connect has not been called or Close has run.
            if (kcp == null)
                return -1;
            return (int)kcp.GetSRTT();
        }

        public override int GetValRTT()
        {
            if (kcp == null)
                return -1;
            return (int)kcp.GetValRTT();
        }

        public override void Connect(string ip, int port, int bindPort = 16789, uint conv = 0)
        {
            // These flags and buffers are reset on every Connect, so a closed client can connect
            // again with fresh state.
            isSendMultiPackage = true;
            _receiveAEAIdle = true;
            _sendAEAIdle = true;
            _socketReceiveAsyncBuffer = new byte[1024];
            _socketSendAsyncBuffer = new byte[1024];
            _kcpDataObjQueue = new ThreadSafeQueue<KcpToUdpDataObj>();

            // Kcp does not write to the socket itself: its output goes through SendUdpPackage into
            // the queue, and the worker thread does the actual send.
            kcp = new Kcp(conv, SendUdpPackage);
            kcp.NoDelay(1, 30, 2 , 1);
            kcp.WndSize(128, 128);
            kcp.SetMtu(1024);

            IPAddress[] ips = Dns.GetHostAddresses(ip);
            AddressFamily ipFamily = AddressFamily.InterNetwork;
            // The socket family follows the first resolved address, so a socket created here
            // always matches the family of ipEnd.
            if(ips[0].AddressFamily == AddressFamily.InterNetwork)
                ipFamily = AddressFamily.InterNetwork;
            else
                ipFamily = AddressFamily.InterNetworkV6;
            
            socket = new Socket(ipFamily, SocketType.Dgram, ProtocolType.Udp);

            // The endpoint takes the first resolved address, so a host name works too.
            ipEnd = new IPEndPoint(ips[0], port);

            // The local bind uses the wildcard address of the same family and the caller's
            // bindPort, so two clients bound to the same port on one machine would collide.
            IPEndPoint iep = new IPEndPoint(ipFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, bindPort);
            socket.Bind(iep);//绑定分配 客户端本地已经使用的端口

           
            // 创建线程来接收和发送数据
            runThread = true;
            // The thread is created here but started only at the end of Connect, after both event
            // args are ready, because the loop uses them on its first pass.
            udpThread = new Thread(ReceiveSendRun);

            _receiveAsyncEventArgs = new SocketAsyncEventArgs();
            _receiveAsyncEventArgs.SetBuffer(_socketReceiveAsyncBuffer, 0, _socketReceiveAsyncBuffer.Length);
            _receiveAsyncEventArgs.Completed += OnReceiveCompleted;
            _receiveAsyncEventArgs.RemoteEndPoint = ipEnd;
            
            _sendAsyncEventArgs = new SocketAsyncEventArgs();
            _sendAsyncEventArgs.Completed += OnSendCompleted;
            _sendAsyncEventArgs.RemoteEndPoint = ipEnd;
            // The state is set to connecting before the thread starts; OnReceiveCompleted calls
            // OnConnected once, for the first datagram received while connecting.
            _curState = ClientState.connecting;
            udpThread.Start();
        }


        private void SendUdpPackage(byte[] data, int len)
        {
            // Pooled objects keep their buffer; a new buffer is allocated only for an object that
            // has none yet, sized to the data array.
            KcpToUdpDataObj udpData = PoolManager.Get<KcpToUdpDataObj>();
            if(udpData.buffer == null)
                udpData.buffer = new byte[data.Length];
            Array.Copy(data, udpData.buffer, len);
            udpData.len = len;
            _kcpDataObjQueue.Enqueue(udpData);
        }

        /// <summary>
        /// Worker loop. Each pass measures deltaTime since the last pass and counts the heartbeat
        /// and timeout timers down by it.
        /// </summary>
        private void ReceiveSendRun()
        {
            current = previous = iclock();
            next = 0;
            while (runThread)
            {
                try
                {
                    previous = current;
                    current = iclock();
                    // deltaTime is the time in clock units since the previous pass; both timers
                    // below are counted down by it.
                    deltaTime = current - previous;
                    if(_needHreatbeat){
                        // The heartbeat fires only after _heartTime passes with no outgoing
                        // datagram, because each send below resets _curHeartTime.
                        if(_curHeartTime <= deltaTime){
                            _curHeartTime = _heartTime;
                            OnHeartTimeOver();
                        }else{
                            _curHeartTime -= deltaTime;
                        }
                    }
                    // Kcp is not thread-safe: the receive completion and SendData use it too.
                    lock (syncLock){
                        if (kcp != null){
                            kcp.Update(current);
                        }
                    }

                    // 投递异步接收请求
                    if(_receiveAEAIdle){
                        _receiveAEAIdle = false;
                        // ReceiveFromAsync returns false when it finished synchronously, and then
                        // Completed is not raised, so the handler is called directly.
                        // _receiveAEAIdle keeps at most one receive outstanding.
                        if(!socket.ReceiveFromAsync(_receiveAsyncEventArgs)){
                            OnReceiveCompleted(null, _receiveAsyncEventArgs);
                        }
                    }

                    // 投递异步发送请求, 每次将发送队列的数据全部打包到一个大包里面处理异步发送
                    if(isSendMultiPackage){
                        if(_sendAEAIdle){
                            int allPacketLen = 0;
                            KcpToUdpDataObj sendPacket = _kcpDataObjQueue.Peek();
                            while (sendPacket != null){
                                // Queued packets are concatenated while they fit in the send
                                // buffer. Example with a 1024-byte buffer and queued packets of
                                // 400, 500 and 300 bytes: the first two fill 900 bytes, 900+300
                                // exceeds 1024, so the 300-byte packet waits for a later pass.
                                if(allPacketLen + sendPacket.len <= _socketSendAsyncBuffer.Length){
                                    // 多个package打包在一起
                                    Array.Copy(sendPacket.buffer, 0, _socketSendAsyncBuffer, allPacketLen, sendPacket.len);
                                    allPacketLen += sendPacket.len;
                                    _kcpDataObjQueue.Dequeue();
                                    sendPacket = _kcpDataObjQueue.Peek();
                                }else{
                                    break;
                                }
                            }
                            // Nothing is sent when the queue was empty; the idle flag then stays
                            // true and the next pass tries again.
                            if(allPacketLen > 0){
                                if(_needHreatbeat){
                                    _curHeartTime = _heartTime;
                                }
                                _sendAEAIdle = false;
        			            _sendAsyncEventArgs.SetBuffer(_socketSendAsyncBuffer, 0, allPacketLen);
                                if(!socket.SendToAsync(_sendAsyncEventArgs)){
                                    OnSendCompleted(null, _sendAsyncEventArgs);
                                }
                            }
                        }
                    }else{
                        if(_sendAEAIdle){
                            // In single-package mode each pass sends at most one queued datagram;
                            // isSendMultiPackage is set true in Connect, so this branch runs only
                            // if it is changed afterward.
                            KcpToUdpDataObj sendPacket = _kcpDataObjQueue.Dequeue();
                            if(sendPacket != null){
                                //发送心跳间歇
                                if(_needHreatbeat){
                                    _curHeartTime = _heartTime;
                                }
                                _sendAEAIdle = false;
        			            _sendAsyncEventArgs.SetBuffer(sendPacket.buffer, 0, sendPacket.len);
                                Show("UDP", ">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>Begin send UDP data: len="+sendPacket.len);
                                
                                if(!socket.SendToAsync(_sendAsyncEventArgs)){
                                    OnSendCompleted(null, _sendAsyncEventArgs);
                                }
                                PoolManager.Put(sendPacket);
                            }
                        }
                    }
                    // 通信超时判断断线
                    if(_curOutTime <= deltaTime){
                        _curOutTime = _outTime;
                        runThread = false;
                        Close();
                    }else{
                        _curOutTime -= deltaTime;
                    }
                    lock (syncLock){
                        if (kcp != null){
                            kcp.Update(current);
                        }
                    }
                    // Sleeps less the longer the last pass took, clamped to [minSleepTime,
                    // maxSleepTime]; if deltaTime exceeds maxSleepTime the negative result becomes
                    // minSleepTime.
                    int sleepTime = (int) (maxSleepTime - deltaTime);
                    sleepTime = Math.Max(sleepTime, minSleepTime);
                    sleepTime = Math.Min(sleepTime, maxSleepTime);
                    Thread.Sleep(sleepTime);
                }catch (Exception e){
                    Show("UDP", e.ToString());
                    // A Close from another thread has already stopped the loop and raised its event.
                    if(runThread){
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// 异步发送消息的回调方法
        /// </summary>
        /// <param name="sender">事件对应的对象</param>
        /// <param name="e">请求的参数</param>
        private void OnSendCompleted(object sender, SocketAsyncEventArgs e)
        {
            // A failed datagram is dropped (Kcp resends it); the next send still goes out.
            _sendAEAIdle = true;
            // OnSendCompleted of the base class runs only for successful sends.
            if(e.SocketError == SocketError.Success){
                OnSendCompleted();
            }
        }

        /// <summary>
        /// 接收完成时的回调方法
        /// </summary>
        /// <param name="sender">事件对应的对象</param>
        /// <param name="e">请求的参数</param>
        private void OnReceiveCompleted(object sender, SocketAsyncEventArgs e)
        {
            // An error or an empty datagram is skipped, and a new receive is still posted.
            if (e.SocketError == SocketError.Success && e.BytesTransferred > 0){
                // Any successful datagram counts as activity for the timeout, even one Kcp later
                // rejects.
                _curOutTime = _outTime;
                // The connecting state exists only between Connect and the first datagram, so
                // OnConnected fires once per Connect; a reply from the peer is therefore needed
                // before IsConnected returns true.
                if(_curState == ClientState.connecting){
                    OnConnected();
                }
                _curState = ClientState.connected;
                OnReceiveCompleted();
                lock (syncLock){
                    // Input and draining share one lock hold, so no SendData or Update call can
                    // run between them.
                    kcp.Input(e.Buffer, e.BytesTransferred);
                    ParseReceiveData();
                }
            }
            // Cleared at the end for every outcome, which lets the worker post the next receive on
            // its following pass.
            _receiveAEAIdle = true;
        }

        public override DataProcess OnReceiveDataProcess {
            get{ 
                return onReceiveDataProcess;
            }
            set
            {
                onReceiveDataProcess = value;
            }
        }

        private void ParseReceiveData(){
            // PeekSize gives the size of the next whole message, or a non-positive value when none
            // is ready, so the loop drains every message this datagram completed. Each message
            // gets its own new array, because the receiver may keep it.
            int packetSize = kcp.PeekSize();
            while(packetSize > 0){
                byte[] packetData = new byte[packetSize];
                if(kcp.Recv(packetData) > 0){
                    // The callback's return value is ignored here; in ConnectSession it is false
                    // only for an invalid decode.
                    onReceiveDataProcess(packetData, packetSize);
                }
                packetSize = kcp.PeekSize();
            }
        }

        public override void SendData(byte[] buf, int dataSize){
            // Data is dropped without error once the client is disconnected; while connecting, Kcp
            // queues it until the link is up.
            if(_curState == ClientState.disconnect){
                return;
            }
            lock (syncLock){
                // Kcp splits and queues the data; it reaches the socket later through Update,
                // SendUdpPackage and the worker's send step.
                kcp.Send(buf, 0, dataSize);
            }
        }

        public override bool IsConnected(){
            return _curState == ClientState.connected;
        }

        public override void Close(bool onEvent = true)
        {
            Show("UDP", "Close UDP client !!!");
            // The state is set first, so SendData stops taking new data before the resources below
            // are released.
            _curState = ClientState.disconnect;
            StopHeartbeat();
            StopPing();
            // Clearing runThread ends the worker loop after its current pass, and stops its catch
            // block from calling Close a second time.
            runThread = false;
            if(socket != null)
            {
                socket.Close();
                socket = null;
            }

            if(_sendAsyncEventArgs != null){
                _sendAsyncEventArgs.Dispose();
            }
            if(_receiveAsyncEventArgs != null){
                _receiveAsyncEventArgs.Dispose();
            }
            _socketSendAsyncBuffer = null;
            _socketReceiveAsyncBuffer = null;

            if(_kcpDataObjQueue != null){
                _kcpDataObjQueue.Clear();
            }
            _kcpDataObjQueue = null;
            // The worker checks kcp for null under syncLock, so after this line its Update calls
            // are skipped.
            kcp = null;
            // onEvent decides whether OnClose runs; timeouts and errors in the worker pass true,
            // while DisposeData passes false.
            if(onEvent){
                OnClose();
            }
        }

        public override void DisposeData()
        {
            // Closing with false releases everything without raising the close event.
            Close(false);
        }
    }
}
