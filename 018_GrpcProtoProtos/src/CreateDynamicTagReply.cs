/*
 * Holds a reply message with a single boolean flag, encoded in the protobuf wire format as field
 * 1. Reading goes from Parser or MergeFrom(CodedInputStream) into InternalMergeFrom, and writing
 * goes from WriteTo into InternalWriteTo. CalculateSize must report exactly the bytes that
 * InternalWriteTo emits. Fields with tags this type does not recognize are kept in _unknownFields,
 * written back out, and counted in Equals and GetHashCode. A false flag is never written, so false
 * and absent read back the same way.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>
  /// ================================================== //
  /// Create Dynamic Tag Reply                            //
  /// ================================================== //
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class CreateDynamicTagReply : pb::IMessage<CreateDynamicTagReply>
#pragma warning disable CS0618 // Type or member is obsolete
      , pb::IBufferMessage
#pragma warning restore CS0618 // Type or member is obsolete
  {
    /// <summary>
    /// One parser is shared by all callers, and its factory lambda gives each parse a fresh, empty
    /// instance to fill.
    /// </summary>
    private static readonly pb::MessageParser<CreateDynamicTagReply> _parser = new pb::MessageParser<CreateDynamicTagReply>(() => new CreateDynamicTagReply());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in, which is why every use of it is
    /// null-checked first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<CreateDynamicTagReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is found by its position in the message list of the TagsReflection file
      // descriptor, so this index has to match where the message sits in that list.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[277]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CreateDynamicTagReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CreateDynamicTagReply(CreateDynamicTagReply other) : this() {
      hasCreated_ = other.hasCreated_;
      // The unknown-field set is cloned rather than shared, so later changes to the copy do not
      // reach the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CreateDynamicTagReply Clone() {
      return new CreateDynamicTagReply(this);
    }

    /// <summary>Field number for the "HasCreated" field.</summary>
    public const int HasCreatedFieldNumber = 1;
    private bool hasCreated_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool HasCreated {
      get { return hasCreated_; }
      set {
        hasCreated_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as CreateDynamicTagReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(CreateDynamicTagReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HasCreated != other.HasCreated) return false;
      // The static object.Equals treats two null sets as equal, so two instances that never saw
      // unknown fields compare equal on the flag alone.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The hash starts at 1, and a false flag leaves it unchanged. For a true flag with no
      // unknown fields it becomes 1 ^ 1 = 0, because true.GetHashCode() is 1.
      if (HasCreated != false) hash ^= HasCreated.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage sends the encoding through the IBufferMessage.InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (HasCreated != false) {
        // Tag 8 is field number 1 shifted left by three bits, combined with wire type 0 (varint):
        // (1 << 3) | 0 = 8.
        output.WriteRawTag(8);
        output.WriteBool(HasCreated);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (HasCreated != false) {
        // A true flag takes one byte for the tag and one byte for the varint value 1. A false flag
        // adds nothing, matching the write path.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(CreateDynamicTagReply other) {
      if (other == null) {
        return;
      }
      // Only a true source value is copied over, so merging in a message whose flag is false can
      // never clear a true flag here.
      if (other.HasCreated != false) {
        HasCreated = other.HasCreated;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage fills this instance through InternalMergeFrom below, adding to the values
      // it already holds rather than replacing them.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 when the input is used up, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any other tag, including field 1 sent with a different wire type, is kept as an
            // unknown field instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // When field 1 appears more than once, each read overwrites the previous one, so the
            // last value wins.
            HasCreated = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
