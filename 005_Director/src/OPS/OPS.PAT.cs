/*
 * Holds one request record as a Protocol Buffers message: thirteen string fields, four double
 * amounts, one bool flag and a repeated list of SaleItem messages, numbered 1 to 19 on the wire.
 * Bytes come in through Parser or MergeFrom(CodedInputStream), which hand off to InternalMergeFrom
 * to decode tag by tag. Bytes go out through WriteTo, which hands off to InternalWriteTo.
 * CalculateSize must count exactly the bytes InternalWriteTo emits, so the two have to change
 * together. Fields whose tags this type does not recognise are kept in _unknownFields, so they
 * survive a read, copy, merge and write.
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
/// Implements IBufferMessage, so the stream-based WriteTo and MergeFrom route through the ref
/// WriteContext and ParseContext methods further down.
/// </summary>
public sealed class PATOpenCheckRequest : pb::IMessage<PATOpenCheckRequest>, pb::IMessage, global::System.IEquatable<PATOpenCheckRequest>, pb::IDeepCloneable<PATOpenCheckRequest>, pb::IBufferMessage
{
  /// <summary>
  /// Each parse builds an empty instance with this factory and then merges the input bytes into it,
  /// so any field absent from the input keeps its default.
  /// </summary>
  private static readonly pb::MessageParser<PATOpenCheckRequest> _parser = new pb::MessageParser<PATOpenCheckRequest>(() => new PATOpenCheckRequest());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in; every use below checks for null or
  /// goes through UnknownFieldSet helpers that accept it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  #region Static and instance property norrotixrs

  public static pb::MessageParser<PATOpenCheckRequest> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Resolved by position 55 in OPSReflection's message list, so it depends on the order of that
    // list.
    get { return global::OPS.OPSReflection.Descriptor.MessageTypes[55]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  #endregion

  #region Constructors

  public PATOpenCheckRequest() {
  }

  /// <summary>
  /// Strings are immutable, so copying the references is enough. The items list and the unknown
  /// fields are cloned instead, so adding to or removing from the copy's list leaves this
  /// instance's list untouched.
  /// </summary>
  public PATOpenCheckRequest(PATOpenCheckRequest other) : this() {
    posId_ = other.posId_;
    scopeKey_ = other.scopeKey_;
    filterKey_ = other.filterKey_;
    lookupKey_ = other.lookupKey_;
    totalAmount_ = other.totalAmount_;
    amountDue_ = other.amountDue_;
    tipableAmount_ = other.tipableAmount_;
    checkNumber_ = other.checkNumber_;
    line1_ = other.line1_;
    line2_ = other.line2_;
    employeeName_ = other.employeeName_;
    push_ = other.push_;
    invoiceNumber_ = other.invoiceNumber_;
    invoiceDate_ = other.invoiceDate_;
    customerId_ = other.customerId_;
    taxTotal_ = other.taxTotal_;
    sellingVersion_ = other.sellingVersion_;
    sellingName_ = other.sellingName_;
    items_ = other.items_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  #endregion

  /// <summary>
  /// Delegates to the copy constructor, so the clone gets its own items list.
  /// </summary>
  public PATOpenCheckRequest Clone() {
    return new PATOpenCheckRequest(this);
  }

  /// <summary>Field number for the "pos_id" field.</summary>
  public const int PosIdFieldNumber = 1;
  /// <summary>
  /// Empty string is the "unset" value: InternalWriteTo skips it, and GetHashCode and MergeFrom
  /// treat it the same way.
  /// </summary>
  private string posId_ = "";
  public string PosId {
    get { return posId_; }
    set {
      // CheckNotNull throws on null, so every string field is always non-null and the Length
      // checks elsewhere never dereference null.
      posId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "scope_key" field.</summary>
  public const int ScopeKeyFieldNumber = 2;
  private string scopeKey_ = "";
  public string ScopeKey {
    get { return scopeKey_; }
    set {
      scopeKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "filter_key" field.</summary>
  public const int FilterKeyFieldNumber = 3;
  private string filterKey_ = "";
  public string FilterKey {
    get { return filterKey_; }
    set {
      filterKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "lookup_key" field.</summary>
  public const int LookupKeyFieldNumber = 4;
  private string lookupKey_ = "";
  public string LookupKey {
    get { return lookupKey_; }
    set {
      lookupKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "total_amount" field.</summary>
  public const int TotalAmountFieldNumber = 5;
  /// <summary>
  /// Zero is treated as absent: an explicit 0.0 is never written and reads back as 0.0. Because
  /// -0.0 != 0D is false, a negative zero is also skipped and comes back as positive zero.
  /// </summary>
  private double totalAmount_;
  public double TotalAmount {
    get { return totalAmount_; }
    set {
      totalAmount_ = value;
    }
  }

  /// <summary>Field number for the "amount_due" field.</summary>
  public const int AmountDueFieldNumber = 6;
  private double amountDue_;
  public double AmountDue {
    get { return amountDue_; }
    set {
      amountDue_ = value;
    }
  }

  /// <summary>Field number for the "tipable_amount" field.</summary>
  public const int TipableAmountFieldNumber = 7;
  private double tipableAmount_;
  public double TipableAmount {
    get { return tipableAmount_; }
    set {
      tipableAmount_ = value;
    }
  }

  /// <summary>Field number for the "check_number" field.</summary>
  public const int CheckNumberFieldNumber = 8;
  private string checkNumber_ = "";
  public string CheckNumber {
    get { return checkNumber_; }
    set {
      checkNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "line_1" field.</summary>
  public const int Line1FieldNumber = 9;
  private string line1_ = "";
  public string Line1 {
    get { return line1_; }
    set {
      line1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "line_2" field.</summary>
  public const int Line2FieldNumber = 10;
  private string line2_ = "";
  public string Line2 {
    get { return line2_; }
    set {
      line2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "employee_name" field.</summary>
  public const int EmployeeNameFieldNumber = 11;
  private string employeeName_ = "";
  public string EmployeeName {
    get { return employeeName_; }
    set {
      employeeName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "push" field.</summary>
  public const int PushFieldNumber = 12;
  /// <summary>
  /// False is the default and is never written; only true goes on the wire.
  /// </summary>
  private bool push_;
  public bool Push {
    get { return push_; }
    set {
      push_ = value;
    }
  }

  /// <summary>Field number for the "invoice_number" field.</summary>
  public const int InvoiceNumberFieldNumber = 13;
  private string invoiceNumber_ = "";
  public string InvoiceNumber {
    get { return invoiceNumber_; }
    set {
      invoiceNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "invoice_date" field.</summary>
  public const int InvoiceDateFieldNumber = 14;
  private string invoiceDate_ = "";
  public string InvoiceDate {
    get { return invoiceDate_; }
    set {
      invoiceDate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "customer_id" field.</summary>
  public const int CustomerIdFieldNumber = 15;
  private string customerId_ = "";
  public string CustomerId {
    get { return customerId_; }
    set {
      customerId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "tax_total" field.</summary>
  public const int TaxTotalFieldNumber = 16;
  private double taxTotal_;
  public double TaxTotal {
    get { return taxTotal_; }
    set {
      taxTotal_ = value;
    }
  }

  /// <summary>Field number for the "selling_version" field.</summary>
  public const int SellingVersionFieldNumber = 17;
  private string sellingVersion_ = "";
  public string SellingVersion {
    get { return sellingVersion_; }
    set {
      sellingVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "selling_name" field.</summary>
  public const int SellingNameFieldNumber = 18;
  private string sellingName_ = "";
  public string SellingName {
    get { return sellingName_; }
    set {
      sellingName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "items" field.</summary>
  public const int ItemsFieldNumber = 19;
  /// <summary>
  /// Tag 154 is (19 &lt;&lt; 3) | 2: field 19 with the length-delimited wire type, so each SaleItem
  /// is written with a length prefix.
  /// </summary>
  private static readonly pb::FieldCodec<global::OPS.SaleItem> _repeated_items_codec
      = pb::FieldCodec.ForMessage(154, global::OPS.SaleItem.Parser);
  /// <summary>
  /// Readonly with a getter only; callers add and remove items in place instead of replacing the
  /// list.
  /// </summary>
  private readonly pbc::RepeatedField<global::OPS.SaleItem> items_ = new pbc::RepeatedField<global::OPS.SaleItem>();
  public pbc::RepeatedField<global::OPS.SaleItem> Items {
    get { return items_; }
  }

  public override bool Equals(object other) {
    return Equals(other as PATOpenCheckRequest);
  }

  /// <summary>
  /// Compares every field, then the item list in order, then unknown fields. Doubles are compared
  /// by their bit patterns, so two NaNs with the same bits are equal while 0.0 and -0.0 are not.
  /// </summary>
  public bool Equals(PATOpenCheckRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (PosId != other.PosId) return false;
    if (ScopeKey != other.ScopeKey) return false;
    if (FilterKey != other.FilterKey) return false;
    if (LookupKey != other.LookupKey) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(TotalAmount, other.TotalAmount)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(AmountDue, other.AmountDue)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(TipableAmount, other.TipableAmount)) return false;
    if (CheckNumber != other.CheckNumber) return false;
    if (Line1 != other.Line1) return false;
    if (Line2 != other.Line2) return false;
    if (EmployeeName != other.EmployeeName) return false;
    if (Push != other.Push) return false;
    if (InvoiceNumber != other.InvoiceNumber) return false;
    if (InvoiceDate != other.InvoiceDate) return false;
    if (CustomerId != other.CustomerId) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(TaxTotal, other.TaxTotal)) return false;
    if (SellingVersion != other.SellingVersion) return false;
    if (SellingName != other.SellingName) return false;
    if(!items_.Equals(other.items_)) return false;
    // The static object.Equals handles the cases where one or both unknown-field sets are null.
    return Equals(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Starts at 1 and XORs in the hash of each non-default field. Defaults are skipped, so an unset
  /// field and one set to its default hash the same. 0.0 and -0.0 both skip, which gives equal
  /// hashes to values Equals calls different; that is allowed.
  /// </summary>
  public override int GetHashCode() {
    int hash = 1;
    if (PosId.Length != 0) hash ^= PosId.GetHashCode();
    if (ScopeKey.Length != 0) hash ^= ScopeKey.GetHashCode();
    if (FilterKey.Length != 0) hash ^= FilterKey.GetHashCode();
    if (LookupKey.Length != 0) hash ^= LookupKey.GetHashCode();
    if (TotalAmount != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(TotalAmount);
    if (AmountDue != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AmountDue);
    if (TipableAmount != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(TipableAmount);
    if (CheckNumber.Length != 0) hash ^= CheckNumber.GetHashCode();
    if (Line1.Length != 0) hash ^= Line1.GetHashCode();
    if (Line2.Length != 0) hash ^= Line2.GetHashCode();
    if (EmployeeName.Length != 0) hash ^= EmployeeName.GetHashCode();
    if (Push != false) hash ^= Push.GetHashCode();
    if (InvoiceNumber.Length != 0) hash ^= InvoiceNumber.GetHashCode();
    if (InvoiceDate.Length != 0) hash ^= InvoiceDate.GetHashCode();
    if (CustomerId.Length != 0) hash ^= CustomerId.GetHashCode();
    if (TaxTotal != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(TaxTotal);
    if (SellingVersion.Length != 0) hash ^= SellingVersion.GetHashCode();
    if (SellingName.Length != 0) hash ^= SellingName.GetHashCode();
    hash ^= items_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  /// <summary>
  /// Returns the diagnostic JSON form of the message instead of a binary dump.
  /// </summary>
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// WriteRawMessage routes into InternalWriteTo below, so all encoding logic lives in one place.
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  /// <summary>
  /// Writes fields in ascending field-number order and skips defaults. Each tag is (field &lt;&lt;
  /// 3) | wireType, e.g. PosId uses 10 = (1 &lt;&lt; 3) | 2, a length-delimited string.
  /// </summary>
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (PosId.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(PosId);
    }
    if (ScopeKey.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(ScopeKey);
    }
    if (FilterKey.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(FilterKey);
    }
    if (LookupKey.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(LookupKey);
    }
    if (TotalAmount != 0D) {
      // 41 = (5 << 3) | 1: wire type 1 is a fixed 64-bit value, which is how WriteDouble stores
      // the amount.
      output.WriteRawTag(41);
      output.WriteDouble(TotalAmount);
    }
    if (AmountDue != 0D) {
      output.WriteRawTag(49);
      output.WriteDouble(AmountDue);
    }
    if (TipableAmount != 0D) {
      output.WriteRawTag(57);
      output.WriteDouble(TipableAmount);
    }
    if (CheckNumber.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(CheckNumber);
    }
    if (Line1.Length != 0) {
      output.WriteRawTag(74);
      output.WriteString(Line1);
    }
    if (Line2.Length != 0) {
      output.WriteRawTag(82);
      output.WriteString(Line2);
    }
    if (EmployeeName.Length != 0) {
      output.WriteRawTag(90);
      output.WriteString(EmployeeName);
    }
    if (Push != false) {
      // 96 = (12 << 3) | 0: a varint, for which WriteBool emits a single byte.
      output.WriteRawTag(96);
      output.WriteBool(Push);
    }
    if (InvoiceNumber.Length != 0) {
      output.WriteRawTag(106);
      output.WriteString(InvoiceNumber);
    }
    if (InvoiceDate.Length != 0) {
      output.WriteRawTag(114);
      output.WriteString(InvoiceDate);
    }
    if (CustomerId.Length != 0) {
      output.WriteRawTag(122);
      output.WriteString(CustomerId);
    }
    if (TaxTotal != 0D) {
      // Field 16 gives tag (16 << 3) | 1 = 129, which no longer fits in one varint byte. It is
      // written as the two bytes 129, 1: low seven bits with the continuation bit set, then the
      // remaining 1.
      output.WriteRawTag(129, 1);
      output.WriteDouble(TaxTotal);
    }
    if (SellingVersion.Length != 0) {
      output.WriteRawTag(138, 1);
      output.WriteString(SellingVersion);
    }
    if (SellingName.Length != 0) {
      output.WriteRawTag(146, 1);
      output.WriteString(SellingName);
    }
    // Writes each SaleItem as tag 154, a length and its own bytes; an empty list writes nothing.
    items_.WriteTo(ref output, _repeated_items_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  /// <summary>
  /// Mirrors InternalWriteTo field by field. For example, PosId "abc" adds 1 tag byte plus
  /// ComputeStringSize's 1 length byte and 3 UTF-8 bytes, which is 5. Fields 16 to 18 add 2 tag
  /// bytes instead of 1.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    if (PosId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PosId);
    }
    if (ScopeKey.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ScopeKey);
    }
    if (FilterKey.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(FilterKey);
    }
    if (LookupKey.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(LookupKey);
    }
    if (TotalAmount != 0D) {
      // A double is always a fixed 8 bytes after its 1-byte tag, whatever its value.
      size += 1 + 8;
    }
    if (AmountDue != 0D) {
      size += 1 + 8;
    }
    if (TipableAmount != 0D) {
      size += 1 + 8;
    }
    if (CheckNumber.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CheckNumber);
    }
    if (Line1.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Line1);
    }
    if (Line2.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Line2);
    }
    if (EmployeeName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(EmployeeName);
    }
    if (Push != false) {
      // One tag byte plus one varint byte for true.
      size += 1 + 1;
    }
    if (InvoiceNumber.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(InvoiceNumber);
    }
    if (InvoiceDate.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(InvoiceDate);
    }
    if (CustomerId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CustomerId);
    }
    if (TaxTotal != 0D) {
      // Two tag bytes, since the tag value 129 needs two varint bytes, then the fixed 8 bytes of
      // the double.
      size += 2 + 8;
    }
    if (SellingVersion.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(SellingVersion);
    }
    if (SellingName.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(SellingName);
    }
    // Includes each item's tag, length prefix and body, matching items_.WriteTo with the same
    // codec.
    size += items_.CalculateSize(_repeated_items_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Copies only the fields that are non-default in other, so a 0 or empty value there never clears
  /// this instance. For example, if this TotalAmount is 5 and other's is 0, it stays 5. A null
  /// other is a no-op.
  /// </summary>
  public void MergeFrom(PATOpenCheckRequest other) {
    if (other == null) {
      return;
    }
    if (other.PosId.Length != 0) {
      PosId = other.PosId;
    }
    if (other.ScopeKey.Length != 0) {
      ScopeKey = other.ScopeKey;
    }
    if (other.FilterKey.Length != 0) {
      FilterKey = other.FilterKey;
    }
    if (other.LookupKey.Length != 0) {
      LookupKey = other.LookupKey;
    }
    if (other.TotalAmount != 0D) {
      TotalAmount = other.TotalAmount;
    }
    if (other.AmountDue != 0D) {
      AmountDue = other.AmountDue;
    }
    if (other.TipableAmount != 0D) {
      TipableAmount = other.TipableAmount;
    }
    if (other.CheckNumber.Length != 0) {
      CheckNumber = other.CheckNumber;
    }
    if (other.Line1.Length != 0) {
      Line1 = other.Line1;
    }
    if (other.Line2.Length != 0) {
      Line2 = other.Line2;
    }
    if (other.EmployeeName.Length != 0) {
      EmployeeName = other.EmployeeName;
    }
    if (other.Push != false) {
      Push = other.Push;
    }
    if (other.InvoiceNumber.Length != 0) {
      InvoiceNumber = other.InvoiceNumber;
    }
    if (other.InvoiceDate.Length != 0) {
      InvoiceDate = other.InvoiceDate;
    }
    if (other.CustomerId.Length != 0) {
      CustomerId = other.CustomerId;
    }
    if (other.TaxTotal != 0D) {
      TaxTotal = other.TaxTotal;
    }
    if (other.SellingVersion.Length != 0) {
      SellingVersion = other.SellingVersion;
    }
    if (other.SellingName.Length != 0) {
      SellingName = other.SellingName;
    }
    // Appends other's items after the existing ones rather than replacing them, so merging the
    // same message twice duplicates its items.
    items_.Add(other.items_);
    // Combines both unknown-field sets; the helper copes with either side being null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Merges into this instance rather than resetting it, so fields already set stay unless the
  /// input carries them.
  /// </summary>
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  /// <summary>
  /// Reads tags until ReadTag returns 0 at the end of input. A singular field that appears more
  /// than once keeps its last value because each case simply assigns.
  /// </summary>
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Covers tags for field numbers this type does not know, and also known field numbers
          // arriving with another wire type. For example, field 1 sent as a varint has tag 8
          // rather than 10 and lands here instead of in PosId.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Goes through the property setter, so the null check applies here too; ReadString
          // returns the decoded text.
          PosId = input.ReadString();
          break;
        }
        case 18: {
          ScopeKey = input.ReadString();
          break;
        }
        case 26: {
          FilterKey = input.ReadString();
          break;
        }
        case 34: {
          LookupKey = input.ReadString();
          break;
        }
        case 41: {
          TotalAmount = input.ReadDouble();
          break;
        }
        case 49: {
          AmountDue = input.ReadDouble();
          break;
        }
        case 57: {
          TipableAmount = input.ReadDouble();
          break;
        }
        case 66: {
          CheckNumber = input.ReadString();
          break;
        }
        case 74: {
          Line1 = input.ReadString();
          break;
        }
        case 82: {
          Line2 = input.ReadString();
          break;
        }
        case 90: {
          EmployeeName = input.ReadString();
          break;
        }
        case 96: {
          Push = input.ReadBool();
          break;
        }
        case 106: {
          InvoiceNumber = input.ReadString();
          break;
        }
        case 114: {
          InvoiceDate = input.ReadString();
          break;
        }
        case 122: {
          CustomerId = input.ReadString();
          break;
        }
        // ReadTag returns the whole decoded varint, so the two bytes 129, 1 written above come
        // back as the single value 129.
        case 129: {
          TaxTotal = input.ReadDouble();
          break;
        }
        case 138: {
          SellingVersion = input.ReadString();
          break;
        }
        case 146: {
          SellingName = input.ReadString();
          break;
        }
        case 154: {
          // Appends every SaleItem read for tag 154, so repeated occurrences in the input
          // accumulate in arrival order.
          items_.AddEntriesFrom(ref input, _repeated_items_codec);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
