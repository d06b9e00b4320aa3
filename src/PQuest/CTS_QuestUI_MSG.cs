/*
 * Defines four protobuf messages. CTS_QuestUI_MSG carries one int32. STC_QuestUI_MSG carries an
 * error code, two int64 times, a list of PQuest.DQuest and a description string.
 * CTS_QuestReward_MSG carries a quest number. STC_QuestReward_MSG carries an error code, the quest
 * number and a list of PDef.DItem rewards. Every class follows the same pattern. WriteTo emits
 * non-default fields in field-number order, and CalculateSize must match it byte for byte.
 * MergeFrom loops until ReadTag returns 0; it overwrites scalars, appends to lists and skips
 * unknown tags.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

namespace PQuest {
  
  /// <summary>新任务系统</summary>
  public sealed class CTS_QuestUI_MSG : pb::IMessage {
    /// <summary>
    /// The factory gives each parse a fresh instance, so Notnull starts at 0 before MergeFrom runs.
    /// </summary>
    private static readonly pb::MessageParser<CTS_QuestUI_MSG> _parser = new pb::MessageParser<CTS_QuestUI_MSG>(() => new CTS_QuestUI_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CTS_QuestUI_MSG> Parser { get { return _parser; } }

    /// <summary>非空校验</summary>
    public const int NotnullFieldNumber = 1;
    /// <summary>
    /// This is the only field. With the value 0 nothing is written and CalculateSize returns 0, so
    /// the message body is empty. With the value 1 the bytes are 08 01, a size of 2.
    /// </summary>
    private int notnull_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Notnull {
      get { return notnull_; }
      set {
        notnull_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 with varint wire type.
      if (Notnull != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Notnull);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Notnull != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Notnull);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Notnull = input.ReadInt32();
            break;
          }
        }
      }
    }

  }
  
  /// <summary>新任务系统</summary>
  public sealed class STC_QuestUI_MSG : pb::IMessage {
    /// <summary>
    /// The factory gives each parse a fresh instance, so the scalars start at zero, the list starts
    /// empty and Description starts as "".
    /// </summary>
    private static readonly pb::MessageParser<STC_QuestUI_MSG> _parser = new pb::MessageParser<STC_QuestUI_MSG>(() => new STC_QuestUI_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<STC_QuestUI_MSG> Parser { get { return _parser; } }

    /// <summary>错误码error</summary>
    public const int ErrorCodeFieldNumber = 1;
    /// <summary>
    /// Zero is never written, so a reply without an error code has no bytes for this field.
    /// </summary>
    private int errorCode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    /// <summary>字段：	每日任务开始</summary>
    public const int StartTimeFieldNumber = 2;
    /// <summary>
    /// This is an int64 with field tag 16. A value of 0 is treated as unset and left out of the
    /// output.
    /// </summary>
    private long startTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long StartTime {
      get { return startTime_; }
      set {
        startTime_ = value;
      }
    }

    /// <summary>字段：	每日任务结束</summary>
    public const int EndTimeFieldNumber = 3;
    private long endTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long EndTime {
      get { return endTime_; }
      set {
        endTime_ = value;
      }
    }

    /// <summary>字段：	任务</summary>
    public const int QuestsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4, length-delimited. Each DQuest is written as a separate tagged entry with
    /// its own length prefix.
    /// </summary>
    private static readonly pb::FieldCodec<global::PQuest.DQuest> _repeated_quests_codec
        = pb::FieldCodec.ForMessage(34, global::PQuest.DQuest.Parser);
    private readonly pbc::RepeatedField<global::PQuest.DQuest> quests_ = new pbc::RepeatedField<global::PQuest.DQuest>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::PQuest.DQuest> Quests {
      get { return quests_; }
    }

    /// <summary>字段：	每日任务描述</summary>
    public const int DescriptionFieldNumber = 5;
    /// <summary>
    /// The field starts as "", and the setter rejects null through CheckNotNull, which throws
    /// ArgumentNullException. Because of this, Description.Length in WriteTo and CalculateSize
    /// never meets a null.
    /// </summary>
    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ErrorCode != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ErrorCode);
      }
      if (StartTime != 0L) {
        // Tag 16 is field 2 and tag 24 is field 3, both varint. An int64 of 300 takes two varint
        // bytes plus the tag byte, three bytes in all.
        output.WriteRawTag(16);
        output.WriteInt64(StartTime);
      }
      if (EndTime != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(EndTime);
      }
      // The list is written between field 3 and field 5 to keep field-number order. Readers accept
      // any order, but CalculateSize has to count the list as well.
      quests_.WriteTo(output, _repeated_quests_codec);
      // An empty string is skipped. Tag 42 is field 5, length-delimited. ComputeStringSize counts
      // the UTF-8 bytes plus the length prefix.
      if (Description.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Description);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      if (StartTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(StartTime);
      }
      if (EndTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(EndTime);
      }
      // Covers every element's tag, length prefix and body. An empty list adds 0.
      size += quests_.CalculateSize(_repeated_quests_codec);
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown fields are skipped and discarded.
            input.SkipLastField();
            break;
          case 8: {
            ErrorCode = input.ReadInt32();
            break;
          }
          case 16: {
            StartTime = input.ReadInt64();
            break;
          }
          case 24: {
            EndTime = input.ReadInt64();
            break;
          }
          case 34: {
            // Appends, so merging twice duplicates quests.
            quests_.AddEntriesFrom(input, _repeated_quests_codec);
            break;
          }
          case 42: {
            // The value goes through the setter, so the non-null rule holds after parsing too.
            Description = input.ReadString();
            break;
          }
        }
      }
    }

  }
  
  /// <summary>新任务系统领取奖励</summary>
  public sealed class CTS_QuestReward_MSG : pb::IMessage {
    /// <summary>
    /// The factory gives each parse a fresh instance with QuestSn at 0.
    /// </summary>
    private static readonly pb::MessageParser<CTS_QuestReward_MSG> _parser = new pb::MessageParser<CTS_QuestReward_MSG>(() => new CTS_QuestReward_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CTS_QuestReward_MSG> Parser { get { return _parser; } }

    /// <summary>字段：	任务编号</summary>
    public const int QuestSnFieldNumber = 1;
    /// <summary>
    /// In this message QuestSn is field 1 (tag 8). In STC_QuestReward_MSG the same value is field 2
    /// (tag 16), so the two layouts are not interchangeable. For example, QuestSn 5 encodes as 08
    /// 05 here.
    /// </summary>
    private int questSn_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int QuestSn {
      get { return questSn_; }
      set {
        questSn_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (QuestSn != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(QuestSn);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (QuestSn != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(QuestSn);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            QuestSn = input.ReadInt32();
            break;
          }
        }
      }
    }

  }
  
  /// <summary>新任务系统领取奖励</summary>
  public sealed class STC_QuestReward_MSG : pb::IMessage {
    /// <summary>
    /// The factory gives each parse a fresh instance with both numbers at 0 and an empty reward
    /// list.
    /// </summary>
    private static readonly pb::MessageParser<STC_QuestReward_MSG> _parser = new pb::MessageParser<STC_QuestReward_MSG>(() => new STC_QuestReward_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<STC_QuestReward_MSG> Parser { get { return _parser; } }

    /// <summary>错误码error</summary>
    public const int ErrorCodeFieldNumber = 1;
    /// <summary>
    /// Field 1 with tag 8. It is left out when zero.
    /// </summary>
    private int errorCode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    /// <summary>字段：	任务编号</summary>
    public const int QuestSnFieldNumber = 2;
    /// <summary>
    /// Field 2 with tag 16, unlike the request, where QuestSn is field 1.
    /// </summary>
    private int questSn_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int QuestSn {
      get { return questSn_; }
      set {
        questSn_ = value;
      }
    }

    /// <summary>字段：	奖励</summary>
    public const int RewardsFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3, length-delimited. Each DItem is written separately.
    /// </summary>
    private static readonly pb::FieldCodec<global::PDef.DItem> _repeated_rewards_codec
        = pb::FieldCodec.ForMessage(26, global::PDef.DItem.Parser);
    private readonly pbc::RepeatedField<global::PDef.DItem> rewards_ = new pbc::RepeatedField<global::PDef.DItem>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::PDef.DItem> Rewards {
      get { return rewards_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ErrorCode != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ErrorCode);
      }
      if (QuestSn != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(QuestSn);
      }
      // An empty reward list adds no bytes.
      rewards_.WriteTo(output, _repeated_rewards_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      if (QuestSn != 0) {
        // CalculateSize must stay in step with WriteTo.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(QuestSn);
      }
      size += rewards_.CalculateSize(_repeated_rewards_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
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
            // If tag 16 appears twice, the later value wins.
            QuestSn = input.ReadInt32();
            break;
          }
          case 26: {
            // Rewards from repeated occurrences are appended.
            rewards_.AddEntriesFrom(input, _repeated_rewards_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
