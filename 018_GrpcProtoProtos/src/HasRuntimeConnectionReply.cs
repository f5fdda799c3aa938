/*
 * Defines a protobuf message that carries a single boolean, field number 1, along with the usual
 * serialization, parsing, merging, equality and cloning. Writing goes from WriteTo through
 * WriteRawMessage into InternalWriteTo, and reading goes from MergeFrom(CodedInputStream) through
 * ReadRawMessage into InternalMergeFrom. Fields the parser does not recognise are kept in
 * _unknownFields and written back out, so they survive a round trip. A false value is never
 * written, so a message left at its default serializes to zero bytes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
public sealed partial class HasRuntimeConnectionReply : pb::IMessage<HasRuntimeConnectionReply>
    , pb::IBufferMessage
{
  /// <summary>
  /// Each parse gets a fresh instance from the factory lambda, so parsed messages share no state.
  /// </summary>
  private static readonly pb::MessageParser<HasRuntimeConnectionReply> _parser = new pb::MessageParser<HasRuntimeConnectionReply>(() => new HasRuntimeConnectionReply());
  /// <summary>
  /// Stays null until an unknown field is read or merged, which is why every use checks for null
  /// first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<HasRuntimeConnectionReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 22 selects this message's entry in the descriptor's list of message types, so it
    // depends on the order of messages in that descriptor.
    get { return global::GrpcProto.Protos.HelpersReflection.Descriptor.MessageTypes[22]; }
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public HasRuntimeConnectionReply() {
    OnConstruction();
  }

  partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public HasRuntimeConnectionReply(HasRuntimeConnectionReply other) : this() {
    hasConnection_ = other.hasConnection_;
    // The unknown-field set is cloned rather than shared, so changing the copy leaves the original
    // untouched.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public HasRuntimeConnectionReply Clone() {
    return new HasRuntimeConnectionReply(this);
  }

  /// <summary>Field number for the "hasConnection" field.</summary>
  public const int HasConnectionFieldNumber = 1;
  private bool hasConnection_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool HasConnection {
    get { return hasConnection_; }
    set {
      hasConnection_ = value;
    }
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as HasRuntimeConnectionReply);
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(HasRuntimeConnectionReply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (HasConnection != other.HasConnection) return false;
    // If both sides hold no unknown fields, both are null and this comparison is true.
    return Equals(_unknownFields, other._unknownFields);
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Skipping false means a default message hashes to 1, while a true value gives 1 XOR
    // true.GetHashCode().
    if (HasConnection != false) hash ^= HasConnection.GetHashCode();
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
    if (HasConnection != false) {
      // Tag 8 is field number 1 shifted left three bits with wire type 0 (varint), as the protobuf
      // wire format defines.
      output.WriteRawTag(8);
      output.WriteBool(HasConnection);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (HasConnection != false) {
      // One byte for tag 8 and one byte for the bool varint, so a true value with no unknown
      // fields gives a size of 2.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(HasRuntimeConnectionReply other) {
    if (other == null) {
      return;
    }
    // Only true is copied, so a false in other never clears a true already held here, because a
    // default false cannot be told apart from an unset field.
    if (other.HasConnection != false) {
      HasConnection = other.HasConnection;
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
          // Any other tag lands here and is stored rather than dropped, including field 1 sent
          // with a different wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // If field 1 appears more than once, each read overwrites the last, so the final value
          // wins.
          HasConnection = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
