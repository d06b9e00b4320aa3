/*
 * Defines request and response protobuf messages. The two request classes have no fields, so they
 * write no bytes and discard every field they read. One response carries an error code, four
 * string lists, a 64-bit TimeStamp and a Count; the other carries ErrorCode and Switch. In each
 * class WriteTo, CalculateSize and MergeFrom must use matching tags, and scalar fields equal to
 * zero are left out of the encoding.
 */
namespace PDuoBao {

  /// <summary>
  /// 夺宝消息
  /// </summary>
  public sealed class CTS_DuoBao_Get_MSG : Google.Protobuf.IMessage {
    private static readonly Google.Protobuf.MessageParser<CTS_DuoBao_Get_MSG> _parser = new Google.Protobuf.MessageParser<CTS_DuoBao_Get_MSG>(() => new CTS_DuoBao_Get_MSG());

    /// <summary>constructor</summary>
    public CTS_DuoBao_Get_MSG() {
    }

    /// <summary>parser</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<CTS_DuoBao_Get_MSG> Parser { get { return _parser; } }

    /// <summary>Serializes the message to the specified CodedOutputStream.</summary>
    /// <param name="output">Coded output stream to write the message to.</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
    }

    /// <summary>Calculates the size of this message for Protocol Buffers</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // With no fields, WriteTo is empty and this always returns 0, so a serialized request is
      // zero bytes long.
      int r = 0;
      return r;
    }

    /// <summary>Merges the given message into this one</summary>
    /// <param name="input">The CodedInputStream containing the serialized message</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Every tag falls to this default and is skipped, so any well-formed protobuf bytes,
            // whatever fields they hold, parse into an empty instance without error.
            input.SkipLastField();
            break;
        }
      }
    }
  }

  public sealed class STC_DuoBao_Get_MSG : Google.Protobuf.IMessage {
    private static readonly Google.Protobuf.MessageParser<STC_DuoBao_Get_MSG> _parser = new Google.Protobuf.MessageParser<STC_DuoBao_Get_MSG>(() => new STC_DuoBao_Get_MSG());
    /// <summary>
    /// Four string lists, each serialized as one tagged, length-delimited entry per string; they
    /// are readonly, so parsing appends and callers change contents in place.
    /// </summary>
    private readonly Google.Protobuf.Collections.RepeatedField<string> todayTickets_ = new Google.Protobuf.Collections.RepeatedField<string>();
    private readonly Google.Protobuf.Collections.RepeatedField<string> todayPhoneNumbers_ = new Google.Protobuf.Collections.RepeatedField<string>();
    private readonly Google.Protobuf.Collections.RepeatedField<string> yesterdayTickets_ = new Google.Protobuf.Collections.RepeatedField<string>();
    private readonly Google.Protobuf.Collections.RepeatedField<string> yesterdayPhoneNumbers_ = new Google.Protobuf.Collections.RepeatedField<string>();
    /// <summary>
    /// 18, 26, 34 and 42 are fields 2 to 5 with wire type 2 ((n&lt;&lt;3)|2), and they must match
    /// the case labels in MergeFrom. ErrorCode (field 1), TimeStamp (field 6) and Count (field 7)
    /// are varints and sit outside these codecs.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<string> _repeated_todayTickets_codec
        = Google.Protobuf.FieldCodec.ForString(18);
    private static readonly Google.Protobuf.FieldCodec<string> _repeated_todayPhoneNumbers_codec
        = Google.Protobuf.FieldCodec.ForString(26);
    private static readonly Google.Protobuf.FieldCodec<string> _repeated_yesterdayTickets_codec
        = Google.Protobuf.FieldCodec.ForString(34);
    private static readonly Google.Protobuf.FieldCodec<string> _repeated_yesterdayPhoneNumbers_codec
        = Google.Protobuf.FieldCodec.ForString(42);

    /// <summary>see <see cref="ErrorCode"/></summary>
    public const int ErrorCodeFieldNumber = 1;
    private int errorCode_;

    /// <summary>see <see cref="TodayTickets"/></summary>
    public const int TodayTicketsFieldNumber = 2;
    /// <summary>see <see cref="TodayPhoneNumbers"/></summary>
    public const int TodayPhoneNumbersFieldNumber = 3;
    /// <summary>see <see cref="YesterdayTickets"/></summary>
    public const int YesterdayTicketsFieldNumber = 4;
    /// <summary>see <see cref="YesterdayPhoneNumbers"/></summary>
    public const int YesterdayPhoneNumbersFieldNumber = 5;
    /// <summary>see <see cref="TimeStamp"/></summary>
    public const int TimeStampFieldNumber = 6;
    /// <summary>
    /// Held as a 64-bit value, so it is written with WriteInt64 and sized with ComputeInt64Size;
    /// its tag 48 is field 6 as a varint (6&lt;&lt;3|0).
    /// </summary>
    private long timeStamp_;
    /// <summary>see <see cref="Count"/></summary>
    public const int CountFieldNumber = 7;
    private int count_;

    /// <summary>constructor</summary>
    public STC_DuoBao_Get_MSG() {
    }

    /// <summary>parser</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<STC_DuoBao_Get_MSG> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Google.Protobuf.Collections.RepeatedField<string> TodayTickets {
      get { return todayTickets_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Google.Protobuf.Collections.RepeatedField<string> TodayPhoneNumbers {
      get { return todayPhoneNumbers_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Google.Protobuf.Collections.RepeatedField<string> YesterdayTickets {
      get { return yesterdayTickets_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Google.Protobuf.Collections.RepeatedField<string> YesterdayPhoneNumbers {
      get { return yesterdayPhoneNumbers_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long TimeStamp {
      get { return timeStamp_; }
      set {
        timeStamp_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Serializes the message to the specified CodedOutputStream.</summary>
    /// <param name="output">Coded output stream to write the message to.</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // Output follows field-number order: ErrorCode, then the four string lists, then TimeStamp
      // and Count. A zero ErrorCode is not written, and a reader sees 0 either way.
      if (ErrorCode != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ErrorCode);
      }
      // Each string goes out with tag 18 and its UTF-8 length prefix. Unlike the scalar fields, an
      // empty string inside a list is still written, because list entries are never skipped.
      todayTickets_.WriteTo(output, _repeated_todayTickets_codec);
      todayPhoneNumbers_.WriteTo(output, _repeated_todayPhoneNumbers_codec);
      yesterdayTickets_.WriteTo(output, _repeated_yesterdayTickets_codec);
      yesterdayPhoneNumbers_.WriteTo(output, _repeated_yesterdayPhoneNumbers_codec);
      if (TimeStamp != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(TimeStamp);
      }
      if (Count != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Count);
      }
    }

    /// <summary>Calculates the size of this message for Protocol Buffers</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int r = 0;
      if (ErrorCode != 0) {
        r += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      // For each string, adds one tag byte plus ComputeStringSize. For example, a list holding
      // "ab" and "cde" adds (1 + 1 + 2) + (1 + 1 + 3) = 9 bytes.
      r += todayTickets_.CalculateSize(_repeated_todayTickets_codec);
      r += todayPhoneNumbers_.CalculateSize(_repeated_todayPhoneNumbers_codec);
      r += yesterdayTickets_.CalculateSize(_repeated_yesterdayTickets_codec);
      r += yesterdayPhoneNumbers_.CalculateSize(_repeated_yesterdayPhoneNumbers_codec);
      if (TimeStamp != 0L) {
        // The varint length grows by one byte per 7 bits of magnitude. For example, 1,000,000,000
        // needs 30 bits, so it takes 5 bytes, or 6 with the tag; a negative value takes 10.
        r += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(TimeStamp);
      }
      if (Count != 0) {
        r += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Count);
      }
      return r;
    }

    /// <summary>Merges the given message into this one</summary>
    /// <param name="input">The CodedInputStream containing the serialized message</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      // Scalar cases overwrite on each occurrence, while the string-list cases append, so merging
      // two responses concatenates their lists but keeps only the later non-zero scalars.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            ErrorCode = input.ReadInt32();
            break;
          }
          case 18:
            // Appends the string at this tag; if the same tag appears again later in the stream,
            // those strings are appended too, in arrival order.
            todayTickets_.AddEntriesFrom(input, _repeated_todayTickets_codec);
            break;
          case 26:
            todayPhoneNumbers_.AddEntriesFrom(input, _repeated_todayPhoneNumbers_codec);
            break;
          case 34:
            yesterdayTickets_.AddEntriesFrom(input, _repeated_yesterdayTickets_codec);
            break;
          case 42:
            yesterdayPhoneNumbers_.AddEntriesFrom(input, _repeated_yesterdayPhoneNumbers_codec);
            break;
          case 48: {
            TimeStamp = input.ReadInt64();
            break;
          }
          case 56: {
            Count = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 夺宝交换开关
  /// </summary>
  public sealed class CTS_DuoBao_Get_Switch_MSG : Google.Protobuf.IMessage {
    private static readonly Google.Protobuf.MessageParser<CTS_DuoBao_Get_Switch_MSG> _parser = new Google.Protobuf.MessageParser<CTS_DuoBao_Get_Switch_MSG>(() => new CTS_DuoBao_Get_Switch_MSG());

    /// <summary>constructor</summary>
    public CTS_DuoBao_Get_Switch_MSG() {
    }

    /// <summary>parser</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<CTS_DuoBao_Get_Switch_MSG> Parser { get { return _parser; } }

    /// <summary>Serializes the message to the specified CodedOutputStream.</summary>
    /// <param name="output">Coded output stream to write the message to.</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
    }

    /// <summary>Calculates the size of this message for Protocol Buffers</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int r = 0;
      return r;
    }

    /// <summary>Merges the given message into this one</summary>
    /// <param name="input">The CodedInputStream containing the serialized message</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      // Works like CTS_DuoBao_Get_MSG.MergeFrom: the loop only consumes and discards fields until
      // ReadTag returns 0.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
        }
      }
    }
  }

  /// <summary>
  /// Switch is a plain int32 (field 2, tag 16), not a bool, so any integer round-trips. A value of
  /// 0 is omitted on the wire and read back as 0.
  /// </summary>
  public sealed class STC_DuoBao_Get_Switch_MSG : Google.Protobuf.IMessage {
    private static readonly Google.Protobuf.MessageParser<STC_DuoBao_Get_Switch_MSG> _parser = new Google.Protobuf.MessageParser<STC_DuoBao_Get_Switch_MSG>(() => new STC_DuoBao_Get_Switch_MSG());

    /// <summary>see <see cref="ErrorCode"/></summary>
    public const int ErrorCodeFieldNumber = 1;
    private int errorCode_;
    /// <summary>see <see cref="Switch"/></summary>
    public const int SwitchFieldNumber = 2;
    private int switch_;

    /// <summary>constructor</summary>
    public STC_DuoBao_Get_Switch_MSG() {
    }

    /// <summary>parser</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<STC_DuoBao_Get_Switch_MSG> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Switch {
      get { return switch_; }
      set {
        switch_ = value;
      }
    }

    /// <summary>Serializes the message to the specified CodedOutputStream.</summary>
    /// <param name="output">Coded output stream to write the message to.</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (ErrorCode != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ErrorCode);
      }
      if (Switch != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Switch);
      }
    }

    /// <summary>Calculates the size of this message for Protocol Buffers</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each field adds its tag byte plus 1 to 10 varint bytes: a value from 1 to 127 takes one
      // byte, a negative value takes ten, and 0 adds nothing.
      int r = 0;
      if (ErrorCode != 0) {
        r += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      if (Switch != 0) {
        r += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Switch);
      }
      return r;
    }

    /// <summary>Merges the given message into this one</summary>
    /// <param name="input">The CodedInputStream containing the serialized message</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      // As in the other responses, unknown tags are skipped, and a repeated ErrorCode or Switch
      // keeps the last value read.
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
            Switch = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
