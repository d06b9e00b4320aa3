/*
 * Defines a protobuf message with an error code and a repeated list of PDef.LoginHongBaoStatus
 * values. The list is written after the error code as one packed block of enum ints. MergeFrom
 * appends to the list and accepts both packed and single-value encodings of field 2.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace PHongBao {

  #region Messages
  public sealed class STC_Login_HongBao_Info_MSG : pb::IMessage {
    private static readonly pb::MessageParser<STC_Login_HongBao_Info_MSG> _parser = new pb::MessageParser<STC_Login_HongBao_Info_MSG>(() => new STC_Login_HongBao_Info_MSG());
    public const int ErrorCodeFieldNumber = 1;
    private int errorCode_;
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    public const int StatusFieldNumber = 2;
    /// <summary>
    /// ForEnum needs the two lambdas to convert between the enum and its int on write and on read.
    /// Tag 18 selects the packed form. The cast back does not check the value, so unknown numbers
    /// stay in the list as undeclared enum values.
    /// </summary>
    private static readonly pb::FieldCodec<global::PDef.LoginHongBaoStatus> _repeated_status_codec
        = pb::FieldCodec.ForEnum(18, x => (int) x, x => (global::PDef.LoginHongBaoStatus) x);
    private readonly pbc::RepeatedField<global::PDef.LoginHongBaoStatus> status_ = new pbc::RepeatedField<global::PDef.LoginHongBaoStatus>();
    public pbc::RepeatedField<global::PDef.LoginHongBaoStatus> Status {
      get { return status_; }
    }

    public static pb::MessageParser<STC_Login_HongBao_Info_MSG> Parser { get { return _parser; } }
    public void WriteTo(pb::CodedOutputStream output) {
      if (ErrorCode != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ErrorCode);
      }
      status_.WriteTo(output, _repeated_status_codec);
    }

    public int CalculateSize() {
      int size = 0;
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      size += status_.CalculateSize(_repeated_status_codec);
      return size;
    }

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
          case 16:
          case 18: {
            status_.AddEntriesFrom(input, _repeated_status_codec);
            break;
          }
        }
      }
    }
  }
  #endregion
  
}

#endregion Designer generated code
