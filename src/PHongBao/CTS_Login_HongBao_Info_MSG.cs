/*
 * Defines a protobuf message with no fields. WriteTo emits nothing and CalculateSize always
 * returns 0. MergeFrom still reads the whole input, skipping each tag until ReadTag returns 0.
 */
namespace PHongBao {
  public sealed class CTS_Login_HongBao_Info_MSG : Google.Protobuf.IMessage {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CTS_Login_HongBao_Info_MSG() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<CTS_Login_HongBao_Info_MSG> Parser { get { return _parser; } }

    private static readonly Google.Protobuf.MessageParser<CTS_Login_HongBao_Info_MSG> _parser = new Google.Protobuf.MessageParser<CTS_Login_HongBao_Info_MSG>(() => new CTS_Login_HongBao_Info_MSG());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Every tag reaches this branch, so any bytes in the input are read and discarded, not
            // rejected.
            input.SkipLastField();
            break;
        }
      }
    }

  }

}
