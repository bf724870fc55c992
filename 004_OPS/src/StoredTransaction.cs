/*
 * Holds one stored transaction record as a protocol buffers message with six string fields and one
 * double amount, and converts it to and from the binary wire format. Parsing goes through Parser
 * or MergeFrom(CodedInputStream), which hand off to InternalMergeFrom, while WriteTo hands off to
 * InternalWriteTo, and CalculateSize must predict exactly the bytes InternalWriteTo emits. Empty
 * strings and a zero amount count as unset: they are not written, not copied by a merge and not
 * hashed. Tags this type does not recognise are kept in _unknownFields so they survive a read
 * followed by a write.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OPS {

#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed partial class StoredTransaction : pb::IMessage<StoredTransaction>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser; each parse starts from a fresh instance made by the parameterless constructor.
  /// </summary>
  private static readonly pb::MessageParser<StoredTransaction> _parser = new pb::MessageParser<StoredTransaction>(() => new StoredTransaction());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in, which is why every use checks for
  /// null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<StoredTransaction> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index into the message types of the OPS descriptor file; it must match this message's
      // position there.
      get { return global::OPS.OPSReflection.Descriptor.MessageTypes[16]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public StoredTransaction() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public StoredTransaction(StoredTransaction other) : this() {
    createdDate_ = other.createdDate_;
    response_ = other.response_;
    state_ = other.state_;
    totalAmount_ = other.totalAmount_;
    tpRequestId_ = other.tpRequestId_;
    transactionId_ = other.transactionId_;
    transactionType_ = other.transactionType_;
    // Strings are immutable, so copying the references is enough; only the unknown-field set needs
    // its own copy, so changes to it never reach the source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public StoredTransaction Clone() {
    return new StoredTransaction(this);
  }

  /// <summary>Field number for the "createdDate" field.</summary>
  public const int CreatedDateFieldNumber = 1;
  private string createdDate_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string CreatedDate {
    get { return createdDate_; }
    set {
      // Setting null throws, so the field is never null and the Length checks elsewhere cannot
      // fail on null.
      createdDate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "response" field.</summary>
  public const int ResponseFieldNumber = 2;
  private string response_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string Response {
    get { return response_; }
    set {
      response_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "state" field.</summary>
  public const int StateFieldNumber = 3;
  private string state_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string State {
    get { return state_; }
    set {
      state_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "totalAmount" field.</summary>
  public const int TotalAmountFieldNumber = 4;
  /// <summary>
  /// Defaults to 0, which also counts as unset.
  /// </summary>
  private double totalAmount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public double TotalAmount {
    get { return totalAmount_; }
    set {
      totalAmount_ = value;
    }
  }

  /// <summary>Field number for the "tpRequestId" field.</summary>
  public const int TpRequestIdFieldNumber = 5;
  private string tpRequestId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string TpRequestId {
    get { return tpRequestId_; }
    set {
      tpRequestId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "transactionId" field.</summary>
  public const int TransactionIdFieldNumber = 6;
  private string transactionId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string TransactionId {
    get { return transactionId_; }
    set {
      transactionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "transactionType" field.</summary>
  public const int TransactionTypeFieldNumber = 7;
  private string transactionType_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string TransactionType {
    get { return transactionType_; }
    set {
      transactionType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    // Any non-StoredTransaction becomes null here and compares unequal.
    return Equals(other as StoredTransaction);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(StoredTransaction other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (CreatedDate != other.CreatedDate) return false;
    if (Response != other.Response) return false;
    if (State != other.State) return false;
    // Compares the raw bits of the doubles, so two NaN amounts with the same bits are equal while
    // 0.0 and -0.0 are not.
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(TotalAmount, other.TotalAmount)) return false;
    if (TpRequestId != other.TpRequestId) return false;
    if (TransactionId != other.TransactionId) return false;
    if (TransactionType != other.TransactionType) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // Starts at 1 and skips default-valued fields, so a message with every field at its default
    // hashes to 1 unless unknown fields are present.
    int hash = 1;
    if (CreatedDate.Length != 0) hash ^= CreatedDate.GetHashCode();
    if (Response.Length != 0) hash ^= Response.GetHashCode();
    if (State.Length != 0) hash ^= State.GetHashCode();
    if (TotalAmount != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(TotalAmount);
    if (TpRequestId.Length != 0) hash ^= TpRequestId.GetHashCode();
    if (TransactionId.Length != 0) hash ^= TransactionId.GetHashCode();
    if (TransactionType.Length != 0) hash ^= TransactionType.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    // Produces JSON text for logging or debugging, not the binary form.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Delegates to InternalWriteTo through the buffer-based writer.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (CreatedDate.Length != 0) {
      // Each tag is the field number shifted left three bits plus the wire type: 10 is field 1
      // with wire type 2, which covers length-delimited strings.
      output.WriteRawTag(10);
      output.WriteString(CreatedDate);
    }
    if (Response.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Response);
    }
    if (State.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(State);
    }
    if (TotalAmount != 0D) {
      // Tag 33 is field 4 with wire type 1, the fixed 64-bit encoding, so the double always takes
      // 8 bytes.
      output.WriteRawTag(33);
      output.WriteDouble(TotalAmount);
    }
    if (TpRequestId.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(TpRequestId);
    }
    if (TransactionId.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(TransactionId);
    }
    if (TransactionType.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(TransactionType);
    }
    // Unknown fields go out after the known ones, so a round trip keeps them even though their
    // original order among known fields is lost.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (CreatedDate.Length != 0) {
      // One tag byte, since field numbers below 16 fit in a single tag byte, plus the length
      // prefix and UTF-8 bytes: a 5-character ASCII string counts 1 + (1 + 5) = 7.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CreatedDate);
    }
    if (Response.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Response);
    }
    if (State.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(State);
    }
    if (TotalAmount != 0D) {
      // Tag byte plus the fixed 8-byte double, with no length prefix.
      size += 1 + 8;
    }
    if (TpRequestId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TpRequestId);
    }
    if (TransactionId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TransactionId);
    }
    if (TransactionType.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TransactionType);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(StoredTransaction other) {
    // A null source leaves this message unchanged instead of throwing.
    if (other == null) {
      return;
    }
    // Only non-empty values overwrite, so a merge can never reset a field back to empty or zero.
    if (other.CreatedDate.Length != 0) {
      CreatedDate = other.CreatedDate;
    }
    if (other.Response.Length != 0) {
      Response = other.Response;
    }
    if (other.State.Length != 0) {
      State = other.State;
    }
    if (other.TotalAmount != 0D) {
      TotalAmount = other.TotalAmount;
    }
    if (other.TpRequestId.Length != 0) {
      TpRequestId = other.TpRequestId;
    }
    if (other.TransactionId.Length != 0) {
      TransactionId = other.TransactionId;
    }
    if (other.TransactionType.Length != 0) {
      TransactionType = other.TransactionType;
    }
    // Combines both unknown-field sets rather than replacing this one.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop; a field seen twice keeps its
    // last value.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognised tags are stored rather than dropped, so data from other field numbers
          // passes through.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          CreatedDate = input.ReadString();
          break;
        }
        case 18: {
          Response = input.ReadString();
          break;
        }
        case 26: {
          State = input.ReadString();
          break;
        }
        case 33: {
          // Reads the 8 bytes that tag 33 announces and stores them as the amount.
          TotalAmount = input.ReadDouble();
          break;
        }
        case 42: {
          TpRequestId = input.ReadString();
          break;
        }
        case 50: {
          TransactionId = input.ReadString();
          break;
        }
        case 58: {
          TransactionType = input.ReadString();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
