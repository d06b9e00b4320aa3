/*
 * Pairs an int32 Id with a string Data and converts them to and from protobuf wire format. Id is
 * written as varint tag 8 and Data as length-delimited tag 18, each only when it is non-zero or
 * non-empty.
 */
using pb = global::Google.Protobuf;

namespace PDB
{

	public sealed class DBStringItemInfo : global::Google.Protobuf.IMessage
	{
		private static readonly pb::MessageParser<DBStringItemInfo> _parser = new pb::MessageParser<DBStringItemInfo>(() => new DBStringItemInfo());
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static global::Google.Protobuf.MessageParser<DBStringItemInfo> Parser { get { return _parser; } }
		public DBStringItemInfo()
		{
		}
		#region Fields
		/// <summary>Field number for the "Id" field.</summary>
		public const int IdFieldNumber = 1;
		private int id_;
		/// <summary>Field number for the "Data" field.</summary>
		public const int DataFieldNumber = 2;
		private string data_ = "";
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
		public string Data
		{
			get { return data_; }
			set
			{
				// Null is rejected with ArgumentNullException, so Data is always a string and the
				// Length tests below cannot fail on null.
				data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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
			if (Data.Length != 0)
			{
				output.WriteRawTag(18);
				output.WriteString(Data);
			}
		}


		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int CalculateSize() {
			int size = 0;
			if (Id != 0)
			{
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
			}
			if (Data.Length != 0)
			{
				// For example, Data = "hi" adds 1 tag byte, 1 length byte and 2 UTF-8 bytes, 4 in
				// total.
				size += 1 + pb::CodedOutputStream.ComputeStringSize(Data);
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void MergeFrom(pb::CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						// Any tag other than 8 or 18 is skipped, so unrelated fields in the input
						// are dropped.
						input.SkipLastField();
						break;
					case 8:
					{
						Id = input.ReadInt32();
						break;
					}
					case 18:
					{
						Data = input.ReadString();
						break;
					}
				}
			}
		}
		#endregion
	}
}
