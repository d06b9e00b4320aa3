/*
 * Holds a record of six int32 values and four strings and converts it to and from protobuf wire
 * format. Ints are written as varints and strings as length-prefixed UTF-8, each only when it is
 * non-zero or non-empty. The string properties refuse null, which lets WriteTo and CalculateSize
 * read Length without a null check. All three methods share one set of single-byte tags, from 8
 * for field 1 up to 80 for field 10.
 */
using pb = global::Google.Protobuf;

namespace PDB
{
	public sealed class DBGiftStoreItemInfo : global::Google.Protobuf.IMessage
	{
		private static readonly pb::MessageParser<DBGiftStoreItemInfo> _parser = new pb::MessageParser<DBGiftStoreItemInfo>(() => new DBGiftStoreItemInfo());
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static global::Google.Protobuf.MessageParser<DBGiftStoreItemInfo> Parser { get { return _parser; } }
		public DBGiftStoreItemInfo()
		{
		}
		#region Fields
		/// <summary>Field number for the "Id" field.</summary>
		public const int IdFieldNumber = 1;
		private int id_;
		/// <summary>Field number for the "Type" field.</summary>
		public const int TypeFieldNumber = 2;
		private int type_;
		/// <summary>Field number for the "ItemId" field.</summary>
		public const int ItemIdFieldNumber = 3;
		/// <summary>
		/// Strings start empty rather than null, matching the protobuf default and keeping the
		/// Length checks below valid on a new instance.
		/// </summary>
		private string itemId_ = "";
		/// <summary>Field number for the "Weight" field.</summary>
		public const int WeightFieldNumber = 4;
		private string weight_ = "";
		/// <summary>Field number for the "Amount" field.</summary>
		public const int AmountFieldNumber = 5;
		private int amount_;
		/// <summary>Field number for the "RewardAmount" field.</summary>
		public const int RewardAmountFieldNumber = 6;
		private string rewardAmount_ = "";
		/// <summary>Field number for the "GetType" field.</summary>
		public const int GetTypeFieldNumber = 7;
		private string getType_ = "";
		/// <summary>Field number for the "Param1" field.</summary>
		public const int Param1FieldNumber = 8;
		private int param1_;
		/// <summary>Field number for the "Param2" field.</summary>
		public const int Param2FieldNumber = 9;
		private int param2_;
		/// <summary>Field number for the "Param3" field.</summary>
		public const int Param3FieldNumber = 10;
		private int param3_;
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
		public int Type
		{
			get { return type_; }
			set
			{
				type_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string ItemId
		{
			get { return itemId_; }
			set
			{
				// ProtoPreconditions.CheckNotNull throws ArgumentNullException for null, so the
				// field is never null. An empty string is accepted and is simply not written.
				itemId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string Weight
		{
			get { return weight_; }
			set
			{
				weight_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int Amount
		{
			get { return amount_; }
			set
			{
				amount_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string RewardAmount
		{
			get { return rewardAmount_; }
			set
			{
				rewardAmount_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string GetType
		{
			get { return getType_; }
			set
			{
				getType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int Param1
		{
			get { return param1_; }
			set
			{
				param1_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int Param2
		{
			get { return param2_; }
			set
			{
				param2_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int Param3
		{
			get { return param3_; }
			set
			{
				param3_ = value;
			}
		}
		#endregion
		#region Methods
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void WriteTo(pb::CodedOutputStream output)
		{
			if (Id != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(Id);
			}
			if (Type != 0)
			{
				output.WriteRawTag(16);
				output.WriteInt32(Type);
			}
			// An empty string counts as the default and is omitted. A reader then gets "" again
			// from the field initializer.
			if (ItemId.Length != 0)
			{
				// Tag 26 is (3 << 3) | 2: field 3 with the length-delimited wire type used for
				// strings.
				output.WriteRawTag(26);
				output.WriteString(ItemId);
			}
			if (Weight.Length != 0)
			{
				output.WriteRawTag(34);
				output.WriteString(Weight);
			}
			if (Amount != 0)
			{
				output.WriteRawTag(40);
				output.WriteInt32(Amount);
			}
			if (RewardAmount.Length != 0)
			{
				output.WriteRawTag(50);
				output.WriteString(RewardAmount);
			}
			if (GetType.Length != 0)
			{
				output.WriteRawTag(58);
				output.WriteString(GetType);
			}
			if (Param1 != 0)
			{
				output.WriteRawTag(64);
				output.WriteInt32(Param1);
			}
			if (Param2 != 0)
			{
				output.WriteRawTag(72);
				output.WriteInt32(Param2);
			}
			if (Param3 != 0)
			{
				// Tag 80 is (10 << 3) | 0. It still fits in one byte because field numbers up to
				// 15 produce tags below 128.
				output.WriteRawTag(80);
				output.WriteInt32(Param3);
			}
		}


		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int CalculateSize() {
			int size = 0;
			if (Id != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
			}
			if (Type != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
			}
			if (ItemId.Length != 0)
			{
				// ComputeStringSize counts the UTF-8 byte length plus its varint length prefix.
				// For example, ItemId "abc" gives 1 + 3 = 4, or 5 with the tag; non-ASCII
				// characters take more than one byte each.
				size += 1 + pb::CodedOutputStream.ComputeStringSize(ItemId);
			}
			if (Weight.Length != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeStringSize(Weight);
			}
			if (Amount != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Amount);
			}
			if (RewardAmount.Length != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeStringSize(RewardAmount);
			}
			if (GetType.Length != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeStringSize(GetType);
			}
			if (Param1 != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Param1);
			}
			if (Param2 != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Param2);
			}
			if (Param3 != 0)
			{
				// The total must match WriteTo byte for byte, so a field added to one method needs
				// the same condition and tag here.
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Param3);
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void MergeFrom(pb::CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						// Unknown tags are skipped and their data discarded. This includes a known
						// field arriving with a wire type not listed here.
						input.SkipLastField();
						break;
					case 8:
					{
						Id = input.ReadInt32();
						break;
					}
					case 16:
					{
						Type = input.ReadInt32();
						break;
					}
					case 26:
					{
						// ReadString returns a non-null string, so assigning through the property
						// passes CheckNotNull. A zero length prefix yields "".
						ItemId = input.ReadString();
						break;
					}
					case 34:
					{
						Weight = input.ReadString();
						break;
					}
					case 40:
					{
						Amount = input.ReadInt32();
						break;
					}
					case 50:
					{
						RewardAmount = input.ReadString();
						break;
					}
					case 58:
					{
						GetType = input.ReadString();
						break;
					}
					case 64:
					{
						Param1 = input.ReadInt32();
						break;
					}
					case 72:
					{
						Param2 = input.ReadInt32();
						break;
					}
					case 80:
					{
						Param3 = input.ReadInt32();
						break;
					}
				}
			}
		}
		#endregion
	}
}
