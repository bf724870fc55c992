/*
 * Holds the outcome of voiding a payment as a protocol buffers message and converts it to and from
 * the protobuf wire format. The message has six string fields and one boolean flag. Strings
 * default to empty and the flag to false, and those defaults are skipped when writing, sizing,
 * hashing and merging, so an unset field and a field holding its default cannot be told apart.
 * Serialization runs through WriteTo into InternalWriteTo, with CalculateSize giving the byte
 * count. Parsing runs through Parser or MergeFrom(CodedInputStream) into InternalMergeFrom, which
 * keeps any unrecognized tags in _unknownFields so they are written back out after the known
 * fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OPS {

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class GlobalPaymentVoidPaymentResponse : pb::IMessage<GlobalPaymentVoidPaymentResponse>
      , pb::IBufferMessage
{
    /// <summary>
    /// One static parser serves every caller; it creates each message with the parameterless
    /// constructor and then fills it from the input.
    /// </summary>
    private static readonly pb::MessageParser<GlobalPaymentVoidPaymentResponse> _parser = new pb::MessageParser<GlobalPaymentVoidPaymentResponse>(() => new GlobalPaymentVoidPaymentResponse());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in, so the code below either tests it
    /// for null or hands it to the static UnknownFieldSet helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GlobalPaymentVoidPaymentResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Returns the entry at position 46 in the message list of the OPSReflection file descriptor,
      // so that position has to agree with the order of messages there.
      get { return global::OPS.OPSReflection.Descriptor.MessageTypes[46]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GlobalPaymentVoidPaymentResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GlobalPaymentVoidPaymentResponse(GlobalPaymentVoidPaymentResponse other) : this() {
      // Copying the string references is enough because .NET strings are immutable, and the bool
      // is copied by value; only the unknown-field set goes through a clone call.
      status_ = other.status_;
      errorCode_ = other.errorCode_;
      errorMsg_ = other.errorMsg_;
      cepayErrorName_ = other.cepayErrorName_;
      hasFailed_ = other.hasFailed_;
      transactionDateTime_ = other.transactionDateTime_;
      rawResponse_ = other.rawResponse_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GlobalPaymentVoidPaymentResponse Clone() {
      // Clone is just the copy constructor, so a clone equals its source under Equals.
      return new GlobalPaymentVoidPaymentResponse(this);
    }

    /// <summary>Field number for the "Status" field.</summary>
    public const int StatusFieldNumber = 1;
    /// <summary>
    /// Starts as "" rather than null, and the setter refuses null, which is why the Length checks
    /// further down never need a null test.
    /// </summary>
    private string status_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Status {
      get { return status_; }
      set {
        // CheckNotNull throws on null, so a caller that wants to clear the field assigns ""
        // instead.
        status_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ErrorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 2;
    private string errorCode_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ErrorMsg" field.</summary>
    public const int ErrorMsgFieldNumber = 3;
    private string errorMsg_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ErrorMsg {
      get { return errorMsg_; }
      set {
        errorMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "CepayErrorName" field.</summary>
    public const int CepayErrorNameFieldNumber = 4;
    private string cepayErrorName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string CepayErrorName {
      get { return cepayErrorName_; }
      set {
        cepayErrorName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "HasFailed" field.</summary>
    public const int HasFailedFieldNumber = 5;
    /// <summary>
    /// False is the default and is never written to the wire, so a parsed message without field 5
    /// reads as false.
    /// </summary>
    private bool hasFailed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool HasFailed {
      get { return hasFailed_; }
      set {
        hasFailed_ = value;
      }
    }

    /// <summary>Field number for the "TransactionDateTime" field.</summary>
    public const int TransactionDateTimeFieldNumber = 6;
    private string transactionDateTime_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TransactionDateTime {
      get { return transactionDateTime_; }
      set {
        transactionDateTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RawResponse" field.</summary>
    public const int RawResponseFieldNumber = 7;
    private string rawResponse_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string RawResponse {
      get { return rawResponse_; }
      set {
        rawResponse_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as cast yields null for null or any other type, and the typed overload then returns
      // false.
      return Equals(other as GlobalPaymentVoidPaymentResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GlobalPaymentVoidPaymentResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same instance short-circuits to true before any field is compared.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality here compares contents, so two separately parsed messages with the same
      // text are equal.
      if (Status != other.Status) return false;
      if (ErrorCode != other.ErrorCode) return false;
      if (ErrorMsg != other.ErrorMsg) return false;
      if (CepayErrorName != other.CepayErrorName) return false;
      if (HasFailed != other.HasFailed) return false;
      if (TransactionDateTime != other.TransactionDateTime) return false;
      if (RawResponse != other.RawResponse) return false;
      // The static object.Equals treats two null unknown-field sets as equal and a null set
      // against a non-null one as unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starting from 1, each non-default field XORs in its own hash. For example, a message with
      // only HasFailed set to true gives 1 ^ true.GetHashCode(), which is 1 ^ 1 = 0.
      int hash = 1;
      if (Status.Length != 0) hash ^= Status.GetHashCode();
      if (ErrorCode.Length != 0) hash ^= ErrorCode.GetHashCode();
      if (ErrorMsg.Length != 0) hash ^= ErrorMsg.GetHashCode();
      if (CepayErrorName.Length != 0) hash ^= CepayErrorName.GetHashCode();
      if (HasFailed != false) hash ^= HasFailed.GetHashCode();
      if (TransactionDateTime.Length != 0) hash ^= TransactionDateTime.GetHashCode();
      if (RawResponse.Length != 0) hash ^= RawResponse.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // The diagnostic JSON form is used instead of the default type name.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below, so both entry points share one
      // encoding path.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is the field number shifted left by three, ORed with the wire type. Status is
      // field 1 and length-delimited (type 2), giving (1 << 3) | 2 = 10; the other string tags
      // follow the same rule, as 18, 26, 34, 50 and 58.
      if (Status.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Status);
      }
      if (ErrorCode.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ErrorCode);
      }
      if (ErrorMsg.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ErrorMsg);
      }
      if (CepayErrorName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(CepayErrorName);
      }
      if (HasFailed != false) {
        // HasFailed is field 5 with varint wire type 0, so its tag is (5 << 3) | 0 = 40.
        output.WriteRawTag(40);
        output.WriteBool(HasFailed);
      }
      if (TransactionDateTime.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(TransactionDateTime);
      }
      if (RawResponse.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(RawResponse);
      }
      // Unknown fields go out after all known fields, in the order they were kept.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Every tag here is below 128, so it fits in one varint byte, which is the leading 1 in each
      // sum. For example, Status "OK" adds 1 + ComputeStringSize("OK"), which is 1 + (1 length
      // byte + 2 UTF-8 bytes) = 4.
      int size = 0;
      if (Status.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Status);
      }
      if (ErrorCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorCode);
      }
      if (ErrorMsg.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMsg);
      }
      if (CepayErrorName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CepayErrorName);
      }
      if (HasFailed != false) {
        // One byte for tag 40 plus one byte for the varint value of true.
        size += 1 + 1;
      }
      if (TransactionDateTime.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TransactionDateTime);
      }
      if (RawResponse.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RawResponse);
      }
      // The count has to match what InternalWriteTo emits, including the unknown fields, because
      // callers rely on it to size the output.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GlobalPaymentVoidPaymentResponse other) {
      // Merging a null message is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-empty values overwrite. A merge can therefore never reset a field to "", and a
      // HasFailed that is already true can never be set back to false.
      if (other.Status.Length != 0) {
        Status = other.Status;
      }
      if (other.ErrorCode.Length != 0) {
        ErrorCode = other.ErrorCode;
      }
      if (other.ErrorMsg.Length != 0) {
        ErrorMsg = other.ErrorMsg;
      }
      if (other.CepayErrorName.Length != 0) {
        CepayErrorName = other.CepayErrorName;
      }
      if (other.HasFailed != false) {
        HasFailed = other.HasFailed;
      }
      if (other.TransactionDateTime.Length != 0) {
        TransactionDateTime = other.TransactionDateTime;
      }
      if (other.RawResponse.Length != 0) {
        RawResponse = other.RawResponse;
      }
      // The helper combines both unknown-field sets and copes with either being null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage routes into InternalMergeFrom, so existing values are kept unless the input
      // supplies replacements.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 when the input is used up, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below is stored instead of dropped. This includes a known field
            // number sent with an unexpected wire type, such as field 1 as a varint with tag 8.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // If a field appears more than once in the input, each read overwrites the previous one,
          // so the last occurrence wins.
          case 10: {
            Status = input.ReadString();
            break;
          }
          case 18: {
            ErrorCode = input.ReadString();
            break;
          }
          case 26: {
            ErrorMsg = input.ReadString();
            break;
          }
          case 34: {
            CepayErrorName = input.ReadString();
            break;
          }
          case 40: {
            // A zero varint reads as false and any non-zero varint as true.
            HasFailed = input.ReadBool();
            break;
          }
          case 50: {
            TransactionDateTime = input.ReadString();
            break;
          }
          case 58: {
            RawResponse = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
