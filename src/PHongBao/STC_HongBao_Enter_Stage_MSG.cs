/*
 * Response message holding ten scalar values: nine int32 fields numbered 1 to 9 and the bool
 * IsTongGuanNeedAd at field 10. Each value is written only when it differs from its default (0 or
 * false), in ascending field order. Every field uses varint wire type 0, so each tag equals the
 * field number times 8. CalculateSize applies the same tests, so its total equals the bytes
 * WriteTo produces. MergeFrom maps each tag back to its property and leaves absent fields at their
 * defaults.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System.Diagnostics;

namespace PHongBao
{
    public sealed class STC_HongBao_Enter_Stage_MSG : IMessage
    {
        /// <summary>
        /// Each FieldNumber constant must stay in step with the tag literals in WriteTo and
        /// MergeFrom. Changing one without the others breaks the encoding.
        /// </summary>
        public const int ErrorCodeFieldNumber = 1;
        private int errorCode_;

        public const int YuanSuAmountFieldNumber = 2;
        private int yuanSuAmount_;

        public const int DissQiuAmountFieldNumber = 3;
        private int dissQiuAmount_;

        public const int TongGuanAmountFieldNumber = 4;
        private int tongGuanAmount_;

        public const int StageIdFieldNumber = 5;
        private int stageId_;

        public const int HongBaoTodayTotalCountFieldNumber = 6;
        private int hongBaoTodayTotalCount_;

        public const int HongBaoTodayLimitCountFieldNumber = 7;
        private int hongBaoTodayLimitCount_;

        public const int CunQianGuanTodayTotalCountFieldNumber = 8;
        private int cunQianGuanTodayTotalCount_;

        public const int CunQianGuanTodayLimitCountFieldNumber = 9;
        private int cunQianGuanTodayLimitCount_;

        public const int IsTongGuanNeedAdFieldNumber = 10;
        private bool isTongGuanNeedAd_;

        public STC_HongBao_Enter_Stage_MSG()
        {
        }

        [DebuggerNonUserCode]
        public static MessageParser<STC_HongBao_Enter_Stage_MSG> Parser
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
        public int YuanSuAmount
        {
            get { return yuanSuAmount_; }
            set { yuanSuAmount_ = value; }
        }

        [DebuggerNonUserCode]
        public int DissQiuAmount
        {
            get { return dissQiuAmount_; }
            set { dissQiuAmount_ = value; }
        }

        [DebuggerNonUserCode]
        public int TongGuanAmount
        {
            get { return tongGuanAmount_; }
            set { tongGuanAmount_ = value; }
        }

        [DebuggerNonUserCode]
        public int StageId
        {
            get { return stageId_; }
            set { stageId_ = value; }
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
        public bool IsTongGuanNeedAd
        {
            get { return isTongGuanNeedAd_; }
            set { isTongGuanNeedAd_ = value; }
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // Zero is never written, so a receiver cannot tell an explicit 0 from an absent field;
            // both read back as 0.
            if (ErrorCode != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(ErrorCode);
            }
            if (YuanSuAmount != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(YuanSuAmount);
            }
            if (DissQiuAmount != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(DissQiuAmount);
            }
            if (TongGuanAmount != 0)
            {
                output.WriteRawTag(32);
                output.WriteInt32(TongGuanAmount);
            }
            if (StageId != 0)
            {
                // Tag 40 = 5 << 3 for StageId. The other tags follow the same rule, from 8 for
                // field 1 to 80 for field 10.
                output.WriteRawTag(40);
                output.WriteInt32(StageId);
            }
            if (HongBaoTodayTotalCount != 0)
            {
                output.WriteRawTag(48);
                output.WriteInt32(HongBaoTodayTotalCount);
            }
            if (HongBaoTodayLimitCount != 0)
            {
                output.WriteRawTag(56);
                output.WriteInt32(HongBaoTodayLimitCount);
            }
            if (CunQianGuanTodayTotalCount != 0)
            {
                output.WriteRawTag(64);
                output.WriteInt32(CunQianGuanTodayTotalCount);
            }
            if (CunQianGuanTodayLimitCount != 0)
            {
                output.WriteRawTag(72);
                output.WriteInt32(CunQianGuanTodayLimitCount);
            }
            // Only true is written; false is the default and produces no bytes.
            if (IsTongGuanNeedAd)
            {
                output.WriteRawTag(80);
                output.WriteBool(IsTongGuanNeedAd);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (ErrorCode != 0)
            {
                // Negative int32 values are sign-extended to 64 bits on the wire. For example,
                // ErrorCode = -1 costs 1 + 10 = 11 bytes, while ErrorCode = 1 costs 2.
                size += 1 + CodedOutputStream.ComputeInt32Size(ErrorCode);
            }
            if (YuanSuAmount != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(YuanSuAmount);
            }
            if (DissQiuAmount != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(DissQiuAmount);
            }
            if (TongGuanAmount != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(TongGuanAmount);
            }
            if (StageId != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(StageId);
            }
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
            if (IsTongGuanNeedAd)
            {
                // A bool is one tag byte plus one value byte, so the size is fixed at 2 with no
                // compute helper.
                size += 2;
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at end of input, which ends the loop. Fields may arrive in any
            // order.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Unknown tags fall through here and are skipped. So do known field numbers
                    // sent with another wire type.
                    default:
                        input.SkipLastField();
                        break;
                    case 8u:
                        ErrorCode = input.ReadInt32();
                        break;
                    case 16u:
                        YuanSuAmount = input.ReadInt32();
                        break;
                    case 24u:
                        DissQiuAmount = input.ReadInt32();
                        break;
                    case 32u:
                        TongGuanAmount = input.ReadInt32();
                        break;
                    case 40u:
                        StageId = input.ReadInt32();
                        break;
                    case 48u:
                        HongBaoTodayTotalCount = input.ReadInt32();
                        break;
                    case 56u:
                        HongBaoTodayLimitCount = input.ReadInt32();
                        break;
                    case 64u:
                        CunQianGuanTodayTotalCount = input.ReadInt32();
                        break;
                    case 72u:
                        CunQianGuanTodayLimitCount = input.ReadInt32();
                        break;
                    case 80u:
                        // As in the other cases, a later occurrence of the tag overwrites the
                        // earlier value.
                        IsTongGuanNeedAd = input.ReadBool();
                        break;
                }
            }
        }

        /// <summary>
        /// Parser creates a new instance per parse through this factory and fills it with
        /// MergeFrom, so the static parser holds no message state.
        /// </summary>
        private static readonly MessageParser<STC_HongBao_Enter_Stage_MSG> _parser = new MessageParser<STC_HongBao_Enter_Stage_MSG>(() => new STC_HongBao_Enter_Stage_MSG());
    }
}
