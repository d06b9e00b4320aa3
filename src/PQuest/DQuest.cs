/*
 * Defines DQuest, the protobuf element type held in the quest lists of STC_QuestUI_MSG and
 * STC_ZJQuestData_MSG. It has eleven fields: an int32 number, a DQuestType enum, five strings, an
 * int32 progress, a bool, an int32 and a second bool. WriteTo writes only non-default fields, in
 * field-number order 1 to 11. CalculateSize mirrors WriteTo field for field. MergeFrom overwrites
 * each field as its tag arrives, so a later copy of a tag wins.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

namespace PQuest {
  
  /// <summary>概念：	任务</summary>
  public sealed class DQuest : pb::IMessage {
    /// <summary>
    /// The factory gives each parse a fresh instance with zeros, false values and empty strings.
    /// </summary>
    private static readonly pb::MessageParser<DQuest> _parser = new pb::MessageParser<DQuest>(() => new DQuest());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DQuest> Parser { get { return _parser; } }

    /// <summary>字段：	任务表编号</summary>
    public const int QuestSnFieldNumber = 1;
    private int questSn_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int QuestSn {
      get { return questSn_; }
      set {
        questSn_ = value;
      }
    }

    /// <summary>字段：	任务类型</summary>
    public const int TypeFieldNumber = 2;
    /// <summary>
    /// Starts at 0. MergeFrom assigns the cast value directly, so a number with no named DQuestType
    /// member is kept and written back unchanged.
    /// </summary>
    private global::PQuest.DQuestType type_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::PQuest.DQuestType Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    /// <summary>字段：	任务描述</summary>
    public const int DescriptionFieldNumber = 3;
    /// <summary>
    /// Each string field starts as "" and its setter rejects null through CheckNotNull. The Length
    /// checks in WriteTo and CalculateSize rely on this.
    /// </summary>
    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>字段：	参数1</summary>
    public const int Param1FieldNumber = 4;
    private string param1_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Param1 {
      get { return param1_; }
      set {
        param1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>字段：	参数2</summary>
    public const int Param2FieldNumber = 5;
    private string param2_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Param2 {
      get { return param2_; }
      set {
        param2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>字段：	奖励类型</summary>
    public const int RewardKeyFieldNumber = 6;
    private string rewardKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string RewardKey {
      get { return rewardKey_; }
      set {
        rewardKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>字段：	奖励数量</summary>
    public const int RewardNumFieldNumber = 7;
    /// <summary>
    /// The reward amount is held as a string, so an empty value counts as absent and is never
    /// written.
    /// </summary>
    private string rewardNum_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string RewardNum {
      get { return rewardNum_; }
      set {
        rewardNum_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>字段：	当前进度</summary>
    public const int CurprogressFieldNumber = 8;
    /// <summary>
    /// Zero progress is not written. A negative value takes ten bytes.
    /// </summary>
    private int curprogress_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Curprogress {
      get { return curprogress_; }
      set {
        curprogress_ = value;
      }
    }

    /// <summary>字段：	是否完成</summary>
    public const int FinishFieldNumber = 9;
    private bool finish_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Finish {
      get { return finish_; }
      set {
        finish_ = value;
      }
    }

    /// <summary>字段：	是否领取奖励</summary>
    public const int ObtainFieldNumber = 10;
    /// <summary>
    /// Obtain is an int32, unlike the bool Finish, so any nonzero value is written as given.
    /// </summary>
    private int obtain_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Obtain {
      get { return obtain_; }
      set {
        obtain_ = value;
      }
    }

    /// <summary>字段：	红包</summary>
    public const int HongbaoFieldNumber = 11;
    private bool hongbao_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Hongbao {
      get { return hongbao_; }
      set {
        hongbao_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (QuestSn != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(QuestSn);
      }
      if (Type != 0) {
        output.WriteRawTag(16);
        // WriteEnum writes the underlying int as a varint, so its size equals that of an int32 of
        // the same value.
        output.WriteEnum((int) Type);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Description);
      }
      if (Param1.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Param1);
      }
      if (Param2.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Param2);
      }
      if (RewardKey.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(RewardKey);
      }
      if (RewardNum.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(RewardNum);
      }
      if (Curprogress != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Curprogress);
      }
      // Only true is written. Tag 72 is field 9 with varint wire type, so true encodes as 48 01.
      if (Finish != false) {
        output.WriteRawTag(72);
        output.WriteBool(Finish);
      }
      if (Obtain != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(Obtain);
      }
      if (Hongbao != false) {
        output.WriteRawTag(88);
        output.WriteBool(Hongbao);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (QuestSn != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(QuestSn);
      }
      if (Type != 0) {
        // Uses the same cast as WriteTo, so the counted and written values agree.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Type);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (Param1.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Param1);
      }
      if (Param2.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Param2);
      }
      if (RewardKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RewardKey);
      }
      if (RewardNum.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RewardNum);
      }
      if (Curprogress != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Curprogress);
      }
      if (Finish != false) {
        // One tag byte plus one byte for the bool value.
        size += 1 + 1;
      }
      if (Obtain != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Obtain);
      }
      if (Hongbao != false) {
        // The same two bytes as Finish, with tag 88 for field 11.
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and not stored.
            input.SkipLastField();
            break;
          case 8: {
            QuestSn = input.ReadInt32();
            break;
          }
          case 16: {
            // Writes the backing field directly. Any int value is accepted.
            type_ = (global::PQuest.DQuestType) input.ReadEnum();
            break;
          }
          case 26: {
            Description = input.ReadString();
            break;
          }
          case 34: {
            Param1 = input.ReadString();
            break;
          }
          case 42: {
            Param2 = input.ReadString();
            break;
          }
          case 50: {
            RewardKey = input.ReadString();
            break;
          }
          case 58: {
            RewardNum = input.ReadString();
            break;
          }
          case 64: {
            Curprogress = input.ReadInt32();
            break;
          }
          case 72: {
            // ReadBool reads a varint and treats any nonzero value as true, so a sender's 2
            // becomes true and is written back as 1.
            Finish = input.ReadBool();
            break;
          }
          case 80: {
            Obtain = input.ReadInt32();
            break;
          }
          case 88: {
            // The same decoding as Finish. A repeated tag overwrites the earlier value.
            Hongbao = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion


}
