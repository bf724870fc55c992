/*
 * Holds a card payment processor's settings as a protocol buffers message and converts them to and
 * from the wire format. The settings are environment, terminal, merchant account and id, endpoint
 * URL, encryption key identifier, passphrase and version, currency, and two flags. Parsing goes
 * through Parser into InternalMergeFrom, which reads tags until the input ends and routes each one
 * to a property setter or into _unknownFields. Writing goes through WriteTo into InternalWriteTo,
 * whose byte count CalculateSize must match exactly. Fields left at their default (empty string,
 * zero, false) are never written, hashed or merged, so a default field and an absent field look
 * the same.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace OPS
{
  /// <summary>
  /// Adyen Payment processor configuration
  /// </summary>
  public sealed class AdyenPayment : pb::IMessage<AdyenPayment>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory gives each parse a fresh instance, so parsed messages never
    /// share state with each other.
    /// </summary>
    private static readonly pb::MessageParser<AdyenPayment> _parser = new pb::MessageParser<AdyenPayment>(() => new AdyenPayment());
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not recognize; it stays null
    /// until one appears, which is why every use below either checks for null or goes through
    /// UnknownFieldSet helpers that accept null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Entry point for deserializing, for example Parser.ParseFrom(bytes), which creates an
    /// instance and fills it through InternalMergeFrom.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<AdyenPayment> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in the reflection class's message list,
      // so the index must stay in step with that list.
      get { return global::OPS.OPSReflection.Descriptor.MessageTypes[92]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AdyenPayment() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AdyenPayment(AdyenPayment other) : this() {
      // Strings are immutable, so copying the references gives an independent copy; only the
      // unknown-field set is mutable and is therefore cloned below.
      environment_ = other.environment_;
      terminalID_ = other.terminalID_;
      merchant_ = other.merchant_;
      url_ = other.url_;
      encyptionKeyIdentifier_ = other.encyptionKeyIdentifier_;
      encyptionKeyPassphrase_ = other.encyptionKeyPassphrase_;
      encyptionKeyVersion_ = other.encyptionKeyVersion_;
      currency_ = other.currency_;
      encryptAndSave_ = other.encryptAndSave_;
      merchantId_ = other.merchantId_;
      partialAuth_ = other.partialAuth_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AdyenPayment Clone() {
      // Changes made to the clone's fields or unknown fields never reach this instance, because
      // the copy constructor clones the only mutable member.
      return new AdyenPayment(this);
    }

    // Core Adyen Parameters
    /// <summary>Field number for the "environment" field.</summary>
    public const int EnvironmentFieldNumber = 1;
    private string environment_ = "";
    /// <summary>Processor environment</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Environment {
      get { return environment_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps every string field
        // non-null with empty meaning unset; the Length checks in hashing, writing, sizing and
        // merging rely on that.
        environment_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "terminalID" field.</summary>
    public const int TerminalIDFieldNumber = 2;
    private string terminalID_ = "";
    /// <summary>payment device identifier</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string TerminalID {
      get { return terminalID_; }
      set {
        terminalID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "merchant" field.</summary>
    public const int MerchantFieldNumber = 3;
    private string merchant_ = "";
    /// <summary>Merchant account</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Merchant {
      get { return merchant_; }
      set {
        merchant_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    // URL to Adyen
    /// <summary>Field number for the "url" field.</summary>
    public const int UrlFieldNumber = 4;
    private string url_ = "";
    /// <summary>URL to the Adyen Processor</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Url {
      get { return url_; }
      set {
        url_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    // Encryption keyset
    /// <summary>Field number for the "encyption_key_identifier" field.</summary>
    public const int EncyptionKeyIdentifierFieldNumber = 5;
    private string encyptionKeyIdentifier_ = "";
    /// <summary>Adyen key identifier</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string EncyptionKeyIdentifier {
      get { return encyptionKeyIdentifier_; }
      set {
        encyptionKeyIdentifier_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "encyption_key_passphrase" field.</summary>
    public const int EncyptionKeyPassphraseFieldNumber = 6;
    private string encyptionKeyPassphrase_ = "";
    /// <summary>Adyen key passphrase</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string EncyptionKeyPassphrase {
      get { return encyptionKeyPassphrase_; }
      set {
        encyptionKeyPassphrase_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "encyption_key_version" field.</summary>
    public const int EncyptionKeyVersionFieldNumber = 7;
    private int encyptionKeyVersion_;
    /// <summary>Encryption Key version</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int EncyptionKeyVersion {
      get { return encyptionKeyVersion_; }
      set {
        // Any int is accepted, but zero counts as unset and is not serialized.
        encyptionKeyVersion_ = value;
      }
    }

    /// <summary>Field number for the "currency" field.</summary>
    public const int CurrencyFieldNumber = 8;
    private string currency_ = "";
    /// <summary>Currency type</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Currency {
      get { return currency_; }
      set {
        currency_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "encrypt_and_save" field.</summary>
    public const int EncryptAndSaveFieldNumber = 9;
    private bool encryptAndSave_;
    /// <summary>Whether to encrypt and save the configuration changes</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool EncryptAndSave {
      get { return encryptAndSave_; }
      set {
        // False counts as unset and is not serialized, so on the wire it cannot be told apart from
        // a missing field.
        encryptAndSave_ = value;
      }
    }

    /// <summary>Field number for the "merchant_id" field.</summary>
    public const int MerchantIdFieldNumber = 10;
    private string merchantId_ = "";
    /// <summary>Merchant Id</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string MerchantId {
      get { return merchantId_; }
      set {
        merchantId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "partial_auth" field.</summary>
    public const int PartialAuthFieldNumber = 11;
    private bool partialAuth_;
    /// <summary>If partial auths to be accepted</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool PartialAuth {
      get { return partialAuth_; }
      set {
        partialAuth_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as cast turns an argument of any other type into null, which the typed overload
      // reports as unequal.
      return Equals(other as AdyenPayment);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(AdyenPayment other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares field by field with ordinal string equality, returning false at the first
      // difference.
      if (Environment != other.Environment) return false;
      if (TerminalID != other.TerminalID) return false;
      if (Merchant != other.Merchant) return false;
      if (Url != other.Url) return false;
      if (EncyptionKeyIdentifier != other.EncyptionKeyIdentifier) return false;
      if (EncyptionKeyPassphrase != other.EncyptionKeyPassphrase) return false;
      if (EncyptionKeyVersion != other.EncyptionKeyVersion) return false;
      if (Currency != other.Currency) return false;
      if (EncryptAndSave != other.EncryptAndSave) return false;
      if (MerchantId != other.MerchantId) return false;
      if (PartialAuth != other.PartialAuth) return false;
      // Unknown fields take part too, so two messages with identical known fields can still be
      // unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Only non-default fields are mixed in by XOR, starting from 1; equal messages have equal
      // fields and so produce equal hashes.
      int hash = 1;
      if (Environment.Length != 0) hash ^= Environment.GetHashCode();
      if (TerminalID.Length != 0) hash ^= TerminalID.GetHashCode();
      if (Merchant.Length != 0) hash ^= Merchant.GetHashCode();
      if (Url.Length != 0) hash ^= Url.GetHashCode();
      if (EncyptionKeyIdentifier.Length != 0) hash ^= EncyptionKeyIdentifier.GetHashCode();
      if (EncyptionKeyPassphrase.Length != 0) hash ^= EncyptionKeyPassphrase.GetHashCode();
      if (EncyptionKeyVersion != 0) hash ^= EncyptionKeyVersion.GetHashCode();
      if (Currency.Length != 0) hash ^= Currency.GetHashCode();
      if (EncryptAndSave != false) hash ^= EncryptAndSave.GetHashCode();
      if (MerchantId.Length != 0) hash ^= MerchantId.GetHashCode();
      if (PartialAuth != false) hash ^= PartialAuth.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the set fields as JSON text for logging and debugging rather than for data
      // exchange.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the library, which calls InternalWriteTo below through the IBufferMessage
      // interface.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Environment.Length != 0) {
        // The tag is the field number shifted left three bits, combined with wire type 2
        // (length-delimited): 1 << 3 | 2 = 10. Each string field below follows the same rule, so
        // field 4 gives 34 and field 10 gives 82.
        output.WriteRawTag(10);
        output.WriteString(Environment);
      }
      if (TerminalID.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(TerminalID);
      }
      if (Merchant.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Merchant);
      }
      if (Url.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Url);
      }
      if (EncyptionKeyIdentifier.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(EncyptionKeyIdentifier);
      }
      if (EncyptionKeyPassphrase.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(EncyptionKeyPassphrase);
      }
      if (EncyptionKeyVersion != 0) {
        // Field 7 uses wire type 0 (varint): 7 << 3 | 0 = 56; the bool fields 9 and 11 likewise
        // give 72 and 88.
        output.WriteRawTag(56);
        output.WriteInt32(EncyptionKeyVersion);
      }
      if (Currency.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Currency);
      }
      // Bools are written only when true, as a single varint byte after the tag.
      if (EncryptAndSave != false) {
        output.WriteRawTag(72);
        output.WriteBool(EncryptAndSave);
      }
      if (MerchantId.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(MerchantId);
      }
      if (PartialAuth != false) {
        output.WriteRawTag(88);
        output.WriteBool(PartialAuth);
      }
      // Unknown fields are written last so that data this class did not understand survives a
      // parse and re-serialize round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must count exactly the bytes InternalWriteTo emits under the same conditions, or buffers
      // sized from it will not match the written output.
      int size = 0;
      if (Environment.Length != 0) {
        // Costs one byte for the tag, which is enough because every field number here is at most
        // 15, plus the length prefix and the UTF-8 bytes; for example, Currency "EUR" costs 1 + 1
        // + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Environment);
      }
      if (TerminalID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TerminalID);
      }
      if (Merchant.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Merchant);
      }
      if (Url.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Url);
      }
      if (EncyptionKeyIdentifier.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(EncyptionKeyIdentifier);
      }
      if (EncyptionKeyPassphrase.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(EncyptionKeyPassphrase);
      }
      if (EncyptionKeyVersion != 0) {
        // Negative values are encoded as ten-byte varints, so a version of -1 costs 1 + 10 = 11
        // bytes, while 5 costs 1 + 1 = 2.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(EncyptionKeyVersion);
      }
      if (Currency.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Currency);
      }
      if (EncryptAndSave != false) {
        // A true bool is one tag byte plus one value byte.
        size += 1 + 1;
      }
      if (MerchantId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MerchantId);
      }
      if (PartialAuth != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(AdyenPayment other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never clear a field back to empty, zero
      // or false; the property has to be assigned directly for that.
      if (other.Environment.Length != 0) {
        Environment = other.Environment;
      }
      if (other.TerminalID.Length != 0) {
        TerminalID = other.TerminalID;
      }
      if (other.Merchant.Length != 0) {
        Merchant = other.Merchant;
      }
      if (other.Url.Length != 0) {
        Url = other.Url;
      }
      if (other.EncyptionKeyIdentifier.Length != 0) {
        EncyptionKeyIdentifier = other.EncyptionKeyIdentifier;
      }
      if (other.EncyptionKeyPassphrase.Length != 0) {
        EncyptionKeyPassphrase = other.EncyptionKeyPassphrase;
      }
      if (other.EncyptionKeyVersion != 0) {
        EncyptionKeyVersion = other.EncyptionKeyVersion;
      }
      if (other.Currency.Length != 0) {
        Currency = other.Currency;
      }
      if (other.EncryptAndSave != false) {
        EncryptAndSave = other.EncryptAndSave;
      }
      if (other.MerchantId.Length != 0) {
        MerchantId = other.MerchantId;
      }
      if (other.PartialAuth != false) {
        PartialAuth = other.PartialAuth;
      }
      // Adds the other message's unknown fields to this one's, creating the set if this side has
      // none yet.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads through the library, which calls InternalMergeFrom below; existing values are kept
      // unless the input carries that field.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; a field that appears more
      // than once is simply assigned again, so the last value wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags are kept rather than dropped, so they survive re-serialization.
            // This includes a known field number sent with a different wire type, since its tag
            // does not match any case.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Assigning through the property runs the same non-null check that callers get,
            // keeping the empty-means-unset invariant after parsing.
            Environment = input.ReadString();
            break;
          }
          case 18: {
            TerminalID = input.ReadString();
            break;
          }
          case 26: {
            Merchant = input.ReadString();
            break;
          }
          case 34: {
            Url = input.ReadString();
            break;
          }
          case 42: {
            EncyptionKeyIdentifier = input.ReadString();
            break;
          }
          case 50: {
            EncyptionKeyPassphrase = input.ReadString();
            break;
          }
          case 56: {
            EncyptionKeyVersion = input.ReadInt32();
            break;
          }
          case 66: {
            Currency = input.ReadString();
            break;
          }
          case 72: {
            EncryptAndSave = input.ReadBool();
            break;
          }
          case 82: {
            MerchantId = input.ReadString();
            break;
          }
          case 88: {
            PartialAuth = input.ReadBool();
            break;
          }
        }
    }
    }
  }
}
