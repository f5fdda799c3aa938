using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using grpc = global::Grpc.Core;
using System.CodeDom.Compiler;
using System.Diagnostics;
using pb = global::Google.Protobuf;

namespace GrpcProto.Protos {
  public sealed class GetWhatsAppSettingsRequest: IMessage<GetWhatsAppSettingsRequest>, IDeepCloneable<GetWhatsAppSettingsRequest>, IBufferMessage {
    private static readonly MessageParser<GetWhatsAppSettingsRequest> _parser = new MessageParser<GetWhatsAppSettingsRequest>(() => new GetWhatsAppSettingsRequest());
    private UnknownFieldSet _unknownFields;

    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    public static MessageParser<GetWhatsAppSettingsRequest> Parser {
      get {
        return _parser;
      }
    }

    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor {
      get {
        return HelpersReflection.Descriptor.MessageTypes[18];
      }
    }

    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    MessageDescriptor pb::IMessage.Descriptor {
      get {
        return Descriptor;
      }
    }

    // Constructors.
    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    public GetWhatsAppSettingsRequest() {
      _unknownFields = null;
      alias_ = "";
    }

    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    public GetWhatsAppSettingsRequest(GetWhatsAppSettingsRequest other): this() {
      _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
      alias_ = other.alias_;
    }

    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    public GetWhatsAppSettingsRequest Clone() {
      return new GetWhatsAppSettingsRequest(this);
    }

    // Properties.
    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    public string Alias {
      get {
        return alias_;
      }
      set {
        alias_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    // Field numbers.
    public const int AliasFieldNumber = 1;
    private string alias_;

    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetWhatsAppSettingsRequest);
    }

    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    public bool Equals(GetWhatsAppSettingsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Alias != other.Alias) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (Alias.Length != 0) hash ^= Alias.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    public override string ToString() {
      return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Alias.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Alias);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Alias.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Alias);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(GetWhatsAppSettingsRequest other) {
      if (other == null) {
        return;
      }
      if (other.Alias.Length != 0) {
        Alias = other.Alias;
      }
      _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode()]
    [GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Alias = input.ReadString();
            break;
          }
        }
      }
    }

  }

}
