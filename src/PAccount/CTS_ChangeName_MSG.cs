/*
 * Encodes a name-change request with a string Name as field 1 and an int32 NameChangeTimes as
 * field 2. WriteTo and CalculateSize leave out an empty name and a zero count, and they add the
 * same terms so the size matches the written bytes. MergeFrom decodes the two tags through the
 * properties and overwrites whatever the instance already held.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
namespace PAccount
{
  /// <summary>
  //---------------修改名字
  /// </summary>
  public sealed class CTS_ChangeName_MSG : pb::IMessage {
    private static readonly pb::MessageParser<CTS_ChangeName_MSG> _parser = new pb::MessageParser<CTS_ChangeName_MSG>(() => new CTS_ChangeName_MSG());
    public const int NameFieldNumber = 1;
    /// <summary>
    /// Starts as empty rather than null, so the Name.Length checks in WriteTo and CalculateSize
    /// never see null.
    /// </summary>
    private string name_ = "";
    public const int NameChangeTimesFieldNumber = 2;
    private int nameChangeTimes_;

    public CTS_ChangeName_MSG() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<CTS_ChangeName_MSG> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Name {
      get { return name_; }
      set {
        // Null is refused with an ArgumentNullException. Use the empty string to mean no name; it
        // is then not encoded.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int NameChangeTimes {
      get { return nameChangeTimes_; }
      set {
        nameChangeTimes_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 10 is field 1 with wire type 2 (length-delimited), which is how strings are written.
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (NameChangeTimes != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(NameChangeTimes);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so "abc" gives 1 + 1 +
        // 3 = 5 in all.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (NameChangeTimes != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NameChangeTimes);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          // The decoded string goes through the Name setter, so the not-null rule still holds.
          case 10: {
            Name = input.ReadString();
            break;
          }
          case 16: {
            // Tag 16 is field 2 as a varint. A count absent from the input leaves the previous
            // value in place, because MergeFrom does not reset.
            NameChangeTimes = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
