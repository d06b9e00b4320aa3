/*
 * Manages one network connection by pairing a transport client with a message protocol parser and
 * a dispatch callback. The constructor picks the UDP (UdpClinet) or TCP client and routes its
 * received bytes into DoReceiveDataFromSocket, which feeds the parser. The MessageProtocal setter
 * points the parser's callbacks back here: AttachMessageSessionInfo stamps finished messages with
 * SessionId and hands them to DispatcherReceiveMessage, and SendMessageCallBack writes encoded
 * bytes to the client. Set MessageProtocal and DispatcherReceiveMessage before TryConnect, because
 * bytes that arrive without a parser are accepted and dropped.
 */
using IxnoMex.Message;
using System.Net.Sockets;
using UnityEngine;

namespace IxnoMex.Net
{
    /// <summary>
    /// 每一个ConnectSession管理一个连接会话的所有行为
    /// </summary>
    public class ConnectSession{
        #region 成员变量
        /// <summary>
        /// Fixed at construction and copied onto every parsed message, so the dispatcher can tell
        /// which session a message came from.
        /// </summary>
        private int _sessionId;
        private AbstractClient _netClient;
        private string _connectIp = string.Empty;
        private int _connectPort;
        private bool _isUdp;
        /// <summary>
        /// 消息协议解析器
        /// </summary>
        private IMessageProtocal _messageProtocal;
        /// <summary>
        /// 分发已经解析好的消息包
        /// </summary>
        private MessagePocess _dispatcherReceiveMessage;
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public ConnectSession(int sessionId, bool isUdp = false)
        {
            _sessionId = sessionId;
            _isUdp = isUdp;
            if(_isUdp){
                // The transport is chosen only here, in the constructor, so a session stays UDP or
                // TCP for its whole life.
                _netClient = new UdpClinet();
            }else{
                _netClient = new TcpClient();
            }
            // Registered before any connect so that data arriving from the first read already goes
            // through this session.
            _netClient.OnReceiveDataProcess = DoReceiveDataFromSocket;
        }
        #region 属性

        public string ConnectIp{
            get { return _connectIp; }
        }

        public int ConnectPort{
            get { return _connectPort; }
        }

        public bool IsUDP {
            get { return _isUdp; }
        }

        /// <summary>
        /// 网络连接 /客户端网络接口
        /// </summary>
        public AbstractClient NetClient
        {
            get { return _netClient; }
        }

        /// <summary>
        /// 网络连接会话索引id
        /// </summary>
        public int SessionId
        {
            get { return _sessionId; }
        }

        /// <summary>
        /// 消息协议解析器
        /// </summary>
        public IMessageProtocal MessageProtocal
        {
            get { return _messageProtocal; }
            set
            {
                _messageProtocal = value;
                if (_messageProtocal != null)
                {
                    // Both callbacks are wired only for a non-null parser; assigning null leaves
                    // any earlier parser still pointing at this session.
                    _messageProtocal.OnSessionPocessMessage = AttachMessageSessionInfo;
                    _messageProtocal.OnSendMessage = SendMessageCallBack;
                }
            }
        }
        public MessagePocess DispatcherReceiveMessage { 
            get { return _dispatcherReceiveMessage; } 
            set { _dispatcherReceiveMessage = value; } 
        }
        #endregion

        #region 成员方法
        public void DisposeData()
        {
            _netClient.DisposeData();
        }

        /// <summary>
        /// bindPort and conv are only used by the UDP client.
        /// </summary>
        public void TryConnect(string ip, int port, int bindPort = 16789, uint conv = 0)
        {
            // Stored before connecting, so ConnectIp and ConnectPort report the target even while
            // the connection is still pending.
            _connectIp = ip;
            _connectPort = port;
            _netClient.Connect(ip, port, bindPort, conv);
        }

        /// <summary>
        /// 已经执行过了粘包分包，现在添加网络识别id，准备分发
        /// </summary>
        /// <param name="message"></param>
        private void AttachMessageSessionInfo(ITcpMessage message)
        {
            if (message != null && _messageProtocal != null)
            {
                // The id is stamped before dispatch, so the handler can rely on SessionId being
                // set.
                message.SessionId = _sessionId;
                //这里对dispatcher就行了封装，将数据给主逻辑处理
                _dispatcherReceiveMessage(message);
            }
           
        }

        public void SendMessage(ITcpMessage message)
        {
            if (_messageProtocal != null)
                _messageProtocal.SendMessage(message);
        }

        private bool SendMessageCallBack(byte[] buf, int dataSize)
        {
            _netClient.SendData(buf, dataSize);
            // Reports success whatever happens in the client; send failures are not passed back to
            // the parser.
            return true;
        }

        private bool DoReceiveDataFromSocket(byte[] data, int length)
        {
            // Only a DecodeStatus.INVALID result turns into false; with no parser the bytes are
            // accepted and discarded.
            if (_messageProtocal != null)
                return _messageProtocal.ReceiveData(data, length) != DecodeStatus.INVALID;
            return true;
        }

        public void Disconnect(bool needEvent = false)
        {
            // needEvent is passed through as Close's event flag, so by default the client closes
            // without raising its close event; the parser is released after the socket is closed.
            _netClient.Close(needEvent);
            _messageProtocal.Release();
        }
        #endregion
    }
}
