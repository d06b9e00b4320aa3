/*
 * Defines protobuf message classes for stored data. DBOnlineItemInfo and DBWeaponLevelInfo hold
 * only scalar fields, and DBAllInfo gathers eight repeated lists of records, two of which use
 * those classes. Each class writes itself through WriteTo, reports its encoded length through
 * CalculateSize, and fills itself through MergeFrom, with a static Parser supplying a fresh
 * instance for each parse. The three methods must agree on tags and skip conditions, because the
 * library sizes output buffers from CalculateSize before calling WriteTo. DBAllInfo hands each
 * list element to that element's own methods through a per-list FieldCodec, so nested records
 * travel as length-delimited submessages.
 */
namespace PDB {

  /// <summary>
  /// 在线道具信息
  /// </summary>
  public sealed class DBOnlineItemInfo : Google.Protobuf.IMessage {
    /// <summary>
    /// Shared parser whose factory creates an empty DBOnlineItemInfo that MergeFrom then fills, so
    /// each ParseFrom call yields a new instance instead of reusing one.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<DBOnlineItemInfo> _parser = new Google.Protobuf.MessageParser<DBOnlineItemInfo>(() => new DBOnlineItemInfo());

    /// <summary>see <see cref="EventCode"/></summary>
    public const int EventCodeFieldNumber = 1;
    /// <summary>
    /// Backing fields start at proto3 defaults (0, false or an empty string), and WriteTo omits any
    /// field still at its default, so a reader cannot tell an unset field from one explicitly set
    /// to zero or false.
    /// </summary>
    private int eventCode_;


    /// <summary>see <see cref="EventParam"/></summary>
    public const int EventParamFieldNumber = 2;
    /// <summary>
    /// Starts as an empty string rather than null because WriteTo and CalculateSize read
    /// EventParam.Length with no null check, and the setter keeps null from ever being stored.
    /// </summary>
    private string eventParam_ = string.Empty;


    /// <summary>see <see cref="Action"/></summary>
    public const int ActionFieldNumber = 3;
    private int action_;

    /// <summary>see <see cref="DelayTimes"/></summary>
    public const int DelayTimesFieldNumber = 4;
    private int delayTimes_;

    /// <summary>see <see cref="EndTime"/></summary>
    public const int EndTimeFieldNumber = 5;
    private int endTime_;

    /// <summary>see <see cref="IsTodayStmap"/></summary>
    public const int IsTodayStmapFieldNumber = 6;
    private bool isTodayStmap_;

    /// <summary>see <see cref="IsPause"/></summary>
    public const int IsPauseFieldNumber = 7;
    private bool isPause_;

    /// <summary>see <see cref="IsDirty"/></summary>
    public const int IsDirtyFieldNumber = 8;
    private bool isDirty_;

    /// <summary>constructor</summary>
    public DBOnlineItemInfo() {
    }

