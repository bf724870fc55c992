/*
 * Holds one stored transaction record of six string fields and one double, and converts it to and
 * from the protobuf binary wire format. Reading enters through MergeFrom(CodedInputStream), which
 * hands off to InternalMergeFrom to dispatch on each tag. Writing enters through WriteTo, which
 * hands off to InternalWriteTo, and CalculateSize must count exactly the bytes that method emits.
 * A field at its default (empty string or 0) is skipped when writing, sizing, hashing and merging,
 * so a default value and an absent field look the same. Unrecognized fields are kept in
 * _unknownFields and written back out, so a parse-then-write round trip preserves them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace OPS {

  #region Messages
  public sealed class StoredTransaction : pb::IMessage<StoredTransaction>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser whose factory creates a fresh empty instance for each parse.
    /// </summary>
    private static readonly pb::MessageParser<StoredTransaction> _parser = new pb::MessageParser<StoredTransaction>(() => new StoredTransaction());
    private pb::UnknownFieldSet _unknownFields;

    public static pb::MessageParser<StoredTransaction> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by position in the reflection class's message list, so index 16
      // has to stay in step with the order of messages in the schema.
      get { return global::OPS.OPSReflection.Descriptor.MessageTypes[16]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public StoredTransaction() {
    }

    /// <summary>
    /// A plain field copy is enough for the strings and the double because they are immutable
    /// values, while the unknown-field set is cloned so that the two messages do not share one
    /// mutable set.
    /// </summary>
    public StoredTransaction(StoredTransaction other) : this() {
      createdDate_ = other.createdDate_;
      response_ = other.response_;
      state_ = other.state_;
      totalAmount_ = other.totalAmount_;
      tpRequestId_ = other.tpRequestId_;
      transactionId_ = other.transactionId_;
      transactionType_ = other.transactionType_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public StoredTransaction Clone() {
      return new StoredTransaction(this);
    }

    /// <summary>Field number for the "created_date" field.</summary>
    public const int CreatedDateFieldNumber = 1;
    private string createdDate_ = "";
    public string CreatedDate {
      get { return createdDate_; }
      set {
        // CheckNotNull throws on null, so every string field is never null and the Length checks
        // elsewhere need no null test.
        createdDate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "response" field.</summary>
    public const int ResponseFieldNumber = 2;
    private string response_ = "";
    public string Response {
      get { return response_; }
      set {
        response_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "state" field.</summary>
    public const int StateFieldNumber = 3;
    private string state_ = "";
    public string State {
      get { return state_; }
      set {
        state_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "total_amount" field.</summary>
    public const int TotalAmountFieldNumber = 4;
    private double totalAmount_;
    public double TotalAmount {
      get { return totalAmount_; }
      set {
        totalAmount_ = value;
      }
    }

    /// <summary>Field number for the "tp_request_id" field.</summary>
    public const int TpRequestIdFieldNumber = 5;
    private string tpRequestId_ = "";
    public string TpRequestId {
      get { return tpRequestId_; }
      set {
        tpRequestId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "transaction_id" field.</summary>
    public const int TransactionIdFieldNumber = 6;
    private string transactionId_ = "";
    public string TransactionId {
      get { return transactionId_; }
      set {
        transactionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "transaction_type" field.</summary>
    public const int TransactionTypeFieldNumber = 7;
    private string transactionType_ = "";
    public string TransactionType {
      get { return transactionType_; }
      set {
        transactionType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as StoredTransaction);
    }

    /// <summary>
    /// Two messages are equal only when every field and the unknown-field set match; a null
    /// argument gives false rather than throwing.
    /// </summary>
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
      // Compares the raw bits of the doubles, so two NaNs with the same bits are equal, while 0.0
      // and -0.0 are not.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(TotalAmount, other.TotalAmount)) return false;
      if (TpRequestId != other.TpRequestId) return false;
      if (TransactionId != other.TransactionId) return false;
      if (TransactionType != other.TransactionType) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in only the non-default fields, so a message with all defaults and no
      // unknown fields hashes to 1.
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

    public override string ToString() {
      // Renders the message as JSON for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes into InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (CreatedDate.Length != 0) {
        // Tag 10 is field 1 shifted left by three and combined with wire type 2
        // (length-delimited): (1 << 3) | 2 = 10.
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
        // Tag 33 is (4 << 3) | 1, meaning field 4 with wire type 1, a fixed 8-byte value.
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
      if (_unknownFields != null) {
        // Unknown fields are written after all known ones, in the order they were read.
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (CreatedDate.Length != 0) {
        // Each tag takes one byte because field numbers 1 to 15 encode in a single varint byte;
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CreatedDate);
      }
      if (Response.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Response);
      }
      if (State.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(State);
      }
      if (TotalAmount != 0D) {
        // One tag byte plus 8 bytes for the fixed64 double.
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

    /// <summary>
    /// Copies only the other message's non-default fields, so an empty string or 0 in the other
    /// message never clears a value here; a null argument changes nothing.
    /// </summary>
    public void MergeFrom(StoredTransaction other) {
      if (other == null) {
        return;
      }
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
      // Adds the other message's unknown fields to this message's own rather than replacing them.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not listed is kept as an unknown field, including a known field number sent
            // with an unexpected wire type; for example, field 4 arriving as tag 37, which is (4
            // << 3) | 5, a 4-byte value, ends up here instead of in TotalAmount.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field occurs more than once in the input, the last occurrence wins because each
            // read overwrites the one before.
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
