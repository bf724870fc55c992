/*
 * Holds one payment record as a protocol buffers message with 26 scalar fields (two doubles, one
 * long, three bools and twenty strings) and converts it to and from the binary wire format. String
 * setters reject null, so every string is either empty or set. An empty string, a zero number or
 * false counts as unset, and hashing, writing, sizing and merging all skip it. Writing goes from
 * WriteTo into InternalWriteTo, and CalculateSize must predict the same byte count field by field.
 * Parsing enters through Parser or MergeFrom(CodedInputStream), which loops over tags in
 * InternalMergeFrom and keeps unmatched fields in _unknownFields so they survive a round trip.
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
/// Sealed message type. Implementing IBufferMessage lets the protobuf library write and parse it
/// through the context-based InternalWriteTo and InternalMergeFrom, as well as through streams.
/// </summary>
public sealed class GlobalPaymentStoreTransRequest : pb::IMessage<GlobalPaymentStoreTransRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// One parser is shared by all callers, and its factory gives each parse a fresh empty instance
  /// for InternalMergeFrom to fill.
  /// </summary>
  private static readonly pb::MessageParser<GlobalPaymentStoreTransRequest> _parser = new pb::MessageParser<GlobalPaymentStoreTransRequest>(() => new GlobalPaymentStoreTransRequest());
  /// <summary>
  /// Holds fields read from the wire whose tags no case below handles. It stays null until the
  /// first such field, so every use either checks for null or passes it to UnknownFieldSet helpers
  /// that accept null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<GlobalPaymentStoreTransRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Takes this message's descriptor from the file-level descriptor's message list by position,
    // so 37 must match where this message sits in that list.
    get { return global::OPS.OPSReflection.Descriptor.MessageTypes[37]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GlobalPaymentStoreTransRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GlobalPaymentStoreTransRequest(GlobalPaymentStoreTransRequest other) : this() {
    authAmount_ = other.authAmount_;
    cardExpireDate_ = other.cardExpireDate_;
    cardType_ = other.cardType_;
    deviceTxnType_ = other.deviceTxnType_;
    maskedPan_ = other.maskedPan_;
    paymentStatus_ = other.paymentStatus_;
    paymentTime_ = other.paymentTime_;
    paymentMethod_ = other.paymentMethod_;
    receiptTxnReference_ = other.receiptTxnReference_;
    terminalId_ = other.terminalId_;
    token_ = other.token_;
    devicePaymentResult_ = other.devicePaymentResult_;
    approvalCode_ = other.approvalCode_;
    captureAmount_ = other.captureAmount_;
    clientTxnReference_ = other.clientTxnReference_;
    customerId_ = other.customerId_;
    dccUsed_ = other.dccUsed_;
    instrumentId_ = other.instrumentId_;
    orderId_ = other.orderId_;
    ewalletType_ = other.ewalletType_;
    recurring_ = other.recurring_;
    paymentIndex_ = other.paymentIndex_;
    gatewayTxnReference_ = other.gatewayTxnReference_;
    offlineAuthId_ = other.offlineAuthId_;
    paymentReference_ = other.paymentReference_;
    isOffline_ = other.isOffline_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GlobalPaymentStoreTransRequest Clone() {
    // The copy constructor does all the work here. Value fields and immutable strings need no
    // further copying.
    return new GlobalPaymentStoreTransRequest(this);
  }

  /// <summary>Field number for the "AuthAmount" field.</summary>
  public const int AuthAmountFieldNumber = 1;
  /// <summary>
  /// Field 1. Zero means unset, so an amount of exactly 0 is never written to the wire and reads
  /// back as the default.
  /// </summary>
  private double authAmount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double AuthAmount {
    get { return authAmount_; }
    set {
      authAmount_ = value;
    }
  }

  /// <summary>Field number for the "CardExpireDate" field.</summary>
  public const int CardExpireDateFieldNumber = 2;
  /// <summary>
  /// Strings start empty, never null. The setter's CheckNotNull throws ArgumentNullException on
  /// null, which keeps the Length checks in the methods below from failing.
  /// </summary>
  private string cardExpireDate_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CardExpireDate {
    get { return cardExpireDate_; }
    set {
      cardExpireDate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "CardType" field.</summary>
  public const int CardTypeFieldNumber = 3;
  private string cardType_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CardType {
    get { return cardType_; }
    set {
      cardType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "DeviceTxnType" field.</summary>
  public const int DeviceTxnTypeFieldNumber = 4;
  private string deviceTxnType_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string DeviceTxnType {
    get { return deviceTxnType_; }
    set {
      deviceTxnType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "MaskedPan" field.</summary>
  public const int MaskedPanFieldNumber = 5;
  private string maskedPan_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string MaskedPan {
    get { return maskedPan_; }
    set {
      maskedPan_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "PaymentStatus" field.</summary>
  public const int PaymentStatusFieldNumber = 6;
  private string paymentStatus_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PaymentStatus {
    get { return paymentStatus_; }
    set {
      paymentStatus_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "PaymentTime" field.</summary>
  public const int PaymentTimeFieldNumber = 7;
  private string paymentTime_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PaymentTime {
    get { return paymentTime_; }
    set {
      paymentTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "PaymentMethod" field.</summary>
  public const int PaymentMethodFieldNumber = 8;
  private string paymentMethod_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PaymentMethod {
    get { return paymentMethod_; }
    set {
      paymentMethod_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "ReceiptTxnReference" field.</summary>
  public const int ReceiptTxnReferenceFieldNumber = 9;
  private string receiptTxnReference_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ReceiptTxnReference {
    get { return receiptTxnReference_; }
    set {
      receiptTxnReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "TerminalId" field.</summary>
  public const int TerminalIdFieldNumber = 10;
  private string terminalId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string TerminalId {
    get { return terminalId_; }
    set {
      terminalId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Token" field.</summary>
  public const int TokenFieldNumber = 11;
  private string token_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Token {
    get { return token_; }
    set {
      token_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "DevicePaymentResult" field.</summary>
  public const int DevicePaymentResultFieldNumber = 12;
  private string devicePaymentResult_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string DevicePaymentResult {
    get { return devicePaymentResult_; }
    set {
      devicePaymentResult_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "ApprovalCode" field.</summary>
  public const int ApprovalCodeFieldNumber = 13;
  private string approvalCode_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ApprovalCode {
    get { return approvalCode_; }
    set {
      approvalCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "CaptureAmount" field.</summary>
  public const int CaptureAmountFieldNumber = 14;
  /// <summary>
  /// Field 14, the second double. Like AuthAmount it is sent as a fixed eight-byte value and
  /// skipped when zero.
  /// </summary>
  private double captureAmount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double CaptureAmount {
    get { return captureAmount_; }
    set {
      captureAmount_ = value;
    }
  }

  /// <summary>Field number for the "ClientTxnReference" field.</summary>
  public const int ClientTxnReferenceFieldNumber = 15;
  /// <summary>
  /// Field 15 is the last field whose tag fits in one byte; from field 16 on, tags take two.
  /// </summary>
  private string clientTxnReference_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ClientTxnReference {
    get { return clientTxnReference_; }
    set {
      clientTxnReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "CustomerId" field.</summary>
  public const int CustomerIdFieldNumber = 16;
  /// <summary>
  /// Field 16, the first field with a two-byte tag. This is why the sizes below switch from 1 to 2
  /// for the tag.
  /// </summary>
  private string customerId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CustomerId {
    get { return customerId_; }
    set {
      customerId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "DccUsed" field.</summary>
  public const int DccUsedFieldNumber = 17;
  /// <summary>
  /// Bools are sent as a one-byte varint and only when true. A false value and a missing field look
  /// the same to a reader.
  /// </summary>
  private bool dccUsed_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool DccUsed {
    get { return dccUsed_; }
    set {
      dccUsed_ = value;
    }
  }

  /// <summary>Field number for the "InstrumentId" field.</summary>
  public const int InstrumentIdFieldNumber = 18;
  private string instrumentId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string InstrumentId {
    get { return instrumentId_; }
    set {
      instrumentId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "OrderId" field.</summary>
  public const int OrderIdFieldNumber = 19;
  private string orderId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string OrderId {
    get { return orderId_; }
    set {
      orderId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "EwalletType" field.</summary>
  public const int EwalletTypeFieldNumber = 20;
  private string ewalletType_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string EwalletType {
    get { return ewalletType_; }
    set {
      ewalletType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Recurring" field.</summary>
  public const int RecurringFieldNumber = 21;
  private bool recurring_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Recurring {
    get { return recurring_; }
    set {
      recurring_ = value;
    }
  }

  /// <summary>Field number for the "PaymentIndex" field.</summary>
  public const int PaymentIndexFieldNumber = 22;
  /// <summary>
  /// Signed 64-bit value sent as a plain varint. Small positive values take few bytes, while any
  /// negative value takes ten.
  /// </summary>
  private long paymentIndex_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long PaymentIndex {
    get { return paymentIndex_; }
    set {
      paymentIndex_ = value;
    }
  }

  /// <summary>Field number for the "GatewayTxnReference" field.</summary>
  public const int GatewayTxnReferenceFieldNumber = 23;
  private string gatewayTxnReference_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string GatewayTxnReference {
    get { return gatewayTxnReference_; }
    set {
      gatewayTxnReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "OfflineAuthId" field.</summary>
  public const int OfflineAuthIdFieldNumber = 24;
  private string offlineAuthId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string OfflineAuthId {
    get { return offlineAuthId_; }
    set {
      offlineAuthId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "PaymentReference" field.</summary>
  public const int PaymentReferenceFieldNumber = 25;
  private string paymentReference_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PaymentReference {
    get { return paymentReference_; }
    set {
      paymentReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "IsOffline" field.</summary>
  public const int IsOfflineFieldNumber = 26;
  /// <summary>
  /// Field 26, the highest field number in this message.
  /// </summary>
  private bool isOffline_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsOffline {
    get { return isOffline_; }
    set {
      isOffline_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The as cast yields null for any other type, and the typed overload returns false for null.
    return Equals(other as GlobalPaymentStoreTransRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(GlobalPaymentStoreTransRequest other) {
    // A null argument is never equal, even to an instance with every field unset.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    // Same instance: equal without comparing fields.
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Doubles compare by bit pattern rather than with ==. A NaN equals a NaN with the same bits,
    // and 0.0 and -0.0 are unequal.
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(AuthAmount, other.AuthAmount)) return false;
    // Strings compare by ordinal content through the string == operator.
    if (CardExpireDate != other.CardExpireDate) return false;
    if (CardType != other.CardType) return false;
    if (DeviceTxnType != other.DeviceTxnType) return false;
    if (MaskedPan != other.MaskedPan) return false;
    if (PaymentStatus != other.PaymentStatus) return false;
    if (PaymentTime != other.PaymentTime) return false;
    if (PaymentMethod != other.PaymentMethod) return false;
    if (ReceiptTxnReference != other.ReceiptTxnReference) return false;
    if (TerminalId != other.TerminalId) return false;
    if (Token != other.Token) return false;
    if (DevicePaymentResult != other.DevicePaymentResult) return false;
    if (ApprovalCode != other.ApprovalCode) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CaptureAmount, other.CaptureAmount)) return false;
    if (ClientTxnReference != other.ClientTxnReference) return false;
    if (CustomerId != other.CustomerId) return false;
    if (DccUsed != other.DccUsed) return false;
    if (InstrumentId != other.InstrumentId) return false;
    if (OrderId != other.OrderId) return false;
    if (EwalletType != other.EwalletType) return false;
    if (Recurring != other.Recurring) return false;
    if (PaymentIndex != other.PaymentIndex) return false;
    if (GatewayTxnReference != other.GatewayTxnReference) return false;
    if (OfflineAuthId != other.OfflineAuthId) return false;
    if (PaymentReference != other.PaymentReference) return false;
    if (IsOffline != other.IsOffline) return false;
    // Unknown fields count as well, so two messages with the same known fields but different
    // unread data are unequal. The static Equals handles one or both sets being null.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each field that differs from its default. A message with
    // every field unset and no unknown fields hashes to 1. Equal hashes cancel: DccUsed and
    // Recurring both true each XOR in 1 and leave the hash unchanged.
    int hash = 1;
    // Uses the bitwise comparer's hash so it agrees with the bitwise comparison in Equals.
    if (AuthAmount != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AuthAmount);
    if (CardExpireDate.Length != 0) hash ^= CardExpireDate.GetHashCode();
    if (CardType.Length != 0) hash ^= CardType.GetHashCode();
    if (DeviceTxnType.Length != 0) hash ^= DeviceTxnType.GetHashCode();
    if (MaskedPan.Length != 0) hash ^= MaskedPan.GetHashCode();
    if (PaymentStatus.Length != 0) hash ^= PaymentStatus.GetHashCode();
    if (PaymentTime.Length != 0) hash ^= PaymentTime.GetHashCode();
    if (PaymentMethod.Length != 0) hash ^= PaymentMethod.GetHashCode();
    if (ReceiptTxnReference.Length != 0) hash ^= ReceiptTxnReference.GetHashCode();
    if (TerminalId.Length != 0) hash ^= TerminalId.GetHashCode();
    if (Token.Length != 0) hash ^= Token.GetHashCode();
    if (DevicePaymentResult.Length != 0) hash ^= DevicePaymentResult.GetHashCode();
    if (ApprovalCode.Length != 0) hash ^= ApprovalCode.GetHashCode();
    if (CaptureAmount != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CaptureAmount);
    if (ClientTxnReference.Length != 0) hash ^= ClientTxnReference.GetHashCode();
    if (CustomerId.Length != 0) hash ^= CustomerId.GetHashCode();
    if (DccUsed != false) hash ^= DccUsed.GetHashCode();
    if (InstrumentId.Length != 0) hash ^= InstrumentId.GetHashCode();
    if (OrderId.Length != 0) hash ^= OrderId.GetHashCode();
    if (EwalletType.Length != 0) hash ^= EwalletType.GetHashCode();
    if (Recurring != false) hash ^= Recurring.GetHashCode();
    if (PaymentIndex != 0L) hash ^= PaymentIndex.GetHashCode();
    if (GatewayTxnReference.Length != 0) hash ^= GatewayTxnReference.GetHashCode();
    if (OfflineAuthId.Length != 0) hash ^= OfflineAuthId.GetHashCode();
    if (PaymentReference.Length != 0) hash ^= PaymentReference.GetHashCode();
    if (IsOffline != false) hash ^= IsOffline.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Returns JSON text built from the descriptor, for logs and debugging rather than as the wire
    // format.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage wraps the stream in a write context and calls InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields are written in ascending field-number order, each only when it differs from its
    // default. Each tag is (field number << 3) | wire type, so AuthAmount, a fixed 64-bit double,
    // gets (1 << 3) | 1 = 9.
    if (AuthAmount != 0D) {
      output.WriteRawTag(9);
      output.WriteDouble(AuthAmount);
    }
    if (CardExpireDate.Length != 0) {
      // Strings use wire type 2, length-delimited: (2 << 3) | 2 = 18. WriteString writes the UTF-8
      // byte length first, then the bytes.
      output.WriteRawTag(18);
      output.WriteString(CardExpireDate);
    }
    if (CardType.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(CardType);
    }
    if (DeviceTxnType.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(DeviceTxnType);
    }
    if (MaskedPan.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(MaskedPan);
    }
    if (PaymentStatus.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(PaymentStatus);
    }
    if (PaymentTime.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(PaymentTime);
    }
    if (PaymentMethod.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(PaymentMethod);
    }
    if (ReceiptTxnReference.Length != 0) {
      output.WriteRawTag(74);
      output.WriteString(ReceiptTxnReference);
    }
    if (TerminalId.Length != 0) {
      output.WriteRawTag(82);
      output.WriteString(TerminalId);
    }
    if (Token.Length != 0) {
      output.WriteRawTag(90);
      output.WriteString(Token);
    }
    if (DevicePaymentResult.Length != 0) {
      output.WriteRawTag(98);
      output.WriteString(DevicePaymentResult);
    }
    if (ApprovalCode.Length != 0) {
      output.WriteRawTag(106);
      output.WriteString(ApprovalCode);
    }
    if (CaptureAmount != 0D) {
      // (14 << 3) | 1 = 113, the same fixed 64-bit type as AuthAmount.
      output.WriteRawTag(113);
      output.WriteDouble(CaptureAmount);
    }
    if (ClientTxnReference.Length != 0) {
      output.WriteRawTag(122);
      output.WriteString(ClientTxnReference);
    }
    if (CustomerId.Length != 0) {
      // From field 16 the tag value passes 127 and becomes a two-byte varint. (16 << 3) | 2 = 130
      // has low seven bits 2; setting the continuation bit gives 130 for the first byte, and 130
      // >> 7 = 1 is the second.
      output.WriteRawTag(130, 1);
      output.WriteString(CustomerId);
    }
    if (DccUsed != false) {
      // (17 << 3) | 0 = 136 for a varint. Only true reaches this point, so WriteBool writes the
      // single byte 1.
      output.WriteRawTag(136, 1);
      output.WriteBool(DccUsed);
    }
    if (InstrumentId.Length != 0) {
      output.WriteRawTag(146, 1);
      output.WriteString(InstrumentId);
    }
    if (OrderId.Length != 0) {
      output.WriteRawTag(154, 1);
      output.WriteString(OrderId);
    }
    if (EwalletType.Length != 0) {
      output.WriteRawTag(162, 1);
      output.WriteString(EwalletType);
    }
    if (Recurring != false) {
      output.WriteRawTag(168, 1);
      output.WriteBool(Recurring);
    }
    if (PaymentIndex != 0L) {
      output.WriteRawTag(176, 1);
      // (22 << 3) | 0 = 176. WriteInt64 writes a varint, so 5 takes one byte and -1 takes ten.
      output.WriteInt64(PaymentIndex);
    }
    if (GatewayTxnReference.Length != 0) {
      output.WriteRawTag(186, 1);
      output.WriteString(GatewayTxnReference);
    }
    if (OfflineAuthId.Length != 0) {
      output.WriteRawTag(194, 1);
      output.WriteString(OfflineAuthId);
    }
    if (PaymentReference.Length != 0) {
      output.WriteRawTag(202, 1);
      output.WriteString(PaymentReference);
    }
    if (IsOffline != false) {
      output.WriteRawTag(208, 1);
      // (26 << 3) | 0 = 208, sent as 208 then 1.
      output.WriteBool(IsOffline);
    }
    if (_unknownFields != null) {
      // Unknown fields go after every known field, written back with the tags they were read with.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // The total must equal exactly what InternalWriteTo writes, using the same default checks,
    // because the library sizes buffers and length prefixes from this result. A field added to one
    // method and not the other would corrupt the output.
    int size = 0;
    if (AuthAmount != 0D) {
      // One tag byte plus eight fixed bytes for a double.
      size += 1 + 8;
    }
    if (CardExpireDate.Length != 0) {
      // ComputeStringSize counts the length prefix plus the UTF-8 bytes. A five-character ASCII
      // value gives 1 + 5 = 6; with the tag byte the field takes 7.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CardExpireDate);
    }
    if (CardType.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CardType);
    }
    if (DeviceTxnType.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceTxnType);
    }
    if (MaskedPan.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(MaskedPan);
    }
    if (PaymentStatus.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PaymentStatus);
    }
    if (PaymentTime.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PaymentTime);
    }
    if (PaymentMethod.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PaymentMethod);
    }
    if (ReceiptTxnReference.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ReceiptTxnReference);
    }
    if (TerminalId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TerminalId);
    }
    if (Token.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Token);
    }
    if (DevicePaymentResult.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DevicePaymentResult);
    }
    if (ApprovalCode.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ApprovalCode);
    }
    if (CaptureAmount != 0D) {
      size += 1 + 8;
    }
    if (ClientTxnReference.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ClientTxnReference);
    }
    if (CustomerId.Length != 0) {
      // Fields 16 and above have two-byte tags, so the tag cost here is 2.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(CustomerId);
    }
    if (DccUsed != false) {
      // Two tag bytes plus one byte for the bool.
      size += 2 + 1;
    }
    if (InstrumentId.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(InstrumentId);
    }
    if (OrderId.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(OrderId);
    }
    if (EwalletType.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(EwalletType);
    }
    if (Recurring != false) {
      size += 2 + 1;
    }
    if (PaymentIndex != 0L) {
      // ComputeInt64Size gives 1 for 0 through 127 and 10 for any negative value.
      size += 2 + pb::CodedOutputStream.ComputeInt64Size(PaymentIndex);
    }
    if (GatewayTxnReference.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(GatewayTxnReference);
    }
    if (OfflineAuthId.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(OfflineAuthId);
    }
    if (PaymentReference.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(PaymentReference);
    }
    if (IsOffline != false) {
      size += 2 + 1;
    }
    if (_unknownFields != null) {
      // The set sizes itself from the fields it holds, tags included.
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(GlobalPaymentStoreTransRequest other) {
    // A null source is ignored rather than throwing.
    if (other == null) {
      return;
    }
    // A field is overwritten only when the source has it set, so defaults in other never clear
    // values here. A zero AuthAmount in other leaves a nonzero AuthAmount here unchanged.
    if (other.AuthAmount != 0D) {
      AuthAmount = other.AuthAmount;
    }
    if (other.CardExpireDate.Length != 0) {
      // The setter is used, but the source string is non-null because other's own setter checked
      // it.
      CardExpireDate = other.CardExpireDate;
    }
    if (other.CardType.Length != 0) {
      CardType = other.CardType;
    }
    if (other.DeviceTxnType.Length != 0) {
      DeviceTxnType = other.DeviceTxnType;
    }
    if (other.MaskedPan.Length != 0) {
      MaskedPan = other.MaskedPan;
    }
    if (other.PaymentStatus.Length != 0) {
      PaymentStatus = other.PaymentStatus;
    }
    if (other.PaymentTime.Length != 0) {
      PaymentTime = other.PaymentTime;
    }
    if (other.PaymentMethod.Length != 0) {
      PaymentMethod = other.PaymentMethod;
    }
    if (other.ReceiptTxnReference.Length != 0) {
      ReceiptTxnReference = other.ReceiptTxnReference;
    }
    if (other.TerminalId.Length != 0) {
      TerminalId = other.TerminalId;
    }
    if (other.Token.Length != 0) {
      Token = other.Token;
    }
    if (other.DevicePaymentResult.Length != 0) {
      DevicePaymentResult = other.DevicePaymentResult;
    }
    if (other.ApprovalCode.Length != 0) {
      ApprovalCode = other.ApprovalCode;
    }
    if (other.CaptureAmount != 0D) {
      CaptureAmount = other.CaptureAmount;
    }
    if (other.ClientTxnReference.Length != 0) {
      ClientTxnReference = other.ClientTxnReference;
    }
    if (other.CustomerId.Length != 0) {
      CustomerId = other.CustomerId;
    }
    if (other.DccUsed != false) {
      DccUsed = other.DccUsed;
    }
    if (other.InstrumentId.Length != 0) {
      InstrumentId = other.InstrumentId;
    }
    if (other.OrderId.Length != 0) {
      OrderId = other.OrderId;
    }
    if (other.EwalletType.Length != 0) {
      EwalletType = other.EwalletType;
    }
    if (other.Recurring != false) {
      Recurring = other.Recurring;
    }
    if (other.PaymentIndex != 0L) {
      PaymentIndex = other.PaymentIndex;
    }
    if (other.GatewayTxnReference.Length != 0) {
      GatewayTxnReference = other.GatewayTxnReference;
    }
    if (other.OfflineAuthId.Length != 0) {
      OfflineAuthId = other.OfflineAuthId;
    }
    if (other.PaymentReference.Length != 0) {
      PaymentReference = other.PaymentReference;
    }
    if (other.IsOffline != false) {
      IsOffline = other.IsOffline;
    }
    // Unknown fields from both messages are combined, and the static MergeFrom copes with either
    // side being null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage hands control to InternalMergeFrom with a parse context. Fields that are read
    // overwrite current values, and unmatched ones add to _unknownFields.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. Each case value is the whole
    // decoded tag, field number and wire type together.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag matched by no case below is kept in _unknownFields, not dropped. This includes
          // a known field number sent with a different wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 9: {
          // If a scalar field occurs more than once in the stream, each read overwrites the last,
          // so the final value wins.
          AuthAmount = input.ReadDouble();
          break;
        }
        case 18: {
          // ReadString reads a length prefix, then that many bytes decoded as UTF-8.
          CardExpireDate = input.ReadString();
          break;
        }
        case 26: {
          CardType = input.ReadString();
          break;
        }
        case 34: {
          DeviceTxnType = input.ReadString();
          break;
        }
        case 42: {
          MaskedPan = input.ReadString();
          break;
        }
        case 50: {
          PaymentStatus = input.ReadString();
          break;
        }
        case 58: {
          PaymentTime = input.ReadString();
          break;
        }
        case 66: {
          PaymentMethod = input.ReadString();
          break;
        }
        case 74: {
          ReceiptTxnReference = input.ReadString();
          break;
        }
        case 82: {
          TerminalId = input.ReadString();
          break;
        }
        case 90: {
          Token = input.ReadString();
          break;
        }
        case 98: {
          DevicePaymentResult = input.ReadString();
          break;
        }
        case 106: {
          ApprovalCode = input.ReadString();
          break;
        }
        case 113: {
          // Tag 113 carries fixed eight-byte doubles, as written for field 14.
          CaptureAmount = input.ReadDouble();
          break;
        }
        case 122: {
          ClientTxnReference = input.ReadString();
          break;
        }
        case 130: {
          // The two bytes 130, 1 reach this switch as the single value 130 because ReadTag decodes
          // the varint.
          CustomerId = input.ReadString();
          break;
        }
        case 136: {
          // ReadBool reads a varint and treats any nonzero value as true.
          DccUsed = input.ReadBool();
          break;
        }
        case 146: {
          InstrumentId = input.ReadString();
          break;
        }
        case 154: {
          OrderId = input.ReadString();
          break;
        }
        case 162: {
          EwalletType = input.ReadString();
          break;
        }
        case 168: {
          Recurring = input.ReadBool();
          break;
        }
        case 176: {
          // The varint is read back as a signed 64-bit value, matching WriteInt64, so negative
          // indexes round-trip.
          PaymentIndex = input.ReadInt64();
          break;
        }
        case 186: {
          GatewayTxnReference = input.ReadString();
          break;
        }
        case 194: {
          OfflineAuthId = input.ReadString();
          break;
        }
        case 202: {
          PaymentReference = input.ReadString();
          break;
        }
        case 208: {
          // Last known tag, 208 for field 26. Any higher field number falls to the default case.
          IsOffline = input.ReadBool();
          break;
        }
      }
    }
  }

}
#endregion

}

#endregion Designer generated code
