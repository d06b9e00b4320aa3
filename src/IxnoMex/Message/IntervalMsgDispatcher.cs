/*
 * Routes interval messages, keyed by a positive message id and carrying an int flag and a float
 * argument, to registered handler delegates. The dispatcher is normally reached through the lazily
 * created Instance. It maps each id to a listener collection that is created on first
 * registration. Each collection defers adds and removes made while it is broadcasting into pending
 * lists. Tidy merges them before the next add, remove or broadcast once the collection is idle
 * again, so the list being iterated never changes mid-loop.
 */
using System.Collections.Generic;
using System;
using IxnoMex.Message;

namespace IxnoMex.Message
{
    /// <summary>
    /// 回调函数一定要存在,本分发器是为了减少userdata的数量
    /// </summary>
    public class IntervalMsgDispatcher : IDisposeData
    {
        /// <summary>
        /// One collection per message id; entries are never taken out of the map, only emptied, so
        /// an id keeps its collection after its last handler unregisters.
        /// </summary>
        private Dictionary<int, IntervalMsgListenerCollection> _intervalMsgBroadcastMap;
        
        private static IntervalMsgDispatcher _instance = null;

        public IntervalMsgDispatcher()
        {
            _intervalMsgBroadcastMap = new Dictionary<int, IntervalMsgListenerCollection>();
        }

        public static IntervalMsgDispatcher Instance
        {
            get
            {
                // Lazy and unsynchronised: the first caller creates the shared instance, and the
                // public constructor still allows separate instances.
                if (_instance == null)
                {
                    _instance = new IntervalMsgDispatcher();
                }

                return _instance;
            }
        }

        public void DisposeData()
        {
            _intervalMsgBroadcastMap.Clear();
            _intervalMsgBroadcastMap = null;
        }

        /// <summary>
        /// 消息发分器只保存函数引用
        /// 但是注册消息和取消注册消息处理者需要配对使用，
        /// 如果被注册的对象已经被释放而忘记取消消息处理导致出现异常
        /// </summary>
        /// <param name="iMsgId"></param>
        /// <param name="handler">必须传入函数引用的方式，而不能使用匿名函数</param>
        public void RegisterIntervalMsgListener(int iMsgId, IntervalMsgHandler handler)
        {
            // Ids of zero or below and null handlers are ignored silently.
            if (iMsgId > 0 && handler != null)
            {
                IntervalMsgListenerCollection listenerCollection = null;
                if (_intervalMsgBroadcastMap.ContainsKey(iMsgId))
                {
                    listenerCollection = _intervalMsgBroadcastMap[iMsgId];
                }
                else
                {
                    listenerCollection = new IntervalMsgListenerCollection(iMsgId);
                    _intervalMsgBroadcastMap[iMsgId] = listenerCollection;
                }

                listenerCollection.AddListener(handler);
            }
        }

        public void UnregisterIntervalMsgHandler(int iMsgId, IntervalMsgHandler handler)
        {
            if (iMsgId > 0 && handler != null)
            {
                if (_intervalMsgBroadcastMap.ContainsKey(iMsgId))
                {
                    IntervalMsgListenerCollection listenerCollection = _intervalMsgBroadcastMap[iMsgId];
                    if (listenerCollection != null)
                    {
                        listenerCollection.RemoveListener(handler);
                    }
                }
            }
        }

        /// <summary>
        /// Ids with no collection are a no-op; handlers run synchronously inside this call, in
        /// registration order.
        /// </summary>
        public void BroadcastIntervalMsg(int iMsgId, int flag, float arg)
        {
            if (iMsgId > 0)
            {
                if (_intervalMsgBroadcastMap.ContainsKey(iMsgId))
                {
                    IntervalMsgListenerCollection listenerCollection = _intervalMsgBroadcastMap[iMsgId];
                    listenerCollection.BroadcastIntervalMsg(iMsgId, flag, arg);
                }
            }
        }
    }

