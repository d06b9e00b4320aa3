namespace IxnoMex.Message
{
    /// <summary>
    /// A message as the session and dispatcher see it: the request id orders replies, the message
    /// id picks the handler, the session id tells which connection it belongs to.
    /// </summary>
    public interface ITcpMessage
    {
        int RequestId { get; set; }
        int MessageId { get; }
        int SessionId { get; set; }
    }

    public delegate void MessagePocess(ITcpMessage message);

    public delegate void ProcessMessage(ITcpMessage message);

    public delegate void IntervalMsgHandler(int iMsgId, int flag, float arg);
}
