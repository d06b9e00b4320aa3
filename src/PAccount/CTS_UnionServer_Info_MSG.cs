/*
 * Encodes a request carrying one int64 UnionId as protobuf field 1. A zero id is not written, so
 * UnionId 0 encodes to nothing and still decodes back to 0. MergeFrom takes tag 8 and skips every
 * other field.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
namespace PAccount
{
  /// <summary>
  //----------------------------------------------向union请求获取ip
  /// </summary>
  public sealed class CTS_UnionServer_Info_MSG : pb::IMessage {
    private static readonly pb::MessageParser<CTS_UnionServer_Info_MSG> _parser = new pb::MessageParser<CTS_UnionServer_Info_MSG>(() => new CTS_UnionServer_Info_MSG());
    public const int UnionIdFieldNumber = 1;
    private long unionId_;

    public CTS_UnionServer_Info_MSG() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<CTS_UnionServer_Info_MSG> Parser { get { return _parser; } }

    /// <summary>
    //union的id
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public long UnionId {
      get { return unionId_; }
      set {
        unionId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 as a varint. The 0L default is omitted.
      if (UnionId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(UnionId);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (UnionId != 0L) {
        // An int64 varint takes 1 to 10 bytes. For example, 1000 needs 2, so size becomes 3, and
        // any negative id needs 10.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(UnionId);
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
            // A repeated tag 8 overwrites, so the last id in the input wins.
            UnionId = input.ReadInt64();
            break;
          }
        }
      }
    }
  }
}
