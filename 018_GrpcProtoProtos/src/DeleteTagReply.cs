#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

public sealed class DeleteTagReply : pb::IMessage<DeleteTagReply>, pb::IBufferMessage {
  private static readonly pb::MessageParser<DeleteTagReply> _parser = new pb::MessageParser<DeleteTagReply>(() => new DeleteTagReply());
  private pb::UnknownFieldSet? _unknownFields;

  /// <summary>Field number for the "has_deleted" field.</summary>
  public const int HasDeletedFieldNumber = 1;
  private bool _HasDeleted;

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<DeleteTagReply> Parser => _parser;

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor => TagsReflection.Descriptor.MessageTypes[276];
  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public DeleteTagReply() {
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public DeleteTagReply(DeleteTagReply other) : this() {
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    _HasDeleted = other._HasDeleted;
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public DeleteTagReply Clone() {
    return new DeleteTagReply(this);
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool HasDeleted {
    get { return _HasDeleted; }
    set {
      _HasDeleted = value;
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object? other) {
    return Equals(other as DeleteTagReply);
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(DeleteTagReply? other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (HasDeleted != other.HasDeleted) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (HasDeleted != false) hash ^= HasDeleted.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (HasDeleted != false) {
      output.WriteRawTag(8);
      output.WriteBool(HasDeleted);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (HasDeleted != false) {
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(DeleteTagReply? other) {
    if (other == null) {
      return;
    }
    if (other.HasDeleted != false) {
      HasDeleted = other.HasDeleted;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          HasDeleted = input.ReadBool();
          break;
        }
      }
    }
  }

}

}

#endregion Designer generated code
