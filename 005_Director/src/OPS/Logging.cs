using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace OPS
{
  public sealed class Logging : IMessage<Logging>, IMessage, IEquatable<Logging>, IDeepCloneable<Logging>, IBufferMessage
  {
    private UnknownFieldSet _unknownFields;
    private static readonly MessageParser<Logging> _parser = new MessageParser<Logging>((Func<Logging>) (() => new Logging()));
    public const int LocationFieldNumber = 1;
    private string location_ = "";
    public const int OpsLogFileDaysFieldNumber = 2;
    private int opsLogFileDays_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<Logging> Parser => Logging._parser;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor
    {
      get
      {
        return OPSReflection.Descriptor.MessageTypes[84];
      }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor
    {
      get
      {
        return Logging.Descriptor;
      }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Logging()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Logging(Logging other)
      : this()
    {
      this.location_ = other.location_;
      this.opsLogFileDays_ = other.opsLogFileDays_;
      this._unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Logging Clone()
    {
      return new Logging(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Location
    {
      get
      {
        return this.location_;
      }
      set
      {
        this.location_ = ProtoPreconditions.CheckNotNull<string>(value, nameof (value));
      }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int OpsLogFileDays
    {
      get
      {
        return this.opsLogFileDays_;
      }
      set
      {
        this.opsLogFileDays_ = value;
      }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
      return this.Equals(other as Logging);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(Logging other)
    {
      if (other == null)
        return false;
      if (other == this)
        return true;
      if (this.Location != other.Location)
        return false;
      if (this.OpsLogFileDays != other.OpsLogFileDays)
        return false;
      return object.Equals((object) this._unknownFields, (object) other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
      int num = 1;
      if (this.Location.Length != 0)
        num ^= this.Location.GetHashCode();
      if (this.OpsLogFileDays != 0)
        num ^= this.OpsLogFileDays.GetHashCode();
      if (this._unknownFields != null)
        num ^= ((object) this._unknownFields).GetHashCode();
      return num;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override string ToString()
    {
      return JsonFormatter.ToDiagnosticString((IMessage) this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
      output.WriteRawMessage((IMessage) this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
      if (this.Location.Length != 0)
      {
        output.WriteRawTag((byte) 10);
        output.WriteString(this.Location);
      }
      if (this.OpsLogFileDays != 0)
      {
        output.WriteRawTag((byte) 16);
        output.WriteInt32(this.OpsLogFileDays);
      }
      if (this._unknownFields == null)
        return;
      this._unknownFields.WriteTo(ref output);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
      int num = 0;
      if (this.Location.Length != 0)
        num += 1 + CodedOutputStream.ComputeStringSize(this.Location);
      if (this.OpsLogFileDays != 0)
        num += 1 + CodedOutputStream.ComputeInt32Size(this.OpsLogFileDays);
      if (this._unknownFields != null)
        num += this._unknownFields.CalculateSize();
      return num;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(Logging other)
    {
      if (other == null)
        return;
      if (other.Location.Length != 0)
        this.Location = other.Location;
      if (other.OpsLogFileDays != 0)
        this.OpsLogFileDays = other.OpsLogFileDays;
      this._unknownFields = UnknownFieldSet.MergeFrom(this._unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
      input.ReadRawMessage((IMessage) this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0U)
      {
        if ((int) tag != 10)
        {
          if ((int) tag != 16)
            this._unknownFields = UnknownFieldSet.MergeFieldFrom(this._unknownFields, ref input);
          else
            this.OpsLogFileDays = input.ReadInt32();
        }
        else
          this.Location = input.ReadString();
      }
    }
  }
}
