/*
 * Holds a protobuf message with one boolean field, has_initialized (field number 1), and converts
 * it to and from the binary wire format. Writing goes through WriteTo, which hands off to
 * InternalWriteTo, and parsing goes through MergeFrom(CodedInputStream), which hands off to
 * InternalMergeFrom. Any field this type does not define is kept in _unknownFields and written
 * back out, so it survives a parse-and-write round trip. Equality, hashing, size and merging all
 * take both the flag and those unknown fields into account.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class InitializeFilterReply : pb::IMessage<InitializeFilterReply>, pb::IDeepCloneable<InitializeFilterReply>, pb::IBufferMessage {
    /// <summary>
    /// The factory returns a fresh empty instance, which the parser then fills by merging input
    /// into it.
    /// </summary>
    private static readonly pb::MessageParser<InitializeFilterReply> _parser = new pb::MessageParser<InitializeFilterReply>(() => new InitializeFilterReply());
    /// <summary>
    /// Stays null until an unknown field is read or merged in, and every method checks for null
    /// before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<InitializeFilterReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by its position in the message list of TagsReflection.Descriptor,
      // so it depends on that list's order.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[243]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeFilterReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeFilterReply(InitializeFilterReply other) : this() {
      hasInitialized_ = other.hasInitialized_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeFilterReply Clone() {
      return new InitializeFilterReply(this);
    }

    /// <summary>Field number for the "has_initialized" field.</summary>
    public const int HasInitializedFieldNumber = 1;
    /// <summary>
    /// Defaults to false, which proto3 treats the same as absent.
    /// </summary>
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
      return Equals(other as InitializeFilterReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(InitializeFilterReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HasInitialized != other.HasInitialized) return false;
      // Two messages with equal flags are still unequal if they carry different unknown fields.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // A false flag adds nothing to the hash. With no unknown fields, false gives 1, and true
      // gives 1 ^ 1 = 0, because true hashes to 1 in .NET.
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
        // Tag 8 is (field 1 << 3) | wire type 0 (varint). The field is written only when true, so
        // a false message with no unknown fields encodes to zero bytes.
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
        // One byte for tag 8 plus one byte for the encoded bool. For example, true with no unknown
        // fields gives 2, and false gives 0.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(InitializeFilterReply other) {
      if (other == null) {
        return;
      }
      // Only a true value is copied, so merging a false source can never reset this message from
      // true back to false.
      if (other.HasInitialized != false) {
        HasInitialized = other.HasInitialized;
      }
      // Unknown fields from both messages are combined rather than replaced.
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
            // Unrecognised tags are stored instead of rejected. This includes field 1 arriving
            // with a wire type other than varint, since its tag would differ from 8.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If field 1 appears more than once, each read overwrites the last, so the final
            // occurrence wins.
            HasInitialized = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
