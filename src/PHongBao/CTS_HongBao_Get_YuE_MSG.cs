/*
 * Request message whose only content is the int32 NotUse at field 1. Zero is left out on write, so
 * a default request serializes to nothing. MergeFrom is the inverse of WriteTo, and Parser runs it
 * on a fresh instance.
 */
using Google.Protobuf;
using System.Diagnostics;

namespace PHongBao
{
    public sealed class CTS_HongBao_Get_YuE_MSG : IMessage
    {
        public const int NotUseFieldNumber = 1;
        private int notUse_;

        public CTS_HongBao_Get_YuE_MSG()
        {
        }

        [DebuggerNonUserCode]
        public static MessageParser<CTS_HongBao_Get_YuE_MSG> Parser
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
                // For example, NotUse = 300 needs a two-byte varint, so this adds 1 + 2 = 3.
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
                // Any tag other than 8 is skipped, so extra fields in the input are ignored rather
                // than rejected.
                if (tag != 8u)
                {
                    input.SkipLastField();
                    continue;
                }
                NotUse = input.ReadInt32();
            }
        }

        private static readonly MessageParser<CTS_HongBao_Get_YuE_MSG> _parser = new MessageParser<CTS_HongBao_Get_YuE_MSG>(() => new CTS_HongBao_Get_YuE_MSG());
    }
}
