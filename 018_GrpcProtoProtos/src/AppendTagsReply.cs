/*
 * Holds one boolean result and any fields the reader did not recognise, and moves both between
 * memory and the protocol-buffer wire format. Writing goes through WriteTo to InternalWriteTo, and
 * reading goes through MergeFrom(CodedInputStream) to InternalMergeFrom, so both paths must agree
 * on tag 8 for field 1. The boolean is written only when true, so false and absent look the same
 * on the wire. CalculateSize, GetHashCode and MergeFrom keep that same rule of skipping the
 * default. The unknown-field set is used by copying, merging, equality, hashing and output alike.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed class AppendTagsReply : pb::IMessage<AppendTagsReply>, pb::IBufferMessage {
    /// <summary>
    /// _parser builds empty instances for Parser to fill. _unknownFields stays null until an
    /// unrecognised tag is read or merged in, and every member below checks for null before using
    /// it.
    /// </summary>
    private static readonly pb::MessageParser<AppendTagsReply> _parser = new pb::MessageParser<AppendTagsReply>(() => new AppendTagsReply()); private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<AppendTagsReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Finds this message's schema by its position in the reflection descriptor's type list, so
      // the index must match where this message sits in that list.
      get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[30]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AppendTagsReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AppendTagsReply(AppendTagsReply other) : this() {
      hasAppended_ = other.hasAppended_;
      // Both the flag and the unknown fields are carried over, so a copy compares equal to its
      // source under Equals.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AppendTagsReply Clone() {
      return new AppendTagsReply(this);
    }

    /// <summary>Field number for the "hasAppended" field.</summary>
    public const int HasAppendedFieldNumber = 1;
    private bool hasAppended_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool HasAppended {
      get { return hasAppended_; }
      set {
        hasAppended_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as AppendTagsReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(AppendTagsReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HasAppended != other.HasAppended) return false;
      // Two replies are equal only if their flags match and their unknown-field sets are equal;
      // two null sets count as equal through object.Equals.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // A false flag leaves the hash at 1, in line with false never being serialised; for example,
      // an empty reply hashes to 1.
      if (HasAppended != false) hash ^= HasAppended.GetHashCode();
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
      if (HasAppended != false) {
        // Tag 8 is field number 1 shifted left three bits with wire type 0 (varint): (1 << 3) | 0
        // = 8.
        output.WriteRawTag(8);
        output.WriteBool(HasAppended);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (HasAppended != false) {
        // This is one byte for tag 8 plus one byte for the encoded boolean. A true reply with no
        // unknown fields is therefore 2 bytes, and a false one is 0.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(AppendTagsReply other) {
      if (other == null) {
        return;
      }
      // Only a true value overwrites, so merging in a false reply never clears a true flag already
      // held here.
      if (other.HasAppended != false) {
        HasAppended = other.HasAppended;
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
            // Any tag other than 8 is kept as an unknown field rather than dropped, so a later
            // write sends it out again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // A later occurrence of tag 8 overwrites an earlier one, so the last value read wins.
            HasAppended = input.ReadBool();
            break;
          }
        }
      }
    }
  }
}
#endregion
