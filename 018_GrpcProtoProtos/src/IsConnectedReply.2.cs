/*
 * Holds one boolean reply flag as a protobuf message, with copying, equality, hashing, diagnostic
 * JSON text and binary reading and writing. Writing goes from WriteTo through the buffer writer
 * into InternalWriteTo, and reading goes from MergeFrom(CodedInputStream) into InternalMergeFrom.
 * Both handle field 1 and keep any unrecognized fields in _unknownFields, so that data survives a
 * read-then-write round trip. A false flag is the default and is never written, and CalculateSize
 * must follow that same rule to match InternalWriteTo byte for byte.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class IsConnectedReply : pb::IMessage<IsConnectedReply>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser whose factory builds an empty message for each parse, which InternalMergeFrom
  /// then fills from the input.
  /// </summary>
  private static readonly pb::MessageParser<IsConnectedReply> _parser = new pb::MessageParser<IsConnectedReply>(() => new IsConnectedReply());
  /// <summary>
  /// Holds fields read from the wire whose tags this type does not handle; it stays null until one
  /// is met and is written back out on serialization.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<IsConnectedReply> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message's descriptor by its position in the reflection file's message list, so
    // the index must match that list's order.
    get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[151]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public IsConnectedReply() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public IsConnectedReply(IsConnectedReply other) : this() {
    isConnected_ = other.isConnected_;
    // Clones the unknown-field set rather than sharing it, so later merges into the copy leave the
    // source unchanged.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public IsConnectedReply Clone() {
    return new IsConnectedReply(this);
  }

  /// <summary>Field number for the "isConnected" field.</summary>
  public const int IsConnectedFieldNumber = 1;
  private bool isConnected_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool IsConnected {
    get { return isConnected_; }
    set {
      isConnected_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as IsConnectedReply);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(IsConnectedReply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (IsConnected != other.IsConnected) return false;
    // Two messages with the same flag still differ if their preserved unknown fields differ.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // A false flag adds nothing, so a default message with no unknown fields hashes to 1.
    if (IsConnected != false) hash ^= IsConnected.GetHashCode();
    if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Hands off to the buffer-based writer, which ends up in InternalWriteTo.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (IsConnected != false) {
      // Tag 8 is field number 1 shifted left three bits combined with wire type 0 (varint): (1 <<
      // 3) | 0 = 8.
      output.WriteRawTag(8);
      output.WriteBool(IsConnected);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (IsConnected != false) {
      // One byte for tag 8 plus one byte for the bool's varint value of 1, giving 2; this must
      // stay in step with InternalWriteTo.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(IsConnectedReply other) {
    if (other == null) {
      return;
    }
    // Only a true value overwrites, so merging a message whose flag is false leaves this one's
    // flag as it was, and merging can never reset true to false.
    if (other.IsConnected != false) {
      IsConnected = other.IsConnected;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch (tag) {
        default:
          // Any tag other than 8 is stored as an unknown field instead of being dropped, including
          // field 1 sent with a different wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // If field 1 appears more than once, each read overwrites the last, so the final value
        // wins.
        case 8: {
          IsConnected = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