    /// <summary>
    /// 回调函数一定要存在,本收集器是为了减少userdata的数量
    /// </summary>
    public class IntervalMsgListenerCollection
    {
        private int _iMsgId;
        private List<IntervalMsgHandler> _listenerList;
        /// <summary>
        /// _needTidy marks that _addList or _removeList hold changes made during a broadcast; _idle
        /// is false only while BroadcastIntervalMsg is looping.
        /// </summary>
        private bool _needTidy = false;
        private bool _idle = true; //闲时状态  当处理数据的时候禁用
        private List<IntervalMsgHandler> _addList;
        private List<IntervalMsgHandler> _removeList;

        public IntervalMsgListenerCollection(int iMsgId)
        {
            _iMsgId = iMsgId;
            _idle = true;
            _needTidy = false;
            _listenerList = new List<IntervalMsgHandler>();
            _addList = new List<IntervalMsgHandler>();
            _removeList = new List<IntervalMsgHandler>();
        }

        /// <summary>
        /// //消息发分器只保存函数引用
        /// 但是注册消息和取消注册消息处理者需要配对使用，
        /// 如果被注册的对象已经被释放而忘记取消消息处理导致出现异常
        /// </summary>
        /// <param name="listener">必须传入函数引用的方式，而不能使用匿名函数</param>
        public void AddListener(IntervalMsgHandler listener)
        {
            // Flushes earlier deferred changes first so the duplicate checks below see the current
            // state.
            Tidy();
            if (listener != null)
            {
                // A pending removal of the same handler is cancelled instead. For example, a
                // handler that removes and then re-adds itself during one broadcast stays
                // registered once, not twice.
                if (_removeList.Contains(listener))
                {
                    _removeList.Remove(listener);
                }
                else if (!_listenerList.Contains(listener) && !_addList.Contains(listener))
                {
                    if (_idle)
                    {
                        _listenerList.Add(listener);
                    }
                    else
                    {
                        // The handler is not invoked in the current broadcast; it joins the live
                        // list at the next Tidy.
                        _addList.Add(listener);
                        _needTidy = true;
                    }
                }
            }
        }

        public void RemoveListener(IntervalMsgHandler listener)
        {
            Tidy();
            if (listener != null)
            {
                // A handler added during the current broadcast and removed before it ends is
                // simply dropped from the pending adds.
                if (_addList.Contains(listener))
                {
                    _addList.Remove(listener);
                }

                else if (_listenerList.Contains(listener) && !_removeList.Contains(listener))
                {
                    if (_idle)
                    {
                        _listenerList.Remove(listener);
                    }
                    else
                    {
                        // The handler stays in the live list until the next Tidy, so if it comes
                        // later in the current broadcast it is still invoked this time.
                        _removeList.Add(listener);
                        _needTidy = true;
                    }
                }
            }
        }

        public void Tidy()
        {
            // Runs only when no broadcast is active; pending removals are applied before pending
            // additions.
            if (_needTidy && _idle)
            {
                int i = 0;
                int length = _removeList.Count;
                for (i = 0; i < length; i++)
                {
                    _listenerList.Remove(_removeList[i]);
                }
                _removeList.Clear();

                length = _addList.Count;
                for (i = 0; i < length; i++)
                {
                    _listenerList.Add(_addList[i]);
                }
                _addList.Clear();

                _needTidy = false;
            }
        }

        public void BroadcastIntervalMsg(int iMsgId, int flag, float arg)
        {
            // Pending changes from an earlier broadcast are applied here, then _idle is cleared so
            // that adds and removes made by handlers are queued instead.
            Tidy();
            _idle = false;
            // The count is captured once; since the list is not modified while _idle is false,
            // indices stay valid through the loop.
            int count = _listenerList.Count;
            // A listener that throws still leaves the dispatcher idle, so queued changes apply.
            try
            {
                for (int i = 0; i < count; i++)
                {
                    _listenerList[i].Invoke(iMsgId, flag, arg);
                }
            }
            finally
            {
                _idle = true;
            }
        }
    }
}
