/*
 * Defines the shared base for network clients: clock stamps, countdown settings, async buffers and
 * a set of connection events that subclasses raise. A subclass such as TcpClient runs a loop that
 * stamps time with iclock() and subtracts each gap from the ping, heartbeat and idle-close
 * countdowns. When a countdown runs out, or when socket work completes, the loop calls the
 * matching raiser, such as OnPingTimeOver or OnClose. BeginPing, BeginHeartbeat and SetOutTime arm
 * the countdowns from their intervals, and the Stop methods disarm them. Listeners are attached
 * per event kind through AddEventListener and can be removed one at a time, per kind or all at
 * once. Only OnConnectedEvent is public, so it is the only event outside code can reach directly.
 */
using System;

namespace IxnoMex.Net
{
    /// <summary>
    /// 客户端基类抽象
    /// </summary>
    public abstract class AbstractClient : IDisposeData, ILogger
    {
        /// <summary>
        /// Millisecond stamps from iclock(). deltaTime is the time between two loop passes, and the
        /// loop subtracts it from every countdown. The uint subtraction still gives the right gap
        /// when iclock() wraps.
        /// </summary>
        protected uint current;
        protected uint previous;
        protected uint next;
        protected uint deltaTime;

        //是否合并包发送
        protected bool isSendMultiPackage = false;

        /// <summary>
        /// Upper bound of the per-pass sleep. A subclass loop sleeps maxSleepTime minus the last
        /// gap, clamped to minSleepTime and maxSleepTime, so with 10 and 2 a 3 ms gap gives a 7 ms
        /// sleep and a 15 ms gap gives 2 ms.
        /// </summary>
        protected int maxSleepTime = 10; //最大休眠时间，单位：毫秒
        protected int minSleepTime = 2; //最小休眠时间，单位：毫秒
        /// <summary>
        /// Loop condition for the subclass worker thread; setting it false lets the current pass
        /// finish and then ends the loop.
        /// </summary>
        protected bool runThread = true;                 //运行线程状态

        /// <summary>
        /// Each timed feature is a flag plus an interval and a live countdown. The interval is the
        /// reload value, and the loop decrements the cur* value by deltaTime. When the countdown is
        /// at or below the gap, it is reloaded and the matching event fires. With a 15000 ms ping
        /// interval and 10 ms passes, OnPingTimeOver fires about every 1500 passes.
        /// </summary>
        protected bool _needPing = false;                   //是否需要发送ping消息
        protected uint _pingTime = 1000 * 15;               //ping间隔
        protected uint _curPingTime = 1000 * 15;            //当前倒计时时间
        protected bool _needHreatbeat = false;              //需要发送心跳

        /// <summary>
        /// Heartbeat countdown; in TcpClient every outgoing send reloads it, so heartbeats only
        /// fire after this long with nothing sent.
        /// </summary>
        protected uint _heartTime = 1000 * 5;               //Tcp的心跳包时间间隔
        protected uint _curHeartTime = 1000 * 5;            //当前倒计时时间

        /// <summary>
        /// Idle-close countdown. No flag gates it, so it runs whenever the loop runs. TcpClient
        /// reloads it on each received chunk and closes the client when it runs out.
        /// </summary>
        protected uint _outTime = 1000 * 60;                //Tcp超时关闭时间间隔
        protected uint _curOutTime = 1000 * 60;             //当前倒计时时间
        /// <summary>
        /// Starts at disconnect; TcpClient moves it through connecting and connected and back, and
        /// IsConnected is true only for connected.
        /// </summary>
        protected ClientState _curState = ClientState.disconnect;       // 当前状态

        /// <summary>
        /// True when no asynchronous send, or for the next field receive, is pending. The loop
        /// clears it before posting an operation and the completion handler sets it back, so at
        /// most one operation per direction is in flight.
        /// </summary>
        protected bool _sendAEAIdle = true;                 //发送异步Socket空闲中
        protected bool _receiveAEAIdle = true;              //接收异步Socket空闲中

