/*
 * Defines a one-field protobuf message carrying an int stage id, written and read under tag 8
 * (field 1, varint). A stage id of 0 is never written, so it reads back the same as no id at all.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
namespace PHongBao {

  #region Messages
  public sealed class CTS_HongBao_Enter_Stage_MSG : pb::IMessage {
    private static readonly pb::MessageParser<CTS_HongBao_Enter_Stage_MSG> _parser = new pb::MessageParser<CTS_HongBao_Enter_Stage_MSG>(() => new CTS_HongBao_Enter_Stage_MSG());
    public const int StageIdFieldNumber = 1;
    private int stageId_;
    public int StageId {
      get { return stageId_; }
      set {
        stageId_ = value;
      }
    }

    public static pb::MessageParser<CTS_HongBao_Enter_Stage_MSG> Parser { get { return _parser; } }
    public void WriteTo(pb::CodedOutputStream output) {
      if (StageId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(StageId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (StageId != 0) {
        // Int32 sizing sign-extends negatives. A negative StageId therefore costs 1 + 10 = 11
        // bytes, while 5 costs 1 + 1 = 2.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StageId);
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
            StageId = input.ReadInt32();
            break;
          }
        }
      }
    }

  }
  #endregion
  
}

#endregion Designer generated code
