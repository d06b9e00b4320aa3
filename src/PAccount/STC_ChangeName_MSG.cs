/*
 * Encodes a name-change result with four fields numbered 1 to 4: int32 ErrorCode, string NewName,
 * int32 CostDiamond and int32 NameChangeTimes. WriteTo writes them in that order and omits zero
 * numbers and an empty name, and CalculateSize sums the same terms. MergeFrom maps tags 8, 18, 24
 * and 32 back to the properties, so a decoded name still passes the not-null check. Fields absent
 * from the input keep their earlier values.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
namespace PAccount
{
  public sealed class STC_ChangeName_MSG : pb::IMessage {
    private static readonly pb::MessageParser<STC_ChangeName_MSG> _parser = new pb::MessageParser<STC_ChangeName_MSG>(() => new STC_ChangeName_MSG());
    public const int ErrorCodeFieldNumber = 1;
    private int errorCode_;
    public const int NewNameFieldNumber = 2;
    /// <summary>
    /// Initialised to empty so the Length checks never see null.
    /// </summary>
    private string newName_ = "";
    public const int CostDiamondFieldNumber = 3;
    private int costDiamond_;
    public const int NameChangeTimesFieldNumber = 4;
    private int nameChangeTimes_;

    public STC_ChangeName_MSG() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<STC_ChangeName_MSG> Parser { get { return _parser; } }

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
    //新名字
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string NewName {
      get { return newName_; }
      set {
        // Null throws ArgumentNullException. An empty name is allowed and is simply not encoded.
        newName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    //花费钻石
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CostDiamond {
      get { return costDiamond_; }
      set {
        costDiamond_ = value;
      }
    }

    /// <summary>
    //修改名字次数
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
      if (ErrorCode != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ErrorCode);
      }
      if (NewName.Length != 0) {
        // Tag 18 is field 2 with length-delimited wire type 2, unlike the varint tags 8, 24 and 32
        // around it.
        output.WriteRawTag(18);
        output.WriteString(NewName);
      }
      if (CostDiamond != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(CostDiamond);
      }
      if (NameChangeTimes != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(NameChangeTimes);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      if (NewName.Length != 0) {
        // Example: NewName "Tom" with only CostDiamond 50 also set gives (1 + 1 + 3) + (1 + 1) = 7
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(NewName);
      }
      if (CostDiamond != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CostDiamond);
      }
      if (NameChangeTimes != 0) {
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
            input.SkipLastField();
            break;
          case 8: {
            ErrorCode = input.ReadInt32();
            break;
          }
          case 18: {
            // ReadString reads the length prefix and then that many UTF-8 bytes. A zero length
            // sets NewName to empty.
            NewName = input.ReadString();
            break;
          }
          case 24: {
            CostDiamond = input.ReadInt32();
            break;
          }
          case 32: {
            // If a tag appears twice, the later value replaces the earlier one.
            NameChangeTimes = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
