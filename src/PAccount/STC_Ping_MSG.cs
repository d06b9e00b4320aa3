/*
 * Encodes a ping reply with an int64 Wtime, a repeated int32 list MsgIdAll, a repeated bytes list
 * RequestAll and an int32 ErrorCode as fields 1 to 4. The lists are read-only properties that are
 * filled in place. Their static codecs fix both how the lists are written and how they are sized,
 * which keeps WriteTo and CalculateSize in step. MergeFrom sets the scalars but appends list
 * entries, so merging into a reused instance adds to what it already holds.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace PAccount
{
  public sealed class STC_Ping_MSG : pb::IMessage {
    private static readonly pb::MessageParser<STC_Ping_MSG> _parser = new pb::MessageParser<STC_Ping_MSG>(() => new STC_Ping_MSG());
    public const int WtimeFieldNumber = 1;
    private long wtime_;
    public const int MsgIdAllFieldNumber = 2;
    /// <summary>
    /// Readonly, so the list instance lives as long as the message. Callers add to it through
    /// MsgIdAll instead of replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<int> msgIdAll_ = new pbc::RepeatedField<int>();
    /// <summary>
    /// Tag 18 is field 2 with wire type 2, so the ints are written packed: one tag, one length,
    /// then the varints back to back.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_msgIdAll_codec
        = pb::FieldCodec.ForInt32(18);
    public const int RequestAllFieldNumber = 3;
    private readonly pbc::RepeatedField<pb::ByteString> requestAll_ = new pbc::RepeatedField<pb::ByteString>();
    /// <summary>
    /// Bytes cannot be packed, so each entry gets its own tag 26 (field 3, wire type 2) and its own
    /// length prefix.
    /// </summary>
    private static readonly pb::FieldCodec<pb::ByteString> _repeated_requestAll_codec
        = pb::FieldCodec.ForBytes(26);
    public const int ErrorCodeFieldNumber = 4;
    private int errorCode_;

    public STC_Ping_MSG() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<STC_Ping_MSG> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public long Wtime {
      get { return wtime_; }
      set {
        wtime_ = value;
      }
    }

    /// <summary>
    //msg id列表
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<int> MsgIdAll {
      get { return msgIdAll_; }
    }

    /// <summary>
    //实际请求列表
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<pb::ByteString> RequestAll {
      get { return requestAll_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Wtime != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Wtime);
      }
      // An empty list writes nothing, just as zero scalars are omitted.
      msgIdAll_.WriteTo(output, _repeated_msgIdAll_codec);
      requestAll_.WriteTo(output, _repeated_requestAll_codec);
      if (ErrorCode != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(ErrorCode);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (Wtime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Wtime);
      }
      // Example: MsgIdAll of 1 and 300 packs to 1 + 2 = 3 payload bytes, so this adds 1 tag + 1
      // length + 3 = 5.
      size += msgIdAll_.CalculateSize(_repeated_msgIdAll_codec);
      size += requestAll_.CalculateSize(_repeated_requestAll_codec);
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Wtime = input.ReadInt64();
            break;
          }
          // Both the unpacked form (tag 16, one varint per tag) and the packed form (tag 18) are
          // accepted. Either way, entries are appended.
          case 16:
          case 18: {
            msgIdAll_.AddEntriesFrom(input, _repeated_msgIdAll_codec);
            break;
          }
          case 26: {
            // Each tag 26 adds one ByteString to the end of the list.
            requestAll_.AddEntriesFrom(input, _repeated_requestAll_codec);
            break;
          }
          case 32: {
            ErrorCode = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