        //--------------------------------------------------------------------
        protected byte[] _socketReceiveAsyncBuffer;                     //异步接收缓存区.
        /// <summary>
        /// Allocated by the subclass on Connect and dropped on Close; the send buffer may be
        /// replaced by a larger array for an oversized message.
        /// </summary>
        protected byte[] _socketSendAsyncBuffer;                        //异步发送缓存区.

        /// <summary>
        /// Unix epoch; iclock() counts milliseconds from here.
        /// </summary>
        private static readonly DateTime utc_time = new DateTime(1970, 1, 1);
        /// <summary>
        /// 流量统计
        /// </summary>
        protected int totalReciveData = 0;
        protected int totalSendData = 0;

        protected AbstractClient()
        {
        }
        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="buf">字节数组</param>
        /// <param name="dataSize">数据长度</param>
        public abstract void SendData(byte[] buf, int dataSize);
        /// <summary>
        /// 事件通知
        /// </summary>
        public abstract DataProcess OnReceiveDataProcess { set; get; }

        /// <summary>
        /// Feeds one round-trip sample in milliseconds; the base does nothing, and TcpClient
        /// overrides it to keep smoothed RTT figures.
        /// </summary>
        public virtual void UpdateAck(int rtt)
        {

        }

        /// <summary>
        /// Sink for Show; while it is null, Show does nothing.
        /// </summary>
        private Action<string, string> _showAction;
        /// <summary>
        /// Logger
        /// </summary>
        public Action<string, string> Logger
        {
            // Write-only; assigning null turns logging off.
            set { _showAction = value; }
        }
        /// <summary>
        /// 展示
        /// </summary>
        public void Show(string tag, string msg)
        {
            if (_showAction != null) _showAction(tag, msg);
        }

        /// <summary>
        /// 获得SRTT
        /// </summary>
        public abstract int GetSRTT();

        public abstract int GetValRTT();

        /// <summary>
        /// 设置当前心跳时间(毫秒)
        /// </summary>
        public void SetHeartTime(uint hTime)
        {
            // Changes only the reload value; a running countdown keeps its remaining time until it
            // next fires or BeginHeartbeat reloads it.
            _heartTime = hTime;
        }
        /// <summary>
        /// 设置Ping消息发送的间隔时间
        /// </summary>
        public void SetPingTime(uint pTime)
        {
            // Same rule as SetHeartTime: the new interval applies from the next reload.
            _pingTime = pTime;
        }
        /// <summary>
        /// 是否需要发起Ping请求
        /// </summary>
        public void BeginPing()
        {
            _needPing = true;
            // Reloads the countdown so the first ping fires a full interval after this call, not
            // after whatever was left from an earlier run.
            _curPingTime = _pingTime;
        }

        public void StopPing()
        {
            // The countdown is left as it is; BeginPing reloads it.
            _needPing = false;
        }

        /// <summary>
        /// 是否需要发起心跳请求
        /// </summary>
        public void BeginHeartbeat()
        {
            _needHreatbeat = true;
            // Like BeginPing, restarts the countdown from the full interval.
            _curHeartTime = _heartTime;
        }

        public void StopHeartbeat()
        {
            _needHreatbeat = false;
        }

        public void SetOutTime(uint t)
        {
            _outTime = t;
            // Unlike the heartbeat and ping setters, this also restarts the live countdown at
            // once.
            _curOutTime = _outTime;
        }

        public static uint iclock()
        {
            // Milliseconds since the epoch, kept to the low 32 bits, so the value wraps about
            // every 49.7 days. Callers only use differences: 0x10 minus 0xFFFFFFF0 as uint is
            // 0x20, a 32 ms gap.
            return (uint)(Convert.ToInt64(DateTime.UtcNow.Subtract(utc_time).TotalMilliseconds) & 0xffffffff);
        }

        /// <summary>
        /// 业务逻辑处理（可以做其他协议拓展）
        /// </summary>
        public abstract void DisposeData();

        public abstract ClientType GetClientType();

        //---------------------------------------------------------------------

        /// <summary>
        /// 关闭当前客户端。
        /// </summary>
        /// <param name="onEvent"></param>
        public abstract void Close(bool onEvent = true);

