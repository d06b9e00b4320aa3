/*
 * Frames messages on the wire and turns received bytes back into messages. Each frame is a 4-byte
 * length that counts the whole frame, a 4-byte request id, a 2-byte command id and a protobuf
 * body. Outgoing frames are built in a fixed 65536-byte send buffer and handed to OnSendMessage.
 * Incoming bytes accumulate in a receive stream; whole frames are decoded and passed to
 * OnSessionPocessMessage, and the leftover bytes of a split frame move to the front to wait for
 * more. A name containing "UDP" makes each received chunk be treated as a separate datagram.
 */
using System;
using System.IO;
using IxnoMex.Message;
using IxnoMex.Net;
using Google.Protobuf;
using UnityEngine;

namespace IxnoMex.Message
{
    public class MessageProtocal : IMessageProtocal
    {
        public const int HEAD_LENGTH_SIZE = 4; //头部长度字段
        public const int HEAD_INFO_SIZE = 6; //头部信息 包含  RequestId  和  CommandId 字段
        public const int HEAD_TOTAL_SIZE = HEAD_LENGTH_SIZE + HEAD_INFO_SIZE; 
        private const int RECV_BUFFER_SIZE = 65536;
        private const int SEND_BUFFER_SIZE = 65536;
        
        private byte[] _sendHeadBuffer;
        private MemoryStream _recvBuffer;
        private MemoryStream _sendStream;
        /// <summary>
        /// Remaining length of a frame whose length field has already been read but whose bytes
        /// have not all arrived; -1 when the next bytes start with a length field.
        /// </summary>
        private int _lastMsgLength;
        private byte[] _sendBuffer;

        public MessagePocess _onSessionPocessMessage;
        public DataProcess _onSendMessage;
        private string _name = string.Empty;

        public bool isUdp = false;
        public MessageProtocal(string name = "")
        {
            _name = name;
            // Case-sensitive, ordinal match on the name.
            if (_name.Contains("UDP"))
            {
                isUdp = true;
            }
            else
            {
                isUdp = false;
            }
            _sendHeadBuffer = new byte[HEAD_TOTAL_SIZE];

            _sendBuffer = new byte[SEND_BUFFER_SIZE];
            _sendStream = new MemoryStream(_sendBuffer);
            _recvBuffer = new MemoryStream();
            _lastMsgLength = -1;
        }

        //指定如何 对收到的协议进行回发
        public MessagePocess OnSessionPocessMessage
        {
            get { return _onSessionPocessMessage; }
            set { _onSessionPocessMessage = value; }
        }

        //指定发送封装协议相关 delegate
        public DataProcess OnSendMessage
        {
            get { return _onSendMessage; }
            set { _onSendMessage = value; }
        }

        public void SendMessage(ITcpMessage message)
        {
            if (_onSendMessage != null && message != null)
            {
                // The send stream wraps the fixed send buffer, so a whole frame must fit in 65536
                // bytes.
                int pkgSize = MessageEncode(message, _sendStream);
                if (pkgSize >= HEAD_TOTAL_SIZE)
                {
                    // The same array is overwritten by the next send, so the callback must consume
                    // or copy the bytes before then.
                    _onSendMessage(_sendBuffer, pkgSize);
                }
            }
        }

