/*
 * Carries a response record of fifteen scalar fields (ids, two double amounts, card and provider
 * details, a failure flag and several texts) as a Protocol Buffers message, and converts it to and
 * from the binary wire format. Parsing enters through Parser or MergeFrom(CodedInputStream) and
 * lands in InternalMergeFrom. Writing enters through WriteTo and lands in InternalWriteTo, and
 * CalculateSize must report exactly the bytes InternalWriteTo emits. Serialising, hashing and
 * merging all skip a field that holds its default (0, 0.0, false or empty string), so on the wire
 * a default value and an absent one look the same. Tags the switch does not recognise are kept in
 * _unknownFields and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OPS {
  #region Messages

  /// <summary>
  ///*
  /// Capture blackhawk stored value cards. </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class CaptureSVCResponse : pb::IMessage<CaptureSVCResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser shared by all callers; its factory builds a fresh empty instance for each parse,
    /// so parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<CaptureSVCResponse> _parser = new pb::MessageParser<CaptureSVCResponse>(() => new CaptureSVCResponse());
    /// <summary>
    /// Holds fields read from input whose tags InternalMergeFrom does not recognise; it stays null
    /// until the first such field arrives, which is why every use checks for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<CaptureSVCResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Reads entry 70 of the OPSReflection file descriptor's message list; the index has to match
      // this type's position in that list.
      get { return global::OPS.OPSReflection.Descriptor.MessageTypes[70]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public CaptureSVCResponse() {
    }

    /// <summary>
    /// Copy constructor behind Clone: strings are immutable and can be shared, while unknown fields
    /// go through UnknownFieldSet.Clone, so a field added to this type must also be copied here.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public CaptureSVCResponse(CaptureSVCResponse other) : this() {
      authId_ = other.authId_;
      balance_ = other.balance_;
      cardExpireDate_ = other.cardExpireDate_;
      maskedCardNumber_ = other.maskedCardNumber_;
      providerName_ = other.providerName_;
      providerId_ = other.providerId_;
      hasFailed_ = other.hasFailed_;
      errorMessage_ = other.errorMessage_;
      rawResponse_ = other.rawResponse_;
      status_ = other.status_;
      transactionTime_ = other.transactionTime_;
      currency_ = other.currency_;
      preAuthBalance_ = other.preAuthBalance_;
      reference_ = other.reference_;
      paymentReference_ = other.paymentReference_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public CaptureSVCResponse Clone() {
      return new CaptureSVCResponse(this);
    }

    /// <summary>Field number for the "auth_id" field.</summary>
    public const int AuthIdFieldNumber = 1;
    /// <summary>
    /// Plain int32 with no range check; negative values are accepted and cost ten bytes on the wire
    /// (see CalculateSize).
    /// </summary>
    private int authId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int AuthId {
      get { return authId_; }
      set {
        authId_ = value;
      }
    }

    /// <summary>Field number for the "balance" field.</summary>
    public const int BalanceFieldNumber = 2;
    /// <summary>
    /// Held as a double, so amounts carry binary floating-point rounding; 0.0 counts as unset and
    /// is not serialised.
    /// </summary>
    private double balance_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public double Balance {
      get { return balance_; }
      set {
        balance_ = value;
      }
    }

    /// <summary>Field number for the "card_expire_date" field.</summary>
    public const int CardExpireDateFieldNumber = 3;
    /// <summary>
    /// String fields start as empty rather than null, so the Length checks elsewhere never meet
    /// null.
    /// </summary>
    private string cardExpireDate_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string CardExpireDate {
      get { return cardExpireDate_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps the not-null rule every
        // other member relies on; assign an empty string to clear the field.
        cardExpireDate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "masked_card_number" field.</summary>
    public const int MaskedCardNumberFieldNumber = 4;
    private string maskedCardNumber_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string MaskedCardNumber {
      get { return maskedCardNumber_; }
      set {
        maskedCardNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "provider_name" field.</summary>
    public const int ProviderNameFieldNumber = 5;
    private string providerName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ProviderName {
      get { return providerName_; }
      set {
        providerName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "provider_id" field.</summary>
    public const int ProviderIdFieldNumber = 6;
    private int providerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int ProviderId {
      get { return providerId_; }
      set {
        providerId_ = value;
      }
    }

    /// <summary>Field number for the "has_failed" field.</summary>
    public const int HasFailedFieldNumber = 7;
    /// <summary>
    /// Only true is serialised, hashed or merged; false is the default and is left out.
    /// </summary>
    private bool hasFailed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool HasFailed {
      get { return hasFailed_; }
      set {
        hasFailed_ = value;
      }
    }

    /// <summary>Field number for the "error_message" field.</summary>
    public const int ErrorMessageFieldNumber = 8;
    private string errorMessage_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        errorMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "raw_response" field.</summary>
    public const int RawResponseFieldNumber = 9;
    private string rawResponse_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string RawResponse {
      get { return rawResponse_; }
      set {
        rawResponse_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 10;
    private string status_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Status {
      get { return status_; }
      set {
        status_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "transaction_time" field.</summary>
    public const int TransactionTimeFieldNumber = 11;
    private string transactionTime_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string TransactionTime {
      get { return transactionTime_; }
      set {
        transactionTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "currency" field.</summary>
    public const int CurrencyFieldNumber = 12;
    private string currency_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Currency {
      get { return currency_; }
      set {
        currency_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "pre_auth_balance" field.</summary>
    public const int PreAuthBalanceFieldNumber = 13;
    /// <summary>
    /// Same rules as Balance: a fixed 8-byte double on the wire, written under tag 105 for field
    /// 13.
    /// </summary>
    private double preAuthBalance_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public double PreAuthBalance {
      get { return preAuthBalance_; }
      set {
        preAuthBalance_ = value;
      }
    }

    /// <summary>Field number for the "reference" field.</summary>
    public const int ReferenceFieldNumber = 14;
    private string reference_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Reference {
      get { return reference_; }
      set {
        reference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "payment_reference" field.</summary>
    public const int PaymentReferenceFieldNumber = 15;
    private string paymentReference_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string PaymentReference {
      get { return paymentReference_; }
      set {
        paymentReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as CaptureSVCResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(CaptureSVCResponse other) {
      // Null is never equal, and the same reference is equal before any field is compared.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (AuthId != other.AuthId) return false;
      // Doubles are compared by bit pattern, so NaN equals NaN while 0.0 and -0.0 are unequal,
      // unlike the == operator.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Balance, other.Balance)) return false;
      // String == in C# is ordinal, so case and culture differences make messages unequal.
      if (CardExpireDate != other.CardExpireDate) return false;
      if (MaskedCardNumber != other.MaskedCardNumber) return false;
      if (ProviderName != other.ProviderName) return false;
      if (ProviderId != other.ProviderId) return false;
      if (HasFailed != other.HasFailed) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      if (RawResponse != other.RawResponse) return false;
      if (Status != other.Status) return false;
      if (TransactionTime != other.TransactionTime) return false;
      if (Currency != other.Currency) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PreAuthBalance, other.PreAuthBalance)) return false;
      if (Reference != other.Reference) return false;
      if (PaymentReference != other.PaymentReference) return false;
      // Unknown fields take part too, so two messages with the same known fields but different
      // unrecognised input are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field; a message with all defaults
      // and no unknown fields hashes to 1.
      int hash = 1;
      if (AuthId != 0) hash ^= AuthId.GetHashCode();
      // Uses the bitwise double hash so it agrees with the bitwise comparison in Equals.
      if (Balance != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Balance);
      if (CardExpireDate.Length != 0) hash ^= CardExpireDate.GetHashCode();
      if (MaskedCardNumber.Length != 0) hash ^= MaskedCardNumber.GetHashCode();
      if (ProviderName.Length != 0) hash ^= ProviderName.GetHashCode();
      if (ProviderId != 0) hash ^= ProviderId.GetHashCode();
      if (HasFailed != false) hash ^= HasFailed.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (RawResponse.Length != 0) hash ^= RawResponse.GetHashCode();
      if (Status.Length != 0) hash ^= Status.GetHashCode();
      if (TransactionTime.Length != 0) hash ^= TransactionTime.GetHashCode();
      if (Currency.Length != 0) hash ^= Currency.GetHashCode();
      if (PreAuthBalance != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PreAuthBalance);
      if (Reference.Length != 0) hash ^= Reference.GetHashCode();
      if (PaymentReference.Length != 0) hash ^= PaymentReference.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Produces JSON text through JsonFormatter.ToDiagnosticString, which reads field names from
      // this type's descriptor.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage reaches InternalWriteTo through the IBufferMessage interface.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is (field number << 3) | wire type; field 1 with wire type 0 (varint) gives 8.
      // Fields go out in field-number order and only when not default.
      if (AuthId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(AuthId);
      }
      if (Balance != 0D) {
        // Tag 17 = 2 << 3 | 1, the 64-bit wire type that WriteDouble needs.
        output.WriteRawTag(17);
        output.WriteDouble(Balance);
      }
      if (CardExpireDate.Length != 0) {
        // Tag 26 = 3 << 3 | 2, length-delimited: WriteString emits the UTF-8 byte length, then the
        // bytes.
        output.WriteRawTag(26);
        output.WriteString(CardExpireDate);
      }
      if (MaskedCardNumber.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(MaskedCardNumber);
      }
      if (ProviderName.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(ProviderName);
      }
      if (ProviderId != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(ProviderId);
      }
      if (HasFailed != false) {
        output.WriteRawTag(56);
        output.WriteBool(HasFailed);
      }
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(ErrorMessage);
      }
      if (RawResponse.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(RawResponse);
      }
      if (Status.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(Status);
      }
      if (TransactionTime.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(TransactionTime);
      }
      if (Currency.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(Currency);
      }
      if (PreAuthBalance != 0D) {
        // Tag 105 = 13 << 3 | 1; every field number here is at most 15, which keeps each tag below
        // 128 and so one byte long.
        output.WriteRawTag(105);
        output.WriteDouble(PreAuthBalance);
      }
      if (Reference.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(Reference);
      }
      if (PaymentReference.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(PaymentReference);
      }
      // Unrecognised fields read earlier are written after the known ones, so input this type
      // cannot interpret survives a parse followed by a write.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Must match InternalWriteTo field by field; the leading 1 in each term is the one-byte tag.
      int size = 0;
      if (AuthId != 0) {
        // ComputeInt32Size gives the varint length: 1 byte for 0..127, 2 for 128..16383, 10 for
        // any negative value; AuthId 300 adds 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AuthId);
      }
      if (Balance != 0D) {
        // A double always takes 8 bytes, so this term is fixed at the tag plus 8.
        size += 1 + 8;
      }
      if (CardExpireDate.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes: "abcde" adds 1 + (1 +
        // 5) = 7.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CardExpireDate);
      }
      if (MaskedCardNumber.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MaskedCardNumber);
      }
      if (ProviderName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProviderName);
      }
      if (ProviderId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ProviderId);
      }
      if (HasFailed != false) {
        // Tag plus one byte for the encoded true.
        size += 1 + 1;
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (RawResponse.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RawResponse);
      }
      if (Status.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Status);
      }
      if (TransactionTime.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TransactionTime);
      }
      if (Currency.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Currency);
      }
      if (PreAuthBalance != 0D) {
        size += 1 + 8;
      }
      if (Reference.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Reference);
      }
      if (PaymentReference.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PaymentReference);
      }
      if (_unknownFields != null) {
        // The unknown-field set reports its own size, tags included.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(CaptureSVCResponse other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Only non-default values in other overwrite this instance, so a merge cannot reset a field
      // to 0, 0.0, false or empty; merging {AuthId 0, ProviderId 7} into {AuthId 3, ProviderId 1}
      // gives AuthId 3, ProviderId 7.
      if (other.AuthId != 0) {
        AuthId = other.AuthId;
      }
      if (other.Balance != 0D) {
        Balance = other.Balance;
      }
      if (other.CardExpireDate.Length != 0) {
        CardExpireDate = other.CardExpireDate;
      }
      if (other.MaskedCardNumber.Length != 0) {
        MaskedCardNumber = other.MaskedCardNumber;
      }
      if (other.ProviderName.Length != 0) {
        ProviderName = other.ProviderName;
      }
      if (other.ProviderId != 0) {
        ProviderId = other.ProviderId;
      }
      // A false HasFailed in other never clears a true one here.
      if (other.HasFailed != false) {
        HasFailed = other.HasFailed;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      if (other.RawResponse.Length != 0) {
        RawResponse = other.RawResponse;
      }
      if (other.Status.Length != 0) {
        Status = other.Status;
      }
      if (other.TransactionTime.Length != 0) {
        TransactionTime = other.TransactionTime;
      }
      if (other.Currency.Length != 0) {
        Currency = other.Currency;
      }
      if (other.PreAuthBalance != 0D) {
        PreAuthBalance = other.PreAuthBalance;
      }
      if (other.Reference.Length != 0) {
        Reference = other.Reference;
      }
      if (other.PaymentReference.Length != 0) {
        PaymentReference = other.PaymentReference;
      }
      // Unknown fields from both messages are combined, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage passes the stream to InternalMergeFrom; values read overwrite current ones,
      // so parsing into a non-empty instance merges into it.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; if a field number appears
      // more than once, the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unlisted tag, including a known field number sent with another wire type (tag 9
            // for field 1, for example), is kept as an unknown field instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Case labels are full tags, not field numbers; they follow the same arithmetic as
          // InternalWriteTo.
          case 8: {
            AuthId = input.ReadInt32();
            break;
          }
          case 17: {
            Balance = input.ReadDouble();
            break;
          }
          case 26: {
            CardExpireDate = input.ReadString();
            break;
          }
          case 34: {
            MaskedCardNumber = input.ReadString();
            break;
          }
          case 42: {
            ProviderName = input.ReadString();
            break;
          }
          case 48: {
            ProviderId = input.ReadInt32();
            break;
          }
          case 56: {
            HasFailed = input.ReadBool();
            break;
          }
          case 66: {
            ErrorMessage = input.ReadString();
            break;
          }
          case 74: {
            RawResponse = input.ReadString();
            break;
          }
          case 82: {
            Status = input.ReadString();
            break;
          }
          case 90: {
            TransactionTime = input.ReadString();
            break;
          }
          case 98: {
            Currency = input.ReadString();
            break;
          }
          // Field 13 as a 64-bit double: 13 << 3 | 1 = 105.
          case 105: {
            PreAuthBalance = input.ReadDouble();
            break;
          }
          case 114: {
            Reference = input.ReadString();
            break;
          }
          // Field 15 as a string: 15 << 3 | 2 = 122, the highest tag this switch handles.
          case 122: {
            PaymentReference = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
