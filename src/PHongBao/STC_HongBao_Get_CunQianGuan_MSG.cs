/*
 * Response message with two int32 values, ErrorCode at field 1 and Money at field 2, each sent
 * only when non-zero. WriteTo, CalculateSize and MergeFrom all use the same tags, 8 and 16.
 * Encoding and decoding therefore round-trip any pair of values, with zeros left out.
 */
using Google.Protobuf;
using System.Diagnostics;

namespace PHongBao
{
    public sealed class STC_HongBao_Get_CunQianGuan_MSG : IMessage
    {
        public const int ErrorCodeFieldNumber = 1;
        private int errorCode_;

        public const int MoneyFieldNumber = 2;
        private int money_;

        public STC_HongBao_Get_CunQianGuan_MSG()
        {
        }

        [DebuggerNonUserCode]
        public static MessageParser<STC_HongBao_Get_CunQianGuan_MSG> Parser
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
        public int Money
        {
            get { return money_; }
            set { money_ = value; }
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            if (ErrorCode != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(ErrorCode);
            }
            if (Money != 0)
            {
                // Tag 16 = (2 << 3) | 0, meaning field 2 as a varint.
                output.WriteRawTag(16);
                output.WriteInt32(Money);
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
            if (Money != 0)
            {
                // For example, Money = 1000 is a two-byte varint, giving 1 + 2 = 3. With ErrorCode
                // = 0, the whole message is 3 bytes.
                size += 1 + CodedOutputStream.ComputeInt32Size(Money);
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
                    // Other tags are skipped, so unexpected fields are tolerated.
                    default:
                        input.SkipLastField();
                        break;
                    case 8u:
                        ErrorCode = input.ReadInt32();
                        break;
                    case 16u:
                        Money = input.ReadInt32();
                        break;
                }
            }
        }

        private static readonly MessageParser<STC_HongBao_Get_CunQianGuan_MSG> _parser = new MessageParser<STC_HongBao_Get_CunQianGuan_MSG>(() => new STC_HongBao_Get_CunQianGuan_MSG());
    }
}
