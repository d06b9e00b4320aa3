/*
 * Defines shop and purchase messages in protocol-buffer wire form, each class writing, sizing and
 * reading its own fields through the Google.Protobuf coded streams. CTS_ShopBuy_MSG and
 * CTS_OpenShopPanel_MSG are small requests built from scalar and string fields. STC_ShopBuy_MSG is
 * a twelve-field reply ending in a nested ShopObj, and STC_ChargeOrder_MSG holds a list of
 * OrderDetails, each of which nests a list of PDef.DItem and an optional ShopObj. In every class,
 * WriteTo and CalculateSize test the same fields in the same order, so a size computed beforehand
 * matches the bytes written. MergeFrom dispatches on the tag values those writers emit.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace PShop
{
    /// <summary>
    /// A request holding a shop id, a string and an int in fields 1 to 3. Fields left at zero or
    /// empty are not sent.
    /// </summary>
    public sealed class CTS_ShopBuy_MSG : IMessage
    {
        public const int ShopIdFieldNumber = 1;
        private int shopId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ShopId
        {
            get { return shopId_; }
            set
            {
                shopId_ = value;
            }
        }

        public const int UrlFieldNumber = 2;
        /// <summary>
        /// Starts as the empty string rather than null, so the Length checks in WriteTo and
        /// CalculateSize never meet null.
        /// </summary>
        private string url_ = string.Empty;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Url
        {
            get { return url_; }
            set
            {
                // Null is rejected here with an exception, which keeps the non-null rule that the
                // writers depend on. Assign string.Empty to clear the field.
                url_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int VersionFieldNumber = 3;
        private int version_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Version
        {
            get { return version_; }
            set
            {
                version_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(CodedOutputStream output)
        {
            if (ShopId != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(ShopId);
            }
            // An empty string is the proto3 default and is omitted, so sending an empty Url and
            // sending none decode identically.
            if (Url.Length != 0)
            {
                // Tag 18 is field 2 with wire type 2 (length-delimited): (2 << 3) | 2.
                output.WriteRawTag(18);
                output.WriteString(Url);
            }
            if (Version != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(Version);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize()
        {
            int size = 0;
            if (ShopId != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(ShopId);
            }
            if (Url.Length != 0)
            {
                // ComputeStringSize counts the UTF-8 byte length plus its varint length prefix,
                // not the character count. For example, a three-character ASCII string adds 1 + 1
                // + 3 = 5 here.
                size += 1 + CodedOutputStream.ComputeStringSize(Url);
            }
            if (Version != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(Version);
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Unrecognised fields are consumed and discarded, so the loop keeps going
                        // past them instead of failing.
                        input.SkipLastField();
                        break;
                    case 8:
                        {
                            ShopId = input.ReadInt32();
                            break;
                        }
                    case 18:
                        {
                            // The value goes through the setter, so decoded strings get the same
                            // non-null check. A later tag 18 overwrites an earlier one.
                            Url = input.ReadString();
                            break;
                        }
                    case 24:
                        {
                            Version = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// One shared parser serves all decodes, since each parse gets its own new instance from
        /// the factory.
        /// </summary>
        private static readonly MessageParser<CTS_ShopBuy_MSG> _parser = new MessageParser<CTS_ShopBuy_MSG>(() => new CTS_ShopBuy_MSG());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static MessageParser<CTS_ShopBuy_MSG> Parser { get { return _parser; } }
    }

    /// <summary>
    /// A purchase reply carrying, in fields 1 to 12, two ints, seven strings, another int, one more
    /// string and an optional nested ShopObj. The tags rise in the same order in all three methods.
    /// </summary>
    public sealed class STC_ShopBuy_MSG : IMessage
    {
        public const int ResultFieldNumber = 1;
        private int result_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Result
        {
            get { return result_; }
            set
            {
                result_ = value;
            }
        }

        public const int ShopIdFieldNumber = 2;
        private int shopId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ShopId
        {
            get { return shopId_; }
            set
            {
                shopId_ = value;
            }
        }

        public const int SignFieldNumber = 3;
        /// <summary>
        /// Every string field in this class starts empty and rejects null in its setter, matching
        /// the Length tests in the writers.
        /// </summary>
        private string sign_ = string.Empty;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Sign
        {
            get { return sign_; }
            set
            {
                sign_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int IpFieldNumber = 4;
        private string ip_ = string.Empty;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Ip
        {
            get { return ip_; }
            set
            {
                ip_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int ExtensionFieldNumber = 5;
        private string extension_ = string.Empty;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Extension
        {
            get { return extension_; }
            set
            {
                extension_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int AddressFieldNumber = 6;
        private string address_ = string.Empty;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Address
        {
            get { return address_; }
            set
            {
                address_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int ServerIdFieldNumber = 7;
        private string serverId_ = string.Empty;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string ServerId
        {
            get { return serverId_; }
            set
            {
                serverId_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int ServerNameFieldNumber = 8;
        private string serverName_ = string.Empty;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string ServerName
        {
            get { return serverName_; }
            set
            {
                serverName_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int CurrencyTypeFieldNumber = 9;
        private string currencyType_ = string.Empty;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string CurrencyType
        {
            get { return currencyType_; }
            set
            {
                currencyType_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int LevelFieldNumber = 10;
        private int level_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Level
        {
            get { return level_; }
            set
            {
                level_ = value;
            }
        }

        public const int NameFieldNumber = 11;
        private string name_ = string.Empty;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Name
        {
            get { return name_; }
            set
            {
                name_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int ShopObjFieldNumber = 12;
        /// <summary>
        /// Null means absent: the writers skip it, and MergeFrom creates it only when tag 98
        /// arrives, so readers must check for null before use.
        /// </summary>
        private ShopObj shopObj_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ShopObj ShopObj
        {
            get { return shopObj_; }
            set
            {
                // Unlike the string setters, this accepts null, which clears the nested message.
                shopObj_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(CodedOutputStream output)
        {
            if (Result != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(Result);
            }
            if (ShopId != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(ShopId);
            }
            if (Sign.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(Sign);
            }
            if (Ip.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(Ip);
            }
            if (Extension.Length != 0)
            {
                output.WriteRawTag(42);
                output.WriteString(Extension);
            }
            if (Address.Length != 0)
            {
                output.WriteRawTag(50);
                output.WriteString(Address);
            }
            if (ServerId.Length != 0)
            {
                output.WriteRawTag(58);
                output.WriteString(ServerId);
            }
            if (ServerName.Length != 0)
            {
                output.WriteRawTag(66);
                output.WriteString(ServerName);
            }
            if (CurrencyType.Length != 0)
            {
                output.WriteRawTag(74);
                output.WriteString(CurrencyType);
            }
            if (Level != 0)
            {
                // Tag 80 is field 10 as a varint (10 << 3). Fields 11 and 12 follow as 90 and 98,
                // length-delimited, and all of them still fit in one tag byte.
                output.WriteRawTag(80);
                output.WriteInt32(Level);
            }
            if (Name.Length != 0)
            {
                output.WriteRawTag(90);
                output.WriteString(Name);
            }
            // The test is on the backing field, so an empty but non-null ShopObj is still written,
            // as tag 98 followed by a zero length.
            if (shopObj_ != null)
            {
                output.WriteRawTag(98);
                output.WriteMessage(ShopObj);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize()
        {
            int size = 0;
            if (Result != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(Result);
            }
            if (ShopId != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(ShopId);
            }
            if (Sign.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Sign);
            }
            if (Ip.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Ip);
            }
            if (Extension.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Extension);
            }
            if (Address.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Address);
            }
            if (ServerId.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(ServerId);
            }
            if (ServerName.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(ServerName);
            }
            if (CurrencyType.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(CurrencyType);
            }
            if (Level != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(Level);
            }
            if (Name.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Name);
            }
            if (shopObj_ != null)
            {
                // ComputeMessageSize includes the nested length prefix, so adding 1 gives the full
                // cost of field 12. An empty ShopObj adds 2 bytes.
                size += 1 + CodedOutputStream.ComputeMessageSize(ShopObj);
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // Scalars and strings are assigned as they arrive, so with duplicate tags the last one
            // wins, while the nested ShopObj is merged.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 8:
                        {
                            Result = input.ReadInt32();
                            break;
                        }
                    case 16:
                        {
                            ShopId = input.ReadInt32();
                            break;
                        }
                    case 26:
                        {
                            Sign = input.ReadString();
                            break;
                        }
                    case 34:
                        {
                            Ip = input.ReadString();
                            break;
                        }
                    case 42:
                        {
                            Extension = input.ReadString();
                            break;
                        }
                    case 50:
                        {
                            Address = input.ReadString();
                            break;
                        }
                    case 58:
                        {
                            ServerId = input.ReadString();
                            break;
                        }
                    case 66:
                        {
                            ServerName = input.ReadString();
                            break;
                        }
                    case 74:
                        {
                            CurrencyType = input.ReadString();
                            break;
                        }
                    case 80:
                        {
                            Level = input.ReadInt32();
                            break;
                        }
                    case 90:
                        {
                            Name = input.ReadString();
                            break;
                        }
                    case 98:
                        {
                            // An existing ShopObj is reused, so a second field 12 merges into the
                            // first instead of replacing it, as protobuf does for singular message
                            // fields.
                            if (shopObj_ == null)
                            {
                                shopObj_ = new ShopObj();
                            }
                            // ReadMessage reads the length prefix and limits the nested parse to
                            // that many bytes before running ShopObj's own MergeFrom.
                            input.ReadMessage(shopObj_);
                            break;
                        }
                }
            }
        }

        private static readonly MessageParser<STC_ShopBuy_MSG> _parser = new MessageParser<STC_ShopBuy_MSG>(() => new STC_ShopBuy_MSG());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static MessageParser<STC_ShopBuy_MSG> Parser { get { return _parser; } }
    }

    /// <summary>
    /// Holds only a repeated OrderDetails list in field 1, so an empty list encodes to zero bytes.
    /// </summary>
    public sealed class STC_ChargeOrder_MSG : IMessage
    {
        public const int OrderDetailFieldNumber = 1;
        /// <summary>
        /// This list is readonly and never null, so callers fill OrderDetail in place rather than
        /// assigning a new list.
        /// </summary>
        private readonly RepeatedField<OrderDetails> orderDetail_ = new RepeatedField<OrderDetails>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RepeatedField<OrderDetails> OrderDetail
        {
            get { return orderDetail_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(CodedOutputStream output)
        {
            // Each entry is written as tag 10 plus a length-prefixed OrderDetails, so a list of
            // three produces three consecutive field-1 records.
            orderDetail_.WriteTo(output, _repeated_orderDetail_codec);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize()
        {
            int size = 0;
            // The codec's size adds one tag byte, a length prefix and the body for each entry,
            // matching exactly what WriteTo emits.
            size += orderDetail_.CalculateSize(_repeated_orderDetail_codec);
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 10:
                        {
                            // Appends one OrderDetails per tag 10 seen. Entries are never
                            // deduplicated, so the same order sent twice appears twice.
                            orderDetail_.AddEntriesFrom(input, _repeated_orderDetail_codec);
                            break;
                        }
                }
            }
        }

        private static readonly MessageParser<STC_ChargeOrder_MSG> _parser = new MessageParser<STC_ChargeOrder_MSG>(() => new STC_ChargeOrder_MSG());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static MessageParser<STC_ChargeOrder_MSG> Parser { get { return _parser; } }
        /// <summary>
        /// Tag 10 is field 1, length-delimited, and this one codec frames the elements on write,
        /// size and read.
        /// </summary>
        static readonly FieldCodec<OrderDetails> _repeated_orderDetail_codec
            = FieldCodec.ForMessage(10, OrderDetails.Parser);
    }

    /// <summary>
    /// One order record: a string id, a 64-bit time, a shop id, a repeated PDef.DItem list in field
    /// 4 and an optional ShopObj in field 5.
    /// </summary>
    public sealed class OrderDetails : IMessage
    {
        public const int OrderIdFieldNumber = 1;
        private string orderId_ = string.Empty;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string OrderId
        {
            get { return orderId_; }
            set
            {
                orderId_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int TimeFieldNumber = 2;
        /// <summary>
        /// Stored as a long and written with WriteInt64, so values beyond the int range round-trip;
        /// the zero tests in the writers use 0L to match.
        /// </summary>
        private long time_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long Time
        {
            get { return time_; }
            set
            {
                time_ = value;
            }
        }

        public const int ShopIdFieldNumber = 3;
        private int shopId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ShopId
        {
            get { return shopId_; }
            set
            {
                shopId_ = value;
            }
        }

        public const int AwardItemFieldNumber = 4;
        /// <summary>
        /// Readonly and never null, like the other repeated fields, so awards are added to this
        /// list rather than replacing it.
        /// </summary>
        private readonly RepeatedField<PDef.DItem> awardItem_ = new RepeatedField<PDef.DItem>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RepeatedField<PDef.DItem> AwardItem
        {
            get { return awardItem_; }
        }

        public const int ShopObjFieldNumber = 5;
        private ShopObj shopObj_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ShopObj ShopObj
        {
            get { return shopObj_; }
            set
            {
                shopObj_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(CodedOutputStream output)
        {
            if (OrderId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(OrderId);
            }
            if (Time != 0L)
            {
                output.WriteRawTag(16);
                output.WriteInt64(Time);
            }
            if (ShopId != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(ShopId);
            }
            // Written between fields 3 and 5 to keep ascending field order, and an empty list
            // contributes nothing.
            awardItem_.WriteTo(output, _repeated_awardItem_codec);
            if (shopObj_ != null)
            {
                output.WriteRawTag(42);
                output.WriteMessage(ShopObj);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize()
        {
            int size = 0;
            if (OrderId.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(OrderId);
            }
            if (Time != 0L)
            {
                // ComputeInt64Size returns the varint length: a Time of 1000 fits in 2 bytes, so
                // this adds 3, while a negative value costs 10 bytes plus the tag.
                size += 1 + CodedOutputStream.ComputeInt64Size(Time);
            }
            if (ShopId != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(ShopId);
            }
            size += awardItem_.CalculateSize(_repeated_awardItem_codec);
            if (shopObj_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(ShopObj);
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 10:
                        {
                            OrderId = input.ReadString();
                            break;
                        }
                    case 16:
                        {
                            Time = input.ReadInt64();
                            break;
                        }
                    case 24:
                        {
                            ShopId = input.ReadInt32();
                            break;
                        }
                    case 34:
                        {
                            // Tag 34 is field 4 with wire type 2, and each occurrence appends a
                            // single item.
                            awardItem_.AddEntriesFrom(input, _repeated_awardItem_codec);
                            break;
                        }
                    case 42:
                        {
                            // As in STC_ShopBuy_MSG, an existing ShopObj is merged into rather
                            // than replaced.
                            if (shopObj_ == null)
                            {
                                shopObj_ = new ShopObj();
                            }
                            input.ReadMessage(shopObj_);
                            break;
                        }
                }
            }
        }

        private static readonly MessageParser<OrderDetails> _parser = new MessageParser<OrderDetails>(() => new OrderDetails());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static MessageParser<OrderDetails> Parser { get { return _parser; } }
        static readonly FieldCodec<PDef.DItem> _repeated_awardItem_codec
            = FieldCodec.ForMessage(34, PDef.DItem.Parser);
    }

    /// <summary>
    /// A request with one int field. Because zero is omitted, leaving NotNull at 0 produces an
    /// empty message on the wire.
    /// </summary>
    public sealed class CTS_OpenShopPanel_MSG : IMessage
    {
        public const int NotNullFieldNumber = 1;
        private int notNull_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int NotNull
        {
            get { return notNull_; }
            set
            {
                notNull_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(CodedOutputStream output)
        {
            if (NotNull != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(NotNull);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize()
        {
            int size = 0;
            if (NotNull != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(NotNull);
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 8:
                        {
                            // Only tag 8 is kept, and anything else in the input is skipped, so
                            // parsing a larger message keeps just this field.
                            NotNull = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// The static parser returns a new instance for each decode, so separate parses never share
        /// state.
        /// </summary>
        private static readonly MessageParser<CTS_OpenShopPanel_MSG> _parser = new MessageParser<CTS_OpenShopPanel_MSG>(() => new CTS_OpenShopPanel_MSG());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static MessageParser<CTS_OpenShopPanel_MSG> Parser { get { return _parser; } }
    }
}
