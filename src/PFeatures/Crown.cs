/*
 * Defines protobuf message classes that turn their fields into wire-format bytes and read them
 * back. STC_CrownV2_MSG holds five scalar fields and a list of CrownV2Reward entries. Each
 * CrownV2Reward holds an int and a list of strings and is written inside its parent as a
 * length-prefixed submessage. The WeekLeiJiSign classes come in two CTS_/STC_ pairs, and the last
 * one carries a list of PDef.DItem. In every class, WriteTo emits the non-default fields in
 * field-number order, CalculateSize predicts exactly those bytes, and MergeFrom reads tags until
 * the input ends. The only shared state is the static parsers and codecs.
 */
namespace PFeatures {
  public sealed class STC_CrownV2_MSG : Google.Protobuf.IMessage {
    public const int ResultFieldNumber = 1;
    /// <summary>
    /// Any int is accepted. The value 0 is never written, so after a round trip a reader cannot
    /// tell 0 from a field that was never set.
    /// </summary>
    private int result_;
    public int Result {
      get { return result_; }
      set {
        result_ = value;
      }
    }

    public const int StartTimeFieldNumber = 2;
    /// <summary>
    /// Like the other scalars, 0L is skipped on the wire, so a zero time and a missing time parse
    /// to the same value.
    /// </summary>
    private long startTime_;
    public long StartTime {
      get { return startTime_; }
      set {
        startTime_ = value;
      }
    }

    public const int EndTimeFieldNumber = 3;
    private long endTime_;
    public long EndTime {
      get { return endTime_; }
      set {
        endTime_ = value;
      }
    }

    public const int LowLevelFieldNumber = 4;
    private int lowLevel_;
    public int LowLevel {
      get { return lowLevel_; }
      set {
        lowLevel_ = value;
      }
    }

    public const int HighLevelFieldNumber = 5;
    private int highLevel_;
    public int HighLevel {
      get { return highLevel_; }
      set {
        highLevel_ = value;
      }
    }

    public const int RewardFieldNumber = 6;
    /// <summary>
    /// Tag 50 is field 6 with wire type 2 (6 &lt;&lt; 3 | 2). Each reward is written as its own
    /// tag, then a length, then the CrownV2Reward body, and it is parsed back with
    /// CrownV2Reward.Parser.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<global::PFeatures.CrownV2Reward> _repeated_reward_codec
        = Google.Protobuf.FieldCodec.ForMessage(50, global::PFeatures.CrownV2Reward.Parser);
    /// <summary>
    /// The list is readonly and never null, and Reward has no setter. Callers change the contents
    /// in place (Add, Clear) instead of replacing the list.
    /// </summary>
    private readonly Google.Protobuf.Collections.RepeatedField<global::PFeatures.CrownV2Reward> reward_ = new Google.Protobuf.Collections.RepeatedField<global::PFeatures.CrownV2Reward>();
    public Google.Protobuf.Collections.RepeatedField<global::PFeatures.CrownV2Reward> Reward {
      get { return reward_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public STC_CrownV2_MSG() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<STC_CrownV2_MSG> Parser { get { return _parser; } }

    /// <summary>
    /// One parser is shared by all callers, and its factory builds a fresh instance for every
    /// parse.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<STC_CrownV2_MSG> _parser = new Google.Protobuf.MessageParser<STC_CrownV2_MSG>(() => new STC_CrownV2_MSG());

    /// <summary>
    /// Writes each non-zero scalar as a one-byte tag followed by a varint, then the rewards. A
    /// message whose fields are all zero and whose list is empty writes no bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (Result != 0) {
        // Tag 8 means field 1 with wire type 0 (varint). The tags 16, 24, 32 and 40 below follow
        // the same rule for fields 2 to 5.
        output.WriteRawTag(8);
        output.WriteInt32(Result);
      }
      if (StartTime != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(StartTime);
      }
      if (EndTime != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(EndTime);
      }
      if (LowLevel != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(LowLevel);
      }
      if (HighLevel != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(HighLevel);
      }
      // An empty list writes nothing. Each element adds its tag 50, its length varint and its
      // body.
      reward_.WriteTo(output, _repeated_reward_codec);
    }

