/*
 * Defines a protobuf message describing the client behind a request: numeric user id, remote IP
 * and client id, plus string fields such as device id, app and system versions, locale, network
 * and request URI. CTS_Ling_Jiang_MSG nests it as ClientInfo. WriteTo emits fields in field-number
 * order and skips any zero number or empty string. CalculateSize mirrors those conditions, so the
 * length prefix written by the enclosing message matches the bytes. MergeFrom overwrites each
 * field as its tag arrives, so the last occurrence wins.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
namespace PHongBao {

  #region Messages
  public sealed class ClientRequestInfo : pb::IMessage {
    private static readonly pb::MessageParser<ClientRequestInfo> _parser = new pb::MessageParser<ClientRequestInfo>(() => new ClientRequestInfo());
    public const int UserIdFieldNumber = 1;
    private ulong userId_;
    public ulong UserId {
      get { return userId_; }
      set {
        userId_ = value;
      }
    }

    public const int UserRemoteIpFieldNumber = 2;
    private ulong userRemoteIp_;
    public ulong UserRemoteIp {
      get { return userRemoteIp_; }
      set {
        userRemoteIp_ = value;
      }
    }

    public const int DeviceIdFieldNumber = 3;
    /// <summary>
    /// Every string field here starts empty rather than null, and every string setter rejects null
    /// through CheckNotNull. The Length checks in WriteTo and CalculateSize therefore never meet
    /// null.
    /// </summary>
    private string deviceId_ = "";
    public string DeviceId {
      get { return deviceId_; }
      set {
        deviceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ClientIdFieldNumber = 4;
    private uint clientId_;
    public uint ClientId {
      get { return clientId_; }
      set {
        clientId_ = value;
      }
    }

    public const int AppverFieldNumber = 5;
    private string appver_ = "";
    public string Appver {
      get { return appver_; }
      set {
        appver_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int SysverFieldNumber = 6;
    private string sysver_ = "";
    public string Sysver {
      get { return sysver_; }
      set {
        sysver_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ModFieldNumber = 7;
    private string mod_ = "";
    public string Mod {
      get { return mod_; }
      set {
        mod_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int LocaleFieldNumber = 8;
    private string locale_ = "";
    public string Locale {
      get { return locale_; }
      set {
        locale_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int NetFieldNumber = 9;
    private string net_ = "";
    public string Net {
      get { return net_; }
      set {
        net_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int RequestUriFieldNumber = 10;
    private string requestUri_ = "";
    public string RequestUri {
      get { return requestUri_; }
      set {
        requestUri_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ProductNameFieldNumber = 11;
    private string productName_ = "";
    public string ProductName {
      get { return productName_; }
      set {
        productName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public static pb::MessageParser<ClientRequestInfo> Parser { get { return _parser; } }
    public void WriteTo(pb::CodedOutputStream output) {
      if (UserId != 0UL) {
        output.WriteRawTag(8);
        // Tag 8 is field 1, varint. A ulong takes from 1 byte for values under 128 up to 10 bytes.
        output.WriteUInt64(UserId);
      }
      if (UserRemoteIp != 0UL) {
        output.WriteRawTag(16);
        output.WriteUInt64(UserRemoteIp);
      }
      if (DeviceId.Length != 0) {
        // Tag 26 is field 3 with wire type 2. The string tags 42, 50, 58, 66, 74, 82 and 90 follow
        // the same pattern for fields 5 to 11, each equal to field * 8 + 2.
        output.WriteRawTag(26);
        output.WriteString(DeviceId);
      }
      if (ClientId != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(ClientId);
      }
      if (Appver.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Appver);
      }
      if (Sysver.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Sysver);
      }
      if (Mod.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Mod);
      }
      if (Locale.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Locale);
      }
      if (Net.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Net);
      }
      if (RequestUri.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(RequestUri);
      }
      if (ProductName.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(ProductName);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (UserId != 0UL) {
        // The varint length grows with the value. A UserId of 300 needs 2 bytes, so it adds 1 + 2
        // = 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(UserId);
      }
      if (UserRemoteIp != 0UL) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(UserRemoteIp);
      }
      if (DeviceId.Length != 0) {
        // Only non-empty strings count. ComputeStringSize adds the length prefix to the UTF-8 byte
        // count, so a non-ASCII character counts as more than one byte.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceId);
      }
      if (ClientId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ClientId);
      }
      if (Appver.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Appver);
      }
      if (Sysver.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Sysver);
      }
      if (Mod.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Mod);
      }
      if (Locale.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Locale);
      }
      if (Net.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Net);
      }
      if (RequestUri.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RequestUri);
      }
      if (ProductName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProductName);
      }
      return size;
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Unknown tags are skipped and not stored, so writing the message back out omits them.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            UserId = input.ReadUInt64();
            break;
          }
          case 16: {
            UserRemoteIp = input.ReadUInt64();
            break;
          }
          case 26: {
            // ReadString decodes UTF-8. Assigning through the property still passes the result
            // through CheckNotNull.
            DeviceId = input.ReadString();
            break;
          }
          case 32: {
            ClientId = input.ReadUInt32();
            break;
          }
          case 42: {
            Appver = input.ReadString();
            break;
          }
          case 50: {
            Sysver = input.ReadString();
            break;
          }
          case 58: {
            Mod = input.ReadString();
            break;
          }
          case 66: {
            Locale = input.ReadString();
            break;
          }
          case 74: {
            Net = input.ReadString();
            break;
          }
          case 82: {
            RequestUri = input.ReadString();
            break;
          }
          case 90: {
            ProductName = input.ReadString();
            break;
          }
        }
      }
    }
  }
  #endregion
  
}

#endregion Designer generated code
