/*
 * Sits between the network and the game code. Incoming messages are put back into request-id
 * order, queued, and handed to per-command handlers on Tick. Outgoing messages get consecutive
 * request ids and are passed to SendMessageDelegate on the same Tick. Out-of-order arrivals wait
 * in a cache until the gap is filled, and ids at or below the last accepted one are dropped.
 * ReleaseMessageData resets the sequence state so the next incoming message starts a fresh
 * sequence.
 */
using System.Collections.Generic;
using System;

namespace IxnoMex.Message
{
    /// <summary>
    /// 消息管理  主要管理协议回发和向服务器发包
    /// </summary>
    public class MessageDispatcher : ISystem, IMessageDispatcher, ILogger, IDisposeData
    {
        private Dictionary<int, ProcessMessage> _downMsgProcessMap; //搜索消息ID进行分发

        private ThreadSafeQueue<ITcpMessage> _receivePackage;
        private ThreadSafeQueue<ITcpMessage> _sendPackage;
        /// <summary>
        /// Last request id given to an outgoing message; it starts at 0, so the first message sent
        /// gets 1.
        /// </summary>
        private int _curSendId; //当前发包消息ID
        /// <summary>
        /// Last request id accepted in order; -1 means none yet, and in that case any id is
        /// accepted.
        /// </summary>
        private int _curReceiveId; //当前包消息ID
        /// <summary>
        /// Highest request id seen, whether it was accepted or cached; exposed through
        /// CurNewestReceiveId.
        /// </summary>
        private int _curNewestReceiveId;

        private SafeDictionary<int, ITcpMessage> _cacheRecivePackage; //缓冲收到的跳包

        /// <summary>
        /// Bitmask of the message types enabled through RegDipatcherMessageType.
        /// </summary>
        private int _dispatcherMsgTypeArg;

        private Action<string, string> _showAction;

        public MessageDispatcher()
        {
            _downMsgProcessMap = new Dictionary<int, ProcessMessage>();
            _receivePackage = new ThreadSafeQueue<ITcpMessage>();
            _sendPackage = new ThreadSafeQueue<ITcpMessage>();
            _curSendId = 0;
            _curReceiveId = -1;
            _cacheRecivePackage = new SafeDictionary<int, ITcpMessage>();
            _dispatcherMsgTypeArg = 0;
        }



        public int CurSendId
        {
            get { return this._curSendId; }
            set { this._curSendId = value; }
        }

        public ProcessMessage SendMessageDelegate { get; set; }

        public Action<string, string> Logger
        {
            set => _showAction = value;
        }

        public int CurReceiveId
        {
            get { return this._curReceiveId; }
            set { this._curReceiveId = value; }
        }

        public int CurNewestReceiveId
        {
            get { return this._curNewestReceiveId; }
            set { this._curNewestReceiveId = value; }
        }

        public void RegDipatcherMessageType(int msgType)
        {
            // Sets bit msgType; for example, msgType 3 adds the value 8. C# uses only the low five
            // bits of an int shift count, so only types 0 to 31 each get a distinct bit.
            this._dispatcherMsgTypeArg |= (1 << msgType);
        }

        public bool CanDipatcherMessage(int msgType)
        {
            return (this._dispatcherMsgTypeArg & (1 << msgType)) != 0;
        }

        public void ReleaseMessageData()
        {
            ShowMsg("Msg Dispatcher", ">>> ReleaseMessageData");
            this._curReceiveId = -1;
            this._curNewestReceiveId = -1;
            this._curSendId = 0;
            this._receivePackage.Clear();
            this._sendPackage.Clear();
            this._cacheRecivePackage.Clear();
        }

        public void DisposeData()
        {
            ReleaseMessageData();
            _downMsgProcessMap.Clear();
        }

        public void Tick(float delta)
        {
            // The receive queue is drained fully before sending, so handlers run for everything
            // that has arrived so far; each loop ends when Dequeue gives null.
            ITcpMessage message = _receivePackage.Dequeue();
            while (message != null)
            {
                this.ProcessMessage(message);
                message = _receivePackage.Dequeue();
            }

            ITcpMessage sendMessage = _sendPackage.Dequeue();
            while (sendMessage != null)
            {
                // SendMessageDelegate is called without a null check, so it must be set before any
                // message is queued and Tick runs.
                SendMessageDelegate(sendMessage);
                sendMessage = _sendPackage.Dequeue();
            }
        }

