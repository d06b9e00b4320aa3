/*
 * Holds one record of nine numeric values and converts it to and from the protobuf binary wire
 * format. WriteTo emits each field whose value is not its default as a one-byte tag followed by
 * the value. CalculateSize predicts exactly how many bytes WriteTo will emit. MergeFrom reads tags
 * until the input ends and assigns each one to the matching property. The three methods hard-code
 * the same tag numbers, so changing a field's number or type means editing all three together.
 */
using pb = global::Google.Protobuf;

namespace PDB
{
	public sealed class DBDailyTaskInfo : global::Google.Protobuf.IMessage
	{
		/// <summary>
		/// Built once for the type. Parsing starts from the instance this factory returns, with
		/// every field at zero, and overwrites only the fields that appear in the input.
		/// </summary>
		private static readonly pb::MessageParser<DBDailyTaskInfo> _parser = new pb::MessageParser<DBDailyTaskInfo>(() => new DBDailyTaskInfo());
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static global::Google.Protobuf.MessageParser<DBDailyTaskInfo> Parser { get { return _parser; } }
		public DBDailyTaskInfo()
		{
		}
		#region Fields
		/// <summary>Field number for the "Id" field.</summary>
		public const int IdFieldNumber = 1;
		private int id_;
		/// <summary>Field number for the "TaskCurValue" field.</summary>
		public const int TaskCurValueFieldNumber = 2;
		/// <summary>
		/// Doubles go on the wire as fixed 8-byte values (wire type 1), while the int fields are
		/// varints.
		/// </summary>
		private double taskCurValue_;
		/// <summary>Field number for the "TaskCurUnit" field.</summary>
		public const int TaskCurUnitFieldNumber = 3;
		private int taskCurUnit_;
		/// <summary>Field number for the "TaskTotalValue" field.</summary>
		public const int TaskTotalValueFieldNumber = 4;
		private double taskTotalValue_;
		/// <summary>Field number for the "TaskTotalUnit" field.</summary>
		public const int TaskTotalUnitFieldNumber = 5;
		private int taskTotalUnit_;
		/// <summary>Field number for the "RewardId" field.</summary>
		public const int RewardIdFieldNumber = 6;
		private int rewardId_;
		/// <summary>Field number for the "RewardValue" field.</summary>
		public const int RewardValueFieldNumber = 7;
		private double rewardValue_;
		/// <summary>Field number for the "RewardUnit" field.</summary>
		public const int RewardUnitFieldNumber = 8;
		private int rewardUnit_;
		/// <summary>Field number for the "RewardCount" field.</summary>
		public const int RewardCountFieldNumber = 9;
		private int rewardCount_;
		#endregion

		#region Properties
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int Id
		{
			get { return id_; }
			set
			{
				id_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public double TaskCurValue
		{
			get { return taskCurValue_; }
			set
			{
				taskCurValue_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int TaskCurUnit
		{
			get { return taskCurUnit_; }
			set
			{
				taskCurUnit_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public double TaskTotalValue
		{
			get { return taskTotalValue_; }
			set
			{
				taskTotalValue_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int TaskTotalUnit
		{
			get { return taskTotalUnit_; }
			set
			{
				taskTotalUnit_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int RewardId
		{
			get { return rewardId_; }
			set
			{
				rewardId_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public double RewardValue
		{
			get { return rewardValue_; }
			set
			{
				rewardValue_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int RewardUnit
		{
			get { return rewardUnit_; }
			set
			{
				rewardUnit_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int RewardCount
		{
			get { return rewardCount_; }
			set
			{
				rewardCount_ = value;
			}
		}
		#endregion
		#region Methods
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void WriteTo(pb::CodedOutputStream output)
		{
			// A value equal to its default (0 or 0.0) is left out of the output. A reader still
			// sees zero, because an absent field keeps its default.
			if (Id != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(Id);
			}
			// -0.0 compares equal to 0D, so it is dropped like zero. NaN is not equal to 0D, so it
			// is written.
			if (TaskCurValue != 0D)
			{
				// Tag 17 is field 2 shifted left three bits plus wire type 1 (fixed 64-bit): (2 <<
				// 3) | 1 = 17.
				output.WriteRawTag(17);
				output.WriteDouble(TaskCurValue);
			}
			if (TaskCurUnit != 0)
			{
				output.WriteRawTag(24);
				output.WriteInt32(TaskCurUnit);
			}
			if (TaskTotalValue != 0D)
			{
				output.WriteRawTag(33);
				output.WriteDouble(TaskTotalValue);
			}
			if (TaskTotalUnit != 0)
			{
				output.WriteRawTag(40);
				output.WriteInt32(TaskTotalUnit);
			}
			if (RewardId != 0)
			{
				output.WriteRawTag(48);
				output.WriteInt32(RewardId);
			}
			if (RewardValue != 0D)
			{
				output.WriteRawTag(57);
				output.WriteDouble(RewardValue);
			}
			if (RewardUnit != 0)
			{
				output.WriteRawTag(64);
				output.WriteInt32(RewardUnit);
			}
			if (RewardCount != 0)
			{
				output.WriteRawTag(72);
				output.WriteInt32(RewardCount);
			}
		}


		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int CalculateSize() {
			int size = 0;
			if (Id != 0)
			{
				// The tag takes one byte because every field number is below 16, and the value
				// adds its varint length. For example, Id = 300 costs 1 + 2 = 3 bytes, and a
				// negative Id costs 1 + 10 = 11, because negative int32 values are sign-extended
				// to ten bytes.
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
			}
			if (TaskCurValue != 0D)
			{
				size += 1 + 8;
			}
			if (TaskCurUnit != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskCurUnit);
			}
			if (TaskTotalValue != 0D)
			{
				size += 1 + 8;
			}
			if (TaskTotalUnit != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskTotalUnit);
			}
			if (RewardId != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(RewardId);
			}
			if (RewardValue != 0D)
			{
				size += 1 + 8;
			}
			if (RewardUnit != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(RewardUnit);
			}
			if (RewardCount != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(RewardCount);
			}
			// This must equal the byte count WriteTo produces for the same state, since output
			// buffers are sized from it.
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void MergeFrom(pb::CodedInputStream input) {
			uint tag;
			// ReadTag returns 0 at the end of the input, which ends the loop. If a tag appears
			// twice, the later value overwrites the earlier one.
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						// Any tag not listed below is skipped rather than rejected, and its data
						// is not kept. This includes a known field number sent with a different
						// wire type.
						input.SkipLastField();
						break;
					case 8:
					{
						Id = input.ReadInt32();
						break;
					}
					case 17:
					{
						TaskCurValue = input.ReadDouble();
						break;
					}
					case 24:
					{
						TaskCurUnit = input.ReadInt32();
						break;
					}
					case 33:
					{
						TaskTotalValue = input.ReadDouble();
						break;
					}
					case 40:
					{
						TaskTotalUnit = input.ReadInt32();
						break;
					}
					case 48:
					{
						RewardId = input.ReadInt32();
						break;
					}
					case 57:
					{
						RewardValue = input.ReadDouble();
						break;
					}
					case 64:
					{
						RewardUnit = input.ReadInt32();
						break;
					}
					case 72:
					{
						RewardCount = input.ReadInt32();
						break;
					}
				}
			}
		}
		#endregion
	}
}