        public DecodeStatus ReceiveData(byte[] msgData, int length)
        {
            if(isUdp)
            {
                // Each datagram starts a frame of its own; what an earlier one left is dropped.
                _recvBuffer.Position = 0;
                _recvBuffer.SetLength(0);
                _lastMsgLength = -1;
            }
            else
            {
                // TCP data is a byte stream, so new bytes are appended after whatever an
                // incomplete frame left behind.
                _recvBuffer.Position = _recvBuffer.Length;
            }
            _recvBuffer.Write(msgData, 0, length);
            _recvBuffer.Position = 0;

            int totalSize = (int)_recvBuffer.Length;
            int readableSize = totalSize;
            // With fewer than four bytes and no pending length, nothing can be read yet; the bytes
            // stay in the buffer for the next append.
            if (_lastMsgLength < 0 && readableSize < HEAD_LENGTH_SIZE)
            {
                return DecodeStatus.IGNORE;
            }

            DecodeStatus decodeStatus = DecodeStatus.NORMAL;
            while (decodeStatus == DecodeStatus.NORMAL)
            {
                if (_lastMsgLength < 0)
                {
                    // Consumes the 4-byte length field. A value above 65536, or one too short to
                    // hold the request and command ids, stops decoding with INVALID.
                    _lastMsgLength = GetMessageSize(_recvBuffer);
                    readableSize = (int)(totalSize - _recvBuffer.Position);
                    if (_lastMsgLength > RECV_BUFFER_SIZE || _lastMsgLength < HEAD_INFO_SIZE)
                    {
                        decodeStatus = DecodeStatus.INVALID;
                    }

                }

                if (decodeStatus == DecodeStatus.NORMAL)
                {
                    // Example: 35 bytes holding a 30-byte frame (26 after its length field) and 5
                    // bytes of the next frame. The first frame is decoded, the next length field
                    // is read, and the 1 remaining byte is kept with _lastMsgLength saved.
                    if (readableSize >= _lastMsgLength)
                    {
                        MessageDecode(_recvBuffer, _lastMsgLength);

                        _lastMsgLength = -1;
                        readableSize = (int)(totalSize - _recvBuffer.Position);
                        if (readableSize < HEAD_LENGTH_SIZE)
                        {
                            decodeStatus = DecodeStatus.IGNORE;
                        }
                    }
                    else
                    {
                        decodeStatus = DecodeStatus.IGNORE;
                    }
                }
            }

            // Only IGNORE compacts the buffer; an INVALID result returns without doing so.
            if (decodeStatus == DecodeStatus.IGNORE)
            {
                //处理粘包  readableSize 未处理字节数
                readableSize = (int)(totalSize - _recvBuffer.Position);
                byte[] leftBytes = null;
                if (readableSize > 0)
                {
                    leftBytes = new byte[readableSize];
                    byte[] localBytes = _recvBuffer.GetBuffer();
                    Array.Copy(localBytes, _recvBuffer.Position, leftBytes, 0, readableSize);
                }

                _recvBuffer.Position = 0;
                if (readableSize < 0)
                {
                    Debug.LogError(isUdp ? "[UDP]:" : $"[TCP]alexlee:leftSize={readableSize}" + "  ###" + _name + "#######");
                    readableSize = 0;
                    decodeStatus = DecodeStatus.INVALID;
                    return decodeStatus;
                }
                if (leftBytes != null)
                {
                    _recvBuffer.Write(leftBytes, 0, leftBytes.Length);
                }

                // The unread tail now sits at the start and the length is cut to it, so the next
                // TCP append follows it directly.
                _recvBuffer.SetLength(readableSize);
            }

            return decodeStatus;
        }

        //获取消息长度
        public int GetMessageSize(MemoryStream inStream)
        {
            int headSize = MessageUtils.readInt32FromStream(inStream);
            // The length field counts itself, so 4 is subtracted: a 30-byte frame yields 26, which
            // covers the request id, the command id and the body.
            return headSize - HEAD_LENGTH_SIZE; //不包含 消息长度的4字节
        }

        //把消息编码
        public int MessageEncode(ITcpMessage message, MemoryStream outStream)
        {
            IGameMessage msg = (IGameMessage) message;
            // The body is written first, after room for the 10-byte header, so the frame size is
            // known when the header is filled in.
            outStream.Seek(HEAD_TOTAL_SIZE, SeekOrigin.Begin);
            if (msg.MessageData != null)
            {
                msg.MessageData.WriteTo(outStream);
            }

            // The position after the body is the whole frame size, header included, and that is
            // the value stored in the length field.
            int dataSize = (int)outStream.Position;
            int size = 0;

            size = MessageUtils.writeIntToBuffer(_sendHeadBuffer, dataSize, size);
            size = MessageUtils.writeIntToBuffer(_sendHeadBuffer, msg.RequestId, size);
            // Command ids go on the wire as 16 bits, so only ids in the short range come back
            // unchanged when decoded.
            size = MessageUtils.writeShortToBuffer(_sendHeadBuffer, (short) msg.CommandId, size);

            outStream.Seek(0, SeekOrigin.Begin);
            outStream.Write(_sendHeadBuffer, 0, HEAD_TOTAL_SIZE);

            // Leaves the stream at the end of the frame; the returned size is what SendMessage
            // passes on.
            outStream.Seek(dataSize, SeekOrigin.Begin);

            return dataSize;
        }

        public bool MessageDecode(MemoryStream inStream, int dataSize)
        {
            // The stream is just past the length field, and the 6 info bytes are read before the
            // body.
            int requestId = MessageUtils.readInt32FromStream(inStream);
            int commandId = MessageUtils.readShortFromStream(inStream);
            dataSize -= HEAD_INFO_SIZE; //dataSize不包含头部信息

            IGameMessage message = MessageDataFactory.CreateSCMessage(commandId);
            // DeserializeMessageData moves past the body even when no parser is registered for the
            // command id, which keeps the next frame aligned.
            message.MessageData = MessageDataFactory.DeserializeMessageData(commandId, inStream, dataSize);
            message.RequestId = requestId;

            if (OnSessionPocessMessage != null)
            {
                OnSessionPocessMessage(message);
            }

            return true;
        }

        //回收 数据
        public void Release()
        {
            // Discards any partial frame and pending length by swapping in fresh buffers; the
            // callbacks and the UDP mode are kept.
            _sendStream = null;
            _recvBuffer = null;
            _lastMsgLength = -1;
            _sendBuffer = null;

            _sendBuffer = new byte[SEND_BUFFER_SIZE];
            _recvBuffer = new MemoryStream();
            _sendStream = new MemoryStream(_sendBuffer);
        }
    }
}
