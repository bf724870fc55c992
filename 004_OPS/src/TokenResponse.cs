/*
 * Holds one token response as a protobuf message: about thirty string and bool fields plus two
 * nested messages, Processor and GlobalPaymentStoreTransResponse, and any fields this class does
 * not recognise. Parsing runs from Parser or MergeFrom(CodedInputStream) into InternalMergeFrom,
 * which assigns each field according to its wire tag. Serialization runs from WriteTo into
 * InternalWriteTo, and CalculateSize predicts the same byte count. Equality, hashing, writing,
 * sizing and merging all skip fields holding their default value (empty string, false or null), so
 * a default value and an unset field cannot be told apart.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OPS {

  /// <summary>
  ///  Token specific response
  /// </summary>
  public sealed class TokenResponse : pb::IMessage<TokenResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser instance is shared by all callers; its factory lambda creates a fresh empty
    /// TokenResponse for each parse, which is then filled by merging input into it.
    /// </summary>
    private static readonly pb::MessageParser<TokenResponse> _parser = new pb::MessageParser<TokenResponse>(() => new TokenResponse());
    /// <summary>
    /// Stays null until a tag with no matching case is read; it keeps those bytes so that writing
    /// the message out again reproduces them, and it takes part in equality, hashing and sizing.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TokenResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message by its position (22) in the message list of the OPSReflection file
      // descriptor, so the index has to match where this message sits in that list.
      get { return global::OPS.OPSReflection.Descriptor.MessageTypes[22]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit IMessage implementation that forwards to the static descriptor, so callers
      // holding the interface see the same descriptor as callers using the class.
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every string at "", every bool at false and both nested messages null, which are the
    /// proto3 defaults that all later "is set" checks compare against.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TokenResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TokenResponse(TokenResponse other) : this() {
      // Strings are immutable, so sharing them with the source is enough; only the nested messages
      // below need real copies.
      Errors_ = other.Errors_;
      HasErrors_ = other.HasErrors_;
      Links_ = other.Links_;
      Logs_ = other.Logs_;
      // Clones the nested Processor so that changes to the copy do not reach the source; a null
      // source field stays null.
      Processor_ = other.Processor_ != null ? other.Processor_.Clone() : null;
      Type_ = other.Type_;
      Warnings_ = other.Warnings_;
      accountNumber_ = other.accountNumber_;
      approvalNumber_ = other.approvalNumber_;
      binValue_ = other.binValue_;
      cardHolderName_ = other.cardHolderName_;
      cardLogo_ = other.cardLogo_;
      entryMode_ = other.entryMode_;
      expirationMonth_ = other.expirationMonth_;
      expirationYear_ = other.expirationYear_;
      fsaCard_ = other.fsaCard_;
      isApproved_ = other.isApproved_;
      isOffline_ = other.isOffline_;
      merchantId_ = other.merchantId_;
      paymentAccountId_ = other.paymentAccountId_;
      paymentAccountReferenceNumber_ = other.paymentAccountReferenceNumber_;
      statusCode_ = other.statusCode_;
      terminalId_ = other.terminalId_;
      transactionDateTime_ = other.transactionDateTime_;
      transactionId_ = other.transactionId_;
      nonce_ = other.nonce_;
      rawResponse_ = other.rawResponse_;
      iD_ = other.iD_;
      // Same deep copy as for Processor, applied to the second nested message.
      gpsTransResponse_ = other.gpsTransResponse_ != null ? other.gpsTransResponse_.Clone() : null;
      cardBrand_ = other.cardBrand_;
      // Copies the unknown fields as well, so a clone writes out exactly the same bytes as its
      // source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TokenResponse Clone() {
      // Returns a deep copy built by the copy constructor above.
      return new TokenResponse(this);
    }

    /// <summary>Field number 1</summary>
    public const int ErrorsFieldNumber = 1;
    /// <summary>
    /// Starts as "" rather than null, and the setter below keeps it from ever becoming null.
    /// </summary>
    private string Errors_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Errors {
      get { return Errors_; }
      set {
        // CheckNotNull throws on null, so every string field always holds a non-null value; this
        // is why GetHashCode, InternalWriteTo, CalculateSize and MergeFrom can read .Length
        // without a null check.
        Errors_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 2</summary>
    public const int HasErrorsFieldNumber = 2;
    /// <summary>
    /// False is the default, and a false value is never written, hashed or merged.
    /// </summary>
    private bool HasErrors_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasErrors {
      get { return HasErrors_; }
      set {
        HasErrors_ = value;
      }
    }

    /// <summary>Field number 3</summary>
    public const int LinksFieldNumber = 3;
    private string Links_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Links {
      get { return Links_; }
      set {
        Links_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 4</summary>
    public const int LogsFieldNumber = 4;
    private string Logs_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Logs {
      get { return Logs_; }
      set {
        Logs_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 5</summary>
    public const int ProcessorFieldNumber = 5;
    /// <summary>
    /// Null means the field is absent; unlike the string fields, the setter accepts null, which
    /// clears the field.
    /// </summary>
    private Processor Processor_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Processor Processor {
      get { return Processor_; }
      set {
        // No null check here, so assigning null removes the nested message from output, equality
        // and hashing.
        Processor_ = value;
      }
    }

    /// <summary>Field number 6</summary>
    public const int TypeFieldNumber = 6;
    private string Type_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Type {
      get { return Type_; }
      set {
        Type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 7</summary>
    public const int WarningsFieldNumber = 7;
    private string Warnings_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Warnings {
      get { return Warnings_; }
      set {
        Warnings_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 8</summary>
    public const int AccountNumberFieldNumber = 8;
    private string accountNumber_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AccountNumber {
      get { return accountNumber_; }
      set {
        accountNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 9</summary>
    public const int ApprovalNumberFieldNumber = 9;
    private string approvalNumber_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ApprovalNumber {
      get { return approvalNumber_; }
      set {
        approvalNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 10</summary>
    public const int BinValueFieldNumber = 10;
    private string binValue_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string BinValue {
      get { return binValue_; }
      set {
        binValue_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 11</summary>
    public const int CardHolderNameFieldNumber = 11;
    private string cardHolderName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CardHolderName {
      get { return cardHolderName_; }
      set {
        cardHolderName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 12</summary>
    public const int CardLogoFieldNumber = 12;
    private string cardLogo_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CardLogo {
      get { return cardLogo_; }
      set {
        cardLogo_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 13</summary>
    public const int EntryModeFieldNumber = 13;
    private string entryMode_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string EntryMode {
      get { return entryMode_; }
      set {
        entryMode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 14</summary>
    public const int ExpirationMonthFieldNumber = 14;
    private string expirationMonth_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ExpirationMonth {
      get { return expirationMonth_; }
      set {
        expirationMonth_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 15</summary>
    public const int ExpirationYearFieldNumber = 15;
    private string expirationYear_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ExpirationYear {
      get { return expirationYear_; }
      set {
        expirationYear_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 16</summary>
    public const int FsaCardFieldNumber = 16;
    private string fsaCard_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FsaCard {
      get { return fsaCard_; }
      set {
        fsaCard_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 17</summary>
    public const int IsApprovedFieldNumber = 17;
    private bool isApproved_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsApproved {
      get { return isApproved_; }
      set {
        isApproved_ = value;
      }
    }

    /// <summary>Field number 18</summary>
    public const int IsOfflineFieldNumber = 18;
    private bool isOffline_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsOffline {
      get { return isOffline_; }
      set {
        isOffline_ = value;
      }
    }

    /// <summary>Field number 19</summary>
    public const int MerchantIdFieldNumber = 19;
    private string merchantId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MerchantId {
      get { return merchantId_; }
      set {
        merchantId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 20</summary>
    public const int PaymentAccountIdFieldNumber = 20;
    private string paymentAccountId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PaymentAccountId {
      get { return paymentAccountId_; }
      set {
        paymentAccountId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 21</summary>
    public const int PaymentAccountReferenceNumberFieldNumber = 21;
    private string paymentAccountReferenceNumber_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PaymentAccountReferenceNumber {
      get { return paymentAccountReferenceNumber_; }
      set {
        paymentAccountReferenceNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 22</summary>
    public const int StatusCodeFieldNumber = 22;
    private string statusCode_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string StatusCode {
      get { return statusCode_; }
      set {
        statusCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 23</summary>
    public const int TerminalIdFieldNumber = 23;
    private string terminalId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TerminalId {
      get { return terminalId_; }
      set {
        terminalId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 24</summary>
    public const int TransactionDateTimeFieldNumber = 24;
    private string transactionDateTime_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TransactionDateTime {
      get { return transactionDateTime_; }
      set {
        transactionDateTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 25</summary>
    public const int TransactionIdFieldNumber = 25;
    private string transactionId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TransactionId {
      get { return transactionId_; }
      set {
        transactionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 26</summary>
    public const int NonceFieldNumber = 26;
    private string nonce_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Nonce {
      get { return nonce_; }
      set {
        nonce_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 27</summary>
    public const int RawResponseFieldNumber = 27;
    private string rawResponse_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string RawResponse {
      get { return rawResponse_; }
      set {
        rawResponse_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 28</summary>
    public const int IDFieldNumber = 28;
    private string iD_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ID {
      get { return iD_; }
      set {
        iD_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number 29</summary>
    public const int GpsTransResponseFieldNumber = 29;
    /// <summary>
    /// Null means absent, as with Processor_; when set, it is written as field 29 with a two-byte
    /// tag.
    /// </summary>
    private GlobalPaymentStoreTransResponse gpsTransResponse_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GlobalPaymentStoreTransResponse GpsTransResponse {
      get { return gpsTransResponse_; }
      set {
        // Accepts null to clear the field; InternalMergeFrom and MergeFrom allocate a new instance
        // before merging into it.
        gpsTransResponse_ = value;
      }
    }

    /// <summary>Field number 30</summary>
    public const int CardBrandFieldNumber = 30;
    private string cardBrand_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CardBrand {
      get { return cardBrand_; }
      set {
        cardBrand_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast gives null for any object that is not a TokenResponse, and the typed overload
      // returns false for null.
      return Equals(other as TokenResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TokenResponse other) {
      // A null argument never equals an existing instance.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same reference short-cuts all field comparisons.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String != compares contents ordinally, so two separately parsed messages with the same
      // text compare equal.
      if (Errors != other.Errors) return false;
      if (HasErrors != other.HasErrors) return false;
      if (Links != other.Links) return false;
      if (Logs != other.Logs) return false;
      // object.Equals returns true when both sides are null and false when only one is, and
      // otherwise defers to Processor's own Equals.
      if (!object.Equals(Processor, other.Processor)) return false;
      if (Type != other.Type) return false;
      if (Warnings != other.Warnings) return false;
      if (AccountNumber != other.AccountNumber) return false;
      if (ApprovalNumber != other.ApprovalNumber) return false;
      if (BinValue != other.BinValue) return false;
      if (CardHolderName != other.CardHolderName) return false;
      if (CardLogo != other.CardLogo) return false;
      if (EntryMode != other.EntryMode) return false;
      if (ExpirationMonth != other.ExpirationMonth) return false;
      if (ExpirationYear != other.ExpirationYear) return false;
      if (FsaCard != other.FsaCard) return false;
      if (IsApproved != other.IsApproved) return false;
      if (IsOffline != other.IsOffline) return false;
      if (MerchantId != other.MerchantId) return false;
      if (PaymentAccountId != other.PaymentAccountId) return false;
      if (PaymentAccountReferenceNumber != other.PaymentAccountReferenceNumber) return false;
      if (StatusCode != other.StatusCode) return false;
      if (TerminalId != other.TerminalId) return false;
      if (TransactionDateTime != other.TransactionDateTime) return false;
      if (TransactionId != other.TransactionId) return false;
      if (Nonce != other.Nonce) return false;
      if (RawResponse != other.RawResponse) return false;
      if (ID != other.ID) return false;
      // Nested message compared by value in the same null-tolerant way as Processor.
      if (!object.Equals(GpsTransResponse, other.GpsTransResponse)) return false;
      if (CardBrand != other.CardBrand) return false;
      // Unknown fields must also match, so two messages differing only in unrecognised input are
      // not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field; for example a message with
      // only HasErrors set gives 1 ^ true.GetHashCode() = 1 ^ 1 = 0.
      int hash = 1;
      if (Errors.Length != 0) hash ^= Errors.GetHashCode();
      // Default values are skipped, which keeps the hash consistent with Equals, since unset and
      // default fields compare equal there.
      if (HasErrors != false) hash ^= HasErrors.GetHashCode();
      if (Links.Length != 0) hash ^= Links.GetHashCode();
      if (Logs.Length != 0) hash ^= Logs.GetHashCode();
      // Nested message hashes come from their own GetHashCode, so they follow the same value-based
      // rules.
      if (Processor_ != null) hash ^= Processor.GetHashCode();
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (Warnings.Length != 0) hash ^= Warnings.GetHashCode();
      if (AccountNumber.Length != 0) hash ^= AccountNumber.GetHashCode();
      if (ApprovalNumber.Length != 0) hash ^= ApprovalNumber.GetHashCode();
      if (BinValue.Length != 0) hash ^= BinValue.GetHashCode();
      if (CardHolderName.Length != 0) hash ^= CardHolderName.GetHashCode();
      if (CardLogo.Length != 0) hash ^= CardLogo.GetHashCode();
      if (EntryMode.Length != 0) hash ^= EntryMode.GetHashCode();
      if (ExpirationMonth.Length != 0) hash ^= ExpirationMonth.GetHashCode();
      if (ExpirationYear.Length != 0) hash ^= ExpirationYear.GetHashCode();
      if (FsaCard.Length != 0) hash ^= FsaCard.GetHashCode();
      if (IsApproved != false) hash ^= IsApproved.GetHashCode();
      if (IsOffline != false) hash ^= IsOffline.GetHashCode();
      if (MerchantId.Length != 0) hash ^= MerchantId.GetHashCode();
      if (PaymentAccountId.Length != 0) hash ^= PaymentAccountId.GetHashCode();
      if (PaymentAccountReferenceNumber.Length != 0) hash ^= PaymentAccountReferenceNumber.GetHashCode();
      if (StatusCode.Length != 0) hash ^= StatusCode.GetHashCode();
      if (TerminalId.Length != 0) hash ^= TerminalId.GetHashCode();
      if (TransactionDateTime.Length != 0) hash ^= TransactionDateTime.GetHashCode();
      if (TransactionId.Length != 0) hash ^= TransactionId.GetHashCode();
      if (Nonce.Length != 0) hash ^= Nonce.GetHashCode();
      if (RawResponse.Length != 0) hash ^= RawResponse.GetHashCode();
      if (ID.Length != 0) hash ^= ID.GetHashCode();
      if (gpsTransResponse_ != null) hash ^= GpsTransResponse.GetHashCode();
      if (CardBrand.Length != 0) hash ^= CardBrand.GetHashCode();
      // Unknown fields are hashed too, matching their part in Equals.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text through the protobuf JSON formatter for logging and
      // debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes through IBufferMessage to InternalWriteTo below, so all encoding
      // logic lives in one place.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order, and each one only when it is
      // non-default, so an all-default message encodes to zero bytes apart from any unknown
      // fields.
      if (Errors.Length != 0) {
        // Tag 10 is (1 << 3) | 2: field 1 with wire type 2, length-delimited, followed by the
        // UTF-8 length and bytes.
        output.WriteRawTag(10);
        output.WriteString(Errors);
      }
      if (HasErrors != false) {
        // Tag 16 is (2 << 3) | 0: field 2 with wire type 0, a varint, so the bool takes one byte.
        output.WriteRawTag(16);
        output.WriteBool(HasErrors);
      }
      if (Links.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Links);
      }
      if (Logs.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Logs);
      }
      if (Processor_ != null) {
        // Tag 42 is (5 << 3) | 2; WriteMessage writes the nested message's length first and then
        // its bytes.
        output.WriteRawTag(42);
        output.WriteMessage(Processor);
      }
      if (Type.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Type);
      }
      if (Warnings.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Warnings);
      }
      if (AccountNumber.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(AccountNumber);
      }
      if (ApprovalNumber.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(ApprovalNumber);
      }
      if (BinValue.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(BinValue);
      }
      if (CardHolderName.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(CardHolderName);
      }
      if (CardLogo.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(CardLogo);
      }
      if (EntryMode.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(EntryMode);
      }
      if (ExpirationMonth.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(ExpirationMonth);
      }
      if (ExpirationYear.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(ExpirationYear);
      }
      if (FsaCard.Length != 0) {
        // Field 16's tag is (16 << 3) | 2 = 130, which is above 127 and so needs two varint bytes:
        // the low seven bits (2) plus the continuation bit give 130, and the remaining 130 >> 7 =
        // 1 gives the second byte.
        output.WriteRawTag(130, 1);
        output.WriteString(FsaCard);
      }
      if (IsApproved != false) {
        // (17 << 3) | 0 = 136, again encoded as the two varint bytes 136 and 1.
        output.WriteRawTag(136, 1);
        output.WriteBool(IsApproved);
      }
      if (IsOffline != false) {
        output.WriteRawTag(144, 1);
        output.WriteBool(IsOffline);
      }
      if (MerchantId.Length != 0) {
        output.WriteRawTag(154, 1);
        output.WriteString(MerchantId);
      }
      if (PaymentAccountId.Length != 0) {
        output.WriteRawTag(162, 1);
        output.WriteString(PaymentAccountId);
      }
      if (PaymentAccountReferenceNumber.Length != 0) {
        output.WriteRawTag(170, 1);
        output.WriteString(PaymentAccountReferenceNumber);
      }
      if (StatusCode.Length != 0) {
        output.WriteRawTag(178, 1);
        output.WriteString(StatusCode);
      }
      if (TerminalId.Length != 0) {
        output.WriteRawTag(186, 1);
        output.WriteString(TerminalId);
      }
      if (TransactionDateTime.Length != 0) {
        output.WriteRawTag(194, 1);
        output.WriteString(TransactionDateTime);
      }
      if (TransactionId.Length != 0) {
        output.WriteRawTag(202, 1);
        output.WriteString(TransactionId);
      }
      if (Nonce.Length != 0) {
        output.WriteRawTag(210, 1);
        output.WriteString(Nonce);
      }
      if (RawResponse.Length != 0) {
        output.WriteRawTag(218, 1);
        output.WriteString(RawResponse);
      }
      if (ID.Length != 0) {
        output.WriteRawTag(226, 1);
        output.WriteString(ID);
      }
      if (gpsTransResponse_ != null) {
        // (29 << 3) | 2 = 234; the nested message is length-prefixed like Processor.
        output.WriteRawTag(234, 1);
        output.WriteMessage(GpsTransResponse);
      }
      if (CardBrand.Length != 0) {
        // (30 << 3) | 2 = 242, the last known field, written as the two varint bytes 242 and 1.
        output.WriteRawTag(242, 1);
        output.WriteString(CardBrand);
      }
      if (_unknownFields != null) {
        // Unknown fields go after all known ones, so whatever was read but not recognised is sent
        // on.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // The total must equal exactly what InternalWriteTo produces, because enclosing messages use
      // it to write this message's length prefix.
      int size = 0;
      if (Errors.Length != 0) {
        // One tag byte plus ComputeStringSize, which covers the length varint and the UTF-8 bytes;
        // for example "abc" gives 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Errors);
      }
      if (HasErrors != false) {
        // One tag byte plus one byte for the bool varint.
        size += 1 + 1;
      }
      if (Links.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Links);
      }
      if (Logs.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Logs);
      }
      if (Processor_ != null) {
        // ComputeMessageSize includes the nested length prefix, so only the tag byte is added
        // here.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Processor);
      }
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (Warnings.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Warnings);
      }
      if (AccountNumber.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AccountNumber);
      }
      if (ApprovalNumber.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ApprovalNumber);
      }
      if (BinValue.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BinValue);
      }
      if (CardHolderName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CardHolderName);
      }
      if (CardLogo.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CardLogo);
      }
      if (EntryMode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(EntryMode);
      }
      if (ExpirationMonth.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ExpirationMonth);
      }
      if (ExpirationYear.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ExpirationYear);
      }
      if (FsaCard.Length != 0) {
        // From field 16 onward the tag takes two bytes, matching the two-byte WriteRawTag calls
        // above.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(FsaCard);
      }
      if (IsApproved != false) {
        // Two tag bytes plus the one-byte bool value.
        size += 2 + 1;
      }
      if (IsOffline != false) {
        size += 2 + 1;
      }
      if (MerchantId.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MerchantId);
      }
      if (PaymentAccountId.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(PaymentAccountId);
      }
      if (PaymentAccountReferenceNumber.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(PaymentAccountReferenceNumber);
      }
      if (StatusCode.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(StatusCode);
      }
      if (TerminalId.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(TerminalId);
      }
      if (TransactionDateTime.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(TransactionDateTime);
      }
      if (TransactionId.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(TransactionId);
      }
      if (Nonce.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Nonce);
      }
      if (RawResponse.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(RawResponse);
      }
      if (ID.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ID);
      }
      if (gpsTransResponse_ != null) {
        // Two tag bytes plus the length-prefixed nested message size.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GpsTransResponse);
      }
      if (CardBrand.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(CardBrand);
      }
      if (_unknownFields != null) {
        // Adds the byte size of any retained unknown fields, which InternalWriteTo also writes.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TokenResponse other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field back to "" or false;
      // for example merging a message with Errors "" keeps the current Errors.
      if (other.Errors.Length != 0) {
        Errors = other.Errors;
      }
      if (other.HasErrors != false) {
        HasErrors = other.HasErrors;
      }
      if (other.Links.Length != 0) {
        Links = other.Links;
      }
      if (other.Logs.Length != 0) {
        Logs = other.Logs;
      }
      if (other.Processor_ != null) {
        // Nested messages are merged field by field instead of replaced; an instance is created
        // first when this side has none.
        if (Processor_ == null) {
          Processor = new Processor();
        }
        // Processor.MergeFrom applies the same "non-default wins" rule inside the nested message.
        Processor.MergeFrom(other.Processor);
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.Warnings.Length != 0) {
        Warnings = other.Warnings;
      }
      if (other.AccountNumber.Length != 0) {
        AccountNumber = other.AccountNumber;
      }
      if (other.ApprovalNumber.Length != 0) {
        ApprovalNumber = other.ApprovalNumber;
      }
      if (other.BinValue.Length != 0) {
        BinValue = other.BinValue;
      }
      if (other.CardHolderName.Length != 0) {
        CardHolderName = other.CardHolderName;
      }
      if (other.CardLogo.Length != 0) {
        CardLogo = other.CardLogo;
      }
      if (other.EntryMode.Length != 0) {
        EntryMode = other.EntryMode;
      }
      if (other.ExpirationMonth.Length != 0) {
        ExpirationMonth = other.ExpirationMonth;
      }
      if (other.ExpirationYear.Length != 0) {
        ExpirationYear = other.ExpirationYear;
      }
      if (other.FsaCard.Length != 0) {
        FsaCard = other.FsaCard;
      }
      if (other.IsApproved != false) {
        IsApproved = other.IsApproved;
      }
      if (other.IsOffline != false) {
        IsOffline = other.IsOffline;
      }
      if (other.MerchantId.Length != 0) {
        MerchantId = other.MerchantId;
      }
      if (other.PaymentAccountId.Length != 0) {
        PaymentAccountId = other.PaymentAccountId;
      }
      if (other.PaymentAccountReferenceNumber.Length != 0) {
        PaymentAccountReferenceNumber = other.PaymentAccountReferenceNumber;
      }
      if (other.StatusCode.Length != 0) {
        StatusCode = other.StatusCode;
      }
      if (other.TerminalId.Length != 0) {
        TerminalId = other.TerminalId;
      }
      if (other.TransactionDateTime.Length != 0) {
        TransactionDateTime = other.TransactionDateTime;
      }
      if (other.TransactionId.Length != 0) {
        TransactionId = other.TransactionId;
      }
      if (other.Nonce.Length != 0) {
        Nonce = other.Nonce;
      }
      if (other.RawResponse.Length != 0) {
        RawResponse = other.RawResponse;
      }
      if (other.ID.Length != 0) {
        ID = other.ID;
      }
      if (other.gpsTransResponse_ != null) {
        // Same allocate-then-merge step as for Processor.
        if (gpsTransResponse_ == null) {
          GpsTransResponse = new GlobalPaymentStoreTransResponse();
        }
        GpsTransResponse.MergeFrom(other.GpsTransResponse);
      }
      if (other.CardBrand.Length != 0) {
        CardBrand = other.CardBrand;
      }
      // Combines both unknown-field sets so that data this class does not recognise is kept from
      // both sides.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives InternalMergeFrom below; reading into an existing instance merges
      // rather than replaces.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      // ReadTag returns 0 at the end of the input or of the current length-limited nested message,
      // which ends the loop.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag with no case, including a known field number sent with a different wire type
            // (for example field 1 as a varint, tag 8), is stored in the unknown fields rather
            // than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A string field seen more than once keeps the last value read.
            Errors = input.ReadString();
            break;
          }
          case 16: {
            HasErrors = input.ReadBool();
            break;
          }
          case 26: {
            Links = input.ReadString();
            break;
          }
          case 34: {
            Logs = input.ReadString();
            break;
          }
          case 42: {
            // A repeated field 5 merges into the existing Processor instead of replacing it, so
            // its nested fields accumulate across occurrences.
            if (Processor_ == null) {
              Processor = new Processor();
            }
            // ReadMessage reads the length prefix and then parses only that many bytes into the
            // nested message.
            input.ReadMessage(Processor);
            break;
          }
          case 50: {
            Type = input.ReadString();
            break;
          }
          case 58: {
            Warnings = input.ReadString();
            break;
          }
          case 66: {
            AccountNumber = input.ReadString();
            break;
          }
          case 74: {
            ApprovalNumber = input.ReadString();
            break;
          }
          case 82: {
            BinValue = input.ReadString();
            break;
          }
          case 90: {
            CardHolderName = input.ReadString();
            break;
          }
          case 98: {
            CardLogo = input.ReadString();
            break;
          }
          case 106: {
            EntryMode = input.ReadString();
            break;
          }
          case 114: {
            ExpirationMonth = input.ReadString();
            break;
          }
          case 122: {
            ExpirationYear = input.ReadString();
            break;
          }
          // ReadTag returns the decoded varint, so the two bytes 130 and 1 written for field 16
          // arrive here as the single value 130.
          case 130: {
            FsaCard = input.ReadString();
            break;
          }
          case 136: {
            IsApproved = input.ReadBool();
            break;
          }
          case 144: {
            IsOffline = input.ReadBool();
            break;
          }
          case 154: {
            MerchantId = input.ReadString();
            break;
          }
          case 162: {
            PaymentAccountId = input.ReadString();
            break;
          }
          case 170: {
            PaymentAccountReferenceNumber = input.ReadString();
            break;
          }
          case 178: {
            StatusCode = input.ReadString();
            break;
          }
          case 186: {
            TerminalId = input.ReadString();
            break;
          }
          case 194: {
            TransactionDateTime = input.ReadString();
            break;
          }
          case 202: {
            TransactionId = input.ReadString();
            break;
          }
          case 210: {
            Nonce = input.ReadString();
            break;
          }
          case 218: {
            RawResponse = input.ReadString();
            break;
          }
          case 226: {
            ID = input.ReadString();
            break;
          }
          case 234: {
            // Creates the nested message on first sight and merges into it on later occurrences,
            // like case 42.
            if (gpsTransResponse_ == null) {
              GpsTransResponse = new GlobalPaymentStoreTransResponse();
            }
            input.ReadMessage(GpsTransResponse);
            break;
          }
          case 242: {
            // Last known field; any tag above 242 that does not match a case falls through to the
            // default branch.
            CardBrand = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
