/*
 * Encodes a ping message with an int32 Notnull and a bool IsCharge as protobuf fields 1 and 2.
 * WriteTo, CalculateSize and MergeFrom each handle the same two tags, 8 and 16. Zero and false are
 * left out, so a default ping encodes to no bytes and decodes back to the same defaults.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
namespace PAccount
{
  public sealed class CTS_Ping_MSG : pb::IMessage {
    private static readonly pb::MessageParser<CTS_Ping_MSG> _parser = new pb::MessageParser<CTS_Ping_MSG>(() => new CTS_Ping_MSG());
    public const int NotnullFieldNumber = 1;
    private int notnull_;
    public const int IsChargeFieldNumber = 2;
    private bool isCharge_;

    public CTS_Ping_MSG() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<CTS_Ping_MSG> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int Notnull {
      get { return notnull_; }
      set {
        notnull_ = value;
      }
    }

    /// <summary>
    //判定客户端后次协议是否为充值协议触发协议
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool IsCharge {
      get { return isCharge_; }
      set {
        isCharge_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Notnull != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Notnull);
      }
      // A bool is written only when true, as a one-byte varint 1. False is the default and is
      // omitted.
      if (IsCharge != false) {
        output.WriteRawTag(16);
        output.WriteBool(IsCharge);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (Notnull != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Notnull);
      }
      if (IsCharge != false) {
        // The tag byte plus the single byte a true bool takes, so this always adds exactly 2.
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown fields are skipped so later tags can still be read, but they are not kept.
            input.SkipLastField();
            break;
          case 8: {
            Notnull = input.ReadInt32();
            break;
          }
          case 16: {
            // ReadBool treats any nonzero varint as true.
            IsCharge = input.ReadBool();
            break;
          }
        }
      }
    }
  }
}
