/*
 * Serializes and parses one protobuf message: an int32 error code plus three repeated lists, one
 * of PDef.DItem entries and two of PDef.KeyNumber entries. WriteTo emits the fields in
 * field-number order and leaves out a zero error code and empty lists. CalculateSize adds up the
 * same bytes in the same order, so any field added to one must be added to the other. MergeFrom
 * reads tags until the input ends; it overwrites the error code and appends to the lists.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

namespace POthers {

  /// <summary>概念：	广告运营后台配置的物品激活奖励</summary>
  public sealed class STC_ADItemReward_MSG : pb::IMessage {
    /// <summary>
    /// The parser builds each instance through this factory and then fills it with MergeFrom, so a
    /// parsed message starts with a zero error code and three empty lists.
    /// </summary>
    private static readonly pb::MessageParser<STC_ADItemReward_MSG> _parser = new pb::MessageParser<STC_ADItemReward_MSG>(() => new STC_ADItemReward_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<STC_ADItemReward_MSG> Parser { get { return _parser; } }

    /// <summary>字段：	错误码error</summary>
    public const int ErrorCodeFieldNumber = 1;
    /// <summary>
    /// Field 1, int32. Zero is the proto3 default and is never written, so a reader cannot tell an
    /// explicit 0 from an absent field.
    /// </summary>
    private int errorCode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    /// <summary>字段：	物品</summary>
    public const int UpdatesFieldNumber = 2;
    /// <summary>
    /// 18 is the wire tag: field 2 shifted left 3, OR wire type 2 (length-delimited). Each DItem is
    /// written as its own tagged, length-prefixed entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::PDef.DItem> _repeated_updates_codec
        = pb::FieldCodec.ForMessage(18, global::PDef.DItem.Parser);
    private readonly pbc::RepeatedField<global::PDef.DItem> updates_ = new pbc::RepeatedField<global::PDef.DItem>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::PDef.DItem> Updates {
      get { return updates_; }
    }

    /// <summary>字段：	变动的红包和秒套数量</summary>
    public const int BfsFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3, length-delimited. This list and mds share the KeyNumber element type, so
    /// only the tag (26 versus 34) keeps them apart on the wire.
    /// </summary>
    private static readonly pb::FieldCodec<global::PDef.KeyNumber> _repeated_bfs_codec
        = pb::FieldCodec.ForMessage(26, global::PDef.KeyNumber.Parser);
    private readonly pbc::RepeatedField<global::PDef.KeyNumber> bfs_ = new pbc::RepeatedField<global::PDef.KeyNumber>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::PDef.KeyNumber> Bfs {
      get { return bfs_; }
    }

    /// <summary>字段：	变动的红包和秒套钻头</summary>
    public const int MdsFieldNumber = 4;
    private static readonly pb::FieldCodec<global::PDef.KeyNumber> _repeated_mds_codec
        = pb::FieldCodec.ForMessage(34, global::PDef.KeyNumber.Parser);
    private readonly pbc::RepeatedField<global::PDef.KeyNumber> mds_ = new pbc::RepeatedField<global::PDef.KeyNumber>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::PDef.KeyNumber> Mds {
      get { return mds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ErrorCode != 0) {
        // Tag 8 is field 1 with varint wire type 0. A negative code is sign-extended to a ten-byte
        // varint.
        output.WriteRawTag(8);
        output.WriteInt32(ErrorCode);
      }
      // An empty list writes no bytes.
      updates_.WriteTo(output, _repeated_updates_codec);
      bfs_.WriteTo(output, _repeated_bfs_codec);
      mds_.WriteTo(output, _repeated_mds_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode != 0) {
        // The leading 1 is the tag byte. Every field number here is below 16, so each tag fits in
        // one byte.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      size += updates_.CalculateSize(_repeated_updates_codec);
      size += bfs_.CalculateSize(_repeated_bfs_codec);
      size += mds_.CalculateSize(_repeated_mds_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognized tags are skipped and not stored, so re-serializing the message drops
            // them.
            input.SkipLastField();
            break;
          case 8: {
            ErrorCode = input.ReadInt32();
            break;
          }
          case 18: {
            // This call appends rather than replaces, so merging two payloads into one instance
            // concatenates their lists.
            updates_.AddEntriesFrom(input, _repeated_updates_codec);
            break;
          }
          case 26: {
            bfs_.AddEntriesFrom(input, _repeated_bfs_codec);
            break;
          }
          case 34: {
            mds_.AddEntriesFrom(input, _repeated_mds_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
