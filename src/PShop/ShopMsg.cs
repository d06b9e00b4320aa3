/*
 * Encodes and decodes a set of protobuf messages: a shop-panel message with scalar fields and
 * three repeated lists, the LimitObj entry it nests, and four smaller messages built from ints,
 * longs and a list of PDef.DItem. Each class follows one pattern: CalculateSize returns the exact
 * encoded length, WriteTo emits fields in ascending field number and skips scalars equal to zero,
 * and MergeFrom reads tags until the input ends, routing known tags to fields and skipping the
 * rest. Each static Parser builds an empty instance and fills it through MergeFrom. WriteTo,
 * CalculateSize and MergeFrom must be changed together, because a field missing from one of them
 * breaks length prefixes or round trips.
 */
using Google.Protobuf;
using UnityEngine;
using PDef;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;

namespace PShop
{
	/// <summary>
	/// 打开商店界面
	/// </summary>
    public sealed partial class STC_OpenShopPanel_MSG : pb::IMessage {
        /// <summary>
        /// Field number for the "result" field.
        /// </summary>
        public const int ResultFieldNumber = 1;
        /// <summary>
        /// Proto3-style scalar: a value of 0 is never written, so a receiver cannot tell a sent 0
        /// from an absent field.
        /// </summary>
        private int result_;

        /// <summary>
        /// Field number for the "chuXuGuanIndex" field.
        /// </summary>
        public const int ChuXuGuanIndexFieldNumber = 2;
        private int chuXuGuanIndex_;

        /// <summary>
        /// Field number for the "timestamp" field.
        /// </summary>
        public const int TimestampFieldNumber = 3;
        private long timestamp_;

        /// <summary>
        /// Field number for the "Star" field.
        /// </summary>
        public const int StarFieldNumber = 4;
        private int star_;

        /// <summary>
        /// Field number for the "firstPayIds" field.
        /// </summary>
        public const int FirstPayIdsFieldNumber = 5;
        /// <summary>
        /// The tag is (5 &lt;&lt; 3) | 2, which is length-delimited, so the list is written packed:
        /// one tag, a byte length, then the varints back to back.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_firstPayIds_codec
            = pb::FieldCodec.ForInt32(42);
        /// <summary>
        /// Readonly and created at declaration, so FirstPayIds is never null and has no setter;
        /// callers add to or clear this same list.
        /// </summary>
        private readonly pbc::RepeatedField<int> firstPayIds_ = new pbc::RepeatedField<int>();

        /// <summary>
        /// Field number for the "Limit" field.
        /// </summary>
        public const int LimitFieldNumber = 6;
        /// <summary>
        /// The tag is (6 &lt;&lt; 3) | 2. Each LimitObj is written as its own tag followed by a
        /// length-prefixed body, and LimitObj.Parser reads each one back.
        /// </summary>
        private static readonly pb::FieldCodec<global::PShop.LimitObj> _repeated_limit_codec
            = pb::FieldCodec.ForMessage(50, global::PShop.LimitObj.Parser);
        private readonly pbc::RepeatedField<global::PShop.LimitObj> limit_ = new pbc::RepeatedField<global::PShop.LimitObj>();

        /// <summary>
        /// Field number for the "FirstYueka" field.
        /// </summary>
        public const int FirstYuekaFieldNumber = 7;
        private int firstYueka_;

        /// <summary>
        /// Field number for the "ShopObj" field.
        /// </summary>
        public const int ShopObjFieldNumber = 8;
        /// <summary>
        /// The tag is (8 &lt;&lt; 3) | 2 and must equal the case label used for this field in
        /// MergeFrom, otherwise written entries would be skipped on read.
        /// </summary>
        private static readonly pb::FieldCodec<global::PShop.ShopObj> _repeated_shopObj_codec
            = pb::FieldCodec.ForMessage(66, global::PShop.ShopObj.Parser);
        private readonly pbc::RepeatedField<global::PShop.ShopObj> shopObj_ = new pbc::RepeatedField<global::PShop.ShopObj>();

        /// <summary>
        /// All scalars start at 0 and the three lists start empty, which is also the state a parse
        /// begins from.
        /// </summary>
        public STC_OpenShopPanel_MSG() {
        }

