/*
 * Defines three protobuf messages. CTS_ZJQuestData_MSG carries one int32. STC_ZJQuestData_MSG
 * carries an error code and two lists of PQuest.DQuest. CTS_DailyQuestReward_MSG carries one quest
 * number. The two DQuest lists share an element type and differ only by wire tag, so MergeFrom
 * routes each entry to its list by tag alone. Each WriteTo writes non-default fields in
 * field-number order and mirrors CalculateSize. Each MergeFrom reads until ReadTag returns 0 and
 * skips tags it does not know.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

namespace PQuest {
  
  /// <summary>任务数据请求</summary>
  public sealed class CTS_ZJQuestData_MSG : pb::IMessage {
    /// <summary>
    /// The factory gives each parse a fresh instance with NotNull at 0.
    /// </summary>
    private static readonly pb::MessageParser<CTS_ZJQuestData_MSG> _parser = new pb::MessageParser<CTS_ZJQuestData_MSG>(() => new CTS_ZJQuestData_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CTS_ZJQuestData_MSG> Parser { get { return _parser; } }

    /// <summary>非空</summary>
    public const int NotNullFieldNumber = 1;
    /// <summary>
    /// A value of 0 is never written, so the message then serializes to zero bytes. A value of 1
    /// gives 08 01.
    /// </summary>
    private int notNull_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NotNull {
      get { return notNull_; }
      set {
        notNull_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (NotNull != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(NotNull);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (NotNull != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NotNull);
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
            NotNull = input.ReadInt32();
            break;
          }
        }
      }
    }

  }
  
  /// <summary>任务数据返回</summary>
  public sealed class STC_ZJQuestData_MSG : pb::IMessage {
    /// <summary>
    /// The factory gives each parse a fresh instance with error code 0 and two empty lists.
    /// </summary>
    private static readonly pb::MessageParser<STC_ZJQuestData_MSG> _parser = new pb::MessageParser<STC_ZJQuestData_MSG>(() => new STC_ZJQuestData_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<STC_ZJQuestData_MSG> Parser { get { return _parser; } }

    /// <summary>错误码error</summary>
    public const int ErrorCodeFieldNumber = 1;
    /// <summary>
    /// Field 1 with tag 8. Negative values take ten varint bytes.
    /// </summary>
    private int errorCode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    /// <summary>每日类型的任务</summary>
    public const int DailyQuestsFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2, length-delimited.
    /// </summary>
    private static readonly pb::FieldCodec<global::PQuest.DQuest> _repeated_dailyQuests_codec
        = pb::FieldCodec.ForMessage(18, global::PQuest.DQuest.Parser);
    private readonly pbc::RepeatedField<global::PQuest.DQuest> dailyQuests_ = new pbc::RepeatedField<global::PQuest.DQuest>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::PQuest.DQuest> DailyQuests {
      get { return dailyQuests_; }
    }

    /// <summary>战斗英雄任务</summary>
    public const int GameQuestsFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3. This list uses the same DQuest element type as field 2, and only this tag
    /// separates the two lists.
    /// </summary>
    private static readonly pb::FieldCodec<global::PQuest.DQuest> _repeated_gameQuests_codec
        = pb::FieldCodec.ForMessage(26, global::PQuest.DQuest.Parser);
    private readonly pbc::RepeatedField<global::PQuest.DQuest> gameQuests_ = new pbc::RepeatedField<global::PQuest.DQuest>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::PQuest.DQuest> GameQuests {
      get { return gameQuests_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ErrorCode != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ErrorCode);
      }
      // The daily list is written before the game list. Each element carries its own tag, so
      // readers can still sort entries that arrive interleaved.
      dailyQuests_.WriteTo(output, _repeated_dailyQuests_codec);
      gameQuests_.WriteTo(output, _repeated_gameQuests_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      // These two sums must cover the same lists that WriteTo writes.
      size += dailyQuests_.CalculateSize(_repeated_dailyQuests_codec);
      size += gameQuests_.CalculateSize(_repeated_gameQuests_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and not preserved.
            input.SkipLastField();
            break;
          case 8: {
            ErrorCode = input.ReadInt32();
            break;
          }
          case 18: {
            // Appends, so merging into a non-empty instance keeps the earlier entries.
            dailyQuests_.AddEntriesFrom(input, _repeated_dailyQuests_codec);
            break;
          }
          case 26: {
            gameQuests_.AddEntriesFrom(input, _repeated_gameQuests_codec);
            break;
          }
        }
      }
    }

  }
  
  /// <summary>每日任务领取奖励</summary>
  public sealed class CTS_DailyQuestReward_MSG : pb::IMessage {
    /// <summary>
    /// The factory gives each parse a fresh instance with QuestSn at 0.
    /// </summary>
    private static readonly pb::MessageParser<CTS_DailyQuestReward_MSG> _parser = new pb::MessageParser<CTS_DailyQuestReward_MSG>(() => new CTS_DailyQuestReward_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CTS_DailyQuestReward_MSG> Parser { get { return _parser; } }

    /// <summary>字段：	任务编号</summary>
    public const int QuestSnFieldNumber = 1;
    /// <summary>
    /// The layout is the same as CTS_QuestReward_MSG, one int32 as field 1. The same QuestSn
    /// therefore gives identical bytes in both messages, and the bytes alone do not tell them
    /// apart.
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
            // If tag 8 repeats, the last value wins.
            QuestSn = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
