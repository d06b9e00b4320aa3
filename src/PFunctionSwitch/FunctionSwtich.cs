/*
 * Defines protobuf messages built around FunctionSwtich, which pairs a SwitchType enum with a
 * bool. STC_FunctionSwitch_MSG carries a list of them, and STC_FunctionSwitch_One_MSG carries at
 * most one as a nullable submessage. The two CTS_ classes each carry a single int or SwitchType.
 * Every class writes non-default fields in field-number order, sizes them to match, and merges
 * tags from input until it ends. The enum is written as the varint of its underlying int.
 */
namespace PFunctionSwitch {
  public sealed class FunctionSwtich : Google.Protobuf.IMessage {
    public const int TypeFieldNumber = 1;
    /// <summary>
    /// Starts as enum value 0, which WriteTo and CalculateSize treat as absent.
    /// </summary>
    private global::PFunctionSwitch.SwitchType type_ = 0;
    public global::PFunctionSwitch.SwitchType Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    public const int StatusFieldNumber = 2;
    private bool status_;
    public bool Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FunctionSwtich() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<FunctionSwtich> Parser { get { return _parser; } }

    private static readonly Google.Protobuf.MessageParser<FunctionSwtich> _parser = new Google.Protobuf.MessageParser<FunctionSwtich>(() => new FunctionSwtich());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (Type != 0) {
        output.WriteRawTag(8);
        // The enum is cast to int and written as a plain varint.
        output.WriteEnum((int) Type);
      }
      if (Status != false) {
        output.WriteRawTag(16);
        output.WriteBool(Status);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Type != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) Type);
      }
      if (Status != false) {
        // A true bool costs the tag byte plus a one-byte varint.
        size += 1 + 1;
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
            // Sets the field directly instead of going through the setter. The cast accepts any
            // int, so after parsing Type can hold a number that SwitchType does not name.
            type_ = (global::PFunctionSwitch.SwitchType) input.ReadEnum();
            break;
          }
          case 16: {
            Status = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  public sealed class CTS_FunctionSwitch_MSG : Google.Protobuf.IMessage {
    public const int NullIdFieldNumber = 1;
    private int NullId_;
    public int NullId {
      get { return NullId_; }
      set {
        NullId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CTS_FunctionSwitch_MSG() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<CTS_FunctionSwitch_MSG> Parser { get { return _parser; } }

    private static readonly Google.Protobuf.MessageParser<CTS_FunctionSwitch_MSG> _parser = new Google.Protobuf.MessageParser<CTS_FunctionSwitch_MSG>(() => new CTS_FunctionSwitch_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (NullId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(NullId);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (NullId != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(NullId);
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
            NullId = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  public sealed class STC_FunctionSwitch_MSG : Google.Protobuf.IMessage {
    public const int SwtichsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2. Each FunctionSwtich is written with a length prefix
    /// taken from its own CalculateSize.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<global::PFunctionSwitch.FunctionSwtich> _repeated_swtichs_codec
        = Google.Protobuf.FieldCodec.ForMessage(10, global::PFunctionSwitch.FunctionSwtich.Parser);
    private readonly Google.Protobuf.Collections.RepeatedField<global::PFunctionSwitch.FunctionSwtich> swtichs_ = new Google.Protobuf.Collections.RepeatedField<global::PFunctionSwitch.FunctionSwtich>();
    public Google.Protobuf.Collections.RepeatedField<global::PFunctionSwitch.FunctionSwtich> Swtichs {
      get { return swtichs_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public STC_FunctionSwitch_MSG() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<STC_FunctionSwitch_MSG> Parser { get { return _parser; } }

    private static readonly Google.Protobuf.MessageParser<STC_FunctionSwitch_MSG> _parser = new Google.Protobuf.MessageParser<STC_FunctionSwitch_MSG>(() => new STC_FunctionSwitch_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // With an empty list this message serializes to zero bytes.
      swtichs_.WriteTo(output, _repeated_swtichs_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += swtichs_.CalculateSize(_repeated_swtichs_codec);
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
          case 10: {
            // Appends entries without checking them. Two entries with the same Type both stay in
            // the list.
            swtichs_.AddEntriesFrom(input, _repeated_swtichs_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Carries one SwitchType at field 1. Enum value 0 gives an empty serialization.
  /// </summary>
  public sealed class CTS_FunctionSwitch_One_MSG : Google.Protobuf.IMessage {
    public const int TypeFieldNumber = 1;
    private global::PFunctionSwitch.SwitchType type_ = 0;
    public global::PFunctionSwitch.SwitchType Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CTS_FunctionSwitch_One_MSG() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<CTS_FunctionSwitch_One_MSG> Parser { get { return _parser; } }

    private static readonly Google.Protobuf.MessageParser<CTS_FunctionSwitch_One_MSG> _parser = new Google.Protobuf.MessageParser<CTS_FunctionSwitch_One_MSG>(() => new CTS_FunctionSwitch_One_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (Type != 0) {
        output.WriteRawTag(8);
        output.WriteEnum((int) Type);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Type != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) Type);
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
            // Any int read here is cast into SwitchType, including values the enum does not
            // define.
            type_ = (global::PFunctionSwitch.SwitchType) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  public sealed class STC_FunctionSwitch_One_MSG : Google.Protobuf.IMessage {
    public const int SwitchFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent, and the setter accepts null.
    /// </summary>
    private global::PFunctionSwitch.FunctionSwtich switch_;
    public global::PFunctionSwitch.FunctionSwtich Switch {
      get { return switch_; }
      set {
        switch_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public STC_FunctionSwitch_One_MSG() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<STC_FunctionSwitch_One_MSG> Parser { get { return _parser; } }

    private static readonly Google.Protobuf.MessageParser<STC_FunctionSwitch_One_MSG> _parser = new Google.Protobuf.MessageParser<STC_FunctionSwitch_One_MSG>(() => new STC_FunctionSwitch_One_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // Presence depends only on null. A non-null switch with all default values is still written,
      // as tag 10 followed by length 0.
      if (switch_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Switch);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (switch_ != null) {
        // Adds the tag byte to the nested size, which covers the length prefix and the body. A
        // switch with all default values counts 2 bytes.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Switch);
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
          case 10: {
            // A new object is created only when none exists. Otherwise ReadMessage merges into the
            // existing instance, which may be one the caller assigned, so earlier field values
            // survive unless the input overwrites them.
            if (switch_ == null) {
              switch_ = new global::PFunctionSwitch.FunctionSwtich();
            }
            input.ReadMessage(switch_);
            break;
          }
        }
      }
    }

  }

}
