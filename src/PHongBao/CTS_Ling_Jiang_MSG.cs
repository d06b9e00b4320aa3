/*
 * Defines a protobuf message holding an ADType, a repeated list of int parameters and an optional
 * nested ClientRequestInfo. WriteTo and CalculateSize skip Type when it is AD_ESTART and
 * ClientInfo when it is null. The Params list writes nothing when empty and otherwise emits one
 * packed block. MergeFrom appends to Params rather than clearing it, so parsing into an already
 * filled instance adds to the existing list.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace PHongBao {

  #region Messages
  public sealed class CTS_Ling_Jiang_MSG : pb::IMessage {
    private static readonly pb::MessageParser<CTS_Ling_Jiang_MSG> _parser = new pb::MessageParser<CTS_Ling_Jiang_MSG>(() => new CTS_Ling_Jiang_MSG());
    public const int TypeFieldNumber = 1;
    private global::PHongBao.ADType type_ = global::PHongBao.ADType.AD_ESTART;
    public global::PHongBao.ADType Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    public const int ParamsFieldNumber = 2;
    /// <summary>
    /// The codec is built with tag 18 (field 2, wire type 2), so the list is written packed: one
    /// tag, one total length, then each value as a varint.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_params_codec
        = pb::FieldCodec.ForInt32(18);
    /// <summary>
    /// Readonly and exposed without a setter, so callers fill the list in place and cannot replace
    /// it or set it to null.
    /// </summary>
    private readonly pbc::RepeatedField<int> params_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> Params {
      get { return params_; }
    }

    public const int ClientInfoFieldNumber = 3;
    private global::PHongBao.ClientRequestInfo clientInfo_;
    public global::PHongBao.ClientRequestInfo ClientInfo {
      get { return clientInfo_; }
      set {
        clientInfo_ = value;
      }
    }

    public static pb::MessageParser<CTS_Ling_Jiang_MSG> Parser { get { return _parser; } }
    public void WriteTo(pb::CodedOutputStream output) {
      if (type_ != global::PHongBao.ADType.AD_ESTART) {
        output.WriteRawTag(8);
        output.WriteEnum((int) Type);
      }
      params_.WriteTo(output, _repeated_params_codec);
      if (clientInfo_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(ClientInfo);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Type != global::PHongBao.ADType.AD_ESTART) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Type);
      }
      size += params_.CalculateSize(_repeated_params_codec);
      if (clientInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClientInfo);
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
            Type = (global::PHongBao.ADType) input.ReadEnum();
            break;
          }
          case 16:
          // Accepts tag 16 (one unpacked varint) and tag 18 (a packed block), so either encoding
          // of field 2 is read into the same list.
          case 18: {
            params_.AddEntriesFrom(input, _repeated_params_codec);
            break;
          }
          case 26: {
            if (clientInfo_ == null) {
              ClientInfo = new global::PHongBao.ClientRequestInfo();
            }
            input.ReadMessage(ClientInfo);
            break;
          }
        }
      }
    }
  }
  #endregion
  
}

#endregion Designer generated code
