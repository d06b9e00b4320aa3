/*
 * Carries five int32 values and serializes them in protobuf wire format, where every field is a
 * varint under tags 8, 16, 24, 32 and 40 for fields 1 to 5. WriteTo and CalculateSize test the
 * same non-zero conditions in the same order, so the reported size matches the bytes written.
 * MergeFrom applies the tags it reads onto the current instance.
 */
using pb = global::Google.Protobuf;

namespace PDB
{
	public sealed class DBGiftCdItemInfo : global::Google.Protobuf.IMessage
	{
		/// <summary>
		/// Parser.ParseFrom creates a new instance from this factory and then fills it with
		/// MergeFrom, so a parsed object starts with every field at 0.
		/// </summary>
		private static readonly pb::MessageParser<DBGiftCdItemInfo> _parser = new pb::MessageParser<DBGiftCdItemInfo>(() => new DBGiftCdItemInfo());
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static global::Google.Protobuf.MessageParser<DBGiftCdItemInfo> Parser { get { return _parser; } }
		public DBGiftCdItemInfo()
		{
		}
		#region Fields
		/// <summary>Field number for the "Id" field.</summary>
		public const int IdFieldNumber = 1;
		private int id_;
		/// <summary>Field number for the "Type" field.</summary>
		public const int TypeFieldNumber = 2;
		private int type_;
		/// <summary>Field number for the "Cd" field.</summary>
		public const int CdFieldNumber = 3;
		private int cd_;
		/// <summary>Field number for the "TimeStamp" field.</summary>
		public const int TimeStampFieldNumber = 4;
		private int timeStamp_;
		/// <summary>Field number for the "Run" field.</summary>
		public const int RunFieldNumber = 5;
		private int run_;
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
		public int Cd
		{
			get { return cd_; }
			set
			{
				cd_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int TimeStamp
		{
			get { return timeStamp_; }
			set
			{
				timeStamp_ = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int Run
		{
			get { return run_; }
			set
			{
				run_ = value;
			}
		}
		#endregion
		#region Methods
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void WriteTo(pb::CodedOutputStream output)
		{
			// Zero fields are skipped, so an all-zero instance writes nothing and CalculateSize
			// returns 0 for it.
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
			if (Cd != 0)
			{
				output.WriteRawTag(24);
				output.WriteInt32(Cd);
			}
			if (TimeStamp != 0)
			{
				// Tag 32 is (4 << 3) | 0: field 4 as a varint.
				output.WriteRawTag(32);
				output.WriteInt32(TimeStamp);
			}
			if (Run != 0)
			{
				output.WriteRawTag(40);
				output.WriteInt32(Run);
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
			if (Cd != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Cd);
			}
			if (TimeStamp != 0)
			{
				// A value from 1 to 127 costs 2 bytes here. A negative value in any of these
				// fields costs 11, because int32 varints sign-extend negatives to ten bytes.
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(TimeStamp);
			}
			if (Run != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Run);
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void MergeFrom(pb::CodedInputStream input) {
			uint tag;
			// The loop runs until ReadTag reports the end of input with 0. Repeated tags overwrite
			// each other, so the last occurrence wins.
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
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
					case 24:
					{
						Cd = input.ReadInt32();
						break;
					}
					case 32:
					{
						TimeStamp = input.ReadInt32();
						break;
					}
					case 40:
					{
						Run = input.ReadInt32();
						break;
					}
				}
			}
		}
		#endregion
	}
}
