/*
 * Carries a request with a card number, a PIN, an amount and an order id as a Protocol Buffers
 * message, and converts it to and from the binary wire format. Parsing enters through Parser or
 * MergeFrom(CodedInputStream) and lands in InternalMergeFrom. Writing enters through WriteTo and
 * lands in InternalWriteTo, whose byte count CalculateSize must match exactly. Fields at their
 * default (empty string or 0.0) are left out of the wire data, the hash and merges, and tags the
 * switch does not recognise are kept in _unknownFields and written back out.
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
  ///*
  /// Used for Blackhawk SVC
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SaleSVCRequest : pb::IMessage<SaleSVCRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory builds a new empty request for each parse.
    /// </summary>
    private static readonly pb::MessageParser<SaleSVCRequest> _parser = new pb::MessageParser<SaleSVCRequest>(() => new SaleSVCRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<SaleSVCRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Entry 71 of the OPSReflection message list; it must line up with this type's position
      // there.
      get { return global::OPS.OPSReflection.Descriptor.MessageTypes[71]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public SaleSVCRequest() {
    }

    /// <summary>
    /// Copy constructor behind Clone: strings are immutable and shared, and unknown fields are
    /// cloned, so a field added to this type must be copied here too.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public SaleSVCRequest(SaleSVCRequest other) : this() {
      cardNumber_ = other.cardNumber_;
      pin_ = other.pin_;
      amount_ = other.amount_;
      orderId_ = other.orderId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public SaleSVCRequest Clone() {
      return new SaleSVCRequest(this);
    }

    /// <summary>Field number for the "card_number" field.</summary>
    public const int CardNumberFieldNumber = 1;
    private string cardNumber_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string CardNumber {
      get { return cardNumber_; }
      set {
        // Rejects null with ArgumentNullException; assign an empty string to clear the field.
        cardNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "pin" field.</summary>
    public const int PinFieldNumber = 2;
    private string pin_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Pin {
      get { return pin_; }
      set {
        pin_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "amount" field.</summary>
    public const int AmountFieldNumber = 3;
    /// <summary>
    /// Held as a double, so 0.0 means unset and is not sent, and a value such as 0.1 carries binary
    /// floating-point rounding.
    /// </summary>
    private double amount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public double Amount {
      get { return amount_; }
      set {
        amount_ = value;
      }
    }

    /// <summary>Field number for the "order_id" field.</summary>
    public const int OrderIdFieldNumber = 4;
    private string orderId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string OrderId {
      get { return orderId_; }
      set {
        orderId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as SaleSVCRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(SaleSVCRequest other) {
      // Null is never equal, and the same reference is equal without comparing any field.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (CardNumber != other.CardNumber) return false;
      if (Pin != other.Pin) return false;
      // Bit-pattern comparison: NaN equals NaN, while 0.0 and -0.0 differ.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Amount, other.Amount)) return false;
      if (OrderId != other.OrderId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // XOR of the non-default field hashes over a start of 1; the Amount term uses the bitwise
      // hash so it agrees with Equals.
      int hash = 1;
      if (CardNumber.Length != 0) hash ^= CardNumber.GetHashCode();
      if (Pin.Length != 0) hash ^= Pin.GetHashCode();
      if (Amount != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Amount);
      if (OrderId.Length != 0) hash ^= OrderId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // JSON text through JsonFormatter.ToDiagnosticString, which reads field names from
      // Descriptor.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 = 1 << 3 | 2 (length-delimited); tags 18 and 34 follow the same rule for fields 2
      // and 4.
      if (CardNumber.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(CardNumber);
      }
      if (Pin.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Pin);
      }
      if (Amount != 0D) {
        // Tag 25 = 3 << 3 | 1, the 64-bit wire type that WriteDouble needs.
        output.WriteRawTag(25);
        output.WriteDouble(Amount);
      }
      if (OrderId.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(OrderId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Each term is a one-byte tag plus the value; a 16-character ASCII string adds 1 + (1 + 16)
      // = 18.
      int size = 0;
      if (CardNumber.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CardNumber);
      }
      if (Pin.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Pin);
      }
      if (Amount != 0D) {
        // A double always takes 8 bytes on the wire.
        size += 1 + 8;
      }
      if (OrderId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OrderId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(SaleSVCRequest other) {
      // A null source is ignored.
      if (other == null) {
        return;
      }
      // Only non-empty or non-zero values overwrite, so an empty Pin in other leaves the current
      // Pin in place.
      if (other.CardNumber.Length != 0) {
        CardNumber = other.CardNumber;
      }
      if (other.Pin.Length != 0) {
        Pin = other.Pin;
      }
      if (other.Amount != 0D) {
        Amount = other.Amount;
      }
      if (other.OrderId.Length != 0) {
        OrderId = other.OrderId;
      }
      // Unknown fields from both messages are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      // Hands the stream to InternalMergeFrom; values read overwrite the current ones.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // The loop ends when ReadTag returns 0 at the end of the input; a repeated field number
      // keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unlisted tags, such as field 3 sent with another wire type, go to _unknownFields
            // instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            CardNumber = input.ReadString();
            break;
          }
          case 18: {
            Pin = input.ReadString();
            break;
          }
          case 25: {
            Amount = input.ReadDouble();
            break;
          }
          case 34: {
            OrderId = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
