namespace IxnoMex.Net
{
    /// <summary>
    /// Hands a block of bytes on: data, then how many of its bytes count. False means the bytes
    /// could not be taken (a receiver that gets false closes the connection).
    /// </summary>
    public delegate bool DataProcess(byte[] data, int length);

    public enum ClientState
    {
        none,
        connecting,
        connected,
        disconnect
    }

    public enum ClientType
    {
        Type_Tcp,
        Type_Udp
    }

    public enum ConnectEventType
    {
        ConnectedEvent,
        ConnectedFailedEvent,
        ReceiveCompletedEvent,
        SendCompletedEvent,
        CloseEvent,
        HeartTimeOver,
        Ping
    }
}
