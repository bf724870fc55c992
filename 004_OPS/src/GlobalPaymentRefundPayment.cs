/*
 * Defines two protocol buffer messages for a refund call. The request carries a payment reference,
 * an amount, a tax reference id and an offline auth id. The response carries a refund reference,
 * card details, status and error text, a raw response, a failure flag and a transaction time
 * string. Each field sits in a private backing field that defaults to an empty string, zero or
 * false; fields at their defaults are left off the wire, left out of hashing and never copied by
 * MergeFrom. Writing runs through WriteTo into InternalWriteTo, and reading runs through
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which dispatches on wire tags and keeps
 * unrecognised tags in _unknownFields so they are written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OPS {

  #region Messages
  public sealed partial class GlobalPaymentRefundPaymentRequest : pb::IMessage<GlobalPaymentRefundPaymentRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory builds an empty message, which parsing then fills through
    /// InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<GlobalPaymentRefundPaymentRequest> _parser = new pb::MessageParser<GlobalPaymentRefundPaymentRequest>(() => new GlobalPaymentRefundPaymentRequest());
    /// <summary>
    /// Holds wire fields whose tags match no case in InternalMergeFrom. It stays null until such a
    /// field appears, so every use checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    partial void OnConstruction();

    public static pb::MessageParser<GlobalPaymentRefundPaymentRequest> Parser { get { return _parser; } }
    /// <summary>
    /// Finds the descriptor by its position, 44, in the OPSReflection file descriptor's message
    /// list, so this index must match where the request sits in that list.
    /// </summary>
    public static pbr::MessageDescriptor Descriptor { get { return global::OPS.OPSReflection.Descriptor.MessageTypes[44]; } }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public GlobalPaymentRefundPaymentRequest() {
      OnConstruction();
    }

    /// <summary>
    /// Strings are immutable and the remaining fields are value types, so plain assignment yields
    /// an independent copy. Only the unknown field set needs a real clone.
    /// </summary>
    public GlobalPaymentRefundPaymentRequest(GlobalPaymentRefundPaymentRequest other) : this() {
      paymentReference_ = other.paymentReference_;
      amount_ = other.amount_;
      taxReferenceId_ = other.taxReferenceId_;
      offlineAuthId_ = other.offlineAuthId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public GlobalPaymentRefundPaymentRequest Clone() {
      return new GlobalPaymentRefundPaymentRequest(this);
    }

    public const int PaymentReferenceFieldNumber = 1;
    private string paymentReference_ = $"";
    public string PaymentReference {
      get { return paymentReference_; }
      set {
        // CheckNotNull throws on null, so the property is never null and other methods can read
        // Length without checking. To clear the field, assign an empty string.
        paymentReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int AmountFieldNumber = 2;
    private double amount_;
    public double Amount {
      get { return amount_; }
      set {
        amount_ = value;
      }
    }

    public const int TaxReferenceIdFieldNumber = 3;
    private long taxReferenceId_;
    public long TaxReferenceId {
      get { return taxReferenceId_; }
      set {
        taxReferenceId_ = value;
      }
    }

    public const int OfflineAuthIdFieldNumber = 4;
    private string offlineAuthId_ = $"";
    public string OfflineAuthId {
      get { return offlineAuthId_; }
      set {
        offlineAuthId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as GlobalPaymentRefundPaymentRequest);
    }

    public bool Equals(GlobalPaymentRefundPaymentRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PaymentReference != other.PaymentReference) return false;
      // Amount goes through the bitwise comparer instead of ==. As a result, two NaN values with
      // the same bits count as equal, while 0.0 and -0.0 do not.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Amount, other.Amount)) return false;
      if (TaxReferenceId != other.TaxReferenceId) return false;
      if (OfflineAuthId != other.OfflineAuthId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that differ from their defaults, so a message with
      // every field at its default hashes to 1.
      int hash = 1;
      if (PaymentReference.Length != 0) hash ^= PaymentReference.GetHashCode();
      if (Amount != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Amount);
      if (TaxReferenceId != 0L) hash ^= TaxReferenceId.GetHashCode();
      if (OfflineAuthId.Length != 0) hash ^= OfflineAuthId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag byte is the field number shifted left by three, OR'd with the wire type. So 10 is
      // field 1 length-delimited, 17 is field 2 as a fixed 64-bit value, 24 is field 3 as a varint
      // and 34 is field 4 length-delimited. Fields at their defaults are skipped.
      if (PaymentReference.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(PaymentReference);
      }
      if (Amount != 0D) {
        output.WriteRawTag(17);
        output.WriteDouble(Amount);
      }
      if (TaxReferenceId != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(TaxReferenceId);
      }
      if (OfflineAuthId.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(OfflineAuthId);
      }
      // Unknown fields are written after the known ones, so data this type cannot read still
      // survives a parse and reserialize.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Must add up exactly the bytes InternalWriteTo emits, field by field under the same default
    /// checks. Each present field costs one tag byte plus its payload.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (PaymentReference.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PaymentReference);
      }
      if (Amount != 0D) {
        // A double always takes eight bytes on the wire. With its one-byte tag it costs nine
        // whatever its value.
        size += 1 + 8;
      }
      if (TaxReferenceId != 0L) {
        // An int64 is written as a varint, so its size depends on the value: 300 takes two bytes,
        // and any negative value takes ten.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(TaxReferenceId);
      }
      if (OfflineAuthId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OfflineAuthId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Copies only the fields of other that differ from their defaults. A merge can therefore
    /// overwrite values but never clear them: merging in a message whose Amount is 0 leaves this
    /// Amount unchanged. A null other is ignored.
    /// </summary>
    public void MergeFrom(GlobalPaymentRefundPaymentRequest other) {
      if (other == null) {
        return;
      }
      if (other.PaymentReference.Length != 0) {
        PaymentReference = other.PaymentReference;
      }
      if (other.Amount != 0D) {
        Amount = other.Amount;
      }
      if (other.TaxReferenceId != 0L) {
        TaxReferenceId = other.TaxReferenceId;
      }
      if (other.OfflineAuthId.Length != 0) {
        OfflineAuthId = other.OfflineAuthId;
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of the input. If a field appears twice, the
    /// last value read wins. Any unlisted tag goes to _unknownFields, including a known field
    /// number sent with a different wire type, since that gives a different tag value.
    /// </summary>
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            PaymentReference = input.ReadString();
            break;
          }
          case 17: {
            Amount = input.ReadDouble();
            break;
          }
          case 24: {
            TaxReferenceId = input.ReadInt64();
            break;
          }
          case 34: {
            OfflineAuthId = input.ReadString();
            break;
          }
        }
      }
    }
  }

  public sealed partial class GlobalPaymentRefundPaymentResponse : pb::IMessage<GlobalPaymentRefundPaymentResponse>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<GlobalPaymentRefundPaymentResponse> _parser = new pb::MessageParser<GlobalPaymentRefundPaymentResponse>(() => new GlobalPaymentRefundPaymentResponse());
    private pb::UnknownFieldSet _unknownFields;
    partial void OnConstruction();

    public static pb::MessageParser<GlobalPaymentRefundPaymentResponse> Parser { get { return _parser; } }
    /// <summary>
    /// Uses descriptor position 45, the next entry after the request's 44, so it must match the
    /// response's place in the OPSReflection message list.
    /// </summary>
    public static pbr::MessageDescriptor Descriptor { get { return global::OPS.OPSReflection.Descriptor.MessageTypes[45]; } }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public GlobalPaymentRefundPaymentResponse() {
      OnConstruction();
    }

    /// <summary>
    /// Copies all ten fields directly, since each is a string or a bool. Only the unknown field set
    /// is cloned.
    /// </summary>
    public GlobalPaymentRefundPaymentResponse(GlobalPaymentRefundPaymentResponse other) : this() {
      refundReference_ = other.refundReference_;
      cardLastFour_ = other.cardLastFour_;
      expireDate_ = other.expireDate_;
      cardTypeCode_ = other.cardTypeCode_;
      status_ = other.status_;
      errorCode_ = other.errorCode_;
      errorMsg_ = other.errorMsg_;
      rawResponse_ = other.rawResponse_;
      hasFailed_ = other.hasFailed_;
      transactionDateTime_ = other.transactionDateTime_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public GlobalPaymentRefundPaymentResponse Clone() {
      return new GlobalPaymentRefundPaymentResponse(this);
    }

    public const int RefundReferenceFieldNumber = 1;
    private string refundReference_ = $"";
    public string RefundReference {
      get { return refundReference_; }
      set {
        // Like every string setter here, this rejects null. The response's string fields therefore
        // always hold at least an empty string.
        refundReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int CardLastFourFieldNumber = 2;
    private string cardLastFour_ = $"";
    public string CardLastFour {
      get { return cardLastFour_; }
      set {
        cardLastFour_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ExpireDateFieldNumber = 3;
    private string expireDate_ = $"";
    public string ExpireDate {
      get { return expireDate_; }
      set {
        expireDate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int CardTypeCodeFieldNumber = 4;
    private string cardTypeCode_ = $"";
    public string CardTypeCode {
      get { return cardTypeCode_; }
      set {
        cardTypeCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int StatusFieldNumber = 5;
    private string status_ = $"";
    public string Status {
      get { return status_; }
      set {
        status_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ErrorCodeFieldNumber = 6;
    private string errorCode_ = $"";
    public string ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ErrorMsgFieldNumber = 7;
    private string errorMsg_ = $"";
    public string ErrorMsg {
      get { return errorMsg_; }
      set {
        errorMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int RawResponseFieldNumber = 8;
    private string rawResponse_ = $"";
    public string RawResponse {
      get { return rawResponse_; }
      set {
        rawResponse_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int HasFailedFieldNumber = 9;
    /// <summary>
    /// Defaults to false, and false is never written. So after parsing, an explicit false cannot be
    /// told apart from an absent field.
    /// </summary>
    private bool hasFailed_;
    public bool HasFailed {
      get { return hasFailed_; }
      set {
        hasFailed_ = value;
      }
    }

    public const int TransactionDateTimeFieldNumber = 10;
    private string transactionDateTime_ = $"";
    public string TransactionDateTime {
      get { return transactionDateTime_; }
      set {
        transactionDateTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as GlobalPaymentRefundPaymentResponse);
    }

    /// <summary>
    /// Compares all ten fields in field-number order and then the unknown fields. Any single
    /// difference returns false early.
    /// </summary>
    public bool Equals(GlobalPaymentRefundPaymentResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RefundReference != other.RefundReference) return false;
      if (CardLastFour != other.CardLastFour) return false;
      if (ExpireDate != other.ExpireDate) return false;
      if (CardTypeCode != other.CardTypeCode) return false;
      if (Status != other.Status) return false;
      if (ErrorCode != other.ErrorCode) return false;
      if (ErrorMsg != other.ErrorMsg) return false;
      if (RawResponse != other.RawResponse) return false;
      if (HasFailed != other.HasFailed) return false;
      if (TransactionDateTime != other.TransactionDateTime) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Same scheme as the request: only non-default fields are mixed in. A response with every
    /// field empty and HasFailed false hashes to 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (RefundReference.Length != 0) hash ^= RefundReference.GetHashCode();
      if (CardLastFour.Length != 0) hash ^= CardLastFour.GetHashCode();
      if (ExpireDate.Length != 0) hash ^= ExpireDate.GetHashCode();
      if (CardTypeCode.Length != 0) hash ^= CardTypeCode.GetHashCode();
      if (Status.Length != 0) hash ^= Status.GetHashCode();
      if (ErrorCode.Length != 0) hash ^= ErrorCode.GetHashCode();
      if (ErrorMsg.Length != 0) hash ^= ErrorMsg.GetHashCode();
      if (RawResponse.Length != 0) hash ^= RawResponse.GetHashCode();
      if (HasFailed != false) hash ^= HasFailed.GetHashCode();
      if (TransactionDateTime.Length != 0) hash ^= TransactionDateTime.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// The string fields take tags equal to their field number times eight plus two: 10, 18, 26,
    /// 34, 42, 50, 58, 66 and 82 for fields 1 to 8 and 10. Field 9 takes 72, which is nine times
    /// eight plus zero for a varint.
    /// </summary>
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (RefundReference.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(RefundReference);
      }
      if (CardLastFour.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(CardLastFour);
      }
      if (ExpireDate.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ExpireDate);
      }
      if (CardTypeCode.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(CardTypeCode);
      }
      if (Status.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Status);
      }
      if (ErrorCode.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(ErrorCode);
      }
      if (ErrorMsg.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(ErrorMsg);
      }
      if (RawResponse.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(RawResponse);
      }
      // Only true is written, as tag 72 followed by a single byte.
      if (HasFailed != false) {
        output.WriteRawTag(72);
        output.WriteBool(HasFailed);
      }
      if (TransactionDateTime.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(TransactionDateTime);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (RefundReference.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RefundReference);
      }
      if (CardLastFour.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CardLastFour);
      }
      if (ExpireDate.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ExpireDate);
      }
      if (CardTypeCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CardTypeCode);
      }
      if (Status.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Status);
      }
      if (ErrorCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorCode);
      }
      if (ErrorMsg.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMsg);
      }
      if (RawResponse.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RawResponse);
      }
      if (HasFailed != false) {
        // A true bool costs one tag byte plus one value byte.
        size += 1 + 1;
      }
      if (TransactionDateTime.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TransactionDateTime);
      }
      // Any unknown fields kept from parsing add their own encoded size here, matching what
      // InternalWriteTo appends.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Works like the request's MergeFrom. A merge can set HasFailed to true but never back to
    /// false, and empty strings in other never erase text already present.
    /// </summary>
    public void MergeFrom(GlobalPaymentRefundPaymentResponse other) {
      if (other == null) {
        return;
      }
      if (other.RefundReference.Length != 0) {
        RefundReference = other.RefundReference;
      }
      if (other.CardLastFour.Length != 0) {
        CardLastFour = other.CardLastFour;
      }
      if (other.ExpireDate.Length != 0) {
        ExpireDate = other.ExpireDate;
      }
      if (other.CardTypeCode.Length != 0) {
        CardTypeCode = other.CardTypeCode;
      }
      if (other.Status.Length != 0) {
        Status = other.Status;
      }
      if (other.ErrorCode.Length != 0) {
        ErrorCode = other.ErrorCode;
      }
      if (other.ErrorMsg.Length != 0) {
        ErrorMsg = other.ErrorMsg;
      }
      if (other.RawResponse.Length != 0) {
        RawResponse = other.RawResponse;
      }
      if (other.HasFailed != false) {
        HasFailed = other.HasFailed;
      }
      if (other.TransactionDateTime.Length != 0) {
        TransactionDateTime = other.TransactionDateTime;
      }
      // Appends other's unknown fields to this message's set, creating the set if it was null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Same dispatch loop as the request, over ten known tags. Any other tag is kept in
    /// _unknownFields instead of failing the parse.
    /// </summary>
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            RefundReference = input.ReadString();
            break;
          }
          case 18: {
            CardLastFour = input.ReadString();
            break;
          }
          case 26: {
            ExpireDate = input.ReadString();
            break;
          }
          case 34: {
            CardTypeCode = input.ReadString();
            break;
          }
          case 42: {
            Status = input.ReadString();
            break;
          }
          case 50: {
            ErrorCode = input.ReadString();
            break;
          }
          case 58: {
            ErrorMsg = input.ReadString();
            break;
          }
          case 66: {
            RawResponse = input.ReadString();
            break;
          }
          // Field 9 arrives as a varint, and ReadBool turns any nonzero value into true.
          case 72: {
            HasFailed = input.ReadBool();
            break;
          }
          // The transaction time is kept as the raw string received. No date parsing happens here.
          case 82: {
            TransactionDateTime = input.ReadString();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
