/*
 * A protobuf message that carries one boolean, hasInitialized, as field 1, with support for
 * copying, equality, hashing, binary sizing, writing and parsing. Parsing goes from Parser or
 * MergeFrom(CodedInputStream) into InternalMergeFrom, and writing goes from WriteTo into
 * InternalWriteTo. CalculateSize must count exactly the bytes that InternalWriteTo emits. Fields
 * that are not recognised while parsing are kept in _unknownFields and written back out, so they
 * survive a round trip. False is the default value, so it is never written and never merged over
 * an existing value.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
public sealed class InitRetrieveAllTagsNameReply : pb::IMessage<InitRetrieveAllTagsNameReply>
    , pb::IBufferMessage
{
  /// <summary>
  /// The shared parser creates each instance with the parameterless constructor and then merges the
  /// input into it.
  /// </summary>
  private static readonly pb::MessageParser<InitRetrieveAllTagsNameReply> _parser = new pb::MessageParser<InitRetrieveAllTagsNameReply>(() => new InitRetrieveAllTagsNameReply());
  /// <summary>
  /// Holds fields read from input whose tags this type does not know. It stays null until such a
  /// field is seen, which is why every use checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<InitRetrieveAllTagsNameReply> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is looked up by position 254 in the file's message list, so it depends on the
    // order of messages in the generated reflection data.
    get { return TagsReflection.Descriptor.MessageTypes[254]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public InitRetrieveAllTagsNameReply() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public InitRetrieveAllTagsNameReply(InitRetrieveAllTagsNameReply other) : this() {
    hasInitialized_ = other.hasInitialized_;
    // Unknown fields are cloned rather than shared, so changing the copy's unknown fields leaves
    // the source unchanged.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public InitRetrieveAllTagsNameReply Clone() {
    return new InitRetrieveAllTagsNameReply(this);
  }

  /// <summary>Field number for the "hasInitialized" field.</summary>
  public const int HasInitializedFieldNumber = 1;
  private bool hasInitialized_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool HasInitialized {
    get { return hasInitialized_; }
    set {
      hasInitialized_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as InitRetrieveAllTagsNameReply);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(InitRetrieveAllTagsNameReply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (HasInitialized != other.HasInitialized) return false;
    // Unknown fields take part in equality, so two messages with the same flag but different
    // unrecognised data compare as unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // A false flag adds nothing to the hash, so a default message with no unknown fields hashes to
    // 1.
    if (HasInitialized != false) hash ^= HasInitialized.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (HasInitialized != false) {
      // Tag 8 is field number 1 shifted left by three, combined with wire type 0 for varint: 1 <<
      // 3 | 0 = 8.
      output.WriteRawTag(8);
      output.WriteBool(HasInitialized);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (HasInitialized != false) {
      // One byte for tag 8 plus one byte for the bool varint, so a true flag adds 2 bytes. A
      // default message with no unknown fields has size 0.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(InitRetrieveAllTagsNameReply other) {
    if (other == null) {
      return;
    }
    // Because false is never copied, merging a message whose flag is false cannot clear a true
    // flag that is already set here.
    if (other.HasInitialized != false) {
      HasInitialized = other.HasInitialized;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag other than 8 is stored in the unknown fields instead of being dropped, so it
          // is written out again later.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          HasInitialized = input.ReadBool();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
