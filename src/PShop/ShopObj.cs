using pb = global::Google.Protobuf;
namespace PShop
{
  /// <summary>
  /// A shop entry that shop messages embed. The client reads none of its fields, so each one
  /// is skipped on input and nothing is written back.
  /// </summary>
  public sealed class ShopObj : pb::IMessage {
    private static readonly pb::MessageParser<ShopObj> _parser = new pb::MessageParser<ShopObj>(() => new ShopObj());

    public ShopObj() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<ShopObj> Parser { get { return _parser; } }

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