    /// <summary>
    /// Every condition here must match WriteTo. When this message is nested, its length prefix
    /// comes from this value, and a mismatch corrupts the stream. For example, Result = 1 and
    /// StartTime = 300 give (1 + 1) + (1 + 2) = 5 bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Result != 0) {
        // The leading 1 is the tag byte, which is enough because every field number here is below
        // 16. A negative Int32 is sign-extended and takes 10 varint bytes.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Result);
      }
      if (StartTime != 0L) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(StartTime);
      }
      if (EndTime != 0L) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(EndTime);
      }
      if (LowLevel != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(LowLevel);
      }
      if (HighLevel != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(HighLevel);
      }
      // The total counts each element's tag byte and length prefix, not just the element bodies.
      size += reward_.CalculateSize(_repeated_reward_codec);
      return size;
    }

    /// <summary>
    /// Merges into the current values instead of resetting them. A scalar takes the last value
    /// seen, and a repeated field grows. The loop ends when ReadTag returns 0 at the end of the
    /// input.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are skipped and dropped, so WriteTo will not write them out again.
            // This includes a known field number that arrives with a different wire type, such as
            // tag 10 for field 1.
            input.SkipLastField();
            break;
          case 8: {
            Result = input.ReadInt32();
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
          case 32: {
            LowLevel = input.ReadInt32();
            break;
          }
          case 40: {
            HighLevel = input.ReadInt32();
            break;
          }
          case 50: {
            // Each tag-50 entry appends one reward. Calling MergeFrom twice on the same object
            // therefore keeps both sets of rewards.
            reward_.AddEntriesFrom(input, _repeated_reward_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Element type for STC_CrownV2_MSG.Reward, with one int at field 1 and a list of strings at
  /// field 2.
  /// </summary>
  public sealed class CrownV2Reward : Google.Protobuf.IMessage {
    public const int StraightFieldNumber = 1;
    private int straight_;
    public int Straight {
      get { return straight_; }
      set {
        straight_ = value;
      }
    }

    public const int ItemIdFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2. Each string gets its own tag and a length prefix
    /// followed by UTF-8 bytes.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<string> _repeated_itemId_codec
        = Google.Protobuf.FieldCodec.ForString(18);
    private readonly Google.Protobuf.Collections.RepeatedField<string> itemId_ = new Google.Protobuf.Collections.RepeatedField<string>();
    public Google.Protobuf.Collections.RepeatedField<string> ItemId {
      get { return itemId_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CrownV2Reward() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<CrownV2Reward> Parser { get { return _parser; } }

    private static readonly Google.Protobuf.MessageParser<CrownV2Reward> _parser = new Google.Protobuf.MessageParser<CrownV2Reward>(() => new CrownV2Reward());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (Straight != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Straight);
      }
      itemId_.WriteTo(output, _repeated_itemId_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Straight != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Straight);
      }
      // Empty strings in the list are still written and counted, at 2 bytes each: the tag byte and
      // a zero length.
      size += itemId_.CalculateSize(_repeated_itemId_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Straight = input.ReadInt32();
            break;
          }
          case 18: {
            // Each tag-18 entry appends one string, in the order they are read.
            itemId_.AddEntriesFrom(input, _repeated_itemId_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Carries a single int field. When that field is 0, the serialized form is empty.
  /// </summary>
  public sealed class CTS_WeekLeiJiSign_Get_Info_MSG : Google.Protobuf.IMessage {
    public const int NoUseFieldNumber = 1;
    private int noUse_;
    public int NoUse {
      get { return noUse_; }
      set {
        noUse_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CTS_WeekLeiJiSign_Get_Info_MSG() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<CTS_WeekLeiJiSign_Get_Info_MSG> Parser { get { return _parser; } }

    private static readonly Google.Protobuf.MessageParser<CTS_WeekLeiJiSign_Get_Info_MSG> _parser = new Google.Protobuf.MessageParser<CTS_WeekLeiJiSign_Get_Info_MSG>(() => new CTS_WeekLeiJiSign_Get_Info_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (NoUse != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(NoUse);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (NoUse != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(NoUse);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            NoUse = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Carries three scalar fields. Any of them that is zero or 0L is left out of the bytes.
  /// </summary>
  public sealed class STC_WeekLeiJiSign_Get_Info_MSG : Google.Protobuf.IMessage {
    public const int ErrorCodeFieldNumber = 1;
    private int errorCode_;
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    public const int NextAwardIndexFieldNumber = 2;
    private int nextAwardIndex_;
    public int NextAwardIndex {
      get { return nextAwardIndex_; }
      set {
        nextAwardIndex_ = value;
      }
    }

    public const int LastGetAwardTimeFieldNumber = 3;
    private long lastGetAwardTime_;
    public long LastGetAwardTime {
      get { return lastGetAwardTime_; }
      set {
        lastGetAwardTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public STC_WeekLeiJiSign_Get_Info_MSG() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<STC_WeekLeiJiSign_Get_Info_MSG> Parser { get { return _parser; } }

    private static readonly Google.Protobuf.MessageParser<STC_WeekLeiJiSign_Get_Info_MSG> _parser = new Google.Protobuf.MessageParser<STC_WeekLeiJiSign_Get_Info_MSG>(() => new STC_WeekLeiJiSign_Get_Info_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (ErrorCode != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ErrorCode);
      }
      if (NextAwardIndex != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(NextAwardIndex);
      }
      if (LastGetAwardTime != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(LastGetAwardTime);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      if (NextAwardIndex != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(NextAwardIndex);
      }
      if (LastGetAwardTime != 0L) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(LastGetAwardTime);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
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
            NextAwardIndex = input.ReadInt32();
            break;
          }
          case 24: {
            LastGetAwardTime = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Carries a bool at field 1 and an int at field 2. False and 0 are omitted.
  /// </summary>
  public sealed class CTS_WeekLeiJiSign_Get_Award_MSG : Google.Protobuf.IMessage {
    public const int IsDoubleFieldNumber = 1;
    private bool isDouble_;
    public bool IsDouble {
      get { return isDouble_; }
      set {
        isDouble_ = value;
      }
    }

    public const int NotNullFieldNumber = 2;
    private int notNull_;
    public int NotNull {
      get { return notNull_; }
      set {
        notNull_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CTS_WeekLeiJiSign_Get_Award_MSG() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<CTS_WeekLeiJiSign_Get_Award_MSG> Parser { get { return _parser; } }

    private static readonly Google.Protobuf.MessageParser<CTS_WeekLeiJiSign_Get_Award_MSG> _parser = new Google.Protobuf.MessageParser<CTS_WeekLeiJiSign_Get_Award_MSG>(() => new CTS_WeekLeiJiSign_Get_Award_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (IsDouble != false) {
        output.WriteRawTag(8);
        output.WriteBool(IsDouble);
      }
      if (NotNull != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(NotNull);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (IsDouble != false) {
        // A true bool is the tag byte plus the one-byte varint 1, so its size is the fixed value
        // 2.
        size += 1 + 1;
      }
      if (NotNull != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(NotNull);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            // ReadBool returns true for any non-zero varint, not only for 1.
            IsDouble = input.ReadBool();
            break;
          }
          case 16: {
            NotNull = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Carries an int at field 1 and a list of PDef.DItem at field 2.
  /// </summary>
  public sealed class STC_WeekLeiJiSign_Get_Award_MSG : Google.Protobuf.IMessage {
    public const int ErrorCodeFieldNumber = 1;
    private int errorCode_;
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    public const int AwardFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2. Each item is written as its own length-prefixed
    /// submessage through PDef.DItem.Parser.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<global::PDef.DItem> _repeated_award_codec
        = Google.Protobuf.FieldCodec.ForMessage(18, global::PDef.DItem.Parser);
    private readonly Google.Protobuf.Collections.RepeatedField<global::PDef.DItem> award_ = new Google.Protobuf.Collections.RepeatedField<global::PDef.DItem>();
    public Google.Protobuf.Collections.RepeatedField<global::PDef.DItem> Award {
      get { return award_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public STC_WeekLeiJiSign_Get_Award_MSG() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<STC_WeekLeiJiSign_Get_Award_MSG> Parser { get { return _parser; } }

    private static readonly Google.Protobuf.MessageParser<STC_WeekLeiJiSign_Get_Award_MSG> _parser = new Google.Protobuf.MessageParser<STC_WeekLeiJiSign_Get_Award_MSG>(() => new STC_WeekLeiJiSign_Get_Award_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (ErrorCode != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ErrorCode);
      }
      award_.WriteTo(output, _repeated_award_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      size += award_.CalculateSize(_repeated_award_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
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
            // Items are appended in the order they are read, and duplicates are kept.
            award_.AddEntriesFrom(input, _repeated_award_codec);
            break;
          }
        }
      }
    }

  }

}
