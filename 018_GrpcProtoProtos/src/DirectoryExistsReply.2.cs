/*
 * Defines a protobuf message that carries one boolean saying whether a directory exists, and
 * supports parsing, serialization, cloning, merging and equality. WriteTo hands the message to the
 * output stream, which in turn calls InternalWriteTo. Parsing follows the same path through
 * MergeFrom(CodedInputStream) and InternalMergeFrom. Wire data the message does not define is kept
 * in _unknownFields, which is copied, merged, compared, hashed and written back along with Exists.
 * A message with Exists false and no unknown fields has a calculated size of zero.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
/// <summary>
/// The response message containing the directory existence status.
/// </summary>
public sealed partial class DirectoryExistsReply : pb::IMessage<DirectoryExistsReply>, pb::IBufferMessage
{
  /// <summary>
  /// The shared parser creates each instance through the parameterless constructor, so
  /// OnConstruction also runs for parsed messages.
  /// </summary>
  private static readonly pb::MessageParser<DirectoryExistsReply> _parser = new pb::MessageParser<DirectoryExistsReply>(() => new DirectoryExistsReply());
  /// <summary>
  /// Holds fields read from the wire that this message does not define. It stays null until one is
  /// read and is written back out on serialization.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<DirectoryExistsReply> Parser { get { return _parser; } }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message's descriptor by its position in the file-level descriptor's list of
    // message types.
    get { return global::GrpcProto.Protos.FilesReflection.Descriptor.MessageTypes[34]; }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DirectoryExistsReply() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DirectoryExistsReply(DirectoryExistsReply other) : this() {
    // Clones the unknown field set instead of sharing it, so the copy and the source do not share
    // that state.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    exists_ = other.exists_;
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DirectoryExistsReply Clone() {
    return new DirectoryExistsReply(this);
  }

  /// <summary>Field number for the "exists" field.</summary>
  public const int ExistsFieldNumber = 1;
  private bool exists_;
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Exists {
    get { return exists_; }
    set {
      exists_ = value;
    }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as DirectoryExistsReply);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(DirectoryExistsReply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Two messages with the same Exists value are still unequal if their unknown wire data
    // differs.
    if (Exists != other.Exists) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // The default false adds nothing to the hash, so a default message with no unknown fields
    // hashes to 1.
    if (Exists != false) hash ^= Exists.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (Exists != false) {
      // Tag 8 is field number 1 shifted left three bits combined with wire type 0 (varint): (1 <<
      // 3) | 0 = 8.
      output.WriteRawTag(8);
      output.WriteBool(Exists);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Exists != false) {
      // One byte holds tag 8 and one byte holds the bool varint, so a true value adds exactly 2
      // bytes.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(DirectoryExistsReply other) {
    if (other == null) {
      return;
    }
    // Only a non-default value is copied, so merging in a reply whose Exists is false never clears
    // a true Exists.
    if (other.Exists != false) {
      Exists = other.Exists;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag other than 8 is stored as unknown data rather than rejected. This includes
          // field 1 sent with a different wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          Exists = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