        /// <summary>
        /// 当前客户端连接。
        /// </summary>
        public abstract void Connect(string ip, int port, int bindPoint = 0, uint conv = 0);

        /// <summary>
        /// 查询当前客户端是否已连接成功
        /// </summary>
        /// <returns></returns>
        public abstract bool IsConnected();

        /// <summary>
        /// 设置SRTT的回调。
        /// </summary>
        /// <param name="callback"></param>
        public abstract void SetRTTCallBack(Action<uint, uint> callback);

        //---------------------------------------------------------------------

        //连接成功
        public delegate void OnEventCompletedHanlder(object clientObj);

        /// <summary>
        /// Only this event is public, so outside code can also use += on it directly; the others
        /// are private and reachable only through the listener methods below.
        /// </summary>
        public event OnEventCompletedHanlder OnConnectedEvent;
        //连接失败
        private event OnEventCompletedHanlder OnConnectFailedEvent;
        //接收数据成功
        private event OnEventCompletedHanlder OnReceiveCompletedEvent;
        //发送数据成功
        private event OnEventCompletedHanlder OnSendCompletedEvent;
        //关闭客户端
        private event OnEventCompletedHanlder OnCloseEvent;
        //心跳时间过长
        private event OnEventCompletedHanlder OnHeartTimeOverEvent;
        //ping计时到期
        private event OnEventCompletedHanlder OnPingEvent;

        /// <summary>
        /// 连接事件发送成功后，触发该方法
        /// </summary>
        public void OnConnected()
        {
            // Each raiser invokes its event with this client as the argument and does nothing when
            // no listener is attached.
            if (OnConnectedEvent != null)
                OnConnectedEvent(this);
        }

        /// <summary>
        /// 连接失败
        /// </summary>
        public void OnConnectFailed()
        {
            if (OnConnectFailedEvent != null)
                OnConnectFailedEvent(this);
        }

        /// <summary>
        /// 读取数据完毕后，触发该方法
        /// </summary>
        public void OnReceiveCompleted()
        {
            if (OnReceiveCompletedEvent != null)
                OnReceiveCompletedEvent(this);
        }

        /// <summary>
        /// 数据发送成功后，触发该方法
        /// </summary>
        public void OnSendCompleted()
        {
            if (OnSendCompletedEvent != null)
                OnSendCompletedEvent(this);
        }

        /// <summary>
        /// 关闭事件
        /// </summary>
        public void OnClose()
        {
            if (OnCloseEvent != null)
                OnCloseEvent(this);
        }

        /// <summary>
        /// 心跳时间过长
        /// </summary>
        public void OnHeartTimeOver()
        {
            if (OnHeartTimeOverEvent != null)
                OnHeartTimeOverEvent(this);
        }

