/*
 * Implements the client over a TCP stream socket with SocketAsyncEventArgs. Connect resolves the
 * host, builds the socket and starts a helper thread that issues the asynchronous connect and
 * waits up to ConnectOutTime for it. On success a worker thread runs ReceiveSendRun, which keeps
 * at most one receive and one send outstanding, drains the queue filled by SendData and ticks the
 * ping, heartbeat and idle-close countdowns. Received bytes are copied and handed to
 * OnReceiveDataProcess, and a false result closes the client. Close tears everything down and is
 * reached from Connect, the helper thread, the worker loop and the completion handlers.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace IxnoMex.Net
{
    /// <summary>
    /// Tcp客户端
    /// </summary>
    public sealed class TcpClient : AbstractClient
    {
        //收到服务器消息的回调
        private DataProcess _serverDataNotify;

        //-------------------------------

        //网络对象（Socket）
        private Socket _socket;
        //连接的端口
        private EndPoint _endPoint;

        //-------------------------------

        private ThreadSafeQueue<byte[]> _sendMsgPackageQueue;       //需要发送的消息列表
        //异步连接协助线程
        private ManualResetEvent _timeoutObject;  
        /// <summary>
        /// Carries the remote end point for the connect; its Completed handler is
        /// OnConnectedCompleted, which is also called directly when the connect finishes
        /// synchronously.
        /// </summary>
        private SocketAsyncEventArgs _connectAsyncEventArgs;         //异步连接对象
        //接收异步对象
        private SocketAsyncEventArgs _receiveAsyncEventArgs;
        //发送异步对象
        private SocketAsyncEventArgs _sendAsyncEventArgs;
        //发起连接和心跳协助线程
        private Thread _connectHelpThread;
        //发送和接收线程
        private Thread _tcpThread;

        //--------------------------------------------
        private int _ConnectOutTime = 15000;//连接超时时间

        /// <summary>
        /// Smoothed round-trip time and its mean deviation in milliseconds, kept by UpdateAck and
        /// reset to 0 on each successful connect so the next sample starts fresh.
        /// </summary>
        private uint rx_srtt;
        private uint rx_rttval;
        public TcpClient()
        {
        }
        /// <summary>
        /// 获得tcp面向连接的时间{在提供可靠服务条件下，数据包传输延迟包括粘包的间隔}--不准不建议使用
        /// </summary>
        public override int GetSRTT()
        {
            return (int)rx_srtt;
        }

        public override int GetValRTT()
        {
            return (int)rx_rttval;
        }

        public override void UpdateAck(int rtt)
        {
            // Zero marks no sample yet; the floor of 1 below keeps a later value from looking
            // unset again.
            if (rx_srtt == 0)
            {
                // 第一个采样数据
                rx_srtt = (uint)rtt;
                // The first sample seeds the deviation at half the RTT, so an rtt of 100 gives
                // srtt 100 and rttval 50.
                rx_rttval = (uint)rtt / 2;


            }
            else
            {
                int delta = rtt - (int)rx_srtt;
                if (delta < 0)
                    delta = -delta;

                // 本次的偏离值以前偏离值的0.75和本次偏离值的0.25    预测未来的RTT
                rx_rttval = (3 * rx_rttval + (uint)delta) / 4;
                //本次计算的RTT值以上次计算的平滑RTT的0.875和当前时间的0.125的和
                rx_srtt = (uint)((7 * rx_srtt + rtt) / 8);  //算出平滑的RTT

                // Continuing the example, a second sample of 60 gives delta 40, rttval (150 + 40)
                // / 4 = 47 and srtt (700 + 60) / 8 = 95, all in integer division.
                if (rx_srtt < 1) rx_srtt = 1;
            }
        }


        public override ClientType GetClientType()
        {
            return ClientType.Type_Tcp;
        }

        /// <summary>
        /// 协议解析结果：0【成功】 1【还没返回全】 -1【协议错误】 -2【该协议处理方法还未注册】......
        /// </summary>
        public override DataProcess OnReceiveDataProcess
        {
            get { return _serverDataNotify; }
            set { _serverDataNotify = value; }
        }

        public override void SetRTTCallBack(Action<uint, uint> callback)
        {
            
        }

        /// <summary>
        /// Connect timeout in milliseconds for the helper thread's wait; default 15000.
        /// </summary>
        public int ConnectOutTime
        {
            get { return _ConnectOutTime; }
            set { _ConnectOutTime = value; }
        }

        /// <summary>
        /// 连接之前，先重置缓存区--主要为了缓冲frag
        /// </summary>
        public override void Connect(string ip, int port, int bindPoint = 0, uint conv = 0)
        {
            // Tears down any previous socket, threads and queue without raising OnClose, so
            // reconnecting the same object starts clean.
            Close(false);

            // Reset so the coming attempt can report failure once.
            _isConnectedResult = false;
            _sendMsgPackageQueue = new ThreadSafeQueue<byte[]>();
            _timeoutObject = new ManualResetEvent(false);

            // A single receive completion delivers at most 1024 bytes, and a merged send carries
            // at most 1024 bytes, or one longer message that grows the send buffer.
            _socketReceiveAsyncBuffer = new byte[1024];
            _socketSendAsyncBuffer = new byte[1024];
            // Close nulls the helper thread, so after the Close above a fresh thread is normally
            // created here; a thread can be started only once.
            if (_connectHelpThread == null)
                _connectHelpThread = new Thread(ConnectThreadHelp);


            //通过这样处理避免使用IPV6时找不到正确的IP地址。
            IPAddress[] addressArr = Dns.GetHostAddresses(ip);
            // The first resolved address decides the socket family: IPv4 if it is InterNetwork,
            // otherwise IPv6.
            AddressFamily af = AddressFamily.InterNetwork;
            if (addressArr[0].AddressFamily == AddressFamily.InterNetwork)
                af = AddressFamily.InterNetwork;
            else
                af = AddressFamily.InterNetworkV6;

            _socket = new Socket(af, SocketType.Stream, ProtocolType.Tcp);
            // The first resolved address, the one that chose the family, so a host name works too.
            _endPoint = new IPEndPoint(addressArr[0], port);

            _connectAsyncEventArgs = new SocketAsyncEventArgs { RemoteEndPoint = _endPoint };
            _connectAsyncEventArgs.Completed += OnConnectedCompleted;

            _timeoutObject.Reset();
            // Set before the connect can complete, so the completion's state stands.
            _curState = ClientState.connecting;
            // Returns right away; the result arrives later through OnConnected or OnConnectFailed.
            _connectHelpThread.Start();
        }

        private void ConnectThreadHelp()
        {
			// The lock spans both the connect call and the whole timeout wait.
			lock (_socket)
			{
				// A connect that completes at once raises no Completed event.
				if (!_socket.ConnectAsync(_connectAsyncEventArgs))
				{
					OnConnectedCompleted(_socket, _connectAsyncEventArgs);
				}
				//超时设置
				if (_timeoutObject.WaitOne(_ConnectOutTime, false) == false)
				{
					// The wait returns false only when ConnectOutTime passes with no completion
					// setting the event. The client is then marked disconnected and reports
					// failure unless a result was already sent. Close(false) then runs on this
					// thread.
					_curState = ClientState.disconnect;
					Show(TAG, "连接超时");
					if (!_isConnectedResult)
					{
						_isConnectedResult = true;
						OnConnectFailed();
					}
					Close(false);
				}
			}
			Thread.Sleep(100);
        }
        //是否已经发送过连接成功或失败事件，只会发送一次
        private bool _isConnectedResult = false;
        private static readonly string TAG = "TCP";

        /// <summary>
        /// 连接完成回调方法  ThreadPoll线程
        /// </summary>
        private void OnConnectedCompleted(object sender, SocketAsyncEventArgs e)
        {
            //归还等待计数
            // Close nulls the event; a connect that it aborted still completes here afterwards.
            _timeoutObject?.Set();

            // Any socket error ends here: state returns to disconnect and OnConnectFailed fires at
            // most once, shared with the timeout path through _isConnectedResult.
            if (e.SocketError != SocketError.Success)
            {
                _curState = ClientState.disconnect;

                if (!_isConnectedResult)
                {
                    _isConnectedResult = true;
                    OnConnectFailed();
                }

                Show(TAG, "连接服务器失败。");
                return;
            }

            _curState = ClientState.connected;

            // Both directions start idle, so the first worker pass posts a receive and can send
            // queued data at once.
            _receiveAEAIdle = true;
            _sendAEAIdle = true;

            Socket socket = sender as Socket;
            var remoteEndInformation = socket.RemoteEndPoint.ToString();

            string tip = string.Format("连接服务器[{0}]成功！", remoteEndInformation) + _socket.LocalEndPoint.ToString();
            Show(TAG, tip);

            rx_srtt = 0;
            rx_rttval = 0;
            // Receives always read into the fixed receive buffer from Connect, so one completion
            // delivers at most its length.
            _receiveAsyncEventArgs = new SocketAsyncEventArgs();
            _receiveAsyncEventArgs.SetBuffer(_socketReceiveAsyncBuffer, 0, _socketReceiveAsyncBuffer.Length);
            _receiveAsyncEventArgs.Completed += OnReceiveCompleted;
            _receiveAsyncEventArgs.RemoteEndPoint = _endPoint;

            // Starts on the send buffer; the worker later points it at either that buffer or a
            // queued message array.
            _sendAsyncEventArgs = new SocketAsyncEventArgs { RemoteEndPoint = _endPoint };
            _sendAsyncEventArgs.SetBuffer(_socketSendAsyncBuffer, 0, _socketSendAsyncBuffer.Length);
            _sendAsyncEventArgs.Completed += OnSendCompleted;

            // Started before OnConnected so that data a listener sends from its handler is drained
            // by a running loop.
            runThread = true;
            _tcpThread = new Thread(ReceiveSendRun);
            _tcpThread.Start();

            OnConnected();
        }
        /// <summary>
        /// 接收发送线程数据
        /// </summary>
        private void ReceiveSendRun()
        {
            byte[] msgPackageBytes = null;
            // Seeds all stamps with one reading so the first pass sees a gap of 0.
            current = previous = next = iclock();
            while (runThread)
            {
                try
                {
                    previous = current;
                    current = iclock();
                    // Unsigned subtraction keeps the gap right across an iclock() wrap.
                    deltaTime = current - previous;
                    if (_needPing)
                    {
                        // Fires when the remaining time is at or below this pass's gap, then
                        // reloads; otherwise subtracts, which cannot underflow because the
                        // remaining time is then larger.
                        if (_curPingTime <= deltaTime)
                        {
                            //ping时间
                            _curPingTime = _pingTime;
                            OnPingTimeOver();
                        }
                        else
                        {
                            _curPingTime -= deltaTime;
                        }
                    }
                    if (_needHreatbeat)
                    {
                        // Same countdown rule as ping, for the heartbeat.
                        if (_curHeartTime <= deltaTime)
                        {
                            //心跳时间
                            _curHeartTime = _heartTime;
                            OnHeartTimeOver();
                        }
                        else
                        {
                            _curHeartTime -= deltaTime;
                        }
                    }

                    //接收逻辑
                    if (_receiveAEAIdle)
                    {
                        // Cleared before posting so no second receive is issued while one is
                        // pending; OnReceiveCompleted sets it back only after a successful parse.
                        _receiveAEAIdle = false;
                        // A false return means the receive finished synchronously and raised no
                        // Completed event, so the handler is called here with a null sender.
                        if (!_socket.ReceiveFromAsync(_receiveAsyncEventArgs))
                        {
                            //立即执行
                            OnReceiveCompleted(null, _receiveAsyncEventArgs);
                        }
                    }

                    //BUFFER增加多个包
                    if (isSendMultiPackage)
                    {
                        if (_sendAEAIdle)
                        {
                            // Packs queued messages into the send buffer in order until the next
                            // one does not fit. With 1024 bytes and messages of 600, 300 and 200,
                            // the first two go out as 900 bytes and the 200 waits for the next
                            // pass.
                            msgPackageBytes = null;
                            int length = 0;
                            msgPackageBytes = _sendMsgPackageQueue.Peek();
                            // Packing stops at a null or empty peeked entry.
                            while (msgPackageBytes != null && msgPackageBytes.Length > 0)
                            {
                                // A message longer than the buffer goes alone, in a buffer grown to
                                // its size.
                                if (length == 0 && msgPackageBytes.Length > _socketSendAsyncBuffer.Length)
                                {
                                    // The grown array replaces the send buffer and later passes
                                    // keep using it until Close or Connect replaces it.
                                    _socketSendAsyncBuffer = new byte[msgPackageBytes.Length];
                                }
                                if ((length + msgPackageBytes.Length) <= _socketSendAsyncBuffer.Length)
                                {
                                    Array.Copy(msgPackageBytes, 0, _socketSendAsyncBuffer, length, msgPackageBytes.Length);
                                    length += msgPackageBytes.Length;
                                    // Dequeued only after copying, so a message that does not fit
                                    // stays at the head for the next pass.
                                    _sendMsgPackageQueue.Dequeue();
                                    msgPackageBytes = _sendMsgPackageQueue.Peek();
                                }
                                else
                                {
                                    break;
                                }
                            }
                            if (length > 0)
                            {
                                //发送逻辑
                                if (_needHreatbeat)
                                {
                                    // Any outgoing data counts as a heartbeat, so the heartbeat
                                    // countdown restarts.
                                    _curHeartTime = _heartTime;
                                }
                                _sendAEAIdle = false;
                                // Limits the send to the packed length rather than the whole
                                // buffer.
                                _sendAsyncEventArgs.SetBuffer(_socketSendAsyncBuffer, 0, length);
                                if (!_socket.SendToAsync(_sendAsyncEventArgs))
                                {
                                    OnSendCompleted(null, _sendAsyncEventArgs);
                                }
                            }
                        }
                    }
                    else
                    {
                        //不能合并包的数据给服务器发送
                        if (_sendAEAIdle)
                        {
                            // Without merging, each pass sends at most one message, straight from
                            // its own array.
                            msgPackageBytes = _sendMsgPackageQueue.Dequeue();
                            //发送逻辑
                            if (msgPackageBytes != null)
                            {
                                if (_needHreatbeat)
                                {
                                    _curHeartTime = _heartTime;
                                }
                                _sendAEAIdle = false;
                                _sendAsyncEventArgs.SetBuffer(msgPackageBytes, 0, msgPackageBytes.Length);
                                if (!_socket.SendToAsync(_sendAsyncEventArgs))
                                {
                                    OnSendCompleted(null, _sendAsyncEventArgs);
                                }
                            }
                        }
                    }
                    // Reloaded by every received chunk, so this runs out only after _outTime ms
                    // with no data from the server; runThread is cleared and Close then raises
                    // OnClose.
                    if (_curOutTime <= deltaTime)
                    {
                        _curOutTime = _outTime;
                        runThread = false;
                        Close();
                    }
                    else
                    {
                        _curOutTime -= deltaTime;
                    }

                    //为了性能考虑，在不需要进行socket通讯的时候延时
                    int sleepTime = (int)(maxSleepTime - deltaTime);
                    // Sleeps maxSleepTime minus the last gap, clamped to both limits: a 0 gap
                    // gives 10 ms, 3 ms gives 7 ms and 12 ms gives the 2 ms minimum.
                    sleepTime = Math.Max(sleepTime, minSleepTime);
                    sleepTime = Math.Min(sleepTime, maxSleepTime);
                    Thread.Sleep(sleepTime);

                }
                catch (Exception e)
                {
                    // An exception in a pass is logged and closes the client; Close clears
                    // runThread, so the loop ends after this pass.
                    Show(TAG, e.ToString());
                    Close();
                }
            }
        }
        /// <summary>
        /// 接收到掉的数据回调
        /// </summary>
        public void OnReceiveCompleted(object sender, SocketAsyncEventArgs e)
        {
            // Only a successful, non-empty receive is handled. After an error or a zero-byte read,
            // _receiveAEAIdle stays false and no new receive is posted. The idle countdown then
            // closes the client.
            if (e.SocketError == SocketError.Success && e.BytesTransferred > 0)
            {
                _curOutTime = _outTime;
                OnReceiveCompleted();

                try
                {
                    //############################################
                    byte[] data = new byte[e.BytesTransferred];
                    // Copies only the bytes read into an exact-size array, since the shared
                    // receive buffer is reused by the next receive.
                    Array.Copy(e.Buffer, data, e.BytesTransferred);
                    ParseReceiveData(data, data.Length);
                    // Set only after parsing returns, so the next receive cannot overwrite the
                    // buffer while a chunk is still being handled; if parsing throws, the client
                    // closes instead.
                    _receiveAEAIdle = true;
                }
                catch (Exception ex)
                {
                    Show(TAG, "TCP 解析异常，将关闭TCP:" + ex.StackTrace);
                    Close();
                }
            }
        }

        /// <summary>
        /// 解析数据 处理消息  ThreadPoll线程
        /// </summary>
        private void ParseReceiveData(byte[] data, int length)
        {
            // Close nulls the socket, so a chunk that completes after a close is dropped.
            if (_socket == null)
                return;

            // With no handler, every chunk is accepted; a handler that returns false closes the
            // client with OnClose raised.
            if (_serverDataNotify != null && !_serverDataNotify(data, length))
            {
                Show(TAG, "解析收到的数据异常，数据长度非法。");
                Close();
            }
        }
        /// <summary>
        /// 添加发送数据
        /// </summary>
        public override void SendData(byte[] buf, int dataSize)
        {
            // Dropped while disconnected; during connecting it is queued and goes out once the
            // worker starts.
            if (_curState == ClientState.disconnect)
            {       
                return;
            }

            // Copies the first dataSize bytes so the caller may reuse buf right after the call.
            byte[] bytes = new byte[dataSize];
            Array.Copy(buf, bytes, dataSize);
            _sendMsgPackageQueue.Enqueue(bytes);
        }
        /// <summary>
        /// 数据发送完成回调
        /// </summary>
        public void OnSendCompleted(object sender, SocketAsyncEventArgs e)
        {
            // Only a successful send reopens sending; after a failed one _sendAEAIdle stays false
            // and the worker posts no further sends.
            if (e.SocketError == SocketError.Success)
            {
                //判断发送结果
                _sendAEAIdle = true;
                OnSendCompleted();
            }
        }
        /// <summary>
        /// 客户端状态
        /// </summary>
        public override bool IsConnected()
        {

            return _curState == ClientState.connected;
        }

        /// <summary>
        /// 关闭socket
        /// </summary>
        public override void Close(bool onEvent = true)
        {
            Show(TAG, "TCP CLINE  CLOSE !!!");
            // State and timers go down first so the worker loop and other callers treat the client
            // as closed before teardown.
            _curState = ClientState.disconnect;
            StopHeartbeat();
            StopPing();
            runThread = false;

            // A second Close finds no socket and returns here, so OnClose is raised at most once
            // per connection.
            if (_socket == null)
            {
                return;
            }

            // On a connect timeout the helper thread itself closes, and must not abort itself
            // before the socket is closed.
            if (_connectHelpThread != null && _connectHelpThread != Thread.CurrentThread)
            {
                _connectHelpThread.Abort();
                _connectHelpThread.Interrupt();
            }
            _connectHelpThread = null;
            if (_connectAsyncEventArgs != null)
                _connectAsyncEventArgs.Dispose();
            _connectAsyncEventArgs = null;
            if (_receiveAsyncEventArgs != null)
                _receiveAsyncEventArgs.Dispose();
            _receiveAsyncEventArgs = null;
            if (_sendAsyncEventArgs != null)
            {
                _sendAsyncEventArgs.Dispose();
                _sendAsyncEventArgs = null;
            }

            _socket.Close();
            _socket = null;
            _socketReceiveAsyncBuffer = null;
            _socketSendAsyncBuffer = null;

            // Queued unsent messages are discarded.
            if (_sendMsgPackageQueue != null)
            {
                _sendMsgPackageQueue.Clear();
            }
            _sendMsgPackageQueue = null;

            _timeoutObject = null;

            //-----------------------------------------
            if (onEvent)
            {
                OnClose();
            }
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        public override void DisposeData()
        {
            // Closes without raising OnClose, then drops every listener so old subscribers receive
            // no further events.
            Close(false);
            CleanAllEventCompletedHanlder();
        }
    }
}
