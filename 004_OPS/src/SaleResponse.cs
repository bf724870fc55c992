/*
 * Carries one string field, ResponseString, as a protobuf message and converts it to and from the
 * binary wire format. The setter rejects null, and the empty string counts as unset, so an empty
 * ResponseString is neither written, merged nor hashed. Parsing enters through
 * MergeFrom(CodedInputStream) and InternalMergeFrom, and writing goes through WriteTo and
 * InternalWriteTo, with CalculateSize counting the same bytes. Tags other than 10 are kept as
 * unknown fields and written back after ResponseString.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OPS {
#region Messages
public sealed partial class SaleResponse : pb::IMessage<SaleResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// A shared parser whose factory makes an empty SaleResponse for parsing to fill.
  /// </summary>
  private static readonly pb::MessageParser<SaleResponse> _parser = new pb::MessageParser<SaleResponse>(() => new SaleResponse());
  private pb::UnknownFieldSet _unknownFields;
  public const int ResponseStringFieldNumber = 1;
  private string responseString_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<SaleResponse> Parser { get { return _parser; } }


  /// <summary>Container for reflection information for reflection
  /// on protocol buffer messages.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Position 12 in the file descriptor's message list has to name this type, so that reflection
    // and JSON output describe the right message.
    get { return global::OPS.OPSReflection.Descriptor.MessageTypes[12]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>Parameterless constructor</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SaleResponse() {
  }

  /// <summary>Clone constructor</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SaleResponse(SaleResponse other) : this() {
    responseString_ = other.responseString_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  /// <summary>Clones the message.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SaleResponse Clone() {
    // Clone goes through the copy constructor, so any new field has to be copied there too.
    return new SaleResponse(this);
  }


  /// <summary>
  /// Can be one of two things
  /// Ok - Transaction approved.
  /// Error: [detail] - Transaction cancelled or invalid.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ResponseString {
    get { return responseString_; }
    set {
      // Null throws ArgumentNullException, so assign the empty string to clear the value.
      responseString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Overridden Equals</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The as cast yields null for other types, which makes the result false.
    return Equals(other as SaleResponse);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(SaleResponse other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The strings are compared by value, and after that the unknown fields decide, with two null
    // sets counting as equal.
    if (ResponseString != other.ResponseString) {
      return false;
    }
    return Equals(_unknownFields, other._unknownFields);
  }

  /// <summary>GetHashCode</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // An empty ResponseString leaves the hash at 1, the same as an unset message.
    if (ResponseString.Length != 0) hash ^= ResponseString.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  /// <summary>As string</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>Writes the data to the given coded output stream.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (ResponseString.Length != 0) {
      // Tag 10 is field 1 with wire type 2, that is (1 << 3) | 2, and nothing is written when the
      // string is empty.
      output.WriteRawTag(10);
      output.WriteString(ResponseString);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }


  /// <summary>Calculates the size of this message</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (ResponseString.Length != 0) {
      // The size is 1 tag byte plus the length prefix plus the UTF-8 bytes, so "Ok" gives 1 + 1 +
      // 2 = 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ResponseString);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>Merges another message into this instance</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(SaleResponse other) {
    if (other == null) {
      return;
    }
    // An empty ResponseString in other leaves this message's value unchanged.
    if (other.ResponseString.Length != 0) {
      ResponseString = other.ResponseString;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>Reads a message from the given coded input stream.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Loops until ReadTag returns 0 at the end of the input. A repeated tag 10 overwrites the
    // earlier value, so the last one wins.
    while ((tag = input.ReadTag()) != 0) {
      if (tag == 10) {
        ResponseString = input.ReadString();
      }
      else {
        // Any other tag is kept as an unknown field so that it survives a later write.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
      }
    }
  }
}
#endregion
}
