/*
 * Envelope for one network message: a command id, a sequence request id, a target session id, a
 * dummy flag and an optional protobuf payload. The command id can only be set through InitMessage,
 * and MessageId and CommandId both read that same field. Reset clears everything except SessionId
 * so an instance can be reused, while Dispose clears only the command id and the payload.
 */
using System.IO;
using IxnoMex.Message;
using Google.Protobuf;

namespace IxnoMex.Message
{
    public class BaseMessage : IGameMessage, ITcpMessage
    {
        private int _commandId;
        private int _requestId; //request the id number that is unique
        private bool _isDummyMessage; //if the message is fake

        private IMessage _messageData;

        public BaseMessage()
        {
            _commandId = 0;
            _requestId = 0;
            _isDummyMessage = false;
            _messageData = null;
        }

        public void Reset()
        {
            _commandId = 0;
            _requestId = 0;
            _isDummyMessage = false;
            _messageData = null;
        }

        public int RequestId
        {
            get { return _requestId; }
            set { _requestId = value; }
        }

        public int MessageId
        {
            get { return _commandId; }
        }

        public int CommandId
        {
            get { return _commandId; }
        }

        /// <summary>
        /// this session where to Send this Message
        /// </summary>
        public int SessionId { get; set; }

        public void InitMessage(int commandId)
        {
            _commandId = commandId;
        }

        /// <summary>
        /// Always true for every instance; nothing in this class varies it.
        /// </summary>
        public bool IsCacheable
        {
            get { return true; }
        }

        public virtual void Dispose()
        {
            _commandId = 0;
            _messageData = null;
        }

        public bool IsDummyMessage
        {
            get { return _isDummyMessage; }
        }

        public void SetDummyMessage(bool dummyMessage)
        {
            _isDummyMessage = dummyMessage;
        }

        public IMessage MessageData
        {
            get { return _messageData; }
            set { _messageData = value; }
        }

        /// <summary>
        /// 自定义解码消息
        /// </summary>
        public virtual void CustomDecode(MemoryStream inStream, int dataSize)
        {
        }

        /// <summary>
        /// 自定义编码消息
        /// </summary>
        public virtual void CustomEncode(MemoryStream outStream)
        {
        }
    }
}
