/*
 * Response message combining ErrorCode, the enum Type, Money, a repeated int32 Params and four
 * int32 count values, at fields 1 to 8. Scalars and Type are written only when they differ from
 * their defaults, while Params goes through a packed codec and writes nothing when empty. WriteTo
 * emits fields in ascending number, with Params between Money and HongBaoTodayTotalCount, and
 * CalculateSize adds up the same parts. MergeFrom accepts fields in any order and appends Params
 * entries rather than replacing them.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.Diagnostics;

namespace PHongBao
{
    public sealed class STC_HongBao_Get_MSG : IMessage
    {
        public const int ErrorCodeFieldNumber = 1;
        private int errorCode_;

        public const int TypeFieldNumber = 2;
        /// <summary>
        /// NRedwithdraw is both the starting value and the value WriteTo omits. A decoded message
        /// with no field 2 therefore has Type == NRedwithdraw.
        /// </summary>
        private HongBaoType type_ = HongBaoType.NRedwithdraw;

        public const int MoneyFieldNumber = 3;
        private int money_;

        public const int ParamsFieldNumber = 4;
        /// <summary>
        /// The list is readonly with no setter, so callers modify it in place, and MergeFrom
        /// appends to it.
        /// </summary>
        private readonly RepeatedField<int> params_ = new RepeatedField<int>();

        public const int HongBaoTodayTotalCountFieldNumber = 5;
        private int hongBaoTodayTotalCount_;

        public const int HongBaoTodayLimitCountFieldNumber = 6;
        private int hongBaoTodayLimitCount_;

        public const int CunQianGuanTodayTotalCountFieldNumber = 7;
        private int cunQianGuanTodayTotalCount_;

        public const int CunQianGuanTodayLimitCountFieldNumber = 8;
        private int cunQianGuanTodayLimitCount_;

        /// <summary>
        /// Tag 34 = (4 &lt;&lt; 3) | 2, length-delimited, so Params is written packed as a single
        /// field 4 record.
        /// </summary>
        private static readonly FieldCodec<int> _repeated_params_codec = FieldCodec.ForInt32(34u);

        public STC_HongBao_Get_MSG()
        {
        }

        [DebuggerNonUserCode]
        public static MessageParser<STC_HongBao_Get_MSG> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public int ErrorCode
        {
            get { return errorCode_; }
            set { errorCode_ = value; }
        }

        [DebuggerNonUserCode]
        public HongBaoType Type
        {
            get { return type_; }
            set { type_ = value; }
        }

        [DebuggerNonUserCode]
        public int Money
        {
            get { return money_; }
            set { money_ = value; }
        }

        [DebuggerNonUserCode]
        public RepeatedField<int> Params
        {
            get { return params_; }
        }

        [DebuggerNonUserCode]
        public int HongBaoTodayTotalCount
        {
            get { return hongBaoTodayTotalCount_; }
            set { hongBaoTodayTotalCount_ = value; }
        }

        [DebuggerNonUserCode]
        public int HongBaoTodayLimitCount
        {
            get { return hongBaoTodayLimitCount_; }
            set { hongBaoTodayLimitCount_ = value; }
        }

        [DebuggerNonUserCode]
        public int CunQianGuanTodayTotalCount
        {
            get { return cunQianGuanTodayTotalCount_; }
            set { cunQianGuanTodayTotalCount_ = value; }
        }

        [DebuggerNonUserCode]
        public int CunQianGuanTodayLimitCount
        {
            get { return cunQianGuanTodayLimitCount_; }
            set { cunQianGuanTodayLimitCount_ = value; }
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            if (ErrorCode != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(ErrorCode);
            }
            // Type is written under tag 16 (field 2) as a varint of its integer value.
            if (Type != HongBaoType.NRedwithdraw)
            {
                output.WriteRawTag(16);
                output.WriteEnum((int)Type);
            }
            if (Money != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(Money);
            }
            // An empty Params writes no bytes. Otherwise it writes tag 34, the payload length,
            // then each value as a varint; for example, [5, 7] gives bytes 34, 2, 5, 7.
            params_.WriteTo(output, _repeated_params_codec);
            if (HongBaoTodayTotalCount != 0)
            {
                output.WriteRawTag(40);
                output.WriteInt32(HongBaoTodayTotalCount);
            }
            if (HongBaoTodayLimitCount != 0)
            {
                output.WriteRawTag(48);
                output.WriteInt32(HongBaoTodayLimitCount);
            }
            if (CunQianGuanTodayTotalCount != 0)
            {
                output.WriteRawTag(56);
                output.WriteInt32(CunQianGuanTodayTotalCount);
            }
            if (CunQianGuanTodayLimitCount != 0)
            {
                output.WriteRawTag(64);
                output.WriteInt32(CunQianGuanTodayLimitCount);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (ErrorCode != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(ErrorCode);
            }
            // This uses the same NRedwithdraw test as WriteTo, so an omitted Type adds nothing
            // here either.
            if (Type != HongBaoType.NRedwithdraw)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Type);
            }
            if (Money != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(Money);
            }
            // For a non-empty list this includes the tag and length prefix, and for an empty one
            // it is 0, matching what WriteTo produces.
            size += params_.CalculateSize(_repeated_params_codec);
            if (HongBaoTodayTotalCount != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(HongBaoTodayTotalCount);
            }
            if (HongBaoTodayLimitCount != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(HongBaoTodayLimitCount);
            }
            if (CunQianGuanTodayTotalCount != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(CunQianGuanTodayTotalCount);
            }
            if (CunQianGuanTodayLimitCount != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(CunQianGuanTodayLimitCount);
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Unknown tags are skipped so the loop can continue past them.
                    default:
                        input.SkipLastField();
                        break;
                    case 8u:
                        ErrorCode = input.ReadInt32();
                        break;
                    case 16u:
                        // The integer is cast without checking, so values with no named
                        // HongBaoType member are kept as they are.
                        Type = (HongBaoType)input.ReadEnum();
                        break;
                    case 24u:
                        Money = input.ReadInt32();
                        break;
                    // Tag 32 is the unpacked form of field 4 (one value per tag) and 34 the packed
                    // form. Both are accepted and added to Params.
                    case 32u:
                    case 34u:
                        params_.AddEntriesFrom(input, _repeated_params_codec);
                        break;
                    case 40u:
                        HongBaoTodayTotalCount = input.ReadInt32();
                        break;
                    case 48u:
                        HongBaoTodayLimitCount = input.ReadInt32();
                        break;
                    case 56u:
                        CunQianGuanTodayTotalCount = input.ReadInt32();
                        break;
                    case 64u:
                        CunQianGuanTodayLimitCount = input.ReadInt32();
                        break;
                }
            }
        }

        private static readonly MessageParser<STC_HongBao_Get_MSG> _parser = new MessageParser<STC_HongBao_Get_MSG>(() => new STC_HongBao_Get_MSG());
    }
}
