/*
 * Defines three protobuf messages in the OPS namespace. A request carries up to nine optional
 * nested configuration messages: Logging, PaymentCommonConfig and several payment-provider
 * configs. A response carries a status string, a failure flag and an error message. Logging holds
 * a location string and a day count. Each class follows the same pattern: a static Parser builds
 * fresh instances, Clone deep-copies them, and Equals and GetHashCode compare field values.
 * CalculateSize and InternalWriteTo emit only non-default fields in field-number order, while
 * InternalMergeFrom reads tags until end of input and keeps unrecognised ones in _unknownFields so
 * they are written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OPS {

  /// <summary>
  /// OPSAppSettingsFile request message
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed partial class OPSAppSettingsFileRequest : pb::IMessage<OPSAppSettingsFileRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared static parser. Its factory lambda gives every parse a fresh empty request, so parsed
    /// messages never share field state with each other.
    /// </summary>
    private static readonly pb::MessageParser<OPSAppSettingsFileRequest> _parser = new pb::MessageParser<OPSAppSettingsFileRequest>(() => new OPSAppSettingsFileRequest());
    /// <summary>
    /// Holds input fields whose tags this class does not recognise. It stays null until such a
    /// field arrives, then is written back out, compared and hashed, so that data survives a
    /// read-and-rewrite cycle unchanged.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<OPSAppSettingsFileRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 82 is this message's position in the message list of the OPS reflection descriptor.
      // It must match that list, or reflection and JSON formatting would describe a different
      // message.
      get { return global::OPS.OPSReflection.Descriptor.MessageTypes[82]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OPSAppSettingsFileRequest() {
      // OnConstruction is a partial hook; with no implementing part the call compiles away, so a
      // new request starts with all nine nested messages null.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OPSAppSettingsFileRequest(OPSAppSettingsFileRequest other) : this() {
      // Each nested message is deep-copied with its own Clone, so editing the copy never alters
      // the source. A null source field stays null, meaning the copy's field is also unset.
      logging_ = other.logging_ != null ? other.logging_.Clone() : null;
      paymentCommonConfig_ = other.paymentCommonConfig_ != null ? other.paymentCommonConfig_.Clone() : null;
      globalPaymentServiceConfig_ = other.globalPaymentServiceConfig_ != null ? other.globalPaymentServiceConfig_.Clone() : null;
      globalPaymentServiceSVCConfig_ = other.globalPaymentServiceSVCConfig_ != null ? other.globalPaymentServiceSVCConfig_.Clone() : null;
      threeCxPayment_ = other.threeCxPayment_ != null ? other.threeCxPayment_.Clone() : null;
      triPos_ = other.triPos_ != null ? other.triPos_.Clone() : null;
      freedomPay_ = other.freedomPay_ != null ? other.freedomPay_.Clone() : null;
      adyenPayment_ = other.adyenPayment_ != null ? other.adyenPayment_.Clone() : null;
      windcaveConfig_ = other.windcaveConfig_ != null ? other.windcaveConfig_.Clone() : null;
      // The unknown field set is cloned too, so unrecognised data read into the source is carried
      // by the copy independently.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OPSAppSettingsFileRequest Clone() {
      return new OPSAppSettingsFileRequest(this);
    }

    /// <summary>Field number for the "Logging" field.</summary>
    public const int LoggingFieldNumber = 1;
    /// <summary>
    /// Message-typed fields have no default instance: null means the field is absent, and every
    /// write, size, hash and merge step below skips it.
    /// </summary>
    private global::OPS.Logging logging_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::OPS.Logging Logging {
      get { return logging_; }
      set {
        // Null is accepted here and simply clears the field. Unlike the string properties of the
        // other classes, there is no null check.
        logging_ = value;
      }
    }

    /// <summary>Field number for the "PaymentCommonConfig" field.</summary>
    public const int PaymentCommonConfigFieldNumber = 2;
    private global::OPS.PaymentCommonConfig paymentCommonConfig_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::OPS.PaymentCommonConfig PaymentCommonConfig {
      get { return paymentCommonConfig_; }
      set {
        paymentCommonConfig_ = value;
      }
    }

    /// <summary>Field number for the "GlobalPaymentServiceConfig" field.</summary>
    public const int GlobalPaymentServiceConfigFieldNumber = 3;
    private global::OPS.GlobalPaymentServiceConfig globalPaymentServiceConfig_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::OPS.GlobalPaymentServiceConfig GlobalPaymentServiceConfig {
      get { return globalPaymentServiceConfig_; }
      set {
        globalPaymentServiceConfig_ = value;
      }
    }

    /// <summary>Field number for the "GlobalPaymentServiceSVCConfig" field.</summary>
    public const int GlobalPaymentServiceSVCConfigFieldNumber = 4;
    private global::OPS.GlobalPaymentServiceSVCConfig globalPaymentServiceSVCConfig_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::OPS.GlobalPaymentServiceSVCConfig GlobalPaymentServiceSVCConfig {
      get { return globalPaymentServiceSVCConfig_; }
      set {
        globalPaymentServiceSVCConfig_ = value;
      }
    }

    /// <summary>Field number for the "ThreeCxPayment" field.</summary>
    public const int ThreeCxPaymentFieldNumber = 5;
    private global::OPS.ThreeCxPayment threeCxPayment_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::OPS.ThreeCxPayment ThreeCxPayment {
      get { return threeCxPayment_; }
      set {
        threeCxPayment_ = value;
      }
    }

    /// <summary>Field number for the "TriPos" field.</summary>
    public const int TriPosFieldNumber = 6;
    private global::OPS.TriPos triPos_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::OPS.TriPos TriPos {
      get { return triPos_; }
      set {
        triPos_ = value;
      }
    }

    /// <summary>Field number for the "FreedomPay" field.</summary>
    public const int FreedomPayFieldNumber = 7;
    private global::OPS.FreedomPay freedomPay_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::OPS.FreedomPay FreedomPay {
      get { return freedomPay_; }
      set {
        freedomPay_ = value;
      }
    }

    /// <summary>Field number for the "AdyenPayment" field.</summary>
    public const int AdyenPaymentFieldNumber = 8;
    private global::OPS.AdyenPayment adyenPayment_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::OPS.AdyenPayment AdyenPayment {
      get { return adyenPayment_; }
      set {
        adyenPayment_ = value;
      }
    }

    /// <summary>Field number for the "WindcaveConfig" field.</summary>
    public const int WindcaveConfigFieldNumber = 9;
    private global::OPS.WindcaveConfig windcaveConfig_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::OPS.WindcaveConfig WindcaveConfig {
      get { return windcaveConfig_; }
      set {
        windcaveConfig_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      // The as-cast turns any object of another type into null, which the typed overload then
      // reports as unequal.
      return Equals(other as OPSAppSettingsFileRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(OPSAppSettingsFileRequest other) {
      // A null argument is never equal, and the same instance short-circuits to true before any
      // field is compared.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and a null against a set field as unequal; when
      // both are set it defers to the nested message's own value equality.
      if (!object.Equals(Logging, other.Logging)) return false;
      if (!object.Equals(PaymentCommonConfig, other.PaymentCommonConfig)) return false;
      if (!object.Equals(GlobalPaymentServiceConfig, other.GlobalPaymentServiceConfig)) return false;
      if (!object.Equals(GlobalPaymentServiceSVCConfig, other.GlobalPaymentServiceSVCConfig)) return false;
      if (!object.Equals(ThreeCxPayment, other.ThreeCxPayment)) return false;
      if (!object.Equals(TriPos, other.TriPos)) return false;
      if (!object.Equals(FreedomPay, other.FreedomPay)) return false;
      if (!object.Equals(AdyenPayment, other.AdyenPayment)) return false;
      if (!object.Equals(WindcaveConfig, other.WindcaveConfig)) return false;
      // Unknown fields take part in equality, so two requests that differ only in unrecognised
      // input data compare as unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in only the set fields, so an empty request hashes to 1.
      // Equal messages always give equal hashes because the same fields feed both methods.
      int hash = 1;
      if (logging_ != null) hash ^= Logging.GetHashCode();
      if (paymentCommonConfig_ != null) hash ^= PaymentCommonConfig.GetHashCode();
      if (globalPaymentServiceConfig_ != null) hash ^= GlobalPaymentServiceConfig.GetHashCode();
      if (globalPaymentServiceSVCConfig_ != null) hash ^= GlobalPaymentServiceSVCConfig.GetHashCode();
      if (threeCxPayment_ != null) hash ^= ThreeCxPayment.GetHashCode();
      if (triPos_ != null) hash ^= TriPos.GetHashCode();
      if (freedomPay_ != null) hash ^= FreedomPay.GetHashCode();
      if (adyenPayment_ != null) hash ^= AdyenPayment.GetHashCode();
      if (windcaveConfig_ != null) hash ^= WindcaveConfig.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Renders the message as JSON text meant for logs and debugging output.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes back into InternalWriteTo below through the IBufferMessage
      // interface.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in field-number order, each as a one-byte tag followed by the
      // length-prefixed nested message. The tag is the field number shifted left three bits, ORed
      // with wire type 2 (length-delimited): field 1 gives (1<<3)|2 = 10, and field 9 gives
      // (9<<3)|2 = 74.
      if (logging_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Logging);
      }
      if (paymentCommonConfig_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(PaymentCommonConfig);
      }
      if (globalPaymentServiceConfig_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(GlobalPaymentServiceConfig);
      }
      if (globalPaymentServiceSVCConfig_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(GlobalPaymentServiceSVCConfig);
      }
      if (threeCxPayment_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(ThreeCxPayment);
      }
      if (triPos_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(TriPos);
      }
      if (freedomPay_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(FreedomPay);
      }
      if (adyenPayment_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(AdyenPayment);
      }
      if (windcaveConfig_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(WindcaveConfig);
      }
      // Unrecognised fields captured while parsing are appended after the known ones, so nothing
      // that was read is dropped on re-serialization.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // This must count exactly the bytes InternalWriteTo emits, because a parent message writes
      // this size as the length prefix for the nested bytes.
      int size = 0;
      if (logging_ != null) {
        // Adds one byte for the tag, since field numbers up to 15 fit in one tag byte, plus
        // ComputeMessageSize, which covers the nested length prefix and body. For example, a
        // Logging holding only OpsLogFileDays 30 has a 2-byte body, so this adds 1 + 1 + 2 = 4.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Logging);
      }
      if (paymentCommonConfig_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PaymentCommonConfig);
      }
      if (globalPaymentServiceConfig_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GlobalPaymentServiceConfig);
      }
      if (globalPaymentServiceSVCConfig_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GlobalPaymentServiceSVCConfig);
      }
      if (threeCxPayment_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ThreeCxPayment);
      }
      if (triPos_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TriPos);
      }
      if (freedomPay_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FreedomPay);
      }
      if (adyenPayment_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AdyenPayment);
      }
      if (windcaveConfig_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(WindcaveConfig);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(OPSAppSettingsFileRequest other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // A set nested message is merged field by field into the existing instance instead of
      // replacing it; an empty instance is created first when this side is unset. A null on the
      // other side leaves this side untouched, so a merge never clears a field.
      if (other.logging_ != null) {
        if (logging_ == null) {
          Logging = new global::OPS.Logging();
        }
        Logging.MergeFrom(other.Logging);
      }
      if (other.paymentCommonConfig_ != null) {
        if (paymentCommonConfig_ == null) {
          PaymentCommonConfig = new global::OPS.PaymentCommonConfig();
        }
        PaymentCommonConfig.MergeFrom(other.PaymentCommonConfig);
      }
      if (other.globalPaymentServiceConfig_ != null) {
        if (globalPaymentServiceConfig_ == null) {
          GlobalPaymentServiceConfig = new global::OPS.GlobalPaymentServiceConfig();
        }
        GlobalPaymentServiceConfig.MergeFrom(other.GlobalPaymentServiceConfig);
      }
      if (other.globalPaymentServiceSVCConfig_ != null) {
        if (globalPaymentServiceSVCConfig_ == null) {
          GlobalPaymentServiceSVCConfig = new global::OPS.GlobalPaymentServiceSVCConfig();
        }
        GlobalPaymentServiceSVCConfig.MergeFrom(other.GlobalPaymentServiceSVCConfig);
      }
      if (other.threeCxPayment_ != null) {
        if (threeCxPayment_ == null) {
          ThreeCxPayment = new global::OPS.ThreeCxPayment();
        }
        ThreeCxPayment.MergeFrom(other.ThreeCxPayment);
      }
      if (other.triPos_ != null) {
        if (triPos_ == null) {
          TriPos = new global::OPS.TriPos();
        }
        TriPos.MergeFrom(other.TriPos);
      }
      if (other.freedomPay_ != null) {
        if (freedomPay_ == null) {
          FreedomPay = new global::OPS.FreedomPay();
        }
        FreedomPay.MergeFrom(other.FreedomPay);
      }
      if (other.adyenPayment_ != null) {
        if (adyenPayment_ == null) {
          AdyenPayment = new global::OPS.AdyenPayment();
        }
        AdyenPayment.MergeFrom(other.AdyenPayment);
      }
      if (other.windcaveConfig_ != null) {
        if (windcaveConfig_ == null) {
          WindcaveConfig = new global::OPS.WindcaveConfig();
        }
        WindcaveConfig.MergeFrom(other.WindcaveConfig);
      }
      // Unknown fields from both sides are combined, so data neither side recognises is kept.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses from a CodedInputStream by dispatching to InternalMergeFrom. Existing values are
      // merged into, not reset, so call this on a fresh instance to get a clean parse.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at end of input or at the end of the current nested length limit, and
      // that ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below is stored in unknown fields instead of being rejected.
            // This includes a known field number arriving with a different wire type, because the
            // switch matches the whole tag.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the same field appears more than once in the input, each later occurrence is
            // merged into the instance created by the first one, as protobuf defines for embedded
            // messages.
            if (logging_ == null) {
              Logging = new global::OPS.Logging();
            }
            input.ReadMessage(Logging);
            break;
          }
          case 18: {
            if (paymentCommonConfig_ == null) {
              PaymentCommonConfig = new global::OPS.PaymentCommonConfig();
            }
            input.ReadMessage(PaymentCommonConfig);
            break;
          }
          case 26: {
            if (globalPaymentServiceConfig_ == null) {
              GlobalPaymentServiceConfig = new global::OPS.GlobalPaymentServiceConfig();
            }
            input.ReadMessage(GlobalPaymentServiceConfig);
            break;
          }
          case 34: {
            if (globalPaymentServiceSVCConfig_ == null) {
              GlobalPaymentServiceSVCConfig = new global::OPS.GlobalPaymentServiceSVCConfig();
            }
            input.ReadMessage(GlobalPaymentServiceSVCConfig);
            break;
          }
          case 42: {
            if (threeCxPayment_ == null) {
              ThreeCxPayment = new global::OPS.ThreeCxPayment();
            }
            input.ReadMessage(ThreeCxPayment);
            break;
          }
          case 50: {
            if (triPos_ == null) {
              TriPos = new global::OPS.TriPos();
            }
            input.ReadMessage(TriPos);
            break;
          }
          case 58: {
            if (freedomPay_ == null) {
              FreedomPay = new global::OPS.FreedomPay();
            }
            input.ReadMessage(FreedomPay);
            break;
          }
          case 66: {
            if (adyenPayment_ == null) {
              AdyenPayment = new global::OPS.AdyenPayment();
            }
            input.ReadMessage(AdyenPayment);
            break;
          }
          case 74: {
            if (windcaveConfig_ == null) {
              WindcaveConfig = new global::OPS.WindcaveConfig();
            }
            input.ReadMessage(WindcaveConfig);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// OPSAppSettingsFile response message
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed partial class OPSAppSettingsFileResponse : pb::IMessage<OPSAppSettingsFileResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Static parser whose factory gives every parse a fresh response with empty strings and a
    /// false flag.
    /// </summary>
    private static readonly pb::MessageParser<OPSAppSettingsFileResponse> _parser = new pb::MessageParser<OPSAppSettingsFileResponse>(() => new OPSAppSettingsFileResponse());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<OPSAppSettingsFileResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 83 in the OPS descriptor's message list; it must stay aligned with that list, just
      // as the request's index does.
      get { return global::OPS.OPSReflection.Descriptor.MessageTypes[83]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OPSAppSettingsFileResponse() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OPSAppSettingsFileResponse(OPSAppSettingsFileResponse other) : this() {
      // Strings are immutable, so copying the reference is enough for an independent copy. Only
      // the unknown field set needs a real clone.
      status_ = other.status_;
      hasFailed_ = other.hasFailed_;
      errorMessage_ = other.errorMessage_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OPSAppSettingsFileResponse Clone() {
      return new OPSAppSettingsFileResponse(this);
    }

    /// <summary>Field number for the "Status" field.</summary>
    public const int StatusFieldNumber = 1;
    /// <summary>
    /// Defaults to the empty string, never null. Empty is treated as unset: it is not written, not
    /// hashed and not copied by MergeFrom.
    /// </summary>
    private string status_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Status {
      get { return status_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, which keeps the never-null rule that
        // the Length checks elsewhere rely on.
        status_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "HasFailed" field.</summary>
    public const int HasFailedFieldNumber = 2;
    private bool hasFailed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool HasFailed {
      get { return hasFailed_; }
      set {
        hasFailed_ = value;
      }
    }

    /// <summary>Field number for the "ErrorMessage" field.</summary>
    public const int ErrorMessageFieldNumber = 3;
    private string errorMessage_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        errorMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as OPSAppSettingsFileResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(OPSAppSettingsFileResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String != compares ordinally by value, so equal text from different instances counts as
      // equal.
      if (Status != other.Status) return false;
      if (HasFailed != other.HasFailed) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Only non-default fields feed the hash, matching what is serialized, so an all-default
      // response hashes to 1.
      if (Status.Length != 0) hash ^= Status.GetHashCode();
      if (HasFailed != false) hash ^= HasFailed.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1 as a length-delimited string. Tag 16 is field 2 with wire type 0
      // (varint), used for the bool, and tag 26 is field 3 as a string.
      if (Status.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Status);
      }
      // False is the default and is omitted, so a reader cannot tell an explicit false flag from
      // an absent one.
      if (HasFailed != false) {
        output.WriteRawTag(16);
        output.WriteBool(HasFailed);
      }
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ErrorMessage);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // Adds the tag byte plus ComputeStringSize, which is the length prefix plus the UTF-8 bytes.
      // For example, Status "OK" takes 1 + 1 + 2 = 4 bytes.
      if (Status.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Status);
      }
      if (HasFailed != false) {
        // A true bool always costs one tag byte plus one varint byte holding the value 1.
        size += 1 + 1;
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(OPSAppSettingsFileResponse other) {
      if (other == null) {
        return;
      }
      // Scalar merge copies only non-default values; an empty string or false on the other side
      // leaves this side as it is. A merge can therefore set HasFailed to true but never back to
      // false.
      if (other.Status.Length != 0) {
        Status = other.Status;
      }
      if (other.HasFailed != false) {
        HasFailed = other.HasFailed;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Repeated occurrences overwrite each other, so the last value in the input wins.
            Status = input.ReadString();
            break;
          }
          case 16: {
            HasFailed = input.ReadBool();
            break;
          }
          case 26: {
            ErrorMessage = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// OPSAppSettingsFile Logging message
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed partial class Logging : pb::IMessage<Logging>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Static parser whose factory gives every parse a fresh Logging with an empty location and a
    /// zero day count.
    /// </summary>
    private static readonly pb::MessageParser<Logging> _parser = new pb::MessageParser<Logging>(() => new Logging());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Logging> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 84 in the OPS descriptor's message list, following the response; it must match that
      // list.
      get { return global::OPS.OPSReflection.Descriptor.MessageTypes[84]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Logging() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Logging(Logging other) : this() {
      // Both fields are value-like, a string and an int, so plain assignment gives an independent
      // copy.
      location_ = other.location_;
      opsLogFileDays_ = other.opsLogFileDays_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Logging Clone() {
      return new Logging(this);
    }

    /// <summary>Field number for the "Location" field.</summary>
    public const int LocationFieldNumber = 1;
    /// <summary>
    /// Never null; the empty string means unset and is skipped when writing, hashing and merging.
    /// </summary>
    private string location_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Location {
      get { return location_; }
      set {
        // Rejects null with ArgumentNullException, so Location.Length is always safe to read
        // elsewhere.
        location_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "OpsLogFileDays" field.</summary>
    public const int OpsLogFileDaysFieldNumber = 2;
    /// <summary>
    /// Zero is the default and is treated as unset: it is not written, not hashed and not copied by
    /// MergeFrom. A merge therefore cannot reset a non-zero count to zero.
    /// </summary>
    private int opsLogFileDays_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int OpsLogFileDays {
      get { return opsLogFileDays_; }
      set {
        opsLogFileDays_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as Logging);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Logging other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Location != other.Location) return false;
      // Both fields and the unknown set must match; a null and an empty unknown set are handled by
      // the static Equals call.
      if (OpsLogFileDays != other.OpsLogFileDays) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (Location.Length != 0) hash ^= Location.GetHashCode();
      if (OpsLogFileDays != 0) hash ^= OpsLogFileDays.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Location.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Location);
      }
      // Written as a varint after tag 16. A negative value is sign-extended to ten bytes, which
      // ComputeInt32Size accounts for.
      if (OpsLogFileDays != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(OpsLogFileDays);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (Location.Length != 0) {
        // Worked total: Location "logs" takes 1 tag + 1 length + 4 bytes = 6, and OpsLogFileDays
        // 30 takes 1 tag + 1 byte = 2, so the size is 8.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Location);
      }
      if (OpsLogFileDays != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OpsLogFileDays);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Logging other) {
      if (other == null) {
        return;
      }
      // Only non-empty values replace the current location, so merging a Logging with an empty
      // location keeps this one's.
      if (other.Location.Length != 0) {
        Location = other.Location;
      }
      if (other.OpsLogFileDays != 0) {
        OpsLogFileDays = other.OpsLogFileDays;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Location = input.ReadString();
            break;
          }
          case 16: {
            // ReadInt32 decodes the varint back to a signed 32-bit value. If the field is repeated
            // in the input, the last value wins.
            OpsLogFileDays = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
