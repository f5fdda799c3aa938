/*
 * Defines a protocol buffers message that carries one boolean, `has_initialized`, as field 1, plus
 * any fields it does not recognise. Data arrives through `Parser` or
 * `MergeFrom(CodedInputStream)`, which route to `InternalMergeFrom`. Data leaves through
 * `WriteTo`, which routes to `InternalWriteTo`, and `CalculateSize` predicts the byte count
 * written. `Clone`, `Equals` and `GetHashCode` all work over the same two pieces of state: the
 * boolean and the unknown field set.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using sys = System;
using scg = System.Collections.Generic;
namespace GrpcProto.Protos {

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
  public sealed class InitGetUDTsReply : pb::IMessage<InitGetUDTsReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared by every caller; its factory builds a fresh empty message for each parse.
    /// </summary>
    private static readonly pb::MessageParser<InitGetUDTsReply> _parser = new pb::MessageParser<InitGetUDTsReply>(() => new InitGetUDTsReply());
    /// <summary>
    /// Holds fields with unrecognised tags so they are written back out unchanged; it stays null
    /// until such a field is read or merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    public static pb::MessageParser<InitGetUDTsReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position in the message list of the `Tags` file descriptor, so it depends on
      // the message order in that descriptor.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[269]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    public InitGetUDTsReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    public InitGetUDTsReply(InitGetUDTsReply other) : this() {
      // Gives the copy its own unknown field set, so later merges into either message leave the
      // other alone.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      hasInitialized_ = other.hasInitialized_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    public InitGetUDTsReply Clone() {
      return new InitGetUDTsReply(this);
    }

    /// <summary>Field number for the "has_initialized" field.</summary>
    public const int HasInitializedFieldNumber = 1;
    /// <summary>
    /// Defaults to false, and false is never serialized, so a message set to false and an empty
    /// message produce identical bytes.
    /// </summary>
    private bool hasInitialized_;
    /// <summary>
    ///&lt; Initilization state
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    public bool HasInitialized {
      get { return hasInitialized_; }
      set {
        hasInitialized_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    public override bool Equals(object other) {
      return Equals(other as InitGetUDTsReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    public bool Equals(InitGetUDTsReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality needs both the boolean and the retained unknown fields to match.
      if (HasInitialized != other.HasInitialized) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    public override int GetHashCode() {
      int hash = 1;
      // A false value adds nothing, so a default message with no unknown fields hashes to 1.
      if (HasInitialized) hash ^= HasInitialized.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the library, which calls `InternalWriteTo` below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (HasInitialized) {
        // The tag is the field number shifted left by three, OR'd with wire type 0 (varint): (1 <<
        // 3) | 0 = 8.
        output.WriteRawTag(8);
        output.WriteBool(HasInitialized);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    public int CalculateSize() {
      int size = 0;
      if (HasInitialized) {
        // One byte for tag 8 plus one byte for the varint-encoded bool, giving 2 bytes; nothing is
        // counted when the value is false, matching `InternalWriteTo`.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    public void MergeFrom(InitGetUDTsReply other) {
      if (other == null) {
        return;
      }
      // Only a true value is copied, so merging in a false message never resets a true one here.
      if (other.HasInitialized) {
        HasInitialized = other.HasInitialized;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    public void MergeFrom(pb::CodedInputStream input) {
      // Hands off to the library, which calls `InternalMergeFrom` below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.32.0")]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // `ReadTag` returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        if (tag == 8) {
          // If field 1 appears more than once, the last value read wins.
          HasInitialized = input.ReadBool();
          continue;
        }
        // Any other tag, including field 1 sent with a different wire type, is kept in the unknown
        // field set rather than dropped.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
      }
    }
  }

}

#endregion Designer generated code
