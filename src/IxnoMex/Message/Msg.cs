/*
 * Declares message-layer contracts: a protocol that turns received bytes into a DecodeStatus and
 * sends through assignable callbacks, and a dispatcher that registers ProcessMessage handlers per
 * command id and message type.
 */
namespace IxnoMex.Message
{
    public enum DecodeStatus
    {
        NORMAL,
        IGNORE,
        INVALID
    }

    public interface IMessageProtocal
    {
        MessagePocess OnSessionPocessMessage { get; set; }
        IxnoMex.Net.DataProcess OnSendMessage { get; set; }
        void SendMessage(ITcpMessage message);
        DecodeStatus ReceiveData(byte[] msgData, int length);

        void Release();
    }

    public interface IMessageDispatcher: IDisposeData
    {
        ProcessMessage SendMessageDelegate { set; get; }
        void ReceiveMessage(ITcpMessage message);
        bool CanDipatcherMessage(int msgType);
        void RegDipatcherMessageType(int msgType);
        void SendMessage(ITcpMessage message);
        void RegHandler(int commandId, ProcessMessage handler);
        void ReleaseMessageData();
    }

    /// <summary>
    /// Values are explicit, so TCP stays 1 and UDP stays 4 whatever the member order.
    /// </summary>
    public enum DispatchMsgType
    {
        TCP = 1,
        UDP = 4
    }

}
