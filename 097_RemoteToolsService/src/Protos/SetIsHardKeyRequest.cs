using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace RemoteToolsService.Protos
{
  [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public sealed class SetIsHardKeyRequest : pb::IMessage<SetIsHardKeyRequest>, pb::IBufferMessage {
    private static readonly pb::MessageParser<SetIsHardKeyRequest> _parser = new pb::MessageParser<SetIsHardKeyRequest>(() => new SetIsHardKeyRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SetIsHardKeyRequest> Parser {
      get { return _parser; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return LicenseReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetIsHardKeyRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetIsHardKeyRequest(SetIsHardKeyRequest other) : this() {
    newValue_ = other.newValue_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetIsHardKeyRequest Clone() {
    return new SetIsHardKeyRequest(this);
    }

    /// <summary>Field number for the "new_value" field.</summary>
    public const int NewValueFieldNumber = 1;
    private bool newValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool NewValue {
      get { return newValue_; }
      set {
        newValue_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SetIsHardKeyRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SetIsHardKeyRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (NewValue != other.NewValue) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (NewValue != false) hash ^= NewValue.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (NewValue != false) {
        output.WriteRawTag(8);
        output.WriteBool(NewValue);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (NewValue != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SetIsHardKeyRequest other) {
      if (other == null) {
        return;
      }
      if (other.NewValue != false) {
        NewValue = other.NewValue;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            NewValue = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}
