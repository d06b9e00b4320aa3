/*
 * Keeps two static registries keyed by command id. One turns a slice of a receive stream into a
 * protobuf payload, and the other builds an empty payload for an outgoing message. Generic
 * registration wraps a parser or an Activator call for a type, while the ByIL overloads take a
 * caller-supplied delegate instead. CreateSCMessage builds a bare envelope for an incoming frame.
 * CreateCSMessage also attaches a session id and a payload from the creating registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Google.Protobuf;
using IxnoMex.Message;

namespace IxnoMex.Message
{
    public class MessageDataFactory
    {
        private static IMessage DeserializeDataByIL<T>(MemoryStream ms, int dataSize, MessageParser<T> parser) where T : IMessage
        {
            try
            {
                // Parses straight from the stream's internal array, and advances Position past the
                // body before parsing, so the stream moves on even if parsing then throws.
                byte[] bytes = ms.GetBuffer();
                long curPos = ms.Position;
                ms.Position += dataSize;
                return parser.ParseFrom(bytes, (int)curPos, dataSize);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("MessageDataFactory: " + typeof(T).Name + " body not read: " + e);
            }

            return default(T);
        }

        private static IMessage DeserializeData<T>(MemoryStream ms, int dataSize)
            where T : IMessage
        {
            try
            {
                // A new parser is built on every call, and Activator creates each T through its
                // parameterless constructor.
                MessageParser<T> parser = new MessageParser<T>(() => (T)Activator.CreateInstance(typeof(T)));
                byte[] buf = new byte[dataSize];
                // Copies the body out of the stream, leaving Position after it. A parse failure
                // below is logged and yields default(T), which is null for class payload types.
                ms.Read(buf, 0, dataSize);

                return parser.ParseFrom(buf);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("MessageDataFactory: " + typeof(T).Name + " body not read: " + e);
            }

            return default(T);
        }

        private static Dictionary<int, Func<MemoryStream, int, IMessage>> _deserializeMap = new Dictionary<int, Func<MemoryStream, int, IMessage>>();

        public static void RegisterDeserializeDataType<T>(int commandId) where T : IMessage
        {
            // Negative ids are ignored; an existing entry for the id is replaced, so the last
            // registration wins.
            if (commandId < 0)
            {
                return;
            }

            if (_deserializeMap.ContainsKey(commandId))
            {
                _deserializeMap.Remove(commandId);
            }

            _deserializeMap.Add(commandId, DeserializeData<T>);
        }

        public static void RegisterDeserializeDataTypeByIL(int commandId, Func<MemoryStream, int, IMessage> deserFunc)
        {
            if (commandId < 0)
            {
                return;
            }

            if (_deserializeMap.ContainsKey(commandId))
            {
                _deserializeMap.Remove(commandId);
            }

            _deserializeMap.Add(commandId, deserFunc);
        }

        public static IMessage DeserializeMessageData(int commandId, MemoryStream ms, int dataSize)
        {
            // Unknown command ids still have their body skipped, so the stream stays positioned at
            // the next frame header; for example, dataSize 20 moves Position forward 20 bytes and
            // null is returned.
            if (!_deserializeMap.ContainsKey(commandId))
            {
                if (dataSize > 0)
                {
                    ms.Seek(dataSize, SeekOrigin.Current);
                }

                return null;
            }

            Func<MemoryStream, int, IMessage> func = _deserializeMap[commandId];
            if (func != null)
            {
                return func(ms, dataSize);
            }

            // A registered but null delegate is treated like an unknown id.
            if (dataSize > 0)
            {
                ms.Seek(dataSize, SeekOrigin.Current);
            }

            return null;
        }

        private static Dictionary<int, Func<int, IMessage>> _creatingMap = new Dictionary<int, Func<int, IMessage>>();

        public static void RegisterCreatingDataType<T>(int commandId) where T : IMessage
        {
            // Same rules as the deserialize registry: negative ids are ignored and a later
            // registration replaces an earlier one.
            if (commandId < 0)
            {
                return;
            }

            if (_creatingMap.ContainsKey(commandId))
            {
                _creatingMap.Remove(commandId);
            }

            _creatingMap.Add(commandId, CreatingData<T>);
        }

        public static void RegisterCreatingDataTypeByIL(int commandId, Func<int, IMessage> func)
        {
            if (commandId < 0)
            {
                return;
            }

            if (_creatingMap.ContainsKey(commandId))
            {
                _creatingMap.Remove(commandId);
            }

            _creatingMap.Add(commandId, func);
        }

        private static IMessage CreatingData<T>(int msgId) where T : IMessage
        {
            T ret = default(T);
            try
            {
                // Exceptions from construction are swallowed and give default(T).
                ret = Activator.CreateInstance<T>();
            }
            catch (Exception)
            {
            }

            return ret;
        }

        private static IMessage CreatingDataByIL<T>(int msgId) where T : IMessage
        {
            T ret = default(T);
            try
            {
                ret = Activator.CreateInstance<T>();
            }
            catch (Exception)
            {
            }

            return ret;
        }

        public static IMessage CreateMessageData(int commandId)
        {
            // Returns null for an id with no creator registered, or with a null one.
            if (!_creatingMap.ContainsKey(commandId))
            {
                return null;
            }

            Func<int, IMessage> func = _creatingMap[commandId];
            if (func != null)
            {
                return func(commandId);
            }

            return null;
        }

        //commandId 传入CS,SC对消息ID 常量 CS_2_Game_xxx  ,SC_2_Client_xxxx
        public static IGameMessage CreateSCMessage(int commandId)
        {
            // No payload and session id 0 here; MessageProtocal.MessageDecode fills in the payload
            // and the request id afterwards.
            BaseMessage msg = new BaseMessage();
            msg.InitMessage(commandId);
            msg.SetDummyMessage(false);

            return msg;
        }

        // session id 消息发送目标会话
        // commandId 传入CS,SC对消息ID 常量 CS_2_Game_xxx  ,SC_2_Client_xxxx
        public static BaseMessage CreateCSMessage(int commandId, int sessionId)
        {
            // Any exception while building yields null rather than a partial message.
            try
            {
                BaseMessage msg = new BaseMessage();
                msg.InitMessage(commandId);
                msg.SetDummyMessage(false);
                msg.SessionId = sessionId;
                // Null when no creator is registered for the id; MessageEncode then writes a
                // header with an empty body.
                msg.MessageData = CreateMessageData(commandId);
                return msg;
            }
            catch (Exception)
            {
            }

            return null;
        }
    }
}
