/*
 * Protobuf message that carries a single boolean result, "added", as field 1, and keeps any
 * unrecognized wire fields so they survive a round trip. Parsing runs through Parser or
 * MergeFrom(CodedInputStream), which hand off to InternalMergeFrom. Writing runs through WriteTo,
 * which hands off to InternalWriteTo, and CalculateSize must count the same bytes that method
 * emits. A false value is never written, so an absent field and an explicit false read back the
 * same.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using sc = global::System.CodeDom.Compiler;
using sldg = global::System.Diagnostics;
namespace GrpcProto.Protos {

  [sc::GeneratedCode("protoc", null)]
  public sealed partial class AddTagsToGroupReply : pb::IMessage<AddTagsToGroupReply>
      , pb::IMessage
      , global::System.IEquatable<AddTagsToGroupReply>
      , pb::IDeepCloneable<AddTagsToGroupReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory uses the parameterless constructor, so OnConstruction runs for every parsed
    /// instance too.
    /// </summary>
    private static readonly pb::MessageParser<AddTagsToGroupReply> _parser = new pb::MessageParser<AddTagsToGroupReply>(() => new AddTagsToGroupReply());
    /// <summary>
    /// Stays null until an unrecognized field is read; it is written back out, hashed and compared
    /// in Equals.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    public static pb::MessageParser<AddTagsToGroupReply> Parser { get { return _parser; } }

    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Picks the descriptor by its position in the reflection file's message list, so the index
      // must match that list's order.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[291]; }
    }

    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    public AddTagsToGroupReply() {
      OnConstruction();
    }

    partial void OnConstruction();

    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    public AddTagsToGroupReply(AddTagsToGroupReply other) : this() {
      added_ = other.added_;
      // The unknown field set is cloned rather than shared, so later merges into the copy leave
      // the original unchanged.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    public AddTagsToGroupReply Clone() {
      return new AddTagsToGroupReply(this);
    }

    /// <summary>Field number for the "added" field.</summary>
    public const int AddedFieldNumber = 1;
    private bool added_;
    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    public bool Added {
      get { return added_; }
      set {
        added_ = value;
      }
    }

    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as AddTagsToGroupReply);
    }

    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    public bool Equals(AddTagsToGroupReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Added != other.Added) return false;
      // Unknown fields count toward equality, so two replies with the same Added differ if only
      // one carries an extra unrecognized field.
      return Equals(_unknownFields, other._unknownFields);
    }

    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // Skipping the default keeps the hash at 1 for an empty reply, which agrees with Equals
      // treating such replies as equal.
      if (Added != false) hash ^= Added.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Added != false) {
        // Tag 8 is field number 1 shifted left three bits, OR wire type 0 (varint): (1 << 3) | 0 =
        // 8.
        output.WriteRawTag(8);
        output.WriteBool(Added);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (Added != false) {
        // One byte for tag 8 plus one byte for the varint-encoded true, so a reply with Added set
        // takes 2 bytes before unknown fields.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    public void MergeFrom(AddTagsToGroupReply other) {
      if (other == null) {
        return;
      }
      // Only true is copied, so merging a reply whose Added is false never resets a true value
      // here.
      if (other.Added != false) {
        Added = other.Added;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [sc::GeneratedCode("protoc", null)]
    [sldg::DebuggerNonUserCode]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any other tag is kept, including field 1 sent with a different wire type, since that
            // yields a tag other than 8.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If field 1 appears more than once, the last value read wins.
            Added = input.ReadBool();
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