        /// <summary>
        /// 执行ping事件
        /// </summary>
        public void OnPingTimeOver()
        {
            if (OnPingEvent != null)
                OnPingEvent(this);
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        public void AddEventListener(ConnectEventType eventType, OnEventCompletedHanlder listener)
        {
            // Unknown kinds fall to default and are ignored; adding the same listener twice makes
            // it run twice per raise.
            switch (eventType)
            {
                case ConnectEventType.ConnectedEvent:
                    OnConnectedEvent += listener;
                    break;
                case ConnectEventType.ConnectedFailedEvent:
                    OnConnectFailedEvent += listener;
                    break;
                case ConnectEventType.ReceiveCompletedEvent:
                    OnReceiveCompletedEvent += listener;
                    break;
                case ConnectEventType.SendCompletedEvent:
                    OnSendCompletedEvent += listener;
                    break;
                case ConnectEventType.CloseEvent:
                    OnCloseEvent += listener;
                    break;
                case ConnectEventType.HeartTimeOver:
                    OnHeartTimeOverEvent += listener;
                    break;
                case ConnectEventType.Ping:
                    OnPingEvent += listener;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 移除事件
        /// </summary>
        public void RemoveEventListener(ConnectEventType eventType, OnEventCompletedHanlder listener)
        {
            // Removes one occurrence of the listener; removing one that was never added leaves the
            // event unchanged.
            switch (eventType)
            {
                case ConnectEventType.ConnectedEvent:
                    OnConnectedEvent -= listener;
                    break;
                case ConnectEventType.ConnectedFailedEvent:
                    OnConnectFailedEvent -= listener;
                    break;
                case ConnectEventType.ReceiveCompletedEvent:
                    OnReceiveCompletedEvent -= listener;
                    break;
                case ConnectEventType.SendCompletedEvent:
                    OnSendCompletedEvent -= listener;
                    break;
                case ConnectEventType.CloseEvent:
                    OnCloseEvent -= listener;
                    break;
                case ConnectEventType.HeartTimeOver:
                    OnHeartTimeOverEvent -= listener;
                    break;
                case ConnectEventType.Ping:
                    OnPingEvent -= listener;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 移除注册的事件
        /// </summary>
        /// <param name="eventType"></param>
        public void RemoveAllEventListener(ConnectEventType eventType)
        {
            // Drops every listener of one kind at once, unlike RemoveEventListener, which removes
            // a single one.
            switch (eventType)
            {
                case ConnectEventType.ConnectedEvent:
                    OnConnectedEvent = null;
                    break;
                case ConnectEventType.ConnectedFailedEvent:
                    OnConnectFailedEvent = null;
                    break;
                case ConnectEventType.ReceiveCompletedEvent:
                    OnReceiveCompletedEvent = null;
                    break;
                case ConnectEventType.SendCompletedEvent:
                    OnSendCompletedEvent = null;
                    break;
                case ConnectEventType.CloseEvent:
                    OnCloseEvent = null;
                    break;
                case ConnectEventType.HeartTimeOver:
                    OnHeartTimeOverEvent = null;
                    break;
                case ConnectEventType.Ping:
                    OnPingEvent = null;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 清空所有事件方法
        /// </summary>
        public void CleanAllEventCompletedHanlder()
        {
            // Clears all seven events, including the public connected event.
            OnConnectedEvent = null;
            OnReceiveCompletedEvent = null;
            OnSendCompletedEvent = null;
            OnCloseEvent = null;
            OnConnectFailedEvent = null;
            OnHeartTimeOverEvent = null;
            OnPingEvent = null;
        }
        /// <summary>
        /// 清空指定事件下的所有侦听器
        /// </summary>
        /// <param name="cleanEvent"></param>
        private void CleanEventCompletedHanlder(ref OnEventCompletedHanlder cleanEvent)
        {
            // Null means no listeners, so there is nothing to remove.
            if (cleanEvent == null)
                return;

            // Works on a snapshot of the invocation list, so removing from cleanEvent inside the
            // loop does not disturb the iteration.
            Delegate[] delArray = cleanEvent.GetInvocationList();

            foreach (Delegate del in delArray)
            {
                //通过反射获取目标对象的信息
                object targetInfo = del.GetType().GetProperty("Method").GetValue(del, null);
                // Reads the delegate's Method and that method's Name through reflection, only to
                // log which handler is being removed.
                string targetName = targetInfo.GetType().GetProperty("Name").GetValue(targetInfo, null) as string;
                UnityEngine.Debug.Log("remove: ----: " + targetName);
                // Because cleanEvent is passed by ref, each removal updates the caller's event
                // field, which is null after the last one.
                cleanEvent -= del as OnEventCompletedHanlder;
            }
        }

        /// <summary>
        /// 显示注册的事件
        /// </summary>
        /// <param name="eventHandler"></param>
        private void ShowEventHandlerInfo(OnEventCompletedHanlder eventHandler)
        {
            if (eventHandler == null)
                return;

            // Logs the method name of each attached handler in invocation order without changing
            // the event.
            Delegate[] delArray = eventHandler.GetInvocationList();

            foreach (Delegate del in delArray)
            {
                //通过反射获取目标对象的信息
                object targetInfo = del.GetType().GetProperty("Method").GetValue(del, null);
                string targetName = targetInfo.GetType().GetProperty("Name").GetValue(targetInfo, null) as string;
                UnityEngine.Debug.Log("show: " + targetName);
            }
        }

        //---------------------------------------------------------------------
    }
}
