/*
 * Carries one int32 field, Notnull, as protobuf field 1. WriteTo and CalculateSize both skip the
 * field when it is zero, so a default instance encodes to no bytes; the two methods must stay in
 * step. MergeFrom reads field 1 back and skips anything else.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
namespace PAccount
{
  /// <summary>
  /// ----------------------------------------------修改名字需要的费用相关消息
  /// </summary>
  public sealed class CTS_ChangeName_Cost_MSG : pb::IMessage {
    /// <summary>
    /// The shared Parser calls this factory to get a fresh instance for each decode, then merges
    /// the input into it.
    /// </summary>
    private static readonly pb::MessageParser<CTS_ChangeName_Cost_MSG> _parser = new pb::MessageParser<CTS_ChangeName_Cost_MSG>(() => new CTS_ChangeName_Cost_MSG());
    public const int NotnullFieldNumber = 1;
    private int notnull_;

    public CTS_ChangeName_Cost_MSG() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<CTS_ChangeName_Cost_MSG> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int Notnull {
      get { return notnull_; }
      set {
        notnull_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Zero is the proto3 default, so it is left off the wire. Tag 8 is field 1 with varint wire
      // type: (1 << 3) | 0.
      if (Notnull != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Notnull);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (Notnull != 0) {
        // One tag byte plus the varint. For example, 300 takes 2 bytes, giving 3, while any
        // negative value takes 10.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Notnull);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop. Unknown tags are consumed but not
      // stored, so re-encoding drops them.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            // If field 1 occurs twice, the later value overwrites the earlier one.
            Notnull = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
