/*
 * Encodes a response with three int32 fields, ErrorCode, DiamondCost and NameChangeTimes, numbered
 * 1 to 3. WriteTo emits them in field order with tags 8, 16 and 24, leaving out any that are zero,
 * and CalculateSize adds the same terms so its total matches the written bytes. MergeFrom reads
 * the tags in any order and overwrites the fields it finds. A field absent from the input keeps
 * its previous value rather than being reset.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
namespace PAccount
{
  public sealed class STC_ChangeName_Cost_MSG : pb::IMessage {
    private static readonly pb::MessageParser<STC_ChangeName_Cost_MSG> _parser = new pb::MessageParser<STC_ChangeName_Cost_MSG>(() => new STC_ChangeName_Cost_MSG());
    public const int ErrorCodeFieldNumber = 1;
    private int errorCode_;
    public const int DiamondCostFieldNumber = 2;
    private int diamondCost_;
    public const int NameChangeTimesFieldNumber = 3;
    private int nameChangeTimes_;

    public STC_ChangeName_Cost_MSG() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<STC_ChangeName_Cost_MSG> Parser { get { return _parser; } }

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

    /// <summary>
    //修改昵称需要花费的钻石数量
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int DiamondCost {
      get { return diamondCost_; }
      set {
        diamondCost_ = value;
      }
    }

    /// <summary>
    //修改昵称次数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int NameChangeTimes {
      get { return nameChangeTimes_; }
      set {
        nameChangeTimes_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each value is written only when nonzero, so an ErrorCode of 0 looks the same to the reader
      // as one that was never set.
      if (ErrorCode != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ErrorCode);
      }
      if (DiamondCost != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(DiamondCost);
      }
      if (NameChangeTimes != 0) {
        // Tag 24 is field 3 shifted left by three, with varint wire type 0.
        output.WriteRawTag(24);
        output.WriteInt32(NameChangeTimes);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      if (DiamondCost != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DiamondCost);
      }
      if (NameChangeTimes != 0) {
        // Example: ErrorCode 0, DiamondCost 100 and NameChangeTimes 2 give 0 + (1 + 1) + (1 + 1) =
        // 4 bytes, since both values are below 128.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NameChangeTimes);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown fields are consumed so the loop can go on to later tags, but they are not
            // stored.
            input.SkipLastField();
            break;
          case 8: {
            ErrorCode = input.ReadInt32();
            break;
          }
          case 16: {
            DiamondCost = input.ReadInt32();
            break;
          }
          // Tags may come in any order. Each case sets only its own property.
          case 24: {
            NameChangeTimes = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
