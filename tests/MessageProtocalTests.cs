/*
 * Round-trips one message through two MessageProtocal instances without a socket. CTS_Ping_MSG is
 * registered for command 1001 both to create and to deserialize, so the body read back has the
 * same type as the one sent. The sender's encoded frame is captured through OnSendMessage and fed
 * whole to a second protocol. That protocol must hand on one message with the same ids and field
 * values.
 */
using System.Collections.Generic;
using IxnoMex.Message;
using PAccount;
using Xunit;

public class MessageProtocalTests
{
    [Fact]
    public void EncodedFrameIsReadBackWithItsIdsAndBody()
    {
        const int command = 1001;
        MessageDataFactory.RegisterCreatingDataType<CTS_Ping_MSG>(command);
        MessageDataFactory.RegisterDeserializeDataType<CTS_Ping_MSG>(command);

        BaseMessage sent = MessageDataFactory.CreateCSMessage(command, 3);
        sent.RequestId = 42;
        var body = (CTS_Ping_MSG)sent.MessageData;
        body.Notnull = 7;
        body.IsCharge = true;

        // The session hands each encoded frame to the socket through OnSendMessage.
        byte[] frame = null;
        var sender = new MessageProtocal("TCP");
        // Only the first len bytes of buf form the frame, so just those are copied.
        sender.OnSendMessage = (buf, len) => { frame = new byte[len]; System.Array.Copy(buf, frame, len); return true; };
        sender.SendMessage(sent);

        var received = new List<IGameMessage>();
        var receiver = new MessageProtocal("TCP");
        receiver.OnSessionPocessMessage = m => received.Add((IGameMessage)m);
        // A frame consumed whole returns IGNORE, and the message is handed on during this call.
        Assert.Equal(DecodeStatus.IGNORE, receiver.ReceiveData(frame, frame.Length));

        Assert.Single(received);
        Assert.Equal(42, received[0].RequestId);
        Assert.Equal(command, received[0].CommandId);
        var got = Assert.IsType<CTS_Ping_MSG>(received[0].MessageData);
        Assert.Equal(7, got.Notnull);
        Assert.True(got.IsCharge);
    }
}
