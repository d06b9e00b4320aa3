/*
 * Request message whose only content is the int32 NotUse at protobuf field 1. It is encoded only
 * when non-zero, so a default instance produces an empty payload. Parsing goes through Parser,
 * which creates a new instance and fills it with MergeFrom.
 */
using Google.Protobuf;
using System.Diagnostics;

namespace PHongBao
{
    public sealed class CTS_HongBao_Get_DangWei_MSG : IMessage
    {
        public const int NotUseFieldNumber = 1;
        private int notUse_;

        public CTS_HongBao_Get_DangWei_MSG()
        {
        }

        [DebuggerNonUserCode]
        public static MessageParser<CTS_HongBao_Get_DangWei_MSG> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public int NotUse
        {
            get { return notUse_; }
            set { notUse_ = value; }
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            if (NotUse != 0)
            {
                // Tag 8 = (1 << 3) | 0, meaning field 1 with varint wire type.
                output.WriteRawTag(8);
                output.WriteInt32(NotUse);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (NotUse != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(NotUse);
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if (tag != 8u)
                {
                    // Unrecognised fields are consumed and dropped, so the loop keeps reading
                    // until ReadTag returns 0 at end of input.
                    input.SkipLastField();
                    continue;
                }
                NotUse = input.ReadInt32();
            }
        }

        private static readonly MessageParser<CTS_HongBao_Get_DangWei_MSG> _parser = new MessageParser<CTS_HongBao_Get_DangWei_MSG>(() => new CTS_HongBao_Get_DangWei_MSG());
    }
}
