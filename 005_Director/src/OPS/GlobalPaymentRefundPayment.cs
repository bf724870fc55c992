/*
 * Defines two protocol buffer messages: a refund request with a payment reference, an amount, a
 * tax reference id and an offline authorization id, and a refund response with a refund reference,
 * card details, status and error text, a raw response, a failure flag and a transaction time held
 * as text. Each class keeps its values in private backing fields, and its string setters reject
 * null. Its serialization goes through IBufferMessage: WriteTo and MergeFrom(CodedInputStream)
 * hand off to InternalWriteTo and InternalMergeFrom, which write or read only fields whose values
 * differ from the default. Tags the parser does not recognize are stored in _unknownFields and
 * written back out, so a message that is read and re-sent keeps them. CalculateSize has to count
 * exactly the bytes InternalWriteTo emits, because the library relies on it for buffer sizes and
 * length prefixes.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace OPS
{
    /// <summary>
    /// Request to refund a payment through the global payment gateway.
    /// </summary>
    public sealed class GlobalPaymentRefundPaymentRequest : pb::IMessage<GlobalPaymentRefundPaymentRequest>, pb::IBufferMessage
    {
        /// <summary>
        /// Shared parser whose factory hands it a fresh empty request, which it then fills from the
        /// input; Parser.ParseFrom is the usual way to decode one.
        /// </summary>
        private static readonly pb::MessageParser<GlobalPaymentRefundPaymentRequest> _parser =
            new pb::MessageParser<GlobalPaymentRefundPaymentRequest>(() => new GlobalPaymentRefundPaymentRequest());

        /// <summary>
        /// Stays null until a parse or merge meets a tag this class does not handle, so every use
        /// below checks for null first.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<GlobalPaymentRefundPaymentRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            // Index 44 is this message's position in the message list of the OPSReflection
            // descriptor; the response class uses 45, and both must match the order of messages in
            // the schema.
            get { return OPSReflection.Descriptor.MessageTypes[44]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GlobalPaymentRefundPaymentRequest()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GlobalPaymentRefundPaymentRequest(GlobalPaymentRefundPaymentRequest other) : this()
        {
            // String fields are immutable, so sharing the references gives the copy the same
            // values without risk; the number fields are copied by value.
            paymentReference_ = other.paymentReference_;
            amount_ = other.amount_;
            taxReferenceId_ = other.taxReferenceId_;
            offlineAuthId_ = other.offlineAuthId_;
            // Cloning the unknown field set means that later merges into one instance do not
            // change the other's preserved fields.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GlobalPaymentRefundPaymentRequest Clone()
        {
            // Returns an independent copy through the copy constructor, including the unknown
            // fields.
            return new GlobalPaymentRefundPaymentRequest(this);
        }

        /// <summary>Field number for the "paymentReference" field.</summary>
        public const int PaymentReferenceFieldNumber = 1;
        /// <summary>
        /// Starts as an empty string, not null, which is what lets the Length checks in hashing,
        /// sizing, writing and merging run without null guards.
        /// </summary>
        private string paymentReference_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string PaymentReference
        {
            get { return paymentReference_; }
            // A null value throws ArgumentNullException; to clear the field, assign an empty
            // string, which is then left out of the wire output.
            set { paymentReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "amount" field.</summary>
        public const int AmountFieldNumber = 2;
        /// <summary>
        /// Plain double; a value of 0 is treated as absent and is not written.
        /// </summary>
        private double amount_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double Amount
        {
            get { return amount_; }
            set { amount_ = value; }
        }

        /// <summary>Field number for the "taxReferenceId" field.</summary>
        public const int TaxReferenceIdFieldNumber = 3;
        /// <summary>
        /// Written as a varint, so small positive ids are short, while any negative id always takes
        /// ten bytes on the wire.
        /// </summary>
        private long taxReferenceId_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long TaxReferenceId
        {
            get { return taxReferenceId_; }
            set { taxReferenceId_ = value; }
        }

        /// <summary>Field number for the "offlineAuthId" field.</summary>
        public const int OfflineAuthIdFieldNumber = 4;
        /// <summary>
        /// Same empty-string default and null rule as PaymentReference.
        /// </summary>
        private string offlineAuthId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string OfflineAuthId
        {
            get { return offlineAuthId_; }
            set { offlineAuthId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            // The as-cast yields null for any other type, and the typed Equals then returns false.
            return Equals(other as GlobalPaymentRefundPaymentRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(GlobalPaymentRefundPaymentRequest other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            // Fields are compared in field-number order and the first difference returns false;
            // strings compare by value.
            if (PaymentReference != other.PaymentReference) return false;
            // The bitwise comparer matches the bit pattern, so two NaNs with the same bits are
            // equal, while 0.0 and -0.0 are not.
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Amount, other.Amount)) return false;
            if (TaxReferenceId != other.TaxReferenceId) return false;
            if (OfflineAuthId != other.OfflineAuthId) return false;
            // The static object.Equals returns true when both unknown field sets are null and
            // otherwise defers to the set's own equality.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            // Starts at 1 and XORs in the hash of each non-default field, so a message with every
            // field at its default hashes to 1.
            int hash = 1;
            if (PaymentReference.Length != 0) hash ^= PaymentReference.GetHashCode();
            // -0.0 compares equal to 0D here, so a negative zero amount adds nothing to the hash.
            if (Amount != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Amount);
            if (TaxReferenceId != 0L) hash ^= TaxReferenceId.GetHashCode();
            if (OfflineAuthId.Length != 0) hash ^= OfflineAuthId.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString()
        {
            // Produces a JSON rendering meant for logs and debugging, not a stable wire format.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // WriteRawMessage routes to InternalWriteTo below through the IBufferMessage
            // interface.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            // Tag 10 is field 1 shifted left by three with wire type 2, length-delimited, as the
            // protobuf encoding defines it.
            if (PaymentReference.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(PaymentReference);
            }
            // Tag 17 is field 2 with wire type 1, a fixed 64-bit value; because -0.0 equals 0D, a
            // negative zero amount is not written either.
            if (Amount != 0D)
            {
                output.WriteRawTag(17);
                output.WriteDouble(Amount);
            }
            // Tag 24 is field 3 with wire type 0, a varint.
            if (TaxReferenceId != 0L)
            {
                output.WriteRawTag(24);
                output.WriteInt64(TaxReferenceId);
            }
            // Tag 34 is field 4 with wire type 2, length-delimited.
            if (OfflineAuthId.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(OfflineAuthId);
            }
            // Preserved unknown fields go after the known ones, so fields the schema does not list
            // survive a read and re-send.
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            // Each tag here takes one byte; the string size adds a length prefix to the UTF-8
            // bytes, so "ABC" counts as 1 + (1 + 3) = 5.
            if (PaymentReference.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(PaymentReference);
            // One tag byte plus a fixed eight bytes for the double, whatever its value.
            if (Amount != 0D) size += 1 + 8;
            // The varint length depends on the value: 300 needs two bytes, giving 3 in total,
            // while -1 needs ten, giving 11.
            if (TaxReferenceId != 0L) size += 1 + pb::CodedOutputStream.ComputeInt64Size(TaxReferenceId);
            if (OfflineAuthId.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(OfflineAuthId);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(GlobalPaymentRefundPaymentRequest other)
        {
            // A null source changes nothing.
            if (other == null) return;
            // Only non-default source values overwrite, so a merge can never reset a field back to
            // empty or zero.
            if (other.PaymentReference.Length != 0) PaymentReference = other.PaymentReference;
            if (other.Amount != 0D) Amount = other.Amount;
            if (other.TaxReferenceId != 0L) TaxReferenceId = other.TaxReferenceId;
            if (other.OfflineAuthId.Length != 0) OfflineAuthId = other.OfflineAuthId;
            // Unknown fields from both messages are combined rather than replaced.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            // ReadRawMessage routes to InternalMergeFrom below; the read values are merged into
            // whatever this instance already holds.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Also catches a known field number that arrives with another wire type,
                        // for example field 2 sent as a varint under tag 16; such data is kept as
                        // unknown and does not set Amount.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    // If the same tag shows up more than once, each later value replaces the
                    // earlier one, so the last one wins.
                    case 10:
                        PaymentReference = input.ReadString();
                        break;
                    case 17:
                        Amount = input.ReadDouble();
                        break;
                    case 24:
                        TaxReferenceId = input.ReadInt64();
                        break;
                    case 34:
                        OfflineAuthId = input.ReadString();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Result of a refund through the global payment gateway.
    /// </summary>
    public sealed class GlobalPaymentRefundPaymentResponse : pb::IMessage<GlobalPaymentRefundPaymentResponse>, pb::IBufferMessage
    {
        /// <summary>
        /// Shared parser for responses, built the same way as the request's.
        /// </summary>
        private static readonly pb::MessageParser<GlobalPaymentRefundPaymentResponse> _parser =
            new pb::MessageParser<GlobalPaymentRefundPaymentResponse>(() => new GlobalPaymentRefundPaymentResponse());

        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<GlobalPaymentRefundPaymentResponse> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            // Position 45 in the OPSReflection message list, the entry right after the request.
            get { return OPSReflection.Descriptor.MessageTypes[45]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GlobalPaymentRefundPaymentResponse()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GlobalPaymentRefundPaymentResponse(GlobalPaymentRefundPaymentResponse other) : this()
        {
            // Copies all ten fields by value or by shared immutable string reference.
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
            // Cloned so the copy's unknown fields are independent of the source's.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GlobalPaymentRefundPaymentResponse Clone()
        {
            return new GlobalPaymentRefundPaymentResponse(this);
        }

        /// <summary>Field number for the "refundReference" field.</summary>
        public const int RefundReferenceFieldNumber = 1;
        /// <summary>
        /// Each string field of the response starts as an empty string and rejects null in its
        /// setter, as in the request.
        /// </summary>
        private string refundReference_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string RefundReference
        {
            get { return refundReference_; }
            set { refundReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "cardLastFour" field.</summary>
        public const int CardLastFourFieldNumber = 2;
        /// <summary>
        /// Held as free text; the code places no limit on its length or content.
        /// </summary>
        private string cardLastFour_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string CardLastFour
        {
            get { return cardLastFour_; }
            set { cardLastFour_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "expireDate" field.</summary>
        public const int ExpireDateFieldNumber = 3;
        private string expireDate_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ExpireDate
        {
            get { return expireDate_; }
            set { expireDate_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "cardTypeCode" field.</summary>
        public const int CardTypeCodeFieldNumber = 4;
        private string cardTypeCode_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string CardTypeCode
        {
            get { return cardTypeCode_; }
            set { cardTypeCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "status" field.</summary>
        public const int StatusFieldNumber = 5;
        /// <summary>
        /// Status, ErrorCode and ErrorMsg are independent strings; nothing in this class keeps them
        /// consistent with HasFailed.
        /// </summary>
        private string status_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Status
        {
            get { return status_; }
            set { status_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "errorCode" field.</summary>
        public const int ErrorCodeFieldNumber = 6;
        private string errorCode_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ErrorCode
        {
            get { return errorCode_; }
            set { errorCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "errorMsg" field.</summary>
        public const int ErrorMsgFieldNumber = 7;
        private string errorMsg_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ErrorMsg
        {
            get { return errorMsg_; }
            set { errorMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "rawResponse" field.</summary>
        public const int RawResponseFieldNumber = 8;
        private string rawResponse_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string RawResponse
        {
            get { return rawResponse_; }
            set { rawResponse_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "hasFailed" field.</summary>
        public const int HasFailedFieldNumber = 9;
        /// <summary>
        /// Defaults to false, and false is never written, so a reader cannot tell an unset flag
        /// from an explicit false.
        /// </summary>
        private bool hasFailed_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool HasFailed
        {
            get { return hasFailed_; }
            set { hasFailed_ = value; }
        }

        /// <summary>Field number for the "transactionDateTime" field.</summary>
        public const int TransactionDateTimeFieldNumber = 10;
        /// <summary>
        /// Kept as a string, so no date parsing or format check happens in this class.
        /// </summary>
        private string transactionDateTime_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string TransactionDateTime
        {
            get { return transactionDateTime_; }
            set { transactionDateTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as GlobalPaymentRefundPaymentResponse);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(GlobalPaymentRefundPaymentResponse other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            // Compares the ten fields in field-number order, all of them by ordinal value except
            // the bool.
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

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (RefundReference.Length != 0) hash ^= RefundReference.GetHashCode();
            if (CardLastFour.Length != 0) hash ^= CardLastFour.GetHashCode();
            if (ExpireDate.Length != 0) hash ^= ExpireDate.GetHashCode();
            if (CardTypeCode.Length != 0) hash ^= CardTypeCode.GetHashCode();
            if (Status.Length != 0) hash ^= Status.GetHashCode();
            if (ErrorCode.Length != 0) hash ^= ErrorCode.GetHashCode();
            if (ErrorMsg.Length != 0) hash ^= ErrorMsg.GetHashCode();
            if (RawResponse.Length != 0) hash ^= RawResponse.GetHashCode();
            // Only a true flag adds to the hash, which matches the rule that false is the default.
            if (HasFailed != false) hash ^= HasFailed.GetHashCode();
            if (TransactionDateTime.Length != 0) hash ^= TransactionDateTime.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            if (RefundReference.Length != 0)
            {
                // Tags 10, 18, 26, 34, 42, 50, 58 and 66 are fields 1 to 8, each with wire type 2,
                // length-delimited.
                output.WriteRawTag(10);
                output.WriteString(RefundReference);
            }
            if (CardLastFour.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(CardLastFour);
            }
            if (ExpireDate.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(ExpireDate);
            }
            if (CardTypeCode.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(CardTypeCode);
            }
            if (Status.Length != 0)
            {
                output.WriteRawTag(42);
                output.WriteString(Status);
            }
            if (ErrorCode.Length != 0)
            {
                output.WriteRawTag(50);
                output.WriteString(ErrorCode);
            }
            if (ErrorMsg.Length != 0)
            {
                output.WriteRawTag(58);
                output.WriteString(ErrorMsg);
            }
            if (RawResponse.Length != 0)
            {
                output.WriteRawTag(66);
                output.WriteString(RawResponse);
            }
            if (HasFailed != false)
            {
                // Tag 72 is field 9 with wire type 0, so the bool is sent as a one-byte varint.
                output.WriteRawTag(72);
                output.WriteBool(HasFailed);
            }
            if (TransactionDateTime.Length != 0)
            {
                // Tag 82 is field 10 with wire type 2; field numbers up to 15 still fit into a
                // one-byte tag.
                output.WriteRawTag(82);
                output.WriteString(TransactionDateTime);
            }
            if (_unknownFields != null)
            {
                // Unknown fields are written last, just as in the request.
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            // Each string counts one tag byte plus its length-prefixed UTF-8 size, so a
            // four-character ASCII CardLastFour counts as 1 + (1 + 4) = 6.
            if (RefundReference.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(RefundReference);
            if (CardLastFour.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(CardLastFour);
            if (ExpireDate.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(ExpireDate);
            if (CardTypeCode.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(CardTypeCode);
            if (Status.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(Status);
            if (ErrorCode.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorCode);
            if (ErrorMsg.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMsg);
            if (RawResponse.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(RawResponse);
            // A true bool takes one tag byte plus one value byte.
            if (HasFailed != false) size += 1 + 1;
            if (TransactionDateTime.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(TransactionDateTime);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(GlobalPaymentRefundPaymentResponse other)
        {
            if (other == null) return;
            // Non-empty source strings overwrite, while empty ones leave the current value in
            // place.
            if (other.RefundReference.Length != 0) RefundReference = other.RefundReference;
            if (other.CardLastFour.Length != 0) CardLastFour = other.CardLastFour;
            if (other.ExpireDate.Length != 0) ExpireDate = other.ExpireDate;
            if (other.CardTypeCode.Length != 0) CardTypeCode = other.CardTypeCode;
            if (other.Status.Length != 0) Status = other.Status;
            if (other.ErrorCode.Length != 0) ErrorCode = other.ErrorCode;
            if (other.ErrorMsg.Length != 0) ErrorMsg = other.ErrorMsg;
            if (other.RawResponse.Length != 0) RawResponse = other.RawResponse;
            // A merge can set HasFailed to true but can never set it back to false.
            if (other.HasFailed != false) HasFailed = other.HasFailed;
            if (other.TransactionDateTime.Length != 0) TransactionDateTime = other.TransactionDateTime;
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            // Reads tags until ReadTag returns 0 at the end of the input.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Unknown tags, or known numbers arriving with another wire type, are
                        // stored for re-serialization instead of being dropped.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        RefundReference = input.ReadString();
                        break;
                    case 18:
                        CardLastFour = input.ReadString();
                        break;
                    case 26:
                        ExpireDate = input.ReadString();
                        break;
                    case 34:
                        CardTypeCode = input.ReadString();
                        break;
                    case 42:
                        Status = input.ReadString();
                        break;
                    case 50:
                        ErrorCode = input.ReadString();
                        break;
                    case 58:
                        ErrorMsg = input.ReadString();
                        break;
                    case 66:
                        RawResponse = input.ReadString();
                        break;
                    case 72:
                        // Reads a varint and treats any nonzero value as true.
                        HasFailed = input.ReadBool();
                        break;
                    case 82:
                        TransactionDateTime = input.ReadString();
                        break;
                }
            }
        }
    }
}
