/*
 * Holds one request to authorize and capture an amount as a proto3 message, and turns it into the
 * protobuf wire format and back. Callers set the properties, and WriteTo then emits the fields in
 * field-number order through InternalWriteTo; CalculateSize gives the byte count for that same
 * output. Parsing goes through Parser or MergeFrom(CodedInputStream), which both end in
 * InternalMergeFrom and dispatch on each tag. Reference and OperatorName treat an empty string as
 * absent, while the four wrapper strings and the nested messages treat null as absent, and that
 * split decides what is written, hashed and merged. Tags the parser does not recognize are kept in
 * _unknownFields, so they are compared, hashed and written back out.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using scd = global::System.Diagnostics;
using scl = global::System.CodeDom.Compiler;

namespace Norrotix.OnSitePayments.Contracts.Payment
{
    /// <summary>
    ///Authorizes and captures a specified amount.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed class AuthorizationCaptureRequest : pb::IMessage<AuthorizationCaptureRequest>, pb::IBufferMessage {
        /// <summary>
        /// Shared static parser whose factory gives each parse a fresh empty instance, which
        /// InternalMergeFrom then fills.
        /// </summary>
        private static readonly pb::MessageParser<AuthorizationCaptureRequest> _parser = new pb::MessageParser<AuthorizationCaptureRequest>(() => new AuthorizationCaptureRequest());
        /// <summary>
        /// Stays null until an unrecognized tag is read or merged in; every method that uses it
        /// checks for null first.
        /// </summary>
        pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<AuthorizationCaptureRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Returns entry 8 of PaymentReflection's message types, so the result depends on the
            // order of messages in that descriptor.
            get { return global::Norrotix.OnSitePayments.Contracts.Payment.PaymentReflection.Descriptor.MessageTypes[8]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AuthorizationCaptureRequest() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AuthorizationCaptureRequest(AuthorizationCaptureRequest other) : this() {
          // Strings are immutable and can be shared, but each nested message is cloned, so
          // changing the copy's amounts or basket never changes the source.
          reference_ = other.reference_;
          transactionAmount_ = other.transactionAmount_ != null ? other.transactionAmount_.Clone() : null;
          tipAmount_ = other.tipAmount_ != null ? other.tipAmount_.Clone() : null;
          operatorName_ = other.operatorName_;
          // Goes through the setter, which has no null check, so a null (absent) wrapper value is
          // copied as null.
          PaymentToken = other.PaymentToken;
          BankAuthCode = other.BankAuthCode;
          Invoice = other.Invoice;
          OriginalReference = other.OriginalReference;
          transactionBasketDetails_ = other.transactionBasketDetails_ != null ? other.transactionBasketDetails_.Clone() : null;
          authorizedAmount_ = other.authorizedAmount_ != null ? other.authorizedAmount_.Clone() : null;
          // The unknown fields are cloned too, so the copy writes back the same unrecognized data
          // as the source.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AuthorizationCaptureRequest Clone() {
          return new AuthorizationCaptureRequest(this);
        }

        /// <summary>Field number for the "reference" field.</summary>
        public const int ReferenceFieldNumber = 1;
        /// <summary>
        /// Defaults to "" rather than null, and the setter rejects null, so the Length checks
        /// elsewhere never meet a null.
        /// </summary>
        private string reference_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Reference {
          get { return reference_; }
          set {
            // CheckNotNull throws on null; assign "" to clear the field, which also stops it from
            // being written.
            reference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "transactionAmount" field.</summary>
        public const int TransactionAmountFieldNumber = 2;
        /// <summary>
        /// Null means not set: the field is then skipped by InternalWriteTo, CalculateSize and
        /// GetHashCode.
        /// </summary>
        private global::Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue transactionAmount_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue TransactionAmount {
          get { return transactionAmount_; }
          set {
            transactionAmount_ = value;
          }
        }

        /// <summary>Field number for the "tipAmount" field.</summary>
        public const int TipAmountFieldNumber = 3;
        private global::Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue tipAmount_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue TipAmount {
          get { return tipAmount_; }
          set {
            tipAmount_ = value;
          }
        }

        /// <summary>Field number for the "operatorName" field.</summary>
        public const int OperatorNameFieldNumber = 4;
        private string operatorName_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string OperatorName {
          get { return operatorName_; }
          set {
            operatorName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "paymentToken" field.</summary>
        public const int PaymentTokenFieldNumber = 5;
        /// <summary>
        /// Null means absent and "" is a present, empty value; the two are written, compared and
        /// merged differently.
        /// </summary>
        private string paymentToken_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string PaymentToken {
          get { return paymentToken_; }
          set {
            paymentToken_ = value;
          }
        }

        /// <summary>Field number for the "bankAuthCode" field.</summary>
        public const int BankAuthCodeFieldNumber = 6;
        private string bankAuthCode_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string BankAuthCode {
          get { return bankAuthCode_; }
          set {
            bankAuthCode_ = value;
          }
        }

        /// <summary>Field number for the "invoice" field.</summary>
        public const int InvoiceFieldNumber = 7;
        private string invoice_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Invoice {
          get { return invoice_; }
          set {
            invoice_ = value;
          }
        }

        /// <summary>Field number for the "originalReference" field.</summary>
        public const int OriginalReferenceFieldNumber = 8;
        private string originalReference_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string OriginalReference {
          get { return originalReference_; }
          set {
            originalReference_ = value;
          }
        }

        /// <summary>Field number for the "transactionBasketDetails" field.</summary>
        public const int TransactionBasketDetailsFieldNumber = 9;
        private global::Norrotix.OnSitePayments.Contracts.Payment.TransactionBasketDetails transactionBasketDetails_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Norrotix.OnSitePayments.Contracts.Payment.TransactionBasketDetails TransactionBasketDetails {
          get { return transactionBasketDetails_; }
          set {
            transactionBasketDetails_ = value;
          }
        }

        /// <summary>Field number for the "authorizedAmount" field.</summary>
        public const int AuthorizedAmountFieldNumber = 10;
        private global::Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue authorizedAmount_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue AuthorizedAmount {
          get { return authorizedAmount_; }
          set {
            authorizedAmount_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          // The as-cast yields null for any other type, and the typed overload returns false for
          // null.
          return Equals(other as AuthorizationCaptureRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(AuthorizationCaptureRequest other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          // The same instance is equal to itself without comparing its fields.
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // String fields are compared by value with ordinal equality.
          if (Reference != other.Reference) return false;
          // object.Equals returns true when both sides are null, false when only one is, and
          // otherwise uses the nested message's own Equals.
          if (!object.Equals(TransactionAmount, other.TransactionAmount)) return false;
          if (!object.Equals(TipAmount, other.TipAmount)) return false;
          if (OperatorName != other.OperatorName) return false;
          if (PaymentToken != other.PaymentToken) return false;
          if (BankAuthCode != other.BankAuthCode) return false;
          if (Invoice != other.Invoice) return false;
          if (OriginalReference != other.OriginalReference) return false;
          if (!object.Equals(TransactionBasketDetails, other.TransactionBasketDetails)) return false;
          if (!object.Equals(AuthorizedAmount, other.AuthorizedAmount)) return false;
          // Unknown fields are part of equality, so two messages with the same known fields but
          // different unrecognized data are not equal.
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          // XORs the hash of each field that is present; fields at their absent value add nothing,
          // so instances that Equals treats as equal get the same hash.
          int hash = 1;
          if (Reference.Length != 0) hash ^= Reference.GetHashCode();
          if (transactionAmount_ != null) hash ^= TransactionAmount.GetHashCode();
          if (tipAmount_ != null) hash ^= TipAmount.GetHashCode();
          if (OperatorName.Length != 0) hash ^= OperatorName.GetHashCode();
          // A PaymentToken of "" still adds to the hash because presence here is tested by null,
          // not by length.
          if (paymentToken_ != null) hash ^= PaymentToken.GetHashCode();
          if (bankAuthCode_ != null) hash ^= BankAuthCode.GetHashCode();
          if (invoice_ != null) hash ^= Invoice.GetHashCode();
          if (originalReference_ != null) hash ^= OriginalReference.GetHashCode();
          if (transactionBasketDetails_ != null) hash ^= TransactionBasketDetails.GetHashCode();
          if (authorizedAmount_ != null) hash ^= AuthorizedAmount.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          // WriteRawMessage hands the work to InternalWriteTo below.
          output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (Reference.Length != 0) {
            // A tag is the field number times 8 plus the wire type; for Reference that is 1 × 8 +
            // 2 = 10, where 2 marks a length-delimited value.
            output.WriteRawTag(10);
            output.WriteString(Reference);
          }
          if (transactionAmount_ != null) {
            // 18 = 2 × 8 + 2: field 2 holds a nested message, written with its length in front.
            output.WriteRawTag(18);
            output.WriteMessage(TransactionAmount);
          }
          if (tipAmount_ != null) {
            output.WriteRawTag(26);
            output.WriteMessage(TipAmount);
          }
          if (OperatorName.Length != 0) {
            output.WriteRawTag(34);
            output.WriteString(OperatorName);
          }
          if (paymentToken_ != null) {
            // The codec writes tag 42 and then the string wrapped in a nested message, so even ""
            // is sent, since only null is left out.
            _single_paymentToken_codec.WriteTagAndValue(ref output, PaymentToken);
          }
          if (bankAuthCode_ != null) {
            _single_bankAuthCode_codec.WriteTagAndValue(ref output, BankAuthCode);
          }
          if (invoice_ != null) {
            _single_invoice_codec.WriteTagAndValue(ref output, Invoice);
          }
          if (originalReference_ != null) {
            _single_originalReference_codec.WriteTagAndValue(ref output, OriginalReference);
          }
          if (transactionBasketDetails_ != null) {
            // 74 = 9 × 8 + 2 for the basket details message.
            output.WriteRawTag(74);
            output.WriteMessage(TransactionBasketDetails);
          }
          if (authorizedAmount_ != null) {
            output.WriteRawTag(82);
            output.WriteMessage(AuthorizedAmount);
          }
          if (_unknownFields != null) {
            // Unrecognized fields come last, after every known field, in the form they were read.
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          // Must match what InternalWriteTo emits byte for byte. Each known tag is below 128, so
          // it fits in one varint byte, which is the 1 added per field.
          int size = 0;
          if (Reference.Length != 0) {
            // ComputeStringSize counts the length prefix plus the UTF-8 bytes; for "ab" that is 1
            // + 2 = 3, so 4 with the tag.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Reference);
          }
          if (transactionAmount_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(TransactionAmount);
          }
          if (tipAmount_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(TipAmount);
          }
          if (OperatorName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(OperatorName);
          }
          if (paymentToken_ != null) {
            // CalculateSizeWithTag already counts the tag and the wrapper framing, so no extra 1
            // is added here.
            size += _single_paymentToken_codec.CalculateSizeWithTag(PaymentToken);
          }
          if (bankAuthCode_ != null) {
            size += _single_bankAuthCode_codec.CalculateSizeWithTag(BankAuthCode);
          }
          if (invoice_ != null) {
            size += _single_invoice_codec.CalculateSizeWithTag(Invoice);
          }
          if (originalReference_ != null) {
            size += _single_originalReference_codec.CalculateSizeWithTag(OriginalReference);
          }
          if (transactionBasketDetails_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(TransactionBasketDetails);
          }
          if (authorizedAmount_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(AuthorizedAmount);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(AuthorizationCaptureRequest other) {
          // Merging from null leaves this instance unchanged.
          if (other == null) {
            return;
          }
          // An empty incoming Reference counts as unset and never overwrites a value already held
          // here.
          if (other.Reference.Length != 0) {
            Reference = other.Reference;
          }
          if (other.transactionAmount_ != null) {
            // A missing nested message is created first and then merged field by field, so the
            // incoming message adds to the present one instead of replacing it.
            if (transactionAmount_ == null) {
              TransactionAmount = new global::Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue();
            }
            TransactionAmount.MergeFrom(other.TransactionAmount);
          }
          if (other.tipAmount_ != null) {
            if (tipAmount_ == null) {
              TipAmount = new global::Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue();
            }
            TipAmount.MergeFrom(other.TipAmount);
          }
          if (other.OperatorName.Length != 0) {
            OperatorName = other.OperatorName;
          }
          if (other.paymentToken_ != null) {
            // Takes the incoming value when this one is absent or the incoming one is non-empty: a
            // held "abc" merged with "" stays "abc", while a null merged with "" becomes "".
            if (paymentToken_ == null || other.PaymentToken != "") {
              PaymentToken = other.PaymentToken;
            }
          }
          if (other.bankAuthCode_ != null) {
            if (bankAuthCode_ == null || other.BankAuthCode != "") {
              BankAuthCode = other.BankAuthCode;
            }
          }
          if (other.invoice_ != null) {
            if (invoice_ == null || other.Invoice != "") {
              Invoice = other.Invoice;
            }
          }
          if (other.originalReference_ != null) {
            if (originalReference_ == null || other.OriginalReference != "") {
              OriginalReference = other.OriginalReference;
            }
          }
          if (other.transactionBasketDetails_ != null) {
            if (transactionBasketDetails_ == null) {
              TransactionBasketDetails = new global::Norrotix.OnSitePayments.Contracts.Payment.TransactionBasketDetails();
            }
            TransactionBasketDetails.MergeFrom(other.TransactionBasketDetails);
          }
          if (other.authorizedAmount_ != null) {
            if (authorizedAmount_ == null) {
              AuthorizedAmount = new global::Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue();
            }
            AuthorizedAmount.MergeFrom(other.AuthorizedAmount);
          }
          // Unknown fields from both sides are combined instead of replaced.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          // ReadRawMessage drives InternalMergeFrom; fields already set are merged into, not reset
          // first.
          input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          // ReadTag returns 0 at the end of the input, which ends the loop.
          while ((tag = input.ReadTag()) != 0) {
          // Wire type 4 marks the end of a group, so parsing stops here and control goes back to
          // the caller that began the group.
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          switch(tag) {
              default:
                // Any tag not matched below, including a known field number arriving with an
                // unexpected wire type, is stored so it can be written back out.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                // If the field appears more than once, the last value read wins; the setter's null
                // check is met because ReadString yields a string.
                Reference = input.ReadString();
                break;
              }
              case 18: {
                // Repeated occurrences of the same message field are merged into one instance
                // instead of replacing each other.
                if (transactionAmount_ == null) {
                  TransactionAmount = new global::Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue();
                }
                input.ReadMessage(TransactionAmount);
                break;
              }
              case 26: {
                if (tipAmount_ == null) {
                  TipAmount = new global::Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue();
                }
                input.ReadMessage(TipAmount);
                break;
              }
              case 34: {
                OperatorName = input.ReadString();
                break;
              }
              case 42: {
                string value = _single_paymentToken_codec.Read(ref input);
                // The same rule as in MergeFrom: an incoming "" is kept only when nothing was held
                // before.
                if (paymentToken_ == null || value != "") {
                  PaymentToken = value;
                }
                break;
              }
              case 50: {
                string value = _single_bankAuthCode_codec.Read(ref input);
                if (bankAuthCode_ == null || value != "") {
                  BankAuthCode = value;
                }
                break;
              }
              case 58: {
                string value = _single_invoice_codec.Read(ref input);
                if (invoice_ == null || value != "") {
                  Invoice = value;
                }
                break;
              }
              case 66: {
                string value = _single_originalReference_codec.Read(ref input);
                if (originalReference_ == null || value != "") {
                  OriginalReference = value;
                }
                break;
              }
              case 74: {
                if (transactionBasketDetails_ == null) {
                  TransactionBasketDetails = new global::Norrotix.OnSitePayments.Contracts.Payment.TransactionBasketDetails();
                }
                input.ReadMessage(TransactionBasketDetails);
                break;
              }
              case 82: {
                if (authorizedAmount_ == null) {
                  AuthorizedAmount = new global::Norrotix.OnSitePayments.Contracts.CustomTypes.DecimalValue();
                }
                input.ReadMessage(AuthorizedAmount);
                break;
              }
            }
          }
        }
        /// <summary>
        /// Each codec is built with the full tag (field 5 gives 5 × 8 + 2 = 42) and reads and
        /// writes the string inside a wrapper message, which lets null stand for absent.
        /// </summary>
        private static readonly pb::FieldCodec<string> _single_paymentToken_codec = pb::FieldCodec.ForClassWrapper<string>(42);
        private static readonly pb::FieldCodec<string> _single_bankAuthCode_codec = pb::FieldCodec.ForClassWrapper<string>(50);
        private static readonly pb::FieldCodec<string> _single_invoice_codec = pb::FieldCodec.ForClassWrapper<string>(58);
        private static readonly pb::FieldCodec<string> _single_originalReference_codec = pb::FieldCodec.ForClassWrapper<string>(66);

    }

}
