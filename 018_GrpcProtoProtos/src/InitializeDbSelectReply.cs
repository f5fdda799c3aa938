using System.CodeDom.Compiler;
using System.Diagnostics;

namespace GrpcProto.Protos {
  [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class InitializeDbSelectReply : global::Google.Protobuf.IMessage<InitializeDbSelectReply>, global::Google.Protobuf.IBufferMessage {
    private static readonly global::Google.Protobuf.MessageParser<InitializeDbSelectReply> _parser = new global::Google.Protobuf.MessageParser<InitializeDbSelectReply>(() => new InitializeDbSelectReply());
    private global::Google.Protobuf.UnknownFieldSet _unknownFields;
    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static global::Google.Protobuf.MessageParser<InitializeDbSelectReply> Parser { get { return _parser; } }
    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      get { return global::GrpcProto.Protos.DbconnectionReflection.Descriptor.MessageTypes[20]; }
    }

    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }

    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InitializeDbSelectReply() {
    }
    
    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InitializeDbSelectReply(InitializeDbSelectReply other) : this() {
      id_ = other.id_;
      _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InitializeDbSelectReply Clone() {
      return new InitializeDbSelectReply(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private long id_;
    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as InitializeDbSelectReply);
    }

    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(InitializeDbSelectReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0L) hash ^= Id.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output) {
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Id != 0L) {
        size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeInt64Size(Id);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(InitializeDbSelectReply other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0L) {
        Id = other.Id;
      }
      _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if(tag == 8) {
        Id = input.ReadInt64();
      } else {
        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
      }
      }
    }
  }
}
