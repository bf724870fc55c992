/*
 * Holds one flat settings record and converts it to and from the Protocol Buffers binary format;
 * the record has five text values, six on/off flags and three integers. Parsing runs through
 * InternalMergeFrom, which maps each incoming tag to a property setter. Writing runs through
 * InternalWriteTo, and CalculateSize predicts the exact byte count of that output. Writing,
 * sizing, Equals, GetHashCode and MergeFrom all treat an empty string, false and zero as unset, so
 * these values never reach the wire. Tags the parser has no case for are kept in _unknownFields
 * and written back out, so extra data survives a read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OPS {

#region Messages
public sealed class GlobalPaymentServiceConfig : pb::IMessage<GlobalPaymentServiceConfig>
  , pb::IBufferMessage
{
  /// <summary>
  /// The factory lambda gives each parse a fresh default instance, which the parser then fills
  /// through MergeFrom, so a parsed object never carries values from an earlier parse.
  /// </summary>
  private static readonly pb::MessageParser<GlobalPaymentServiceConfig> _parser = new pb::MessageParser<GlobalPaymentServiceConfig>(() => new GlobalPaymentServiceConfig());
  /// <summary>
  /// Stays null until the parser meets a tag it has no case for; equality, hashing, sizing and
  /// writing all check for or accept null here, so no empty set is ever needed.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<GlobalPaymentServiceConfig> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is looked up by position in the shared reflection data, so this index must
    // stay in step with the order of message types registered there.
    get { return global::OPS.OPSReflection.Descriptor.MessageTypes[93]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GlobalPaymentServiceConfig() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GlobalPaymentServiceConfig(GlobalPaymentServiceConfig other) : this() {
    // Strings are immutable and the other fields are value types, so plain assignment gives an
    // independent copy; only the unknown-field set is mutable and is cloned so the two instances
    // do not share it.
    clientId_ = other.clientId_;
    clientSecret_ = other.clientSecret_;
    tokenBaseUrl_ = other.tokenBaseUrl_;
    baseUrl_ = other.baseUrl_;
    accessoPassportClient_ = other.accessoPassportClient_;
    encryptAndSave_ = other.encryptAndSave_;
    enableSVC_ = other.enableSVC_;
    enableGpsCheck_ = other.enableGpsCheck_;
    gpsCheckInterval_ = other.gpsCheckInterval_;
    saveRequestToOPS_ = other.saveRequestToOPS_;
    opsLocalFileDays_ = other.opsLocalFileDays_;
    enableOpsPolling_ = other.enableOpsPolling_;
    opsPollingInterval_ = other.opsPollingInterval_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GlobalPaymentServiceConfig Clone() {
    // Delegates to the copy constructor above, so changes to the returned instance never show up
    // in this one.
    return new GlobalPaymentServiceConfig(this);
  }

  /// <summary>Field number for the "clientId" field.</summary>
  public const int ClientIdFieldNumber = 1;
  private string clientId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string ClientId {
    get { return clientId_; }
    set {
      // The setter rejects null with an exception instead of storing it, so every string field is
      // always at least "" and the Length checks in hashing, writing, sizing and merging need no
      // null test; the same rule holds for all five string properties.
      clientId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "clientSecret" field.</summary>
  public const int ClientSecretFieldNumber = 2;
  private string clientSecret_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string ClientSecret {
    get { return clientSecret_; }
    set {
      clientSecret_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "tokenBaseUrl" field.</summary>
  public const int TokenBaseUrlFieldNumber = 3;
  private string tokenBaseUrl_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string TokenBaseUrl {
    get { return tokenBaseUrl_; }
    set {
      tokenBaseUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "baseUrl" field.</summary>
  public const int BaseUrlFieldNumber = 4;
  private string baseUrl_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string BaseUrl {
    get { return baseUrl_; }
    set {
      baseUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "accessoPassportClient" field.</summary>
  public const int AccessoPassportClientFieldNumber = 5;
  private string accessoPassportClient_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string AccessoPassportClient {
    get { return accessoPassportClient_; }
    set {
      accessoPassportClient_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "encryptAndSave" field.</summary>
  public const int EncryptAndSaveFieldNumber = 6;
  private bool encryptAndSave_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool EncryptAndSave {
    get { return encryptAndSave_; }
    set {
      encryptAndSave_ = value;
    }
  }

  /// <summary>Field number for the "enableSVC" field.</summary>
  public const int EnableSVCFieldNumber = 7;
  private bool enableSVC_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool EnableSVC {
    get { return enableSVC_; }
    set {
      enableSVC_ = value;
    }
  }

  /// <summary>Field number for the "enableGpsCheck" field.</summary>
  public const int EnableGpsCheckFieldNumber = 8;
  private bool enableGpsCheck_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool EnableGpsCheck {
    get { return enableGpsCheck_; }
    set {
      enableGpsCheck_ = value;
    }
  }

  /// <summary>Field number for the "gpsCheckInterval" field.</summary>
  public const int GpsCheckIntervalFieldNumber = 9;
  /// <summary>
  /// No range is enforced here: zero is indistinguishable from unset, and a negative value is
  /// accepted and still serialised.
  /// </summary>
  private int gpsCheckInterval_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int GpsCheckInterval {
    get { return gpsCheckInterval_; }
    set {
      gpsCheckInterval_ = value;
    }
  }

  /// <summary>Field number for the "saveRequestToOPS" field.</summary>
  public const int SaveRequestToOPSFieldNumber = 10;
  private bool saveRequestToOPS_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool SaveRequestToOPS {
    get { return saveRequestToOPS_; }
    set {
      saveRequestToOPS_ = value;
    }
  }

  /// <summary>Field number for the "opsLocalFileDays" field.</summary>
  public const int OpsLocalFileDaysFieldNumber = 11;
  /// <summary>
  /// As with the other integers, any int is stored unchanged; zero means unset and is left off the
  /// wire.
  /// </summary>
  private int opsLocalFileDays_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int OpsLocalFileDays {
    get { return opsLocalFileDays_; }
    set {
      opsLocalFileDays_ = value;
    }
  }

  /// <summary>Field number for the "enableOpsPolling" field.</summary>
  public const int EnableOpsPollingFieldNumber = 12;
  private bool enableOpsPolling_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool EnableOpsPolling {
    get { return enableOpsPolling_; }
    set {
      enableOpsPolling_ = value;
    }
  }

  /// <summary>Field number for the "opsPollingInterval" field.</summary>
  public const int OpsPollingIntervalFieldNumber = 13;
  private int opsPollingInterval_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int OpsPollingInterval {
    get { return opsPollingInterval_; }
    set {
      opsPollingInterval_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // The as cast turns null or an object of any other type into null, which the typed overload
    // then reports as unequal.
    return Equals(other as GlobalPaymentServiceConfig);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(GlobalPaymentServiceConfig other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (ClientId != other.ClientId) return false;
    if (ClientSecret != other.ClientSecret) return false;
    if (TokenBaseUrl != other.TokenBaseUrl) return false;
    if (BaseUrl != other.BaseUrl) return false;
    if (AccessoPassportClient != other.AccessoPassportClient) return false;
    if (EncryptAndSave != other.EncryptAndSave) return false;
    if (EnableSVC != other.EnableSVC) return false;
    if (EnableGpsCheck != other.EnableGpsCheck) return false;
    if (GpsCheckInterval != other.GpsCheckInterval) return false;
    if (SaveRequestToOPS != other.SaveRequestToOPS) return false;
    if (OpsLocalFileDays != other.OpsLocalFileDays) return false;
    if (EnableOpsPolling != other.EnableOpsPolling) return false;
    if (OpsPollingInterval != other.OpsPollingInterval) return false;
    // Unknown fields take part in equality, so two messages with identical known values compare
    // unequal when one was parsed from input carrying extra fields the other lacks.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Starts from 1 and XORs in the hash of each field that differs from its default, mirroring
    // the skip rule used for writing, so equal messages always hash alike. Because XOR ignores
    // position and every true bool hashes the same, a message with only EncryptAndSave set hashes
    // the same as one with only EnableSVC set; equality still tells them apart.
    int hash = 1;
    if (ClientId.Length != 0) hash ^= ClientId.GetHashCode();
    if (ClientSecret.Length != 0) hash ^= ClientSecret.GetHashCode();
    if (TokenBaseUrl.Length != 0) hash ^= TokenBaseUrl.GetHashCode();
    if (BaseUrl.Length != 0) hash ^= BaseUrl.GetHashCode();
    if (AccessoPassportClient.Length != 0) hash ^= AccessoPassportClient.GetHashCode();
    if (EncryptAndSave != false) hash ^= EncryptAndSave.GetHashCode();
    if (EnableSVC != false) hash ^= EnableSVC.GetHashCode();
    if (EnableGpsCheck != false) hash ^= EnableGpsCheck.GetHashCode();
    if (GpsCheckInterval != 0) hash ^= GpsCheckInterval.GetHashCode();
    if (SaveRequestToOPS != false) hash ^= SaveRequestToOPS.GetHashCode();
    if (OpsLocalFileDays != 0) hash ^= OpsLocalFileDays.GetHashCode();
    if (EnableOpsPolling != false) hash ^= EnableOpsPolling.GetHashCode();
    if (OpsPollingInterval != 0) hash ^= OpsPollingInterval.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Renders the message as JSON text through the library's diagnostic formatter rather than the
    // binary encoding.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // The stream calls back into InternalWriteTo below, so that method holds the actual field
    // layout.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each non-default field is written as a tag followed by its value, in field-number order. A
    // tag is the field number shifted left three bits, OR'd with the wire type: ClientId is field
    // 1, length-delimited type 2, giving 1<<3|2 = 10; EncryptAndSave is field 6 as varint type 0,
    // giving 48; OpsPollingInterval is field 13, giving 104.
    if (ClientId.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(ClientId);
    }
    if (ClientSecret.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(ClientSecret);
    }
    if (TokenBaseUrl.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(TokenBaseUrl);
    }
    if (BaseUrl.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(BaseUrl);
    }
    if (AccessoPassportClient.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(AccessoPassportClient);
    }
    if (EncryptAndSave != false) {
      output.WriteRawTag(48);
      output.WriteBool(EncryptAndSave);
    }
    if (EnableSVC != false) {
      output.WriteRawTag(56);
      output.WriteBool(EnableSVC);
    }
    if (EnableGpsCheck != false) {
      output.WriteRawTag(64);
      output.WriteBool(EnableGpsCheck);
    }
    if (GpsCheckInterval != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(GpsCheckInterval);
    }
    if (SaveRequestToOPS != false) {
      output.WriteRawTag(80);
      output.WriteBool(SaveRequestToOPS);
    }
    if (OpsLocalFileDays != 0) {
      output.WriteRawTag(88);
      output.WriteInt32(OpsLocalFileDays);
    }
    if (EnableOpsPolling != false) {
      output.WriteRawTag(96);
      output.WriteBool(EnableOpsPolling);
    }
    if (OpsPollingInterval != 0) {
      output.WriteRawTag(104);
      output.WriteInt32(OpsPollingInterval);
    }
    if (_unknownFields != null) {
      // Unknown fields go after all known ones, so their bytes come out after field 13 whatever
      // their position in the original input.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // Must match InternalWriteTo field for field, because callers size buffers from it. Each
    // leading 1 is the tag byte, enough since every tag here is below 128. A string adds a length
    // prefix plus its UTF-8 bytes: a 20-character ASCII BaseUrl costs 1 + 1 + 20 = 22 bytes.
    int size = 0;
    if (ClientId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ClientId);
    }
    if (ClientSecret.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ClientSecret);
    }
    if (TokenBaseUrl.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TokenBaseUrl);
    }
    if (BaseUrl.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BaseUrl);
    }
    if (AccessoPassportClient.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AccessoPassportClient);
    }
    if (EncryptAndSave != false) {
      // A bool costs one tag byte and one value byte; since false is never written, a set flag
      // always adds exactly 2.
      size += 1 + 1;
    }
    if (EnableSVC != false) {
      size += 1 + 1;
    }
    if (EnableGpsCheck != false) {
      size += 1 + 1;
    }
    if (GpsCheckInterval != 0) {
      // Int32 values are varints: an interval of 300 needs 2 bytes, so the field costs 3 in total,
      // while any negative value is sign-extended and takes 10 bytes, so 11 in total.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(GpsCheckInterval);
    }
    if (SaveRequestToOPS != false) {
      size += 1 + 1;
    }
    if (OpsLocalFileDays != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(OpsLocalFileDays);
    }
    if (EnableOpsPolling != false) {
      size += 1 + 1;
    }
    if (OpsPollingInterval != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(OpsPollingInterval);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(GlobalPaymentServiceConfig other) {
    // Merging from null is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // Only values that differ from their defaults overwrite this instance, so a merge can never
    // clear a field back to "", false or 0; to reset a field, assign the property directly.
    if (other.ClientId.Length != 0) {
      ClientId = other.ClientId;
    }
    if (other.ClientSecret.Length != 0) {
      ClientSecret = other.ClientSecret;
    }
    if (other.TokenBaseUrl.Length != 0) {
      TokenBaseUrl = other.TokenBaseUrl;
    }
    if (other.BaseUrl.Length != 0) {
      BaseUrl = other.BaseUrl;
    }
    if (other.AccessoPassportClient.Length != 0) {
      AccessoPassportClient = other.AccessoPassportClient;
    }
    if (other.EncryptAndSave != false) {
      EncryptAndSave = other.EncryptAndSave;
    }
    if (other.EnableSVC != false) {
      EnableSVC = other.EnableSVC;
    }
    if (other.EnableGpsCheck != false) {
      EnableGpsCheck = other.EnableGpsCheck;
    }
    if (other.GpsCheckInterval != 0) {
      GpsCheckInterval = other.GpsCheckInterval;
    }
    if (other.SaveRequestToOPS != false) {
      SaveRequestToOPS = other.SaveRequestToOPS;
    }
    if (other.OpsLocalFileDays != 0) {
      OpsLocalFileDays = other.OpsLocalFileDays;
    }
    if (other.EnableOpsPolling != false) {
      EnableOpsPolling = other.EnableOpsPolling;
    }
    if (other.OpsPollingInterval != 0) {
      OpsPollingInterval = other.OpsPollingInterval;
    }
    // Unknown fields from both messages are combined rather than replaced, keeping data from each
    // side.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // The stream calls back into InternalMergeFrom; fields absent from the input keep whatever
    // value this instance already had.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at end of input, which ends the loop. If a field occurs more than once,
    // each occurrence goes through the setter and the last one read wins.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below lands here and is stored, not dropped; this includes a
            // known field number arriving with a different wire type, such as field 1 sent as a
            // varint with tag 8.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Assigning through the property routes the decoded string through the null check,
            // keeping the non-null invariant for parsed data too.
            ClientId = input.ReadString();
            break;
          }
          case 18: {
            ClientSecret = input.ReadString();
            break;
          }
          case 26: {
            TokenBaseUrl = input.ReadString();
            break;
          }
          case 34: {
            BaseUrl = input.ReadString();
            break;
          }
          case 42: {
            AccessoPassportClient = input.ReadString();
            break;
          }
          case 48: {
            // ReadBool reads a varint, and any non-zero value decodes as true.
            EncryptAndSave = input.ReadBool();
            break;
          }
          case 56: {
            EnableSVC = input.ReadBool();
            break;
          }
          case 64: {
            EnableGpsCheck = input.ReadBool();
            break;
          }
          case 72: {
            // ReadInt32 decodes the varint and truncates to 32 bits; no range check follows, so a
            // negative interval is accepted as-is.
            GpsCheckInterval = input.ReadInt32();
            break;
          }
          case 80: {
            SaveRequestToOPS = input.ReadBool();
            break;
          }
          case 88: {
            OpsLocalFileDays = input.ReadInt32();
            break;
          }
          case 96: {
            EnableOpsPolling = input.ReadBool();
            break;
          }
          case 104: {
            OpsPollingInterval = input.ReadInt32();
            break;
          }
        }
    }
  }
}

#endregion

}

#endregion Designer generated code