    /// <summary>parser</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<DBOnlineItemInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int EventCode {
      get { return eventCode_; }
      set {
        eventCode_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string EventParam {
      get { return eventParam_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps the Length checks in
        // WriteTo and CalculateSize valid; an empty string is accepted and simply not serialized.
        eventParam_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Action {
      get { return action_; }
      set {
        action_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DelayTimes {
      get { return delayTimes_; }
      set {
        delayTimes_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int EndTime {
      get { return endTime_; }
      set {
        endTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsTodayStmap {
      get { return isTodayStmap_; }
      set {
        isTodayStmap_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsPause {
      get { return isPause_; }
      set {
        isPause_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsDirty {
      get { return isDirty_; }
      set {
        isDirty_ = value;
      }
    }

    /// <summary>Serializes the message to the specified CodedOutputStream.</summary>
    /// <param name="output">Coded output stream to write the message to.</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // Each raw tag is the field number shifted left three bits, ORed with the wire type. For
      // example, 8 is field 1 as a varint (1<<3|0), 18 is field 2 as length-delimited (2<<3|2),
      // and 64 is field 8 as a varint. Fields go out in ascending number order, and only when they
      // are non-default.
      if (EventCode != 0) {
        output.WriteRawTag(8);
        // A negative EventCode is written as a sign-extended 64-bit varint, so it takes ten bytes
        // after the tag.
        output.WriteInt32(EventCode);
      }
      if (EventParam.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(EventParam);
      }
      if (Action != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Action);
      }
      if (DelayTimes != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(DelayTimes);
      }
      if (EndTime != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(EndTime);
      }
      if (IsTodayStmap != false) {
        output.WriteRawTag(48);
        output.WriteBool(IsTodayStmap);
      }
      if (IsPause != false) {
        output.WriteRawTag(56);
        output.WriteBool(IsPause);
      }
      if (IsDirty != false) {
        output.WriteRawTag(64);
        output.WriteBool(IsDirty);
      }
    }

    /// <summary>Calculates the size of this message for Protocol Buffers</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must return exactly the byte count WriteTo produces, using the same skip conditions field
      // by field. Every tag here fits in one byte because all field numbers are below 16, which is
      // the leading 1. For example, an EventCode of 300 adds 1 + 2 = 3 bytes, and an EventCode of
      // 0 adds nothing.
      int r = 0;
      if (EventCode != 0) {
        r += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(EventCode);
      }
      if (EventParam.Length != 0) {
        // ComputeStringSize counts the UTF-8 byte length plus its varint length prefix, so a
        // three-character ASCII string adds 1 + 1 + 3 = 5 bytes.
        r += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(EventParam);
      }
      if (Action != 0) {
        r += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Action);
      }
      if (DelayTimes != 0) {
        r += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(DelayTimes);
      }
      if (EndTime != 0) {
        r += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(EndTime);
      }
      if (IsTodayStmap != false) {
        // A bool is one varint byte, so each true flag costs its one-byte tag plus one; false
        // flags add nothing.
        r += 1 + 1;
      }
      if (IsPause != false) {
        r += 1 + 1;
      }
      if (IsDirty != false) {
        r += 1 + 1;
      }
      return r;
    }

    /// <summary>Merges the given message into this one</summary>
    /// <param name="input">The CodedInputStream containing the serialized message</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. If a field appears more
      // than once, the last value read wins. Because default values are never written, merging
      // data into an existing instance cannot reset a non-zero field back to zero.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are skipped rather than rejected, so extra fields do not stop the
            // parse. This includes a known field number arriving with a different wire type,
            // because the tag then differs from every case label.
            input.SkipLastField();
            break;
          case 8: {
            EventCode = input.ReadInt32();
            break;
          }
          case 18: {
            EventParam = input.ReadString();
            break;
          }
          case 24: {
            Action = input.ReadInt32();
            break;
          }
          case 32: {
            DelayTimes = input.ReadInt32();
            break;
          }
          case 40: {
            EndTime = input.ReadInt32();
            break;
          }
          case 48: {
            IsTodayStmap = input.ReadBool();
            break;
          }
          case 56: {
            IsPause = input.ReadBool();
            break;
          }
          case 64: {
            IsDirty = input.ReadBool();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Two-field record: Id is field 1 and State is field 2, both int32 varints. DBAllInfo carries
  /// instances of it in WeaponLevelInfos under tag 66.
  /// </summary>
  public sealed class DBWeaponLevelInfo : Google.Protobuf.IMessage {
    private static readonly Google.Protobuf.MessageParser<DBWeaponLevelInfo> _parser = new Google.Protobuf.MessageParser<DBWeaponLevelInfo>(() => new DBWeaponLevelInfo());

    /// <summary>see <see cref="Id"/></summary>
    public const int IdFieldNumber = 1;
    private int id_;

    /// <summary>see <see cref="State"/></summary>
    public const int StateFieldNumber = 2;
    private int state_;

    /// <summary>constructor</summary>
    public DBWeaponLevelInfo() {
    }

    /// <summary>parser</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<DBWeaponLevelInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int State {
      get { return state_; }
      set {
        state_ = value;
      }
    }

    /// <summary>Serializes the message to the specified CodedOutputStream.</summary>
    /// <param name="output">Coded output stream to write the message to.</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (State != 0) {
        // 16 is field 2 as a varint (2<<3|0); because zero values of Id and State are not written,
        // an instance with both at zero encodes to zero bytes.
        output.WriteRawTag(16);
        output.WriteInt32(State);
      }
    }

    /// <summary>Calculates the size of this message for Protocol Buffers</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int r = 0;
      if (Id != 0) {
        r += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Id);
      }
      if (State != 0) {
        r += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(State);
      }
      return r;
    }

    /// <summary>Merges the given message into this one</summary>
    /// <param name="input">The CodedInputStream containing the serialized message</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      // Follows the same loop as DBOnlineItemInfo.MergeFrom: it reads tags until 0, assigns Id or
      // State (last value wins) and skips everything else.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 16: {
            State = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 全部 存储信息
  /// </summary>
  public sealed class DBAllInfo : Google.Protobuf.IMessage {
    private static readonly Google.Protobuf.MessageParser<DBAllInfo> _parser = new Google.Protobuf.MessageParser<DBAllInfo>(() => new DBAllInfo());
    /// <summary>
    /// The lists are readonly and created once, so callers change their contents through the
    /// getters but can never replace a list; parsing appends into these same instances.
    /// </summary>
    private readonly Google.Protobuf.Collections.RepeatedField<global::PDB.DBGeneralItemInfo> generalBagInfos_ = new Google.Protobuf.Collections.RepeatedField<global::PDB.DBGeneralItemInfo>();
    private readonly Google.Protobuf.Collections.RepeatedField<global::PDB.DBStringItemInfo> strBagInfos_ = new Google.Protobuf.Collections.RepeatedField<global::PDB.DBStringItemInfo>();
    private readonly Google.Protobuf.Collections.RepeatedField<global::PDB.DBDailyTaskInfo> taskInfos_ = new Google.Protobuf.Collections.RepeatedField<global::PDB.DBDailyTaskInfo>();
    private readonly Google.Protobuf.Collections.RepeatedField<global::PDB.DBGiftCdItemInfo> giftCDInfos_ = new Google.Protobuf.Collections.RepeatedField<global::PDB.DBGiftCdItemInfo>();
    private readonly Google.Protobuf.Collections.RepeatedField<global::PDB.DBGiftStoreItemInfo> giftStoreInfos_ = new Google.Protobuf.Collections.RepeatedField<global::PDB.DBGiftStoreItemInfo>();
    private readonly Google.Protobuf.Collections.RepeatedField<global::PDB.DBGridNodeInfo> gridNodeInfos_ = new Google.Protobuf.Collections.RepeatedField<global::PDB.DBGridNodeInfo>();
    private readonly Google.Protobuf.Collections.RepeatedField<global::PDB.DBOnlineItemInfo> onlineItemInfos_ = new Google.Protobuf.Collections.RepeatedField<global::PDB.DBOnlineItemInfo>();
    private readonly Google.Protobuf.Collections.RepeatedField<global::PDB.DBWeaponLevelInfo> weaponLevelInfos_ = new Google.Protobuf.Collections.RepeatedField<global::PDB.DBWeaponLevelInfo>();
    /// <summary>
    /// Each codec pairs a wire tag with the element type's parser. 10 is field 1 as
    /// length-delimited (1&lt;&lt;3|2), and each later list steps by 8 per field number, up to 66
    /// for field 8. The tag passed here must match the case label in MergeFrom and the field number
    /// constant below.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<global::PDB.DBGeneralItemInfo> _repeated_generalBagInfos_codec
        = Google.Protobuf.FieldCodec.ForMessage(10, global::PDB.DBGeneralItemInfo.Parser);
    private static readonly Google.Protobuf.FieldCodec<global::PDB.DBStringItemInfo> _repeated_strBagInfos_codec
        = Google.Protobuf.FieldCodec.ForMessage(18, global::PDB.DBStringItemInfo.Parser);
    private static readonly Google.Protobuf.FieldCodec<global::PDB.DBDailyTaskInfo> _repeated_taskInfos_codec
        = Google.Protobuf.FieldCodec.ForMessage(26, global::PDB.DBDailyTaskInfo.Parser);
    private static readonly Google.Protobuf.FieldCodec<global::PDB.DBGiftCdItemInfo> _repeated_giftCDInfos_codec
        = Google.Protobuf.FieldCodec.ForMessage(34, global::PDB.DBGiftCdItemInfo.Parser);
    private static readonly Google.Protobuf.FieldCodec<global::PDB.DBGiftStoreItemInfo> _repeated_giftStoreInfos_codec
        = Google.Protobuf.FieldCodec.ForMessage(42, global::PDB.DBGiftStoreItemInfo.Parser);
    private static readonly Google.Protobuf.FieldCodec<global::PDB.DBGridNodeInfo> _repeated_gridNodeInfos_codec
        = Google.Protobuf.FieldCodec.ForMessage(50, global::PDB.DBGridNodeInfo.Parser);
    private static readonly Google.Protobuf.FieldCodec<global::PDB.DBOnlineItemInfo> _repeated_onlineItemInfos_codec
        = Google.Protobuf.FieldCodec.ForMessage(58, global::PDB.DBOnlineItemInfo.Parser);
    private static readonly Google.Protobuf.FieldCodec<global::PDB.DBWeaponLevelInfo> _repeated_weaponLevelInfos_codec
        = Google.Protobuf.FieldCodec.ForMessage(66, global::PDB.DBWeaponLevelInfo.Parser);

    /// <summary>see <see cref="GeneralBagInfos"/></summary>
    public const int GeneralBagInfosFieldNumber = 1;
    /// <summary>see <see cref="StrBagInfos"/></summary>
    public const int StrBagInfosFieldNumber = 2;
    /// <summary>see <see cref="TaskInfos"/></summary>
    public const int TaskInfosFieldNumber = 3;
    /// <summary>see <see cref="GiftCDInfos"/></summary>
    public const int GiftCDInfosFieldNumber = 4;
    /// <summary>see <see cref="GiftStoreInfos"/></summary>
    public const int GiftStoreInfosFieldNumber = 5;

    /// <summary>see <see cref="GridNodeInfos"/></summary>
    public const int GridNodeInfosFieldNumber = 6;
    /// <summary>see <see cref="OnlineItemInfos"/></summary>
    public const int OnlineItemInfosFieldNumber = 7;
    /// <summary>see <see cref="WeaponLevelInfos"/></summary>
    public const int WeaponLevelInfosFieldNumber = 8;

    /// <summary>constructor</summary>
    public DBAllInfo() {
    }

    /// <summary>parser</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<DBAllInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Google.Protobuf.Collections.RepeatedField<global::PDB.DBGeneralItemInfo> GeneralBagInfos {
      get { return generalBagInfos_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Google.Protobuf.Collections.RepeatedField<global::PDB.DBStringItemInfo> StrBagInfos {
      get { return strBagInfos_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Google.Protobuf.Collections.RepeatedField<global::PDB.DBDailyTaskInfo> TaskInfos {
      get { return taskInfos_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Google.Protobuf.Collections.RepeatedField<global::PDB.DBGiftCdItemInfo> GiftCDInfos {
      get { return giftCDInfos_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Google.Protobuf.Collections.RepeatedField<global::PDB.DBGiftStoreItemInfo> GiftStoreInfos {
      get { return giftStoreInfos_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Google.Protobuf.Collections.RepeatedField<global::PDB.DBGridNodeInfo> GridNodeInfos {
      get { return gridNodeInfos_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Google.Protobuf.Collections.RepeatedField<global::PDB.DBOnlineItemInfo> OnlineItemInfos {
      get { return onlineItemInfos_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Google.Protobuf.Collections.RepeatedField<global::PDB.DBWeaponLevelInfo> WeaponLevelInfos {
      get { return weaponLevelInfos_; }
    }

    /// <summary>Serializes the message to the specified CodedOutputStream.</summary>
    /// <param name="output">Coded output stream to write the message to.</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // Each list writes, in list order, one tag plus a length-prefixed submessage per element,
      // and an empty list writes nothing; lists go out in field-number order.
      generalBagInfos_.WriteTo(output, _repeated_generalBagInfos_codec);
      strBagInfos_.WriteTo(output, _repeated_strBagInfos_codec);
      taskInfos_.WriteTo(output, _repeated_taskInfos_codec);
      giftCDInfos_.WriteTo(output, _repeated_giftCDInfos_codec);
      giftStoreInfos_.WriteTo(output, _repeated_giftStoreInfos_codec);
      gridNodeInfos_.WriteTo(output, _repeated_gridNodeInfos_codec);
      onlineItemInfos_.WriteTo(output, _repeated_onlineItemInfos_codec);
      weaponLevelInfos_.WriteTo(output, _repeated_weaponLevelInfos_codec);
    }

    /// <summary>Calculates the size of this message for Protocol Buffers</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int r = 0;
      // For each element, RepeatedField.CalculateSize adds the one-byte tag, the varint length
      // prefix and the element's own CalculateSize. For example, two elements of 4 bytes each add
      // 2 × (1 + 1 + 4) = 12.
      r += generalBagInfos_.CalculateSize(_repeated_generalBagInfos_codec);
      r += strBagInfos_.CalculateSize(_repeated_strBagInfos_codec);
      r += taskInfos_.CalculateSize(_repeated_taskInfos_codec);
      r += giftCDInfos_.CalculateSize(_repeated_giftCDInfos_codec);
      r += giftStoreInfos_.CalculateSize(_repeated_giftStoreInfos_codec);
      r += gridNodeInfos_.CalculateSize(_repeated_gridNodeInfos_codec);
      r += onlineItemInfos_.CalculateSize(_repeated_onlineItemInfos_codec);
      r += weaponLevelInfos_.CalculateSize(_repeated_weaponLevelInfos_codec);
      // DBAllInfo has no scalar fields, so an instance whose eight lists are all empty has size 0
      // and serializes to no bytes.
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
            input.SkipLastField();
            break;
          case 10:
            // AddEntriesFrom parses the element at this tag with the codec's parser and appends
            // it, along with any directly following entries that share the tag. Repeated
            // occurrences therefore build up in arrival order, and merging into a non-empty
            // instance appends to the existing entries instead of replacing them.
            generalBagInfos_.AddEntriesFrom(input, _repeated_generalBagInfos_codec);
            break;
          case 18:
            strBagInfos_.AddEntriesFrom(input, _repeated_strBagInfos_codec);
            break;
          case 26:
            taskInfos_.AddEntriesFrom(input, _repeated_taskInfos_codec);
            break;
          case 34:
            giftCDInfos_.AddEntriesFrom(input, _repeated_giftCDInfos_codec);
            break;
          case 42:
            giftStoreInfos_.AddEntriesFrom(input, _repeated_giftStoreInfos_codec);
            break;
          case 50:
            gridNodeInfos_.AddEntriesFrom(input, _repeated_gridNodeInfos_codec);
            break;
          case 58:
            // Elements here are parsed by DBOnlineItemInfo.Parser, so each one gets that class's
            // rules: defaults are omitted, and unknown fields inside the element are skipped.
            onlineItemInfos_.AddEntriesFrom(input, _repeated_onlineItemInfos_codec);
            break;
          case 66:
            weaponLevelInfos_.AddEntriesFrom(input, _repeated_weaponLevelInfos_codec);
            break;
        }
      }
    }
  }
}
