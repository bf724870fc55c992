/*
 * Defines two Protocol Buffers message classes whose members let each message be built, copied,
 * compared, hashed, measured, merged and converted to and from the binary wire format. The
 * protobuf runtime drives serialization. WriteTo and MergeFrom(CodedInputStream) hand the message
 * to the runtime, which calls back into InternalWriteTo and InternalMergeFrom through
 * IBufferMessage. Every field follows proto3 rules, so an empty string, zero or false counts as
 * unset: it is not written, hashed or merged. Tags the parser does not recognise are kept in a
 * per-message unknown-field set and written back out, so they survive a read and rewrite. Each
 * class's reflection descriptor is looked up by its position in OPSReflection's file descriptor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OPS {

  /// <summary>
  /// A flat record of fifteen scalar fields: twelve strings, two doubles and one bool. None of them
  /// is repeated or nested, so every field maps to exactly one optional tag on the wire.
  /// </summary>
  public sealed class PATEscrowedPayments : pb::IMessage<PATEscrowedPayments>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Holds fields read from input whose tags are not handled by InternalMergeFrom. It stays null
    /// until the first such field is read or merged in, which is why every user null-checks it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "PaymentIdKey" field.</summary>
    public const int PaymentIdKeyFieldNumber = 1;

    /// <summary>Field number for the "PosId" field.</summary>
    public const int PosIdFieldNumber = 2;

    /// <summary>Field number for the "AmountPaid" field.</summary>
    public const int AmountPaidFieldNumber = 3;
    /// <summary>
    /// Backing field for AmountPaid. It starts at 0, which is also the value treated as absent on
    /// the wire.
    /// </summary>
    private double amountPaid_;

    /// <summary>Field number for the "TipAmount" field.</summary>
    public const int TipAmountFieldNumber = 4;
    private double tipAmount_;

    /// <summary>Field number for the "CardType" field.</summary>
    public const int CardTypeFieldNumber = 5;

    /// <summary>Field number for the "CardMasked" field.</summary>
    public const int CardMaskedFieldNumber = 6;

    /// <summary>Field number for the "PaymentReply" field.</summary>
    public const int PaymentReplyFieldNumber = 7;

    /// <summary>Field number for the "CaptureChipData" field.</summary>
    public const int CaptureChipDataFieldNumber = 8;

    /// <summary>Field number for the "PaymentType" field.</summary>
    public const int PaymentTypeFieldNumber = 9;

    /// <summary>Field number for the "RequestId" field.</summary>
    public const int RequestIdFieldNumber = 10;

    /// <summary>Field number for the "AuthorizationCode" field.</summary>
    public const int AuthorizationCodeFieldNumber = 11;

    /// <summary>Field number for the "ProcessorCode" field.</summary>
    public const int ProcessorCodeFieldNumber = 12;

    /// <summary>Field number for the "ProcessorResponseMessage" field.</summary>
    public const int ProcessorResponseMessageFieldNumber = 13;

    /// <summary>Field number for the "PartialAmount" field.</summary>
    public const int PartialAmountFieldNumber = 14;
    /// <summary>
    /// Backing field for PartialAmount. Its default of false means the field is omitted when
    /// writing.
    /// </summary>
    private bool partialAmount_;

    /// <summary>Field number for the "NetworkName" field.</summary>
    public const int NetworkNameFieldNumber = 15;

    /// <summary>
    /// The factory lambda gives each parse a fresh instance, so separate parses never share field
    /// state.
    /// </summary>
    private static readonly pb::MessageParser<PATEscrowedPayments> _parser = new pb::MessageParser<PATEscrowedPayments>(() => new PATEscrowedPayments());

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<PATEscrowedPayments> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Index 64 must match this message's declaration position in the schema that OPSReflection
      // was built from. A wrong index would give reflection and JSON formatting another message's
      // schema.
      get { return global::OPS.OPSReflection.Descriptor.MessageTypes[64]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PATEscrowedPayments() {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PATEscrowedPayments(PATEscrowedPayments other) : this() {
      // Strings are immutable in .NET, so copying the references gives the new message values that
      // cannot change under it.
      paymentIdKey_ = other.paymentIdKey_;
      posId_ = other.posId_;
      amountPaid_ = other.amountPaid_;
      tipAmount_ = other.tipAmount_;
      cardType_ = other.cardType_;
      cardMasked_ = other.cardMasked_;
      paymentReply_ = other.paymentReply_;
      captureChipData_ = other.captureChipData_;
      paymentType_ = other.paymentType_;
      requestId_ = other.requestId_;
      authorizationCode_ = other.authorizationCode_;
      processorCode_ = other.processorCode_;
      processorResponseMessage_ = other.processorResponseMessage_;
      partialAmount_ = other.partialAmount_;
      networkName_ = other.networkName_;
      // The unknown-field set is cloned rather than shared, so later merges into the copy do not
      // alter the original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PATEscrowedPayments Clone() {
      // Goes through the copy constructor, so the clone is independent of this instance, including
      // its unknown fields.
      return new PATEscrowedPayments(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string PaymentIdKey {
      get { return paymentIdKey_; }
      set {
        // CheckNotNull throws ArgumentNullException for null. Every string field therefore stays
        // non-null, starting from the "" default, which lets the Length checks elsewhere skip null
        // tests.
        paymentIdKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    private string paymentIdKey_ = "";

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string PosId {
      get { return posId_; }
      set {
        posId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    private string posId_ = "";

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public double AmountPaid {
      get { return amountPaid_; }
      set {
        // No range or NaN check is made, so any double, including negatives and NaN, is stored and
        // serialized as given.
        amountPaid_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public double TipAmount {
      get { return tipAmount_; }
      set {
        // Accepts any double unchecked. Only a value equal to 0D is treated as unset by the write,
        // size, hash and merge methods.
        tipAmount_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string CardType {
      get { return cardType_; }
      set {
        cardType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    private string cardType_ = "";

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string CardMasked {
      get { return cardMasked_; }
      set {
        cardMasked_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    private string cardMasked_ = "";

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string PaymentReply {
      get { return paymentReply_; }
      set {
        paymentReply_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    private string paymentReply_ = "";

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string CaptureChipData {
      get { return captureChipData_; }
      set {
        captureChipData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    private string captureChipData_ = "";

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string PaymentType {
      get { return paymentType_; }
      set {
        paymentType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    private string paymentType_ = "";

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string RequestId {
      get { return requestId_; }
      set {
        requestId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    private string requestId_ = "";

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string AuthorizationCode {
      get { return authorizationCode_; }
      set {
        authorizationCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    private string authorizationCode_ = "";

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string ProcessorCode {
      get { return processorCode_; }
      set {
        processorCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    private string processorCode_ = "";

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string ProcessorResponseMessage {
      get { return processorResponseMessage_; }
      set {
        processorResponseMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    private string processorResponseMessage_ = "";

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool PartialAmount {
      get { return partialAmount_; }
      set {
        // Only true is ever written to the wire. Setting false is the same as leaving the field
        // unset.
        partialAmount_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string NetworkName {
      get { return networkName_; }
      set {
        networkName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    private string networkName_ = "";

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      // The as-cast yields null for any other type, and the typed overload returns false for null.
      return Equals(other as PATEscrowedPayments);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(PATEscrowedPayments other) {
      // Null never equals a message, and the same reference short-circuits to true before any
      // field is compared.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String != is an ordinal, case-sensitive comparison, so "abc" and "ABC" make two messages
      // unequal.
      if (PaymentIdKey != other.PaymentIdKey) return false;
      if (PosId != other.PosId) return false;
      // The bitwise comparer compares the raw 64-bit patterns. Two NaNs with identical bits are
      // equal, and 0.0 differs from -0.0, unlike the == operator.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(AmountPaid, other.AmountPaid)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(TipAmount, other.TipAmount)) return false;
      if (CardType != other.CardType) return false;
      if (CardMasked != other.CardMasked) return false;
      if (PaymentReply != other.PaymentReply) return false;
      if (CaptureChipData != other.CaptureChipData) return false;
      if (PaymentType != other.PaymentType) return false;
      if (RequestId != other.RequestId) return false;
      if (AuthorizationCode != other.AuthorizationCode) return false;
      if (ProcessorCode != other.ProcessorCode) return false;
      if (ProcessorResponseMessage != other.ProcessorResponseMessage) return false;
      if (PartialAmount != other.PartialAmount) return false;
      if (NetworkName != other.NetworkName) return false;
      // The static object.Equals handles a null on either side before calling the set's own
      // Equals.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in each non-default field. A message with every field at its
      // default and no unknown fields hashes to 1, matching the default-skipping in Equals and the
      // wire format.
      int hash = 1;
      if (PaymentIdKey.Length != 0) hash ^= PaymentIdKey.GetHashCode();
      if (PosId.Length != 0) hash ^= PosId.GetHashCode();
      // Because -0.0 == 0D is true, negative zero is left out of the hash. Equals still tells it
      // apart from 0.0, and equal messages still produce equal hashes.
      if (AmountPaid != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AmountPaid);
      if (TipAmount != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(TipAmount);
      if (CardType.Length != 0) hash ^= CardType.GetHashCode();
      if (CardMasked.Length != 0) hash ^= CardMasked.GetHashCode();
      if (PaymentReply.Length != 0) hash ^= PaymentReply.GetHashCode();
      if (CaptureChipData.Length != 0) hash ^= CaptureChipData.GetHashCode();
      if (PaymentType.Length != 0) hash ^= PaymentType.GetHashCode();
      if (RequestId.Length != 0) hash ^= RequestId.GetHashCode();
      if (AuthorizationCode.Length != 0) hash ^= AuthorizationCode.GetHashCode();
      if (ProcessorCode.Length != 0) hash ^= ProcessorCode.GetHashCode();
      if (ProcessorResponseMessage.Length != 0) hash ^= ProcessorResponseMessage.GetHashCode();
      // Only true reaches this XOR, since false is skipped as the default.
      if (PartialAmount != false) hash ^= PartialAmount.GetHashCode();
      if (NetworkName.Length != 0) hash ^= NetworkName.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      // Produces the JSON diagnostic form of the message for logging and debugging. It is not
      // meant to be parsed back.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes through the buffer-based writer, which calls InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each field is emitted only when it differs from its default, in ascending field order. A
      // reader that finds a field absent gets the default back.
      if (PaymentIdKey.Length != 0) {
        // Tag 10 is (1 << 3) | 2, meaning field 1 with the length-delimited wire type used for
        // strings.
        output.WriteRawTag(10);
        output.WriteString(PaymentIdKey);
      }
      if (PosId.Length != 0) {
        // Tag 18 is (2 << 3) | 2: field 2, length-delimited.
        output.WriteRawTag(18);
        output.WriteString(PosId);
      }
      if (AmountPaid != 0D) {
        // Tag 25 is (3 << 3) | 1, the fixed 64-bit wire type, so exactly eight bytes of the double
        // follow.
        output.WriteRawTag(25);
        // A -0.0 fails the != 0D test above, so it is not written and reads back as 0.
        output.WriteDouble(AmountPaid);
      }
      if (TipAmount != 0D) {
        // Tag 33 is (4 << 3) | 1: field 4, fixed 64-bit.
        output.WriteRawTag(33);
        output.WriteDouble(TipAmount);
      }
      if (CardType.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(CardType);
      }
      if (CardMasked.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(CardMasked);
      }
      if (PaymentReply.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(PaymentReply);
      }
      if (CaptureChipData.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(CaptureChipData);
      }
      if (PaymentType.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(PaymentType);
      }
      if (RequestId.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(RequestId);
      }
      if (AuthorizationCode.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(AuthorizationCode);
      }
      if (ProcessorCode.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(ProcessorCode);
      }
      if (ProcessorResponseMessage.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(ProcessorResponseMessage);
      }
      if (PartialAmount != false) {
        // Tag 112 is (14 << 3) | 0, the varint wire type. WriteBool then emits a single byte.
        output.WriteRawTag(112);
        output.WriteBool(PartialAmount);
      }
      if (NetworkName.Length != 0) {
        // Tag 122 is (15 << 3) | 2. Field 15 is the highest field number whose tag still fits in
        // one byte, which CalculateSize relies on.
        output.WriteRawTag(122);
        output.WriteString(NetworkName);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after all known fields, using the bytes captured when they
        // were read.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      // The total must equal the byte count InternalWriteTo emits, so each branch uses exactly the
      // same default test as the writer.
      int size = 0;
      if (PaymentIdKey.Length != 0) {
        // The 1 counts the single-byte tag. ComputeStringSize adds the varint length prefix plus
        // the UTF-8 byte count, so "ABC" gives 1 + (1 + 3) = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PaymentIdKey);
      }
      if (PosId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PosId);
      }
      if (AmountPaid != 0D) {
        // One tag byte plus eight fixed bytes for the double, whatever its value.
        size += 1 + 8;
      }
      if (TipAmount != 0D) {
        size += 1 + 8;
      }
      if (CardType.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CardType);
      }
      if (CardMasked.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CardMasked);
      }
      if (PaymentReply.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PaymentReply);
      }
      if (CaptureChipData.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CaptureChipData);
      }
      if (PaymentType.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PaymentType);
      }
      if (RequestId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RequestId);
      }
      if (AuthorizationCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AuthorizationCode);
      }
      if (ProcessorCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProcessorCode);
      }
      if (ProcessorResponseMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProcessorResponseMessage);
      }
      if (PartialAmount != false) {
        // One tag byte plus one varint byte holding true.
        size += 1 + 1;
      }
      if (NetworkName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(NetworkName);
      }
      if (_unknownFields != null) {
        // Adds the encoded size of the preserved unknown fields, which InternalWriteTo also emits.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(PATEscrowedPayments other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite. If this.PosId is "A" and other.PosId is "", PosId stays
      // "A", so a merge can never clear a field back to empty, zero or false.
      if (other.PaymentIdKey.Length != 0) {
        PaymentIdKey = other.PaymentIdKey;
      }
      if (other.PosId.Length != 0) {
        PosId = other.PosId;
      }
      if (other.AmountPaid != 0D) {
        AmountPaid = other.AmountPaid;
      }
      if (other.TipAmount != 0D) {
        TipAmount = other.TipAmount;
      }
      if (other.CardType.Length != 0) {
        CardType = other.CardType;
      }
      if (other.CardMasked.Length != 0) {
        CardMasked = other.CardMasked;
      }
      if (other.PaymentReply.Length != 0) {
        PaymentReply = other.PaymentReply;
      }
      if (other.CaptureChipData.Length != 0) {
        CaptureChipData = other.CaptureChipData;
      }
      if (other.PaymentType.Length != 0) {
        PaymentType = other.PaymentType;
      }
      if (other.RequestId.Length != 0) {
        RequestId = other.RequestId;
      }
      if (other.AuthorizationCode.Length != 0) {
        AuthorizationCode = other.AuthorizationCode;
      }
      if (other.ProcessorCode.Length != 0) {
        ProcessorCode = other.ProcessorCode;
      }
      if (other.ProcessorResponseMessage.Length != 0) {
        ProcessorResponseMessage = other.ProcessorResponseMessage;
      }
      if (other.PartialAmount != false) {
        PartialAmount = other.PartialAmount;
      }
      if (other.NetworkName.Length != 0) {
        NetworkName = other.NetworkName;
      }
      // Combines both unknown-field sets. The result stays null only when both are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage parses through InternalMergeFrom. Fields already set keep their values
      // unless the input carries that tag.
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unrecognised tag lands here, including a known field number sent with an
            // unexpected wire type; for example, field 1 as a varint would be tag 8. It is stored,
            // not dropped or rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Goes through the property setter. If a tag appears more than once, the last
            // occurrence wins.
            PaymentIdKey = input.ReadString();
            break;
          }
          case 18: {
            PosId = input.ReadString();
            break;
          }
          case 25: {
            // Reads the eight little-endian bytes announced by wire type 1.
            AmountPaid = input.ReadDouble();
            break;
          }
          case 33: {
            TipAmount = input.ReadDouble();
            break;
          }
          case 42: {
            CardType = input.ReadString();
            break;
          }
          case 50: {
            CardMasked = input.ReadString();
            break;
          }
          case 58: {
            PaymentReply = input.ReadString();
            break;
          }
          case 66: {
            CaptureChipData = input.ReadString();
            break;
          }
          case 74: {
            PaymentType = input.ReadString();
            break;
          }
          case 82: {
            RequestId = input.ReadString();
            break;
          }
          case 90: {
            AuthorizationCode = input.ReadString();
            break;
          }
          case 98: {
            ProcessorCode = input.ReadString();
            break;
          }
          case 106: {
            ProcessorResponseMessage = input.ReadString();
            break;
          }
          case 112: {
            // Any nonzero varint decodes to true.
            PartialAmount = input.ReadBool();
            break;
          }
          case 122: {
            NetworkName = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// A small reply message made of a bool flag and two strings. It uses the same default-skipping,
  /// merging and unknown-field handling as the payment message.
  /// </summary>
  public sealed class PATAcknowledgeEscrowedPaymentsResponse : pb::IMessage<PATAcknowledgeEscrowedPaymentsResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Null until an unrecognised tag is parsed or merged in. It is re-emitted when writing and
    /// included in equality, hashing and size.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "HasFailed" field.</summary>
    public const int HasFailedFieldNumber = 1;
    /// <summary>
    /// Backing field for HasFailed. Its default of false means the field is omitted on the wire.
    /// </summary>
    private bool hasFailed_;

    /// <summary>Field number for the "ErrorMessage" field.</summary>
    public const int ErrorMessageFieldNumber = 2;

    /// <summary>Field number for the "Response" field.</summary>
    public const int ResponseFieldNumber = 3;

    /// <summary>
    /// Each parse gets a new instance from this factory, so no field state is shared between
    /// parses.
    /// </summary>
    private static readonly pb::MessageParser<PATAcknowledgeEscrowedPaymentsResponse> _parser = new pb::MessageParser<PATAcknowledgeEscrowedPaymentsResponse>(() => new PATAcknowledgeEscrowedPaymentsResponse());

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<PATAcknowledgeEscrowedPaymentsResponse> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Index 65 must match this message's position in OPSReflection's descriptor, just as index
      // 64 does for the payment message.
      get { return global::OPS.OPSReflection.Descriptor.MessageTypes[65]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PATAcknowledgeEscrowedPaymentsResponse() {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PATAcknowledgeEscrowedPaymentsResponse(PATAcknowledgeEscrowedPaymentsResponse other) : this() {
      // The bool is copied by value and the strings by immutable reference, so later edits to
      // either message do not affect the other.
      hasFailed_ = other.hasFailed_;
      errorMessage_ = other.errorMessage_;
      response_ = other.response_;
      // The unknown fields are cloned so the two messages do not share a mutable set.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PATAcknowledgeEscrowedPaymentsResponse Clone() {
      // Delegates to the copy constructor, giving an independent message.
      return new PATAcknowledgeEscrowedPaymentsResponse(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool HasFailed {
      get { return hasFailed_; }
      set {
        hasFailed_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        // Rejects null with ArgumentNullException, so ErrorMessage is always a string whose Length
        // can be read.
        errorMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    private string errorMessage_ = "";

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string Response {
      get { return response_; }
      set {
        // The same non-null rule applies to Response, which starts as "".
        response_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    private string response_ = "";

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as PATAcknowledgeEscrowedPaymentsResponse);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(PATAcknowledgeEscrowedPaymentsResponse other) {
      // Null is never equal, and the same reference is equal at once without comparing fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HasFailed != other.HasFailed) return false;
      // Ordinal string comparison, so differences in case or whitespace count as unequal.
      if (ErrorMessage != other.ErrorMessage) return false;
      if (Response != other.Response) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields. A message with HasFailed false, two empty
      // strings and no unknown fields hashes to 1.
      int hash = 1;
      if (HasFailed != false) hash ^= HasFailed.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (Response.Length != 0) hash ^= Response.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      // Gives a JSON diagnostic rendering for logs. It is not used for serialization.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the message to the runtime's buffer writer, which calls InternalWriteTo.
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (HasFailed != false) {
        // Tag 8 is (1 << 3) | 0, a varint. The flag is written only when true.
        output.WriteRawTag(8);
        output.WriteBool(HasFailed);
      }
      if (ErrorMessage.Length != 0) {
        // Tag 18 is (2 << 3) | 2: field 2, length-delimited string.
        output.WriteRawTag(18);
        output.WriteString(ErrorMessage);
      }
      if (Response.Length != 0) {
        // Tag 26 is (3 << 3) | 2: field 3, length-delimited string.
        output.WriteRawTag(26);
        output.WriteString(Response);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      // Must match InternalWriteTo byte for byte. For example, HasFailed true with ErrorMessage
      // "x" gives (1 + 1) + (1 + 1 + 1) = 5.
      int size = 0;
      if (HasFailed != false) {
        // One tag byte plus one varint byte for true.
        size += 1 + 1;
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (Response.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Response);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(PATAcknowledgeEscrowedPaymentsResponse other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // A false HasFailed in the source cannot reset a true value here, because only true is
      // copied across.
      if (other.HasFailed != false) {
        HasFailed = other.HasFailed;
      }
      // An empty ErrorMessage in the source leaves the current message text in place.
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      if (other.Response.Length != 0) {
        Response = other.Response;
      }
      // Unknown fields from both messages are combined, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parsing adds to the current state. Reset or use a fresh instance to avoid carrying over
      // earlier values.
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads tags until ReadTag signals the end of the input by returning 0.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags, or known numbers with the wrong wire type, are kept in the
            // unknown set for round-tripping.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // Any nonzero varint becomes true. A repeated tag overwrites the earlier value.
            HasFailed = input.ReadBool();
            break;
          }
          case 18: {
            ErrorMessage = input.ReadString();
            break;
          }
          case 26: {
            Response = input.ReadString();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