        /// <summary>
        /// One shared parser; its factory creates a fresh instance for each parse before MergeFrom
        /// runs, so parses never share state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<STC_OpenShopPanel_MSG> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int Result {
            get { return result_; }
            set {
                result_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ChuXuGuanIndex {
            get { return chuXuGuanIndex_; }
            set {
                chuXuGuanIndex_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public long Timestamp {
            get { return timestamp_; }
            set {
                timestamp_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int Star {
            get { return star_; }
            set {
                star_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pbc::RepeatedField<int> FirstPayIds {
            get { return firstPayIds_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pbc::RepeatedField<global::PShop.LimitObj> Limit {
            get { return limit_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int FirstYueka {
            get { return firstYueka_; }
            set {
                firstYueka_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pbc::RepeatedField<global::PShop.ShopObj> ShopObj {
            get { return shopObj_; }
        }

        /// <summary>
        /// Each raw tag is (field number &lt;&lt; 3) | wire type, for example 8 = field 1 as a
        /// varint. With field numbers up to 15 every tag fits in one byte.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
            // A zero scalar is left out entirely; a message with all scalars 0 and empty lists
            // encodes to zero bytes.
            if (Result != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Result);
            }
            if (ChuXuGuanIndex != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(ChuXuGuanIndex);
            }
            if (Timestamp != 0L) {
                output.WriteRawTag(24);
                output.WriteInt64(Timestamp);
            }
            if (Star != 0) {
                output.WriteRawTag(32);
                output.WriteInt32(Star);
            }
            // An empty list writes nothing. For example, [1, 300] writes tag 42, length 3, then 1
            // (one byte) and 300 (two bytes).
            firstPayIds_.WriteTo(output, _repeated_firstPayIds_codec);
            limit_.WriteTo(output, _repeated_limit_codec);
            if (FirstYueka != 0) {
                output.WriteRawTag(56);
                output.WriteInt32(FirstYueka);
            }
            // Each ShopObj is written with its own tag 66 and length prefix, after field 7 to keep
            // ascending order.
            shopObj_.WriteTo(output, _repeated_shopObj_codec);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
            int size = 0;
            if (Result != 0) {
                // The 1 counts the one-byte tag. Result = 5 costs 2 bytes. A negative int32 is
                // sign-extended to a 10-byte varint, so Result = -1 costs 11.
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Result);
            }
            if (ChuXuGuanIndex != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(ChuXuGuanIndex);
            }
            if (Timestamp != 0L) {
                // ComputeInt64Size returns 1 to 10 bytes depending on magnitude; for example
                // Timestamp = 1 adds 2 bytes in total.
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(Timestamp);
            }
            if (Star != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Star);
            }
            // For a packed list this counts the tag, the length varint and the data: [1, 300]
            // gives 1 + 1 + 3 = 5 bytes.
            size += firstPayIds_.CalculateSize(_repeated_firstPayIds_codec);
            size += limit_.CalculateSize(_repeated_limit_codec);
            if (FirstYueka != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(FirstYueka);
            }
            size += shopObj_.CalculateSize(_repeated_shopObj_codec);
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 at the end of the input, or at the end of an embedded message's
            // length, which ends the loop. Fields not present keep whatever the instance already
            // held.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        // Unrecognised tags are skipped, including a known field number that
                        // arrives with an unexpected wire type. Skipped data is not kept and will
                        // not be written back by WriteTo.
                        input.SkipLastField();
                        break;
                    case 8: {
                        Result = input.ReadInt32();
                        break;
                    }
                    case 16: {
                        ChuXuGuanIndex = input.ReadInt32();
                        break;
                    }
                    case 24: {
                        Timestamp = input.ReadInt64();
                        break;
                    }
                    case 32: {
                        Star = input.ReadInt32();
                        break;
                    }
                    // Both the packed form (42) and the one-value-per-tag form (40) are accepted;
                    // AddEntriesFrom picks the reading style from the tag. WriteTo itself always
                    // emits the packed form.
                    case 42:
                    case 40: {
                        firstPayIds_.AddEntriesFrom(input, _repeated_firstPayIds_codec);
                        break;
                    }
                    // Each occurrence of tag 50 holds exactly one LimitObj, which is parsed and
                    // appended in arrival order.
                    case 50: {
                        limit_.AddEntriesFrom(input, _repeated_limit_codec);
                        break;
                    }
                    case 56: {
                        FirstYueka = input.ReadInt32();
                        break;
                    }
                    // Each occurrence of tag 66 holds one ShopObj, appended in arrival order.
                    case 66: {
                        shopObj_.AddEntriesFrom(input, _repeated_shopObj_codec);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Declared after the codecs. The Parser getter reads it only after static initialisation
        /// has finished.
        /// </summary>
        private static readonly pb::MessageParser<STC_OpenShopPanel_MSG> _parser = new pb::MessageParser<STC_OpenShopPanel_MSG>(() => new STC_OpenShopPanel_MSG());
    }

    public sealed partial class LimitObj : pb::IMessage {
        /// <summary>
        /// Field number for the "ShopId" field.
        /// </summary>
        public const int ShopIdFieldNumber = 1;
        /// <summary>
        /// Both LimitObj fields are 0 by default and left off the wire when 0.
        /// </summary>
        private int shopId_;

        /// <summary>
        /// Field number for the "Times" field.
        /// </summary>
        public const int TimesFieldNumber = 2;
        private int times_;

        public LimitObj() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<LimitObj> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ShopId {
            get { return shopId_; }
            set {
                shopId_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int Times {
            get { return times_; }
            set {
                times_ = value;
            }
        }

        /// <summary>
        /// Example: ShopId 7 and Times 2 give 2 + 2 = 4 bytes. Nested in the shop-panel message,
        /// that entry costs tag 50 plus a length byte of 4 plus those 4 bytes, 6 bytes in total.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
            if (ShopId != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(ShopId);
            }
            if (Times != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(Times);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
            int size = 0;
            if (ShopId != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(ShopId);
            }
            if (Times != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Times);
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                        ShopId = input.ReadInt32();
                        break;
                    }
                    case 16: {
                        Times = input.ReadInt32();
                        break;
                    }
                }
            }
        }

        private static readonly pb::MessageParser<LimitObj> _parser = new pb::MessageParser<LimitObj>(() => new LimitObj());
    }

    public sealed partial class CTS_YUEKA_GET_INFO_MSG : pb::IMessage {
        /// <summary>
        /// Field number for the "noUse" field.
        /// </summary>
        public const int NoUseFieldNumber = 1;
        /// <summary>
        /// Written only when non-zero. With the default 0 the whole message encodes to zero bytes,
        /// which still parses back into a valid empty instance.
        /// </summary>
        private int noUse_;

        public CTS_YUEKA_GET_INFO_MSG() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<CTS_YUEKA_GET_INFO_MSG> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int NoUse {
            get { return noUse_; }
            set {
                noUse_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
            // The message's only field; when it is 0 nothing is written at all.
            if (NoUse != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(NoUse);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
            // Returns 0 for the default instance, or 1 plus the varint size of NoUse otherwise.
            int size = 0;
            if (NoUse != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(NoUse);
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // An empty input ends the loop immediately and leaves NoUse at 0.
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

        private static readonly pb::MessageParser<CTS_YUEKA_GET_INFO_MSG> _parser = new pb::MessageParser<CTS_YUEKA_GET_INFO_MSG>(() => new CTS_YUEKA_GET_INFO_MSG());
    }

    public sealed partial class STC_YUEKA_GET_INFO_MSG : pb::IMessage {
        /// <summary>
        /// Field number for the "result" field.
        /// </summary>
        public const int ResultFieldNumber = 1;
        private int result_;

        /// <summary>
        /// Field number for the "lastGetTime" field.
        /// </summary>
        public const int LastGetTimeFieldNumber = 2;
        /// <summary>
        /// Both 64-bit fields are written as plain varints and omitted when 0; the code attaches no
        /// unit or range to them.
        /// </summary>
        private long lastGetTime_;

        /// <summary>
        /// Field number for the "yueKaEndTime" field.
        /// </summary>
        public const int YueKaEndTimeFieldNumber = 3;
        private long yueKaEndTime_;

        public STC_YUEKA_GET_INFO_MSG() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<STC_YUEKA_GET_INFO_MSG> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int Result {
            get { return result_; }
            set {
                result_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public long LastGetTime {
            get { return lastGetTime_; }
            set {
                lastGetTime_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public long YueKaEndTime {
            get { return yueKaEndTime_; }
            set {
                yueKaEndTime_ = value;
            }
        }

        /// <summary>
        /// Example: Result 0 and LastGetTime 1 write only tag 16 followed by 1, which is 2 bytes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
            if (Result != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Result);
            }
            if (LastGetTime != 0L) {
                output.WriteRawTag(16);
                output.WriteInt64(LastGetTime);
            }
            if (YueKaEndTime != 0L) {
                output.WriteRawTag(24);
                output.WriteInt64(YueKaEndTime);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
            int size = 0;
            if (Result != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Result);
            }
            if (LastGetTime != 0L) {
                // The tag byte plus the varint size, which for a long can reach 10 bytes for large
                // or negative values.
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastGetTime);
            }
            if (YueKaEndTime != 0L) {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(YueKaEndTime);
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // Tags 8, 16 and 24 are fields 1 to 3 as varints; anything else is skipped.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                        Result = input.ReadInt32();
                        break;
                    }
                    case 16: {
                        LastGetTime = input.ReadInt64();
                        break;
                    }
                    case 24: {
                        YueKaEndTime = input.ReadInt64();
                        break;
                    }
                }
            }
        }

        private static readonly pb::MessageParser<STC_YUEKA_GET_INFO_MSG> _parser = new pb::MessageParser<STC_YUEKA_GET_INFO_MSG>(() => new STC_YUEKA_GET_INFO_MSG());
    }

    public sealed partial class CTS_YUEKA_GET_MSG : pb::IMessage {
        /// <summary>
        /// Field number for the "noUse" field.
        /// </summary>
        public const int NoUseFieldNumber = 1;
        /// <summary>
        /// Same one-field layout as CTS_YUEKA_GET_INFO_MSG; the two differ only in type, so the
        /// receiver has to know which type it is parsing.
        /// </summary>
        private int noUse_;

        public CTS_YUEKA_GET_MSG() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<CTS_YUEKA_GET_MSG> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int NoUse {
            get { return noUse_; }
            set {
                noUse_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
            // Skipped when 0, so the default instance encodes to zero bytes.
            if (NoUse != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(NoUse);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
            int size = 0;
            if (NoUse != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(NoUse);
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // A stream holding only unknown tags still parses, leaving NoUse at 0.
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

        private static readonly pb::MessageParser<CTS_YUEKA_GET_MSG> _parser = new pb::MessageParser<CTS_YUEKA_GET_MSG>(() => new CTS_YUEKA_GET_MSG());
    }

    public sealed partial class STC_YUEKA_GET_MSG : pb::IMessage {
        /// <summary>
        /// Field number for the "result" field.
        /// </summary>
        public const int ResultFieldNumber = 1;
        private int result_;

        /// <summary>
        /// Field number for the "lastGetTime" field.
        /// </summary>
        public const int LastGetTimeFieldNumber = 2;
        private long lastGetTime_;

        /// <summary>
        /// Field number for the "award" field.
        /// </summary>
        public const int AwardFieldNumber = 3;
        /// <summary>
        /// The tag is (3 &lt;&lt; 3) | 2 and must match case 26 in MergeFrom; each DItem is
        /// length-prefixed and read with DItem.Parser.
        /// </summary>
        private static readonly pb::FieldCodec<global::PDef.DItem> _repeated_award_codec
            = pb::FieldCodec.ForMessage(26, global::PDef.DItem.Parser);
        /// <summary>
        /// Never null and has no setter; award items are added to this same list.
        /// </summary>
        private readonly pbc::RepeatedField<global::PDef.DItem> award_ = new pbc::RepeatedField<global::PDef.DItem>();

        public STC_YUEKA_GET_MSG() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<STC_YUEKA_GET_MSG> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int Result {
            get { return result_; }
            set {
                result_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public long LastGetTime {
            get { return lastGetTime_; }
            set {
                lastGetTime_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pbc::RepeatedField<global::PDef.DItem> Award {
            get { return award_; }
        }

        /// <summary>
        /// The scalars come first, then every award item in list order; an empty Award adds
        /// nothing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
            if (Result != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Result);
            }
            if (LastGetTime != 0L) {
                output.WriteRawTag(16);
                output.WriteInt64(LastGetTime);
            }
            award_.WriteTo(output, _repeated_award_codec);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
            int size = 0;
            if (Result != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Result);
            }
            if (LastGetTime != 0L) {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastGetTime);
            }
            // Adds, for each DItem, its tag byte, length varint and encoded size; an empty list
            // adds 0.
            size += award_.CalculateSize(_repeated_award_codec);
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
            // Parsing appends awards, so reusing an instance across parses accumulates items from
            // earlier messages.
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                        Result = input.ReadInt32();
                        break;
                    }
                    case 16: {
                        LastGetTime = input.ReadInt64();
                        break;
                    }
                    // Each tag 26 carries one DItem, appended in arrival order.
                    case 26: {
                        award_.AddEntriesFrom(input, _repeated_award_codec);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Created once per type and reused for every parse of STC_YUEKA_GET_MSG.
        /// </summary>
        private static readonly pb::MessageParser<STC_YUEKA_GET_MSG> _parser = new pb::MessageParser<STC_YUEKA_GET_MSG>(() => new STC_YUEKA_GET_MSG());
    }

}
