/*
 * A protobuf message type with one boolean, "removed", as field 1, plus any wire data it does not
 * recognise. It supports copying, equality and hashing, and binary serialization in both
 * directions. WriteTo hands off to the library, which calls back into InternalWriteTo.
 * MergeFrom(CodedInputStream) reaches InternalMergeFrom the same way. Unknown fields collected
 * while parsing are kept and written back out, so they survive a parse-then-write round trip.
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
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class RemoveTagsFromGroupReply : pb::IMessage<RemoveTagsFromGroupReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A single parser is shared by all callers, and its factory makes a fresh, empty instance for
    /// each parse.
    /// </summary>
    private static readonly pb::MessageParser<RemoveTagsFromGroupReply> _parser = new pb::MessageParser<RemoveTagsFromGroupReply>(() => new RemoveTagsFromGroupReply());
    /// <summary>
    /// Stays null until a field with an unrecognised tag is read, so a plain reply carries no extra
    /// set.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RemoveTagsFromGroupReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RemoveTagsFromGroupReply(RemoveTagsFromGroupReply other) : this() {
      removed_ = other.removed_;
      // The unknown-field set is cloned rather than shared, so later merges into the copy leave
      // the source untouched.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RemoveTagsFromGroupReply Clone() {
      return new RemoveTagsFromGroupReply(this);
    }

    /// <summary>Field number for the "removed" field.</summary>
    public const int RemovedFieldNumber = 1;
    private bool removed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Removed {
      get { return removed_; }
      set {
        removed_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // A null argument or an object of another type becomes null after the cast, so the typed
      // overload returns false.
      return Equals(other as RemoveTagsFromGroupReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(RemoveTagsFromGroupReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Removed != other.Removed) return false;
      // Unknown fields count toward equality. Two replies with the same Removed value but
      // different extra wire data are therefore not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The hash starts at 1, and only a true value changes it. A default message with no unknown
      // fields hashes to 1.
      if (Removed != false) hash ^= Removed.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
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
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // False is the proto3 default and is not written. A reply with Removed false and no unknown
      // fields serializes to zero bytes.
      if (Removed != false) {
        // Tag 8 is (field number 1 << 3) | wire type 0 (varint), and it must match the case 8
        // branch in InternalMergeFrom.
        output.WriteRawTag(8);
        output.WriteBool(Removed);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Removed != false) {
        // One byte for tag 8 plus one byte for the bool varint. This gives 2 bytes, matching what
        // InternalWriteTo writes.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(RemoveTagsFromGroupReply other) {
      if (other == null) {
        return;
      }
      // Only a true value is copied over, so merging a reply whose Removed is false never clears a
      // true value here.
      if (other.Removed != false) {
        Removed = other.Removed;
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
        switch(tag) {
          default:
            // Any tag other than 8 lands here and is stored rather than dropped. That includes
            // field 1 sent with a different wire type, such as tag 9 or 10.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If field 1 appears more than once, the last value read wins.
            Removed = input.ReadBool();
            break;
          }
        }
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<RemoveTagsFromGroupReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position in the message list of TagsReflection's file
      // descriptor.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[292]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
  }

  #endregion
}

#endregion Designer generated code
