using pb = global::Google.Protobuf;
namespace PDef
{
  /// <summary>
  /// Shared message the other packages embed. The client reads none of its fields, so each one
  /// is skipped on input and nothing is written back.
  /// </summary>
  public sealed class DItem : pb::IMessage {
    private static readonly pb::MessageParser<DItem> _parser = new pb::MessageParser<DItem>(() => new DItem());

    public DItem() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<DItem> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      return 0;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        input.SkipLastField();
      }
    }
  }
}
