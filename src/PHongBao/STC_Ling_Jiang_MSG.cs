/*
 * Defines a protobuf message carrying an error code, an ADType, a money amount, a repeated int
 * parameter list, an opaque byte payload and a hongbao id. Zero scalars, a Type of AD_ESTART and
 * an empty Content are left out of the output. The Params list is written, packed, only when it
 * has entries. MergeFrom overwrites the scalars and Content as their tags arrive but appends to
 * Params, so reusing an instance keeps old list entries.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace PHongBao {

  #region Messages
  public sealed class STC_Ling_Jiang_MSG : pb::IMessage {
    private static readonly pb::MessageParser<STC_Ling_Jiang_MSG> _parser = new pb::MessageParser<STC_Ling_Jiang_MSG>(() => new STC_Ling_Jiang_MSG());
    public const int ErrorCodeFieldNumber = 1;
    private int errorCode_;
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    public const int TypeFieldNumber = 2;
    private global::PHongBao.ADType type_ = global::PHongBao.ADType.AD_ESTART;
    public global::PHongBao.ADType Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    public const int MoneyFieldNumber = 3;
    private int money_;
    public int Money {
      get { return money_; }
      set {
        money_ = value;
      }
    }

    public const int ParamsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with wire type 2, which makes the written list packed.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_params_codec
        = pb::FieldCodec.ForInt32(34);
    private readonly pbc::RepeatedField<int> params_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> Params {
      get { return params_; }
    }

    public const int ContentFieldNumber = 5;
    /// <summary>
    /// Starts as ByteString.Empty, and the setter refuses null, so Content.Length can always be
    /// read.
    /// </summary>
    private pb::ByteString content_ = pb::ByteString.Empty;
    public pb::ByteString Content {
      get { return content_; }
      set {
        content_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int HongbaoIdFieldNumber = 6;
    private int hongbaoId_;
    public int HongbaoId {
      get { return hongbaoId_; }
      set {
        hongbaoId_ = value;
      }
    }

    public static pb::MessageParser<STC_Ling_Jiang_MSG> Parser { get { return _parser; } }
    public void WriteTo(pb::CodedOutputStream output) {
      if (ErrorCode != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ErrorCode);
      }
      if (type_ != global::PHongBao.ADType.AD_ESTART) {
        output.WriteRawTag(16);
        output.WriteEnum((int) Type);
      }
      if (Money != 0) {
        output.WriteRawTag(24);
        // Written as a plain int32 varint, so a negative amount takes 10 bytes on the wire.
        output.WriteInt32(Money);
      }
      // Comes between Money and Content to keep field-number order. An empty list adds no bytes.
      params_.WriteTo(output, _repeated_params_codec);
      if (Content.Length != 0) {
        output.WriteRawTag(42);
        output.WriteBytes(Content);
      }
      if (HongbaoId != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(HongbaoId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      if (Type != global::PHongBao.ADType.AD_ESTART) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Type);
      }
      if (Money != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Money);
      }
      size += params_.CalculateSize(_repeated_params_codec);
      if (Content.Length != 0) {
        // ComputeBytesSize is the length prefix plus the raw byte count. For example, 200 bytes
        // give 1 + 2 + 200 = 203 including the tag.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Content);
      }
      if (HongbaoId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HongbaoId);
      }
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
          case 16: {
            Type = (global::PHongBao.ADType) input.ReadEnum();
            break;
          }
          case 24: {
            Money = input.ReadInt32();
            break;
          }
          case 32:
          // Accepts single unpacked values (tag 32) as well as a packed block (tag 34).
          case 34: {
            params_.AddEntriesFrom(input, _repeated_params_codec);
            break;
          }
          case 42: {
            // Replaces any earlier Content instead of appending to it.
            Content = input.ReadBytes();
            break;
          }
          case 48: {
            HongbaoId = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
  #endregion
  
}

#endregion Designer generated code