        /// <summary>
        /// 收到消息 主要用于 处理跳包  先对收到的包进行时候缓存
        /// </summary>
        /// <param name="message"></param>
        public void ReceiveMessage(ITcpMessage message)
        {
            if (message != null)
            {
                if (message.RequestId > _curNewestReceiveId)
                {
                    _curNewestReceiveId = message.RequestId;
                }

                // Example with _curReceiveId at 5: id 6 is queued here, id 4 or 5 is dropped as
                // already handled, and id 8 waits in the cache until 6 and 7 arrive.
                if (_curReceiveId == -1 || message.RequestId == _curReceiveId + 1)
                {
                    _receivePackage.Enqueue(message);
                    _curReceiveId = message.RequestId;
                    // Pulls in any cached successors that have now become consecutive.
                    TidyCacheRecivePackage();
                }
                else if (message.RequestId <= _curReceiveId)
                {
                    ShowMsg("Msg Dispatcher",
                        "收到一个重复的包 (已解析的)  RequestId：" + message.RequestId + "  ,将其" + message.RequestId + "丢弃  [" + _curReceiveId + "]");
                }
                else
                {
                    ShowMsg("Msg Dispatcher",
                        "跳包：等" + (_curReceiveId + 1) + "  ,将" + message.RequestId + "放入缓冲  [" + _curReceiveId + "]");
                    // A second copy of an id already waiting in the cache is dropped.
                    if (!_cacheRecivePackage.ContainsKey(message.RequestId))
                        _cacheRecivePackage.Add(message.RequestId, message);
                    else
                    {
                        ShowMsg("Msg Dispatcher", "_cacheRecivePackage 收到一个重复的包 (已缓冲的) request id：" + message.RequestId + " 将其丢弃  [" + _curReceiveId + "]");
                    }
                }
            }
        }

        private void ShowMsg(string tag, string logmsg)
        {
            if (_showAction != null)
            {
                _showAction(tag, logmsg);
            }
        }

        /// <summary>
        /// 整理缓冲池  当收齐了所有数据包之后将其送到解析队列等待解析
        /// </summary>
        private void TidyCacheRecivePackage()
        {
            if (_cacheRecivePackage.Count < 1)
            {
                return;
            }

            ShowMsg("Msg Dispatcher", "---整理接收消息缓冲包跳包---");

            // Moves cached messages for as long as the next id is present. For example, a cache of
            // {7, 8, 10} with _curReceiveId at 6 queues 7 and 8 and leaves 10 waiting.
            while (_cacheRecivePackage.ContainsKey(_curReceiveId + 1))
            {
                _receivePackage.Enqueue(_cacheRecivePackage[_curReceiveId + 1]);
                _cacheRecivePackage.Remove(_curReceiveId + 1);
                _curReceiveId = _curReceiveId + 1;
            }
        }

        public void RegHandler(int commandId, ProcessMessage handler)
        {
            if (handler == null)
            {
                return;
            }

            if (commandId < 0)
            {
                return;
            }

            // A later registration for the same command id replaces the earlier handler; null
            // handlers and negative ids are ignored above.
            _downMsgProcessMap[commandId] = handler;
        }

        public bool ProcessMessage(ITcpMessage message)
        {
            if (message == null)
            {
                return false;
            }

            // Messages with no handler are skipped and reported by returning false; an exception
            // thrown by a handler propagates out to Tick.
            if (_downMsgProcessMap.ContainsKey(message.MessageId))
            {
                ProcessMessage processHandler = _downMsgProcessMap[message.MessageId];
                processHandler(message);
                return true;
            }

            return false;
        }

        public void SendMessage(ITcpMessage message)
        {
            if (message != null)
            {
                // The id is assigned here, when the message is queued, so ids follow the order of
                // calls rather than the time Tick sends them.
                _curSendId++;
                message.RequestId = _curSendId;
                _sendPackage.Enqueue(message);
            }
        }
    }
}
