/*
 * Stores one node's state as nine values (two bools, one double and six int32 values) and reads
 * and writes it in protobuf wire format. Fields at their default of 0, false or 0.0 are not
 * written. A parsed instance starts from those same defaults, so the round trip restores them.
 * CalculateSize mirrors WriteTo's conditions exactly, and MergeFrom overwrites only the fields
 * whose tags appear in the input.
 */
using pb = global::Google.Protobuf;

namespace PDB
{
	public sealed class DBGridNodeInfo : global::Google.Protobuf.IMessage
	{
		private static readonly pb::MessageParser<DBGridNodeInfo> _parser = new pb::MessageParser<DBGridNodeInfo>(() => new DBGridNodeInfo());
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static global::Google.Protobuf.MessageParser<DBGridNodeInfo> Parser { get { return _parser; } }
		public DBGridNodeInfo()
		{
		}
		#region Fields
		/// <summary>Field number for the "Index" field.</summary>
		public const int IndexFieldNumber = 1;
		private int index_;
		/// <summary>Field number for the "Unlock" field.</summary>
		public const int UnlockFieldNumber = 2;
		/// <summary>
		/// Bools go on the wire as a one-byte varint, 1 for true.
		/// </summary>
		private bool unlock_;
		/// <summary>Field number for the "Opened" field.</summary>
		public const int OpenedFieldNumber = 3;
		private bool opened_;
		/// <summary>Field number for the "Type" field.</summary>
		public const int TypeFieldNumber = 4;
		private int type_;
		/// <summary>Field number for the "ItemADType" field.</summary>
		public const int ItemADTypeFieldNumber = 5;
		private int itemADType_;
		/// <summary>Field number for the "ItemId" field.</summary>
		public const int ItemIdFieldNumber = 6;
		private int itemId_;
		/// <summary>Field number for the "Amount" field.</summary>
		public const int AmountFieldNumber = 7;
		private double amount_;
		/// <summary>Field number for the "Src" field.</summary>
		public const int SrcFieldNumber = 8;
		private int src_;
		/// <summary>Field number for the "SrcData" field.</summary>
		public const int SrcDataFieldNumber = 9;
		private int srcData_;
		#endregion

		#region Properties
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int Index
		{
			get { return index_; }
			set
			{
				index_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool Unlock
		{
			get { return unlock_; }
			set
			{
				unlock_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool Opened
		{
			get { return opened_; }
			set
			{
				opened_ = value;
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
		public int ItemADType
		{
			get { return itemADType_; }
			set
			{
				itemADType_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int ItemId
		{
			get { return itemId_; }
			set
			{
				itemId_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public double Amount
		{
			get { return amount_; }
			set
			{
				amount_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int Src
		{
			get { return src_; }
			set
			{
				src_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int SrcData
		{
			get { return srcData_; }
			set
			{
				srcData_ = value;
			}
		}
		#endregion
		#region Methods
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void WriteTo(pb::CodedOutputStream output)
		{
			if (Index != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(Index);
			}
			// Only true is written; false is the default and is absent from the output.
			if (Unlock != false)
			{
				output.WriteRawTag(16);
				output.WriteBool(Unlock);
			}
			if (Opened != false)
			{
				output.WriteRawTag(24);
				output.WriteBool(Opened);
			}
			if (Type != 0)
			{
				output.WriteRawTag(32);
				output.WriteInt32(Type);
			}
			if (ItemADType != 0)
			{
				output.WriteRawTag(40);
				output.WriteInt32(ItemADType);
			}
			if (ItemId != 0)
			{
				output.WriteRawTag(48);
				output.WriteInt32(ItemId);
			}
			// Tag 57 is (7 << 3) | 1: field 7 as a fixed 64-bit value, so Amount travels as eight
			// raw bytes.
			if (Amount != 0D)
			{
				output.WriteRawTag(57);
				output.WriteDouble(Amount);
			}
			if (Src != 0)
			{
				output.WriteRawTag(64);
				output.WriteInt32(Src);
			}
			if (SrcData != 0)
			{
				output.WriteRawTag(72);
				output.WriteInt32(SrcData);
			}
		}


		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int CalculateSize() {
			int size = 0;
			if (Index != 0)
			{
				// Index costs one tag byte plus 1 to 5 bytes when non-negative, or 10 bytes when
				// negative.
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
			}
			if (Unlock != false)
			{
				// A true bool always costs two bytes: one tag byte and one value byte.
				size += 1 + 1;
			}
			if (Opened != false)
			{
				size += 1 + 1;
			}
			if (Type != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
			}
			if (ItemADType != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(ItemADType);
			}
			if (ItemId != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(ItemId);
			}
			if (Amount != 0D)
			{
				// A non-zero Amount always adds nine bytes. -0.0 equals 0D and is skipped like
				// zero.
				size += 1 + 8;
			}
			if (Src != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Src);
			}
			if (SrcData != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(SrcData);
			}
			// For example, Index = 5 and Unlock = true with everything else at default gives 2 + 2
			// = 4 bytes, the same four that WriteTo emits.
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void MergeFrom(pb::CodedInputStream input) {
			uint tag;
			// The loop ends when ReadTag returns 0 at the end of input. A tag seen twice keeps its
			// last value.
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						// Unknown tags are skipped. A bool or int sent under a different wire type
						// also lands here and is ignored.
						input.SkipLastField();
						break;
					case 8:
					{
						Index = input.ReadInt32();
						break;
					}
					case 16:
					{
						// ReadBool maps any non-zero varint to true.
						Unlock = input.ReadBool();
						break;
					}
					case 24:
					{
						Opened = input.ReadBool();
						break;
					}
					case 32:
					{
						Type = input.ReadInt32();
						break;
					}
					case 40:
					{
						ItemADType = input.ReadInt32();
						break;
					}
					case 48:
					{
						ItemId = input.ReadInt32();
						break;
					}
					case 57:
					{
						Amount = input.ReadDouble();
						break;
					}
					case 64:
					{
						Src = input.ReadInt32();
						break;
					}
					case 72:
					{
						SrcData = input.ReadInt32();
						break;
					}
				}
			}
		}
		#endregion
	}
}
