/*
 * Encodes a save-archive reply with an int32 ErrorCode and an int64 ServerTime as protobuf fields
 * 1 and 2. WriteTo and CalculateSize both skip zero values, so a reply with ErrorCode 0 and
 * ServerTime 0 encodes to an empty byte sequence. MergeFrom reads tags 8 and 16, overwrites those
 * two properties and skips every other field. A field absent from the input leaves the instance's
 * earlier value untouched.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
namespace PAccount
{
  /// <summary>
  //档案存储回包
  /// </summary>
  public sealed class STC_SAVE_ARCHIVE_MSG : pb::IMessage {
    private static readonly pb::MessageParser<STC_SAVE_ARCHIVE_MSG> _parser = new pb::MessageParser<STC_SAVE_ARCHIVE_MSG>(() => new STC_SAVE_ARCHIVE_MSG());
    public const int ErrorCodeFieldNumber = 1;
    private int errorCode_;
    public const int ServerTimeFieldNumber = 2;
    private long serverTime_;

    public STC_SAVE_ARCHIVE_MSG() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<STC_SAVE_ARCHIVE_MSG> Parser { get { return _parser; } }

    /// <summary>
    //错误码
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public long ServerTime {
      get { return serverTime_; }
      set {
        serverTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ErrorCode != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ErrorCode);
      }
      // ServerTime travels as an int64 varint. This code passes it through without interpreting
      // it.
      if (ServerTime != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(ServerTime);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      if (ServerTime != 0L) {
        // Example: a ServerTime of 2^40 has 41 significant bits, which need 6 varint bytes at 7
        // bits each, giving 7 with the tag.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(ServerTime);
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
            // This overwrites any ErrorCode already in the instance, since MergeFrom does not
            // clear first.
            ErrorCode = input.ReadInt32();
            break;
          }
          case 16: {
            ServerTime = input.ReadInt64();
            break;
          }
        }
      }
    }
  }
}
