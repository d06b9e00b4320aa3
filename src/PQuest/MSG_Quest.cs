/*
 * Defines three protocol-buffer message types for quest rewards, each writing, sizing and reading
 * its own fields through the Google.Protobuf coded streams. In each type, WriteTo and
 * CalculateSize test the same fields under the same non-default checks, so a caller can size a
 * buffer first and then fill exactly that many bytes. MergeFrom reads tags until the input ends
 * and sends each one to the matching field. STC_DailyQuestReward_MSG and STC_GameQuestReward_MSG
 * carry the same three fields: an error code, a quest serial and a repeated list of PDef.DItem.
 * CTS_GameQuestReward_MSG carries only a quest serial, and every class exposes a static Parser
 * that builds fresh instances for decoding.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace PQuest
{
    public sealed class STC_DailyQuestReward_MSG : IMessage
    {
        /// <summary>
        /// A field number is combined with the wire type to form the tags used below: (1 &lt;&lt;
        /// 3) | 0 gives tag 8 for this varint field, and field 2 gives 16.
        /// </summary>
        public const int ErrorCodeFieldNumber = 1;
        private int errorCode_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ErrorCode
        {
            get { return errorCode_; }
            set
            {
                errorCode_ = value;
            }
        }

        public const int QuestSnFieldNumber = 2;
        private int questSn_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int QuestSn
        {
            get { return questSn_; }
            set
            {
                questSn_ = value;
            }
        }

        public const int RewardsFieldNumber = 3;
        /// <summary>
        /// This list is readonly and created up front, so Rewards is never null. Callers add to it
        /// or clear it rather than replacing it, and decoding appends to it.
        /// </summary>
        private readonly RepeatedField<PDef.DItem> rewards_ = new RepeatedField<PDef.DItem>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RepeatedField<PDef.DItem> Rewards
        {
            get { return rewards_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(CodedOutputStream output)
        {
            // Zero is the proto3 default and is left off the wire, so a reader that sees no tag 8
            // still ends up with ErrorCode 0.
            if (ErrorCode != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(ErrorCode);
            }
            if (QuestSn != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(QuestSn);
            }
            // The codec writes tag 26 and a length prefix before each element, and an empty list
            // writes nothing at all.
            rewards_.WriteTo(output, _repeated_rewards_codec);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize()
        {
            int size = 0;
            if (ErrorCode != 0)
            {
                // The leading 1 is the tag byte, since tags for field numbers up to 15 fit in one
                // varint byte. A negative int32 is sign-extended to ten bytes: ErrorCode = -1 adds
                // 11 here, while 5 adds 2.
                size += 1 + CodedOutputStream.ComputeInt32Size(ErrorCode);
            }
            if (QuestSn != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(QuestSn);
            }
            size += rewards_.CalculateSize(_repeated_rewards_codec);
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop. If a scalar arrives
            // twice, the later value wins, because each case simply assigns.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Unknown tags are skipped rather than rejected, so input with extra
                        // fields still decodes. The skipped bytes are not kept, so a later WriteTo
                        // will not reproduce them.
                        input.SkipLastField();
                        break;
                    case 8:
                        {
                            ErrorCode = input.ReadInt32();
                            break;
                        }
                    case 16:
                        {
                            QuestSn = input.ReadInt32();
                            break;
                        }
                    case 26:
                        {
                            // Each tag 26 appends one decoded item. Calling MergeFrom twice on the
                            // same instance therefore accumulates rewards instead of replacing the
                            // earlier ones.
                            rewards_.AddEntriesFrom(input, _repeated_rewards_codec);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// The factory gives each parse its own new instance, so the shared static parser holds no
        /// per-message state.
        /// </summary>
        private static readonly MessageParser<STC_DailyQuestReward_MSG> _parser = new MessageParser<STC_DailyQuestReward_MSG>(() => new STC_DailyQuestReward_MSG());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static MessageParser<STC_DailyQuestReward_MSG> Parser { get { return _parser; } }
        /// <summary>
        /// The codec is built for tag 26 (field 3, length-delimited). WriteTo, CalculateSize and
        /// MergeFrom all share it, so they agree on how each reward is framed.
        /// </summary>
        static readonly FieldCodec<PDef.DItem> _repeated_rewards_codec
            = FieldCodec.ForMessage(26, PDef.DItem.Parser);
    }

    /// <summary>
    /// Carries only a quest serial in field 1, so an instance with QuestSn 0 serialises to zero
    /// bytes, and empty input decodes to QuestSn 0.
    /// </summary>
    public sealed class CTS_GameQuestReward_MSG : IMessage
    {
        public const int QuestSnFieldNumber = 1;
        private int questSn_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int QuestSn
        {
            get { return questSn_; }
            set
            {
                questSn_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(CodedOutputStream output)
        {
            // Skipping zero here must stay in step with the matching check in CalculateSize, or
            // the computed size would differ from the bytes written.
            if (QuestSn != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(QuestSn);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize()
        {
            int size = 0;
            if (QuestSn != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(QuestSn);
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
                    // Only tag 8 is stored, and any other field in the input is passed over by the
                    // default branch.
                    case 8:
                        {
                            QuestSn = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        private static readonly MessageParser<CTS_GameQuestReward_MSG> _parser = new MessageParser<CTS_GameQuestReward_MSG>(() => new CTS_GameQuestReward_MSG());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static MessageParser<CTS_GameQuestReward_MSG> Parser { get { return _parser; } }
    }

    /// <summary>
    /// Uses the same wire layout as STC_DailyQuestReward_MSG, field for field, so bytes written by
    /// one decode as the other. Only the type tells the two replies apart.
    /// </summary>
    public sealed class STC_GameQuestReward_MSG : IMessage
    {
        public const int ErrorCodeFieldNumber = 1;
        private int errorCode_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ErrorCode
        {
            get { return errorCode_; }
            set
            {
                errorCode_ = value;
            }
        }

        public const int QuestSnFieldNumber = 2;
        private int questSn_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int QuestSn
        {
            get { return questSn_; }
            set
            {
                questSn_ = value;
            }
        }

        public const int RewardsFieldNumber = 3;
        private readonly RepeatedField<PDef.DItem> rewards_ = new RepeatedField<PDef.DItem>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RepeatedField<PDef.DItem> Rewards
        {
            get { return rewards_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(CodedOutputStream output)
        {
            if (ErrorCode != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(ErrorCode);
            }
            if (QuestSn != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(QuestSn);
            }
            // Rewards come last, after fields 1 and 2, which keeps the output in ascending
            // field-number order.
            rewards_.WriteTo(output, _repeated_rewards_codec);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize()
        {
            int size = 0;
            if (ErrorCode != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(ErrorCode);
            }
            if (QuestSn != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(QuestSn);
            }
            size += rewards_.CalculateSize(_repeated_rewards_codec);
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
                            ErrorCode = input.ReadInt32();
                            break;
                        }
                    case 16:
                        {
                            QuestSn = input.ReadInt32();
                            break;
                        }
                    case 26:
                        {
                            // Each tag 26 adds one PDef.DItem to the existing list, so items
                            // already present before MergeFrom are kept.
                            rewards_.AddEntriesFrom(input, _repeated_rewards_codec);
                            break;
                        }
                }
            }
        }

        private static readonly MessageParser<STC_GameQuestReward_MSG> _parser = new MessageParser<STC_GameQuestReward_MSG>(() => new STC_GameQuestReward_MSG());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static MessageParser<STC_GameQuestReward_MSG> Parser { get { return _parser; } }
        /// <summary>
        /// This codec repeats the tag-26 framing used by the daily reply's codec, so changing one
        /// without the other would break their shared layout.
        /// </summary>
        static readonly FieldCodec<PDef.DItem> _repeated_rewards_codec
            = FieldCodec.ForMessage(26, PDef.DItem.Parser);
    }
}
