/*
 * Pairs an int identifier with a 64-bit amount and reads and writes them in protobuf wire format,
 * leaving out either one when it is zero.
 */
using pb = global::Google.Protobuf;

namespace PDB
{
	public sealed class DBGeneralItemInfo : global::Google.Protobuf.IMessage
	{
		private static readonly pb::MessageParser<DBGeneralItemInfo> _parser = new pb::MessageParser<DBGeneralItemInfo>(() => new DBGeneralItemInfo());
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static global::Google.Protobuf.MessageParser<DBGeneralItemInfo> Parser { get { return _parser; } }
		public DBGeneralItemInfo()
		{
		}
		#region Fields
		/// <summary>Field number for the "Id" field.</summary>
		public const int IdFieldNumber = 1;
		private int id_;
		/// <summary>Field number for the "Amount" field.</summary>
		public const int AmountFieldNumber = 2;
		private long amount_;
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
		public long Amount
		{
			get { return amount_; }
			set
			{
				amount_ = value;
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
			// Tag 16 is field 2 with the varint wire type. Amount is encoded as a 64-bit varint,
			// so values beyond the int range survive the round trip.
			if (Amount != 0L)
			{
				output.WriteRawTag(16);
				output.WriteInt64(Amount);
			}
		}


		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int CalculateSize() {
			int size = 0;
			if (Id != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
			}
			if (Amount != 0L)
			{
				// For example, Amount = 1,000,000,000,000 needs 40 bits, which takes six 7-bit
				// varint groups; with the tag that is 7 bytes.
				size += 1 + pb::CodedOutputStream.ComputeInt64Size(Amount);
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void MergeFrom(pb::CodedInputStream input) {
			uint tag;
			// Merging into an existing instance overwrites only the fields found in the input;
			// absent fields keep their prior values.
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						// Unrecognised tags are skipped, so extra fields in the input leave Id and
						// Amount unchanged.
						input.SkipLastField();
						break;
					case 8:
					{
						Id = input.ReadInt32();
						break;
					}
					case 16:
					{
						Amount = input.ReadInt64();
						break;
					}
				}
			}
		}
		#endregion
	}
}
