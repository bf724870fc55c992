/*
 * Holds the fields of a refund request as a protocol buffers message and converts it to and from
 * the binary wire format. Callers fill the properties, and then WriteTo or CalculateSize drive the
 * write path through InternalWriteTo. Parser or MergeFrom(CodedInputStream) drive the read path
 * through InternalMergeFrom, which sets the same properties back by tag. Scalars and strings left
 * at zero, false or empty are never written, so a reader cannot tell an unset field from one set
 * to its default. Tags the reader does not recognise are kept in _unknownFields and written back
 * out, and Clone, MergeFrom, Equals and GetHashCode also take them into account along with the
 * nested GlobalPaymentRefundPaymentRequest.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OPS {

  #region Messages
  /// <summary>
  ///Refund Request
  ///
  ///pinPadId
  ///Required
  ///
  ///transactionAmount
  ///Required
  ///
  ///cardHolderPresentCode
  ///1=Present-ManualKeyed
  ///2=Present-Magnetic_Stripe(CARD_SWIPED)
  ///3=NotPresent-Unspecified
  ///4=NotPresent-Recurring
  ///5=NotPresent-Installment
  ///6=Present-ContactlessMagneticStripe(REQUEST was processed using magnetic stripe at ICC-capable terminal)
  ///7=Present-ContactLessChip(REQUEST was processed using chip at ICC-capable terminal)
  ///8=Present-ChipFailMagStripe(REQUEST attempted at ICC-capable terminal but chip failure occurred)
  ///9=NotPresent-Unattended(CnP unattended terminal)
  ///10=Present-Unattended(Unattended but is a Present transaction(i.e., consumer-activated terminal or self-service terminal))
  ///11=Present - Manual Entry only capable terminal
  ///
  ///displayTransactionAmount
  ///Required   
  ///
  ///invokeManualEntry
  ///Optional
  ///invoke manual entry flow when chip card reader only
  ///
  ///marketCode
  ///Required
  /// Retail = 1
  /// Restaurant = 2
  /// Hospitality = 3
  /// Petroleum = 4
  /// Ecommerce = 5
  /// Retrieval = 6
  /// Telecommunication = 7
  /// Cruise = 8
  /// ParkingGarage = 9
  /// GiftCard = 10
  /// GiftCardMailOrder = 11
  /// GiftCardProduction = 12
  /// FoodTruckCatering = 13
  /// Lodging = 14
  /// AutoRental = 15
  /// DirectMarketingMailTelephoneOrderMOTO = 16
  /// Grocery = 17
  /// HospitalHealthCare = 18
  /// PhotoFinishingPublications = 19
  /// QuickService = 20
  /// Property - Management = 21
  /// EcommerceCaptureGateway = 22
  /// EcommerceCaptureOLO = 23
  /// 
  /// requestIdToForward
  ///Empty - no value send 
  ///Present - 
  /// 
  ///paymentAccountId
  ///
  ///Present - Global Payments, Optimal Blue
  ///Empty - SPS
  /// </summary>
  public sealed class RefundRequest : pb::IMessage<RefundRequest>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory makes a fresh RefundRequest for every parse, so parsed messages
    /// never share state with each other or with a cached instance.
    /// </summary>
    private static readonly pb::MessageParser<RefundRequest> _parser = new pb::MessageParser<RefundRequest>(() => new RefundRequest());
    /// <summary>
    /// Holds tags read from input that match none of the 23 known field numbers; it stays null
    /// until the first such tag arrives, which is why every use below checks for null or goes
    /// through UnknownFieldSet helpers that accept null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RefundRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 picks this message's descriptor out of the file-level descriptor's message list,
      // so it only stays correct while that list keeps this message in the third position.
      get { return global::OPS.OPSReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RefundRequest() {
    }

    /// <summary>
    /// Copy constructor used by Clone; every field except the nested message is a value type or an
    /// immutable string, so plain assignment is enough for those.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RefundRequest(RefundRequest other) : this() {
      pinPadId_ = other.pinPadId_;
      transactionAmount_ = other.transactionAmount_;
      cardHolderPresentCode_ = other.cardHolderPresentCode_;
      operatorName_ = other.operatorName_;
      convenienceFeeAmount_ = other.convenienceFeeAmount_;
      displayTransactionAmount_ = other.displayTransactionAmount_;
      invokeManualEntry_ = other.invokeManualEntry_;
      referenceNumber_ = other.referenceNumber_;
      salesTaxAmount_ = other.salesTaxAmount_;
      shiftId_ = other.shiftId_;
      ticketNumber_ = other.ticketNumber_;
      allowPartialApprovals_ = other.allowPartialApprovals_;
      checkForDuplicateTransactions_ = other.checkForDuplicateTransactions_;
      isGiftSupported_ = other.isGiftSupported_;
      isManualEntryAllowed_ = other.isManualEntryAllowed_;
      marketCode_ = other.marketCode_;
      promptForSignature_ = other.promptForSignature_;
      action_ = other.action_;
      requestIdToForward_ = other.requestIdToForward_;
      paymentAccountId_ = other.paymentAccountId_;
      // The nested request is cloned rather than shared, so changing the copy's nested message
      // cannot change the source; a null stays null.
      gpRefundPaymentRequest_ = other.gpRefundPaymentRequest_ != null ? other.gpRefundPaymentRequest_.Clone() : null;
      paymentReference_ = other.paymentReference_;
      offlineAuthId_ = other.offlineAuthId_;
      // Unknown fields are cloned too, so a copy writes back the same unrecognised data as the
      // source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RefundRequest Clone() {
      return new RefundRequest(this);
    }

    /// <summary>Field number for the "pinPadId" field.</summary>
    public const int PinPadIdFieldNumber = 1;
    /// <summary>
    /// Written as a varint with tag 8 (field 1, wire type 0); zero means not set and is skipped on
    /// write.
    /// </summary>
    private int pinPadId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PinPadId {
      get { return pinPadId_; }
      set {
        pinPadId_ = value;
      }
    }

    /// <summary>Field number for the "transactionAmount" field.</summary>
    public const int TransactionAmountFieldNumber = 2;
    /// <summary>
    /// Stored as a double and written as 8 fixed bytes with tag 17 (field 2, wire type 1); for
    /// example 12.5 takes 1 tag byte plus 8 value bytes, 9 in all.
    /// </summary>
    private double transactionAmount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double TransactionAmount {
      get { return transactionAmount_; }
      set {
        transactionAmount_ = value;
      }
    }

    /// <summary>Field number for the "cardHolderPresentCode" field.</summary>
    public const int CardHolderPresentCodeFieldNumber = 3;
    /// <summary>
    /// Every string field starts as empty instead of null, and the setters reject null, so the
    /// Length checks in the write, size, hash and merge code never see a null reference.
    /// </summary>
    private string cardHolderPresentCode_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CardHolderPresentCode {
      get { return cardHolderPresentCode_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so assigning null to any string
        // property fails at once instead of breaking serialization later.
        cardHolderPresentCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "operatorName" field.</summary>
    public const int OperatorNameFieldNumber = 4;
    private string operatorName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OperatorName {
      get { return operatorName_; }
      set {
        operatorName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "convenienceFeeAmount" field.</summary>
    public const int ConvenienceFeeAmountFieldNumber = 5;
    private double convenienceFeeAmount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double ConvenienceFeeAmount {
      get { return convenienceFeeAmount_; }
      set {
        convenienceFeeAmount_ = value;
      }
    }

    /// <summary>Field number for the "displayTransactionAmount" field.</summary>
    public const int DisplayTransactionAmountFieldNumber = 6;
    /// <summary>
    /// Booleans are written only when true, as tag plus one byte; false is the unset state and is
    /// never sent.
    /// </summary>
    private bool displayTransactionAmount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool DisplayTransactionAmount {
      get { return displayTransactionAmount_; }
      set {
        displayTransactionAmount_ = value;
      }
    }

    /// <summary>Field number for the "invokeManualEntry" field.</summary>
    public const int InvokeManualEntryFieldNumber = 7;
    private bool invokeManualEntry_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool InvokeManualEntry {
      get { return invokeManualEntry_; }
      set {
        invokeManualEntry_ = value;
      }
    }

    /// <summary>Field number for the "referenceNumber" field.</summary>
    public const int ReferenceNumberFieldNumber = 8;
    private string referenceNumber_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ReferenceNumber {
      get { return referenceNumber_; }
      set {
        referenceNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "salesTaxAmount" field.</summary>
    public const int SalesTaxAmountFieldNumber = 9;
    private double salesTaxAmount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double SalesTaxAmount {
      get { return salesTaxAmount_; }
      set {
        salesTaxAmount_ = value;
      }
    }

    /// <summary>Field number for the "shiftId" field.</summary>
    public const int ShiftIdFieldNumber = 10;
    private string shiftId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ShiftId {
      get { return shiftId_; }
      set {
        shiftId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ticketNumber" field.</summary>
    public const int TicketNumberFieldNumber = 11;
    private string ticketNumber_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TicketNumber {
      get { return ticketNumber_; }
      set {
        ticketNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "allowPartialApprovals" field.</summary>
    public const int AllowPartialApprovalsFieldNumber = 12;
    private bool allowPartialApprovals_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool AllowPartialApprovals {
      get { return allowPartialApprovals_; }
      set {
        allowPartialApprovals_ = value;
      }
    }

    /// <summary>Field number for the "checkForDuplicateTransactions" field.</summary>
    public const int CheckForDuplicateTransactionsFieldNumber = 13;
    private bool checkForDuplicateTransactions_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool CheckForDuplicateTransactions {
      get { return checkForDuplicateTransactions_; }
      set {
        checkForDuplicateTransactions_ = value;
      }
    }

    /// <summary>Field number for the "isGiftSupported" field.</summary>
    public const int IsGiftSupportedFieldNumber = 14;
    private bool isGiftSupported_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsGiftSupported {
      get { return isGiftSupported_; }
      set {
        isGiftSupported_ = value;
      }
    }

    /// <summary>Field number for the "isManualEntryAllowed" field.</summary>
    public const int IsManualEntryAllowedFieldNumber = 15;
    private bool isManualEntryAllowed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsManualEntryAllowed {
      get { return isManualEntryAllowed_; }
      set {
        isManualEntryAllowed_ = value;
      }
    }

    /// <summary>Field number for the "marketCode" field.</summary>
    public const int MarketCodeFieldNumber = 16;
    /// <summary>
    /// Held as free text, not a number; nothing here checks that the value is one of the listed
    /// market codes.
    /// </summary>
    private string marketCode_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MarketCode {
      get { return marketCode_; }
      set {
        marketCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "promptForSignature" field.</summary>
    public const int PromptForSignatureFieldNumber = 17;
    private string promptForSignature_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PromptForSignature {
      get { return promptForSignature_; }
      set {
        promptForSignature_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "action" field.</summary>
    public const int ActionFieldNumber = 18;
    private string action_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Action {
      get { return action_; }
      set {
        action_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "requestIdToForward" field.</summary>
    public const int RequestIdToForwardFieldNumber = 19;
    private string requestIdToForward_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string RequestIdToForward {
      get { return requestIdToForward_; }
      set {
        requestIdToForward_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "paymentAccountId" field.</summary>
    public const int PaymentAccountIdFieldNumber = 20;
    private string paymentAccountId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PaymentAccountId {
      get { return paymentAccountId_; }
      set {
        paymentAccountId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "gpRefundPaymentRequest" field.</summary>
    public const int GpRefundPaymentRequestFieldNumber = 21;
    /// <summary>
    /// The one message-typed field; null means absent, and unlike the strings it has no default
    /// instance, so code must check for null before reading its members.
    /// </summary>
    private global::OPS.GlobalPaymentRefundPaymentRequest gpRefundPaymentRequest_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OPS.GlobalPaymentRefundPaymentRequest GpRefundPaymentRequest {
      get { return gpRefundPaymentRequest_; }
      set {
        // Accepts null without a check, which clears the nested request so it is no longer
        // written, sized, hashed or merged.
        gpRefundPaymentRequest_ = value;
      }
    }

    /// <summary>Field number for the "paymentReference" field.</summary>
    public const int PaymentReferenceFieldNumber = 22;
    private string paymentReference_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PaymentReference {
      get { return paymentReference_; }
      set {
        paymentReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "offlineAuthId" field.</summary>
    public const int OfflineAuthIdFieldNumber = 23;
    private string offlineAuthId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OfflineAuthId {
      get { return offlineAuthId_; }
      set {
        offlineAuthId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A non-RefundRequest argument becomes null through the as cast and so falls into the null
      // branch of the typed overload, returning false.
      return Equals(other as RefundRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RefundRequest other) {
      // A null argument is never equal, even when this instance holds only default values.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same reference is equal at once, which skips the field-by-field walk.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PinPadId != other.PinPadId) return false;
      // Doubles are compared by bit pattern, so two NaN values with the same bits count as equal
      // while 0.0 and -0.0 count as different.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(TransactionAmount, other.TransactionAmount)) return false;
      if (CardHolderPresentCode != other.CardHolderPresentCode) return false;
      if (OperatorName != other.OperatorName) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ConvenienceFeeAmount, other.ConvenienceFeeAmount)) return false;
      if (DisplayTransactionAmount != other.DisplayTransactionAmount) return false;
      if (InvokeManualEntry != other.InvokeManualEntry) return false;
      if (ReferenceNumber != other.ReferenceNumber) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SalesTaxAmount, other.SalesTaxAmount)) return false;
      if (ShiftId != other.ShiftId) return false;
      if (TicketNumber != other.TicketNumber) return false;
      if (AllowPartialApprovals != other.AllowPartialApprovals) return false;
      if (CheckForDuplicateTransactions != other.CheckForDuplicateTransactions) return false;
      if (IsGiftSupported != other.IsGiftSupported) return false;
      if (IsManualEntryAllowed != other.IsManualEntryAllowed) return false;
      if (MarketCode != other.MarketCode) return false;
      if (PromptForSignature != other.PromptForSignature) return false;
      if (Action != other.Action) return false;
      if (RequestIdToForward != other.RequestIdToForward) return false;
      if (PaymentAccountId != other.PaymentAccountId) return false;
      // object.Equals treats two nulls as equal and otherwise calls the nested message's own
      // Equals, so the comparison goes down into the nested fields.
      if (!object.Equals(GpRefundPaymentRequest, other.GpRefundPaymentRequest)) return false;
      if (PaymentReference != other.PaymentReference) return false;
      if (OfflineAuthId != other.OfflineAuthId) return false;
      // Unknown fields take part in equality, so two messages with the same known fields but
      // different unrecognised data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that differs from its default, so
      // default-valued fields leave the hash unchanged; equal messages always skip the same fields
      // and therefore hash alike.
      int hash = 1;
      if (PinPadId != 0) hash ^= PinPadId.GetHashCode();
      // A -0.0 amount fails the != 0D test and is left out of the hash, which still agrees with
      // Equals because equal messages carry identical bits.
      if (TransactionAmount != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(TransactionAmount);
      if (CardHolderPresentCode.Length != 0) hash ^= CardHolderPresentCode.GetHashCode();
      if (OperatorName.Length != 0) hash ^= OperatorName.GetHashCode();
      if (ConvenienceFeeAmount != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ConvenienceFeeAmount);
      if (DisplayTransactionAmount != false) hash ^= DisplayTransactionAmount.GetHashCode();
      if (InvokeManualEntry != false) hash ^= InvokeManualEntry.GetHashCode();
      if (ReferenceNumber.Length != 0) hash ^= ReferenceNumber.GetHashCode();
      if (SalesTaxAmount != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SalesTaxAmount);
      if (ShiftId.Length != 0) hash ^= ShiftId.GetHashCode();
      if (TicketNumber.Length != 0) hash ^= TicketNumber.GetHashCode();
      if (AllowPartialApprovals != false) hash ^= AllowPartialApprovals.GetHashCode();
      if (CheckForDuplicateTransactions != false) hash ^= CheckForDuplicateTransactions.GetHashCode();
      if (IsGiftSupported != false) hash ^= IsGiftSupported.GetHashCode();
      if (IsManualEntryAllowed != false) hash ^= IsManualEntryAllowed.GetHashCode();
      if (MarketCode.Length != 0) hash ^= MarketCode.GetHashCode();
      if (PromptForSignature.Length != 0) hash ^= PromptForSignature.GetHashCode();
      if (Action.Length != 0) hash ^= Action.GetHashCode();
      if (RequestIdToForward.Length != 0) hash ^= RequestIdToForward.GetHashCode();
      if (PaymentAccountId.Length != 0) hash ^= PaymentAccountId.GetHashCode();
      // Tested on the backing field so a null nested message adds nothing; when present its own
      // GetHashCode covers its contents.
      if (gpRefundPaymentRequest_ != null) hash ^= GpRefundPaymentRequest.GetHashCode();
      if (PaymentReference.Length != 0) hash ^= PaymentReference.GetHashCode();
      if (OfflineAuthId.Length != 0) hash ^= OfflineAuthId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Returns the diagnostic JSON form of the message, meant for logs and debugging, not for
      // exchange with other systems.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage hands the stream's buffer to InternalWriteTo, so both write entry points
      // end up on the same field-by-field code.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field number, each preceded by its tag, and only when not
      // at its default; a message with every field at default and no unknown fields writes zero
      // bytes.
      if (PinPadId != 0) {
        // Tag 8 is field 1 shifted left three bits with wire type 0 for varint.
        output.WriteRawTag(8);
        output.WriteInt32(PinPadId);
      }
      if (TransactionAmount != 0D) {
        // A -0.0 amount compares equal to 0D and is skipped, so it reads back as positive zero.
        output.WriteRawTag(17);
        output.WriteDouble(TransactionAmount);
      }
      if (CardHolderPresentCode.Length != 0) {
        // Tag 26 is field 3 with wire type 2, a length prefix followed by the UTF-8 bytes of the
        // string.
        output.WriteRawTag(26);
        output.WriteString(CardHolderPresentCode);
      }
      if (OperatorName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(OperatorName);
      }
      if (ConvenienceFeeAmount != 0D) {
        output.WriteRawTag(41);
        output.WriteDouble(ConvenienceFeeAmount);
      }
      if (DisplayTransactionAmount != false) {
        output.WriteRawTag(48);
        output.WriteBool(DisplayTransactionAmount);
      }
      if (InvokeManualEntry != false) {
        output.WriteRawTag(56);
        output.WriteBool(InvokeManualEntry);
      }
      if (ReferenceNumber.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(ReferenceNumber);
      }
      if (SalesTaxAmount != 0D) {
        output.WriteRawTag(73);
        output.WriteDouble(SalesTaxAmount);
      }
      if (ShiftId.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(ShiftId);
      }
      if (TicketNumber.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(TicketNumber);
      }
      if (AllowPartialApprovals != false) {
        output.WriteRawTag(96);
        output.WriteBool(AllowPartialApprovals);
      }
      if (CheckForDuplicateTransactions != false) {
        output.WriteRawTag(104);
        output.WriteBool(CheckForDuplicateTransactions);
      }
      if (IsGiftSupported != false) {
        output.WriteRawTag(112);
        output.WriteBool(IsGiftSupported);
      }
      if (IsManualEntryAllowed != false) {
        output.WriteRawTag(120);
        output.WriteBool(IsManualEntryAllowed);
      }
      if (MarketCode.Length != 0) {
        // From field 16 on the tag no longer fits in seven bits: 16 shifted left three bits with
        // wire type 2 gives 130, which as a varint is the two bytes 130 and 1, and this two-byte
        // prefix is why CalculateSize adds 2 for these fields.
        output.WriteRawTag(130, 1);
        output.WriteString(MarketCode);
      }
      if (PromptForSignature.Length != 0) {
        output.WriteRawTag(138, 1);
        output.WriteString(PromptForSignature);
      }
      if (Action.Length != 0) {
        output.WriteRawTag(146, 1);
        output.WriteString(Action);
      }
      if (RequestIdToForward.Length != 0) {
        output.WriteRawTag(154, 1);
        output.WriteString(RequestIdToForward);
      }
      if (PaymentAccountId.Length != 0) {
        output.WriteRawTag(162, 1);
        output.WriteString(PaymentAccountId);
      }
      if (gpRefundPaymentRequest_ != null) {
        // Tag 170 is field 21 with wire type 2; WriteMessage puts the nested message's size before
        // its bytes, so a reader knows where it ends.
        output.WriteRawTag(170, 1);
        output.WriteMessage(GpRefundPaymentRequest);
      }
      if (PaymentReference.Length != 0) {
        output.WriteRawTag(178, 1);
        output.WriteString(PaymentReference);
      }
      if (OfflineAuthId.Length != 0) {
        output.WriteRawTag(186, 1);
        output.WriteString(OfflineAuthId);
      }
      // Unknown fields go last, after all known fields, so data from tags this class does not know
      // about survives a read and write round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must agree byte for byte with InternalWriteTo, because the length prefix of a message
      // nested in another is taken from this value; any field added to one method needs the same
      // condition in the other.
      int size = 0;
      if (PinPadId != 0) {
        // One tag byte plus the varint length of the value; for example PinPadId 300 needs 2
        // varint bytes, giving 3, while any negative value takes 10 varint bytes, giving 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PinPadId);
      }
      if (TransactionAmount != 0D) {
        // Doubles always take 1 tag byte plus 8 fixed bytes, whatever the value.
        size += 1 + 8;
      }
      if (CardHolderPresentCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CardHolderPresentCode);
      }
      if (OperatorName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OperatorName);
      }
      if (ConvenienceFeeAmount != 0D) {
        size += 1 + 8;
      }
      if (DisplayTransactionAmount != false) {
        // Tag byte plus a single byte for true.
        size += 1 + 1;
      }
      if (InvokeManualEntry != false) {
        size += 1 + 1;
      }
      if (ReferenceNumber.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ReferenceNumber);
      }
      if (SalesTaxAmount != 0D) {
        size += 1 + 8;
      }
      if (ShiftId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ShiftId);
      }
      if (TicketNumber.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TicketNumber);
      }
      if (AllowPartialApprovals != false) {
        size += 1 + 1;
      }
      if (CheckForDuplicateTransactions != false) {
        size += 1 + 1;
      }
      if (IsGiftSupported != false) {
        size += 1 + 1;
      }
      if (IsManualEntryAllowed != false) {
        size += 1 + 1;
      }
      if (MarketCode.Length != 0) {
        // Two tag bytes plus the length prefix and UTF-8 bytes; for example a MarketCode of "1"
        // adds 2 + 1 + 1 = 4.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MarketCode);
      }
      if (PromptForSignature.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(PromptForSignature);
      }
      if (Action.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Action);
      }
      if (RequestIdToForward.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(RequestIdToForward);
      }
      if (PaymentAccountId.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(PaymentAccountId);
      }
      if (gpRefundPaymentRequest_ != null) {
        // ComputeMessageSize counts the nested message's length prefix together with its own
        // CalculateSize result.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GpRefundPaymentRequest);
      }
      if (PaymentReference.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(PaymentReference);
      }
      if (OfflineAuthId.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(OfflineAuthId);
      }
      if (_unknownFields != null) {
        // Unknown fields add the bytes they will rewrite, matching the last step of
        // InternalWriteTo.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RefundRequest other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values in the source overwrite this message, so merging can set fields
      // but can never reset one back to zero, false or empty.
      if (other.PinPadId != 0) {
        PinPadId = other.PinPadId;
      }
      if (other.TransactionAmount != 0D) {
        TransactionAmount = other.TransactionAmount;
      }
      if (other.CardHolderPresentCode.Length != 0) {
        CardHolderPresentCode = other.CardHolderPresentCode;
      }
      if (other.OperatorName.Length != 0) {
        OperatorName = other.OperatorName;
      }
      if (other.ConvenienceFeeAmount != 0D) {
        ConvenienceFeeAmount = other.ConvenienceFeeAmount;
      }
      if (other.DisplayTransactionAmount != false) {
        DisplayTransactionAmount = other.DisplayTransactionAmount;
      }
      if (other.InvokeManualEntry != false) {
        InvokeManualEntry = other.InvokeManualEntry;
      }
      if (other.ReferenceNumber.Length != 0) {
        ReferenceNumber = other.ReferenceNumber;
      }
      if (other.SalesTaxAmount != 0D) {
        SalesTaxAmount = other.SalesTaxAmount;
      }
      if (other.ShiftId.Length != 0) {
        ShiftId = other.ShiftId;
      }
      if (other.TicketNumber.Length != 0) {
        TicketNumber = other.TicketNumber;
      }
      if (other.AllowPartialApprovals != false) {
        AllowPartialApprovals = other.AllowPartialApprovals;
      }
      if (other.CheckForDuplicateTransactions != false) {
        CheckForDuplicateTransactions = other.CheckForDuplicateTransactions;
      }
      if (other.IsGiftSupported != false) {
        IsGiftSupported = other.IsGiftSupported;
      }
      if (other.IsManualEntryAllowed != false) {
        IsManualEntryAllowed = other.IsManualEntryAllowed;
      }
      if (other.MarketCode.Length != 0) {
        MarketCode = other.MarketCode;
      }
      if (other.PromptForSignature.Length != 0) {
        PromptForSignature = other.PromptForSignature;
      }
      if (other.Action.Length != 0) {
        Action = other.Action;
      }
      if (other.RequestIdToForward.Length != 0) {
        RequestIdToForward = other.RequestIdToForward;
      }
      if (other.PaymentAccountId.Length != 0) {
        PaymentAccountId = other.PaymentAccountId;
      }
      // The nested request is merged field by field rather than replaced; when this side has none,
      // an empty one is made first so the source's values land in it.
      if (other.gpRefundPaymentRequest_ != null) {
        if (gpRefundPaymentRequest_ == null) {
          GpRefundPaymentRequest = new global::OPS.GlobalPaymentRefundPaymentRequest();
        }
        // This merges into the instance this message holds, so when that instance is shared with
        // other code the change is visible there as well.
        GpRefundPaymentRequest.MergeFrom(other.GpRefundPaymentRequest);
      }
      if (other.PaymentReference.Length != 0) {
        PaymentReference = other.PaymentReference;
      }
      if (other.OfflineAuthId.Length != 0) {
        OfflineAuthId = other.OfflineAuthId;
      }
      // Unknown fields from both messages are combined instead of one set replacing the other.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage moves the stream into a parse context and calls InternalMergeFrom, so both
      // read entry points share one decoding loop.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      // Reads tags until ReadTag returns 0 at the end of input; fields may arrive in any order,
      // and a field seen twice keeps its last value, apart from the nested message, which is
      // merged.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any tag not matched by a case below, including a known field number sent with a
          // different wire type, is stored in _unknownFields instead of failing the parse.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // Assigning through the property on every case means the CheckNotNull rules of the
            // setters also apply to parsed data.
            PinPadId = input.ReadInt32();
            break;
          }
          case 17: {
            TransactionAmount = input.ReadDouble();
            break;
          }
          case 26: {
            CardHolderPresentCode = input.ReadString();
            break;
          }
          case 34: {
            OperatorName = input.ReadString();
            break;
          }
          case 41: {
            ConvenienceFeeAmount = input.ReadDouble();
            break;
          }
          case 48: {
            DisplayTransactionAmount = input.ReadBool();
            break;
          }
          case 56: {
            InvokeManualEntry = input.ReadBool();
            break;
          }
          case 66: {
            ReferenceNumber = input.ReadString();
            break;
          }
          case 73: {
            SalesTaxAmount = input.ReadDouble();
            break;
          }
          case 82: {
            ShiftId = input.ReadString();
            break;
          }
          case 90: {
            TicketNumber = input.ReadString();
            break;
          }
          case 96: {
            AllowPartialApprovals = input.ReadBool();
            break;
          }
          case 104: {
            CheckForDuplicateTransactions = input.ReadBool();
            break;
          }
          case 112: {
            IsGiftSupported = input.ReadBool();
            break;
          }
          case 120: {
            IsManualEntryAllowed = input.ReadBool();
            break;
          }
          // The whole two-byte varint is decoded by ReadTag into one value, so field 16 with wire
          // type 2 is matched here as 130.
          case 130: {
            MarketCode = input.ReadString();
            break;
          }
          case 138: {
            PromptForSignature = input.ReadString();
            break;
          }
          case 146: {
            Action = input.ReadString();
            break;
          }
          case 154: {
            RequestIdToForward = input.ReadString();
            break;
          }
          case 162: {
            PaymentAccountId = input.ReadString();
            break;
          }
          case 170: {
            // A nested message met earlier in the same input, or set before this merge, is reused,
            // so repeated occurrences merge into one instance.
            if (gpRefundPaymentRequest_ == null) {
              GpRefundPaymentRequest = new global::OPS.GlobalPaymentRefundPaymentRequest();
            }
            // ReadMessage reads the length prefix and decodes the nested fields only up to that
            // limit before control returns to this loop.
            input.ReadMessage(GpRefundPaymentRequest);
            break;
          }
          case 178: {
            PaymentReference = input.ReadString();
            break;
          }
          case 186: {
            OfflineAuthId = input.ReadString();
            break;
          }
        }
      }
    }
  }
  #endregion
}
