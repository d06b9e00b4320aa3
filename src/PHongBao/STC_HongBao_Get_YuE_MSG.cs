/*
 * Response message with ErrorCode and CunQianGuan as int32 values, plus four int64 amounts
 * (Balance, AvailableBalance, IncentiveBalance, ProcessingAmount) at fields 2 to 5. Every field
 * uses varint wire type, so each tag is its field number times 8, and any value equal to zero is
 * left out. CalculateSize and WriteTo test the same conditions. MergeFrom reads each tag back with
 * the matching Read call.
 */
using Google.Protobuf;
using System.Diagnostics;

namespace PHongBao
{
    public sealed class STC_HongBao_Get_YuE_MSG : IMessage
    {
        public const int ErrorCodeFieldNumber = 1;
        private int errorCode_;

        public const int BalanceFieldNumber = 2;
        /// <summary>
        /// The four amounts are 64-bit, so they are read with ReadInt64 and sized with
        /// ComputeInt64Size rather than the int32 helpers. Changing a type here means changing
        /// WriteTo, CalculateSize and MergeFrom together.
        /// </summary>
        private long balance_;

        public const int AvailableBalanceFieldNumber = 3;
        private long availableBalance_;

        public const int IncentiveBalanceFieldNumber = 4;
        private long incentiveBalance_;

        public const int ProcessingAmountFieldNumber = 5;
        private long processingAmount_;

        public const int CunQianGuanFieldNumber = 6;
        private int cunQianGuan_;

        public STC_HongBao_Get_YuE_MSG()
        {
        }

        [DebuggerNonUserCode]
        public static MessageParser<STC_HongBao_Get_YuE_MSG> Parser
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
        public long Balance
        {
            get { return balance_; }
            set { balance_ = value; }
        }

        [DebuggerNonUserCode]
        public long AvailableBalance
        {
            get { return availableBalance_; }
            set { availableBalance_ = value; }
        }

        [DebuggerNonUserCode]
        public long IncentiveBalance
        {
            get { return incentiveBalance_; }
            set { incentiveBalance_ = value; }
        }

        [DebuggerNonUserCode]
        public long ProcessingAmount
        {
            get { return processingAmount_; }
            set { processingAmount_ = value; }
        }

        [DebuggerNonUserCode]
        public int CunQianGuan
        {
            get { return cunQianGuan_; }
            set { cunQianGuan_ = value; }
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            if (ErrorCode != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(ErrorCode);
            }
            // A zero amount is not sent and reads back as 0 on the receiving side, the same as if
            // it were never set.
            if (Balance != 0L)
            {
                output.WriteRawTag(16);
                output.WriteInt64(Balance);
            }
            if (AvailableBalance != 0L)
            {
                output.WriteRawTag(24);
                output.WriteInt64(AvailableBalance);
            }
            if (IncentiveBalance != 0L)
            {
                output.WriteRawTag(32);
                output.WriteInt64(IncentiveBalance);
            }
            if (ProcessingAmount != 0L)
            {
                output.WriteRawTag(40);
                output.WriteInt64(ProcessingAmount);
            }
            if (CunQianGuan != 0)
            {
                output.WriteRawTag(48);
                output.WriteInt32(CunQianGuan);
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
            if (Balance != 0L)
            {
                // Varints carry 7 bits per byte. For example, Balance = 150 needs 2 bytes plus the
                // tag (3 in all), and a negative amount takes 1 + 10.
                size += 1 + CodedOutputStream.ComputeInt64Size(Balance);
            }
            if (AvailableBalance != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(AvailableBalance);
            }
            if (IncentiveBalance != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(IncentiveBalance);
            }
            if (ProcessingAmount != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(ProcessingAmount);
            }
            if (CunQianGuan != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(CunQianGuan);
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
                    default:
                        // Unknown tags are skipped.
                        input.SkipLastField();
                        break;
                    case 8u:
                        ErrorCode = input.ReadInt32();
                        break;
                    case 16u:
                        // Tag 16 maps to Balance; a repeated tag overwrites the earlier value.
                        Balance = input.ReadInt64();
                        break;
                    case 24u:
                        AvailableBalance = input.ReadInt64();
                        break;
                    case 32u:
                        IncentiveBalance = input.ReadInt64();
                        break;
                    case 40u:
                        ProcessingAmount = input.ReadInt64();
                        break;
                    case 48u:
                        // CunQianGuan is the only int32 after the int64 amounts and is read with
                        // ReadInt32 under tag 48 (field 6).
                        CunQianGuan = input.ReadInt32();
                        break;
                }
            }
        }

        private static readonly MessageParser<STC_HongBao_Get_YuE_MSG> _parser = new MessageParser<STC_HongBao_Get_YuE_MSG>(() => new STC_HongBao_Get_YuE_MSG());
    }
}
