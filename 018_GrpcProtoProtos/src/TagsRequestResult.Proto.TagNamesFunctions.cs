using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace GrpcProto.Protos {
  public sealed class InitRetrieveTagsNameTypeByManagerRequest : IMessage<InitRetrieveTagsNameTypeByManagerRequest>, IMessage, IEquatable<InitRetrieveTagsNameTypeByManagerRequest>, IDeepCloneable<InitRetrieveTagsNameTypeByManagerRequest>, IBufferMessage {
    private static readonly MessageParser<InitRetrieveTagsNameTypeByManagerRequest> _parser = new MessageParser<InitRetrieveTagsNameTypeByManagerRequest>(() => new InitRetrieveTagsNameTypeByManagerRequest());

    private UnknownFieldSet _unknownFields;

    public const int ManagerNameFieldNumber = 1;
    private string managerName_;

    public const int FlatTagsFieldNumber = 2;
    private bool flatTags_;

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    public static MessageParser<InitRetrieveTagsNameTypeByManagerRequest> Parser { get { return _parser; } }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    public static MessageDescriptor Descriptor {
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[111]; }
    }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    MessageDescriptor IMessage.Descriptor {
      get { return Descriptor; }
    }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    public InitRetrieveTagsNameTypeByManagerRequest() {
      managerName_ = "";
    }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    public InitRetrieveTagsNameTypeByManagerRequest(InitRetrieveTagsNameTypeByManagerRequest other) : this() {
      managerName_ = other.managerName_;
      flatTags_ = other.flatTags_;
      _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    public InitRetrieveTagsNameTypeByManagerRequest Clone() {
      return new InitRetrieveTagsNameTypeByManagerRequest(this);
    }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    public string ManagerName {
      get { return managerName_; }
      set { managerName_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    public bool FlatTags {
      get { return flatTags_; }
      set { flatTags_ = value; }
    }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as InitRetrieveTagsNameTypeByManagerRequest);
    }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    public bool Equals(InitRetrieveTagsNameTypeByManagerRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ManagerName != other.ManagerName) return false;
      if (FlatTags != other.FlatTags) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      if (ManagerName.Length != 0) hash ^= ManagerName.GetHashCode();
      if (FlatTags) hash ^= FlatTags.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    public override string ToString() {
      return JsonFormatter.ToDiagnosticString(this);
    }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    public void WriteTo(CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    void IBufferMessage.InternalWriteTo(ref WriteContext output) {
      if (ManagerName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ManagerName);
      }
      if (FlatTags != false) {
        output.WriteRawTag(16);
        output.WriteBool(FlatTags);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (ManagerName.Length != 0) {
        size += 1 + CodedOutputStream.ComputeStringSize(ManagerName);
      }
      if (FlatTags != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    public void MergeFrom(InitRetrieveTagsNameTypeByManagerRequest other) {
      if (other == null) {
        return;
      }
      if (other.ManagerName.Length != 0) {
        ManagerName = other.ManagerName;
      }
      if (other.FlatTags != false) {
        FlatTags = other.FlatTags;
      }
      _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    public void MergeFrom(CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
          _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
          case 10: {
            ManagerName = input.ReadString();
            break;
          }
          case 16: {
            FlatTags = input.ReadBool();
            break;
          }
        }
      }
    }
  }
}
