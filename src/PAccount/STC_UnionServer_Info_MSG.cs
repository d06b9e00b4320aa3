/*
 * Encodes a reply carrying a string Host and an int32 Status as protobuf fields 1 and 2. WriteTo
 * and CalculateSize omit an empty Host and a zero Status. MergeFrom reads tags 10 and 16 back
 * through the properties and skips anything else. Once decoded, a Status of 0 cannot be told apart
 * from an absent one.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
namespace PAccount
{
  public sealed class STC_UnionServer_Info_MSG : pb::IMessage {
    private static readonly pb::MessageParser<STC_UnionServer_Info_MSG> _parser = new pb::MessageParser<STC_UnionServer_Info_MSG>(() => new STC_UnionServer_Info_MSG());
    public const int HostFieldNumber = 1;
    /// <summary>
    /// Empty rather than null, which matches the not-null rule on Host.
    /// </summary>
    private string host_ = "";
    public const int StatusFieldNumber = 2;
    private int status_;

    public STC_UnionServer_Info_MSG() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<STC_UnionServer_Info_MSG> Parser { get { return _parser; } }

    /// <summary>
    //union的地址
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Host {
      get { return host_; }
      set {
        // Rejects null with ArgumentNullException. Set an empty string for no host, which is then
        // not written.
        host_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    //union的状态
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Host.Length != 0) {
        // Tag 10 is field 1, length-delimited, as strings always are.
        output.WriteRawTag(10);
        output.WriteString(Host);
      }
      if (Status != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Status);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (Host.Length != 0) {
        // Example: a 12-character ASCII host gives 1 tag + 1 length + 12 = 14 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Host);
      }
      if (Status != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Status);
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
          case 10: {
            // ReadString takes the length prefix and then decodes that many UTF-8 bytes.
            Host = input.ReadString();
            break;
          }
          case 16: {
            Status = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
