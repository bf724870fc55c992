using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace OPS
{
  public sealed class PaymentCommonConfig : IMessage<PaymentCommonConfig>, IMessage, IEquatable<PaymentCommonConfig>, IDeepCloneable<PaymentCommonConfig>, IBufferMessage
  {
    private UnknownFieldSet _unknownFields;
    private static readonly MessageParser<PaymentCommonConfig> _parser = new MessageParser<PaymentCommonConfig>((Func<PaymentCommonConfig>) (() => new PaymentCommonConfig()));
    public const int PortFieldNumber = 1;
    private int port_;
    public const int GatewayFieldNumber = 2;
    private string gateway_ = "";
    public const int MonitorUtilityFieldNumber = 3;
    private string monitorUtility_ = "";
    public const int TimeoutFieldNumber = 4;
    private int timeout_;
    public const int CertificateSubjectNameFieldNumber = 5;
    private string certificateSubjectName_ = "";

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<PaymentCommonConfig> Parser => PaymentCommonConfig._parser;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor
    {
      get
      {
        return OPSReflection.Descriptor.MessageTypes[85];
      }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor
    {
      get
      {
        return PaymentCommonConfig.Descriptor;
      }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public PaymentCommonConfig()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public PaymentCommonConfig(PaymentCommonConfig other)
      : this()
    {
      this.port_ = other.port_;
      this.gateway_ = other.gateway_;
      this.monitorUtility_ = other.monitorUtility_;
      this.timeout_ = other.timeout_;
      this.certificateSubjectName_ = other.certificateSubjectName_;
      this._unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public PaymentCommonConfig Clone()
    {
      return new PaymentCommonConfig(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int Port
    {
      get
      {
        return this.port_;
      }
      set
      {
        this.port_ = value;
      }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Gateway
    {
      get
      {
        return this.gateway_;
      }
      set
      {
        this.gateway_ = ProtoPreconditions.CheckNotNull<string>(value, nameof (value));
      }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string MonitorUtility
    {
      get
      {
        return this.monitorUtility_;
      }
      set
      {
        this.monitorUtility_ = ProtoPreconditions.CheckNotNull<string>(value, nameof (value));
      }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int Timeout
    {
      get
      {
        return this.timeout_;
      }
      set
      {
        this.timeout_ = value;
      }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string CertificateSubjectName
    {
      get
      {
        return this.certificateSubjectName_;
      }
      set
      {
        this.certificateSubjectName_ = ProtoPreconditions.CheckNotNull<string>(value, nameof (value));
      }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
      return this.Equals(other as PaymentCommonConfig);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(PaymentCommonConfig other)
    {
      if (other == null)
        return false;
      if (other == this)
        return true;
      if (this.Port != other.Port)
        return false;
      if (this.Gateway != other.Gateway)
        return false;
      if (this.MonitorUtility != other.MonitorUtility)
        return false;
      if (this.Timeout != other.Timeout)
        return false;
      if (this.CertificateSubjectName != other.CertificateSubjectName)
        return false;
      return object.Equals((object) this._unknownFields, (object) other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
      int num = 1;
      if (this.Port != 0)
        num ^= this.Port.GetHashCode();
      if (this.Gateway.Length != 0)
        num ^= this.Gateway.GetHashCode();
      if (this.MonitorUtility.Length != 0)
        num ^= this.MonitorUtility.GetHashCode();
      if (this.Timeout != 0)
        num ^= this.Timeout.GetHashCode();
      if (this.CertificateSubjectName.Length != 0)
        num ^= this.CertificateSubjectName.GetHashCode();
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
      if (this.Port != 0)
      {
        output.WriteRawTag((byte) 8);
        output.WriteInt32(this.Port);
      }
      if (this.Gateway.Length != 0)
      {
        output.WriteRawTag((byte) 18);
        output.WriteString(this.Gateway);
      }
      if (this.MonitorUtility.Length != 0)
      {
        output.WriteRawTag((byte) 26);
        output.WriteString(this.MonitorUtility);
      }
      if (this.Timeout != 0)
      {
        output.WriteRawTag((byte) 32);
        output.WriteInt32(this.Timeout);
      }
      if (this.CertificateSubjectName.Length != 0)
      {
        output.WriteRawTag((byte) 42);
        output.WriteString(this.CertificateSubjectName);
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
      if (this.Port != 0)
        num += 1 + CodedOutputStream.ComputeInt32Size(this.Port);
      if (this.Gateway.Length != 0)
        num += 1 + CodedOutputStream.ComputeStringSize(this.Gateway);
      if (this.MonitorUtility.Length != 0)
        num += 1 + CodedOutputStream.ComputeStringSize(this.MonitorUtility);
      if (this.Timeout != 0)
        num += 1 + CodedOutputStream.ComputeInt32Size(this.Timeout);
      if (this.CertificateSubjectName.Length != 0)
        num += 1 + CodedOutputStream.ComputeStringSize(this.CertificateSubjectName);
      if (this._unknownFields != null)
        num += this._unknownFields.CalculateSize();
      return num;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(PaymentCommonConfig other)
    {
      if (other == null)
        return;
      if (other.Port != 0)
        this.Port = other.Port;
      if (other.Gateway.Length != 0)
        this.Gateway = other.Gateway;
      if (other.MonitorUtility.Length != 0)
        this.MonitorUtility = other.MonitorUtility;
      if (other.Timeout != 0)
        this.Timeout = other.Timeout;
      if (other.CertificateSubjectName.Length != 0)
        this.CertificateSubjectName = other.CertificateSubjectName;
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
        switch (tag)
        {
          case 8:
            this.Port = input.ReadInt32();
            continue;
          case 18:
            this.Gateway = input.ReadString();
            continue;
          case 26:
            this.MonitorUtility = input.ReadString();
            continue;
          case 32:
            this.Timeout = input.ReadInt32();
            continue;
          case 42:
            this.CertificateSubjectName = input.ReadString();
            continue;
          default:
            this._unknownFields = UnknownFieldSet.MergeFieldFrom(this._unknownFields, ref input);
            continue;
        }
      }
    }
  }
}
