/*
 * Extends ITcpMessage with a command id and a Protobuf IMessage payload, plus hooks that decode
 * from and encode to a MemoryStream.
 */
using System.IO;
using Google.Protobuf;
namespace IxnoMex.Message
{
    public interface IGameMessage: ITcpMessage
    {
        int CommandId { get; }
        IMessage MessageData { get; set; }

        // 自定义解包, 比如接受data后再判断应答走不走proto, 切换其他系列化方式等
        void CustomDecode(MemoryStream inStream, int dataSize);

        // 自定义打包, 比如发送前, 走不走proto
        void CustomEncode(MemoryStream outStream);
    }
}
