/*
 * Request message with an enum Type at field 1 and a list of int32 Params at field 2. Type is
 * omitted while it equals HongBaoType.NRedwithdraw, and Params is written packed through a shared
 * codec. CalculateSize mirrors WriteTo field by field, so a buffer can be sized before writing.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.Diagnostics;

namespace PHongBao
{
    public sealed class CTS_HongBao_Get_MSG : IMessage
    {
        public const int TypeFieldNumber = 1;
        /// <summary>
        /// NRedwithdraw is both the starting value and the value WriteTo treats as default, so it
        /// is never written.
        /// </summary>
        private HongBaoType type_ = HongBaoType.NRedwithdraw;

        public const int ParamsFieldNumber = 2;
        private readonly RepeatedField<int> params_ = new RepeatedField<int>();
        /// <summary>
        /// Tag 18 = (2 &lt;&lt; 3) | 2, the length-delimited form, which makes the list encode
        /// packed. For example, Params [1, 300] becomes the tag, a length of 3, then the bytes for
        /// 1 and 300: 5 bytes in all.
        /// </summary>
        private static readonly FieldCodec<int> _repeated_params_codec = FieldCodec.ForInt32(18u);

        public CTS_HongBao_Get_MSG()
        {
        }

        [DebuggerNonUserCode]
        public static MessageParser<CTS_HongBao_Get_MSG> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public HongBaoType Type
        {
            get { return type_; }
            set { type_ = value; }
        }

        [DebuggerNonUserCode]
        public RepeatedField<int> Params
        {
            get { return params_; }
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            if (Type != HongBaoType.NRedwithdraw)
            {
                output.WriteRawTag(8);
                output.WriteEnum((int)Type);
            }
            params_.WriteTo(output, _repeated_params_codec);
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (Type != HongBaoType.NRedwithdraw)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Type);
            }
            size += params_.CalculateSize(_repeated_params_codec);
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
                        input.SkipLastField();
                        break;
                    case 8u:
                        // The cast keeps any integer read, including values with no named
                        // HongBaoType member.
                        Type = (HongBaoType)input.ReadEnum();
                        break;
                    // Both the packed tag 18 and the unpacked tag 16 are accepted. Entries are
                    // appended, so merging into a reused instance adds to the existing list.
                    case 18u:
                    case 16u:
                        params_.AddEntriesFrom(input, _repeated_params_codec);
                        break;
                }
            }
        }

        private static readonly MessageParser<CTS_HongBao_Get_MSG> _parser = new MessageParser<CTS_HongBao_Get_MSG>(() => new CTS_HongBao_Get_MSG());
    }
}
