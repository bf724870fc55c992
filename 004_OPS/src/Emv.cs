/*
 * Holds fourteen string fields about a card payment, such as identifiers, cryptogram, receipt text
 * and other chip values, and converts them to and from the protobuf binary wire format. Setters
 * reject null, so each field is either empty or a real string, and the empty string stands for
 * unset. InternalWriteTo and CalculateSize skip empty fields, MergeFrom does not copy them, and
 * GetHashCode ignores them. Reading goes through MergeFrom(CodedInputStream) into
 * InternalMergeFrom, which switches on the wire tag. Writing goes through WriteTo into
 * InternalWriteTo, which emits the fields in field-number order and then any unknown fields kept
 * from parsing, and CalculateSize has to count exactly the bytes that InternalWriteTo writes.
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
public sealed partial class Emv : pb::IMessage<Emv>
    , pb::IBufferMessage
{
  /// <summary>
  /// One parser is shared by all callers, and its factory makes an empty Emv that parsing then
  /// fills, as in Emv.Parser.ParseFrom(bytes).
  /// </summary>
  private static readonly pb::MessageParser<Emv> _parser = new pb::MessageParser<Emv>(() => new Emv());
  /// <summary>
  /// Tags read by InternalMergeFrom that match no known field are stored here, and the set stays
  /// null until the first such tag. They are written back after the known fields, so they survive a
  /// read-then-write round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  /// <summary>
  /// Each constant is the field's protobuf number. The wire tag used below is (number &lt;&lt; 3) |
  /// 2 for a length-delimited string, so field 1 becomes tag 10 and field 14 becomes tag 114.
  /// </summary>
  public const int ApplicationIdentifierFieldNumber = 1;
  /// <summary>
  /// Every backing field starts as the empty string, the proto3 default, so getters never return
  /// null and an untouched field is not serialized.
  /// </summary>
  private string applicationIdentifier_ = "";
  public const int ApplicationLabelFieldNumber = 2;
  private string applicationLabel_ = "";
  public const int ApplicationPreferredNameFieldNumber = 3;
  private string applicationPreferredName_ = "";
  public const int ApplicationTransactionCounterFieldNumber = 4;
  private string applicationTransactionCounter_ = "";
  public const int CryptogramFieldNumber = 5;
  private string cryptogram_ = "";
  public const int IssuerCodeTableIndexFieldNumber = 6;
  private string issuerCodeTableIndex_ = "";
  public const int PinBypassedFieldNumber = 7;
  private string pinBypassed_ = "";
  public const int ReceiptTextFieldNumber = 8;
  private string receiptText_ = "";
  public const int CardInputMethodFieldNumber = 9;
  private string cardInputMethod_ = "";
  public const int TvrFieldNumber = 10;
  private string tvr_ = "";
  public const int TsiFieldNumber = 11;
  private string tsi_ = "";
  public const int CvmFieldNumber = 12;
  private string cvm_ = "";
  public const int IadFieldNumber = 13;
  private string iad_ = "";
  public const int ArcFieldNumber = 14;
  private string arc_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<Emv> Parser { get { return _parser; } }

  /// <summary>Container for reflection information for reflection
  /// on protocol buffer messages.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message's descriptor at position 13 in the file descriptor's message list.
    // That index has to name this type, or reflection and JSON formatting would describe a
    // different message.
    get { return global::OPS.OPSReflection.Descriptor.MessageTypes[13]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>Parameterless constructor</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Emv() {
  }

  /// <summary>Clone constructor</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Emv(Emv other) : this() {
    // Strings in .NET are immutable, so copying the references gives the clone values that later
    // sets on either message cannot change.
    applicationIdentifier_ = other.applicationIdentifier_;
    applicationLabel_ = other.applicationLabel_;
    applicationPreferredName_ = other.applicationPreferredName_;
    applicationTransactionCounter_ = other.applicationTransactionCounter_;
    cryptogram_ = other.cryptogram_;
    issuerCodeTableIndex_ = other.issuerCodeTableIndex_;
    pinBypassed_ = other.pinBypassed_;
    receiptText_ = other.receiptText_;
    cardInputMethod_ = other.cardInputMethod_;
    tvr_ = other.tvr_;
    tsi_ = other.tsi_;
    cvm_ = other.cvm_;
    iad_ = other.iad_;
    arc_ = other.arc_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  /// <summary>Clones the message.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Emv Clone() {
    // Clone goes through the copy constructor, so a new field has to be added there as well to be
    // carried over.
    return new Emv(this);
  }


  /// <summary>
  /// The application identifier of the card.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ApplicationIdentifier {
    get { return applicationIdentifier_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, and the other setters below follow the
      // same rule. To clear a field, assign the empty string.
      applicationIdentifier_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }


  /// <summary>
  /// The application label of the card (e.g. "BANKCARD" or "VISA"
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ApplicationLabel {
    get { return applicationLabel_; }
    set {
      applicationLabel_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }


  /// <summary>
  /// The preferred name of the application in the chip file.
  /// This may be as an alternative to applicationLabel
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ApplicationPreferredName {
    get { return applicationPreferredName_; }
    set {
      applicationPreferredName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }


  /// <summary>
  /// Field 9F36.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ApplicationTransactionCounter {
    get { return applicationTransactionCounter_; }
    set {
      applicationTransactionCounter_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }


  /// <summary>
  /// Field 9F26.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Cryptogram {
    get { return cryptogram_; }
    set {
      cryptogram_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }


  /// <summary>
  /// Field 9F11.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string IssuerCodeTableIndex {
    get { return issuerCodeTableIndex_; }
    set {
      issuerCodeTableIndex_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }


  /// <summary>
  /// Is the PIN bypassed by user?
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PinBypassed {
    get { return pinBypassed_; }
    set {
      pinBypassed_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }


  /// <summary>
  /// Field 9200006C
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ReceiptText {
    get { return receiptText_; }
    set {
      receiptText_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }


  /// <summary>
  /// To provide a description of the input method used for obtaining the PAN from the card.
  /// Can be one of the values from CardInputMethod enum
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CardInputMethod {
    get { return cardInputMethod_; }
    set {
      cardInputMethod_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }


  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Tvr {
    get { return tvr_; }
    set {
      tvr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }


  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Tsi {
    get { return tsi_; }
    set {
      tsi_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }


  /// <summary>
  /// Field 8E
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Cvm {
    get { return cvm_; }
    set {
      cvm_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }


  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Iad {
    get { return iad_; }
    set {
      iad_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }


  /// <summary>
  /// Field 8A
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Arc {
    get { return arc_; }
    set {
      arc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Overridden Equals</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The as cast yields null for any other type, so comparing against a non-Emv object returns
    // false.
    return Equals(other as Emv);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(Emv other) {
    // Null is never equal, and the same instance is equal without comparing any fields.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared by string value in field-number order, and the first difference returns
    // false.
    if (ApplicationIdentifier != other.ApplicationIdentifier) {
      return false;
    }
    if (ApplicationLabel != other.ApplicationLabel) {
      return false;
    }
    if (ApplicationPreferredName != other.ApplicationPreferredName) {
      return false;
    }
    if (ApplicationTransactionCounter != other.ApplicationTransactionCounter) {
      return false;
    }
    if (Cryptogram != other.Cryptogram) {
      return false;
    }
    if (IssuerCodeTableIndex != other.IssuerCodeTableIndex) {
      return false;
    }
    if (PinBypassed != other.PinBypassed) {
      return false;
    }
    if (ReceiptText != other.ReceiptText) {
      return false;
    }
    if (CardInputMethod != other.CardInputMethod) {
      return false;
    }
    if (Tvr != other.Tvr) {
      return false;
    }
    if (Tsi != other.Tsi) {
      return false;
    }
    if (Cvm != other.Cvm) {
      return false;
    }
    if (Iad != other.Iad) {
      return false;
    }
    if (Arc != other.Arc) {
      return false;
    }
    // Unknown fields count as well, so two messages with the same known values but different
    // unknown tags are not equal. object.Equals treats two null sets as equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  /// <summary>GetHashCode</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-empty field. Skipping empty strings gives unset
    // and empty fields the same result, just as Equals treats them alike.
    int hash = 1;
    if (ApplicationIdentifier.Length != 0) hash ^= ApplicationIdentifier.GetHashCode();
    if (ApplicationLabel.Length != 0) hash ^= ApplicationLabel.GetHashCode();
    if (ApplicationPreferredName.Length != 0) hash ^= ApplicationPreferredName.GetHashCode();
    if (ApplicationTransactionCounter.Length != 0) hash ^= ApplicationTransactionCounter.GetHashCode();
    if (Cryptogram.Length != 0) hash ^= Cryptogram.GetHashCode();
    if (IssuerCodeTableIndex.Length != 0) hash ^= IssuerCodeTableIndex.GetHashCode();
    if (PinBypassed.Length != 0) hash ^= PinBypassed.GetHashCode();
    if (ReceiptText.Length != 0) hash ^= ReceiptText.GetHashCode();
    if (CardInputMethod.Length != 0) hash ^= CardInputMethod.GetHashCode();
    if (Tvr.Length != 0) hash ^= Tvr.GetHashCode();
    if (Tsi.Length != 0) hash ^= Tsi.GetHashCode();
    if (Cvm.Length != 0) hash ^= Cvm.GetHashCode();
    if (Iad.Length != 0) hash ^= Iad.GetHashCode();
    if (Arc.Length != 0) hash ^= Arc.GetHashCode();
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
    // WriteRawMessage reaches InternalWriteTo below through the IBufferMessage interface.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // A field is written only when it is non-empty, as its one-byte tag followed by a
    // length-prefixed UTF-8 string. An Emv with every field empty and no unknown fields writes
    // zero bytes.
    if (ApplicationIdentifier.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(ApplicationIdentifier);
    }
    if (ApplicationLabel.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(ApplicationLabel);
    }
    if (ApplicationPreferredName.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(ApplicationPreferredName);
    }
    if (ApplicationTransactionCounter.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(ApplicationTransactionCounter);
    }
    if (Cryptogram.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(Cryptogram);
    }
    if (IssuerCodeTableIndex.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(IssuerCodeTableIndex);
    }
    if (PinBypassed.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(PinBypassed);
    }
    if (ReceiptText.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(ReceiptText);
    }
    if (CardInputMethod.Length != 0) {
      output.WriteRawTag(74);
      output.WriteString(CardInputMethod);
    }
    if (Tvr.Length != 0) {
      output.WriteRawTag(82);
      output.WriteString(Tvr);
    }
    if (Tsi.Length != 0) {
      output.WriteRawTag(90);
      output.WriteString(Tsi);
    }
    if (Cvm.Length != 0) {
      output.WriteRawTag(98);
      output.WriteString(Cvm);
    }
    if (Iad.Length != 0) {
      output.WriteRawTag(106);
      output.WriteString(Iad);
    }
    if (Arc.Length != 0) {
      output.WriteRawTag(114);
      output.WriteString(Arc);
    }
    // Unknown fields kept from parsing are written after all known fields.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }


  /// <summary>Calculates the size of this message</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // The protobuf runtime uses this count to size buffers and length prefixes, so it has to match
    // InternalWriteTo byte for byte. A field added there needs the same check here.
    int size = 0;
    if (ApplicationIdentifier.Length != 0) {
      // The 1 is the tag byte, and one byte is enough because every tag here is at most 114 and
      // fits in a single varint byte. ComputeStringSize adds the length prefix and the UTF-8
      // bytes, so an ApplicationLabel of "VISA" costs 1 + 1 + 4 = 6 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ApplicationIdentifier);
    }
    if (ApplicationLabel.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ApplicationLabel);
    }
    if (ApplicationPreferredName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ApplicationPreferredName);
    }
    if (ApplicationTransactionCounter.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ApplicationTransactionCounter);
    }
    if (Cryptogram.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Cryptogram);
    }
    if (IssuerCodeTableIndex.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(IssuerCodeTableIndex);
    }
    if (PinBypassed.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PinBypassed);
    }
    if (ReceiptText.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ReceiptText);
    }
    if (CardInputMethod.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CardInputMethod);
    }
    if (Tvr.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Tvr);
    }
    if (Tsi.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Tsi);
    }
    if (Cvm.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Cvm);
    }
    if (Iad.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Iad);
    }
    if (Arc.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Arc);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>Merges another message into this instance</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(Emv other) {
    // Merging null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-empty values overwrite, so an empty field in other never clears a value already set
    // here. Merging {Cvm="A"} into {Cvm="B", Tvr="C"} gives Cvm="A" and Tvr="C".
    if (other.ApplicationIdentifier.Length != 0) {
      ApplicationIdentifier = other.ApplicationIdentifier;
    }
    if (other.ApplicationLabel.Length != 0) {
      ApplicationLabel = other.ApplicationLabel;
    }
    if (other.ApplicationPreferredName.Length != 0) {
      ApplicationPreferredName = other.ApplicationPreferredName;
    }
    if (other.ApplicationTransactionCounter.Length != 0) {
      ApplicationTransactionCounter = other.ApplicationTransactionCounter;
    }
    if (other.Cryptogram.Length != 0) {
      Cryptogram = other.Cryptogram;
    }
    if (other.IssuerCodeTableIndex.Length != 0) {
      IssuerCodeTableIndex = other.IssuerCodeTableIndex;
    }
    if (other.PinBypassed.Length != 0) {
      PinBypassed = other.PinBypassed;
    }
    if (other.ReceiptText.Length != 0) {
      ReceiptText = other.ReceiptText;
    }
    if (other.CardInputMethod.Length != 0) {
      CardInputMethod = other.CardInputMethod;
    }
    if (other.Tvr.Length != 0) {
      Tvr = other.Tvr;
    }
    if (other.Tsi.Length != 0) {
      Tsi = other.Tsi;
    }
    if (other.Cvm.Length != 0) {
      Cvm = other.Cvm;
    }
    if (other.Iad.Length != 0) {
      Iad = other.Iad;
    }
    if (other.Arc.Length != 0) {
      Arc = other.Arc;
    }
    // Unknown fields from other are combined with this message's own set rather than replacing it.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>Reads a message from the given coded input stream.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage drives InternalMergeFrom below, so existing values are overwritten only by
    // fields present in the input.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch (tag) {
        // Any tag not listed is kept as an unknown field rather than dropped. This includes a
        // known field number sent with another wire type, because that gives a different tag
        // value.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10:
          // If a tag repeats in the input, each read overwrites the previous one, so the last
          // occurrence wins.
          ApplicationIdentifier = input.ReadString();
          break;
        case 18:
          ApplicationLabel = input.ReadString();
          break;
        case 26:
          ApplicationPreferredName = input.ReadString();
          break;
        case 34:
          ApplicationTransactionCounter = input.ReadString();
          break;
        case 42:
          Cryptogram = input.ReadString();
          break;
        case 50:
          IssuerCodeTableIndex = input.ReadString();
          break;
        case 58:
          PinBypassed = input.ReadString();
          break;
        case 66:
          ReceiptText = input.ReadString();
          break;
        case 74:
          CardInputMethod = input.ReadString();
          break;
        case 82:
          Tvr = input.ReadString();
          break;
        case 90:
          Tsi = input.ReadString();
          break;
        case 98:
          Cvm = input.ReadString();
          break;
        case 106:
          Iad = input.ReadString();
          break;
        case 114:
          Arc = input.ReadString();
          break;
      }
    }
  }
}
#endregion
}
