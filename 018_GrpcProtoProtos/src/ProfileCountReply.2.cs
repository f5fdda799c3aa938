/*
 * Defines a protobuf message that carries a single 32-bit count and supports copying, equality,
 * hashing and binary encoding and decoding. Parsing goes through `MergeFrom(CodedInputStream)` to
 * `InternalMergeFrom`, which loads field 1 into the count and keeps every other field in
 * `_unknownFields`. Writing goes through `WriteTo` to `InternalWriteTo`, which emits the count,
 * then the unknown fields. `CalculateSize` follows the same steps to predict the encoded length. A
 * count of zero is the default and is never written.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed class ProfileCountReply : pb::IMessage<ProfileCountReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory builds an empty instance, which the parser then fills through `MergeFrom`.
    /// </summary>
    private static readonly pb::MessageParser<ProfileCountReply> _parser = new pb::MessageParser<ProfileCountReply>(() => new ProfileCountReply());
    /// <summary>
    /// Stays null until a field with an unrecognised tag is read. It is kept so that re-encoding
    /// the message reproduces those fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ProfileCountReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by its position in the file-level descriptor's message list.
      get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[38]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ProfileCountReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ProfileCountReply(ProfileCountReply other) : this() {
      numberOfProfiles_ = other.numberOfProfiles_;
      // `Clone` gives the copy its own unknown-field set, so later merges into one message do not
      // show up in the other.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ProfileCountReply Clone() {
      return new ProfileCountReply(this);
    }

    /// <summary>Field number for the "NumberOfProfiles" field.</summary>
    public const int NumberOfProfilesFieldNumber = 1;
    private int numberOfProfiles_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int NumberOfProfiles {
      get { return numberOfProfiles_; }
      set {
        numberOfProfiles_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ProfileCountReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ProfileCountReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two messages with the same count but different unknown fields are not equal.
      if (NumberOfProfiles != other.NumberOfProfiles) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Skipping zero means a default count leaves the hash unchanged. The hash starts at 1 and is
      // then combined with XOR.
      if (NumberOfProfiles != 0) hash ^= NumberOfProfiles.GetHashCode();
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
      // `WriteRawMessage` hands control to `InternalWriteTo` below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (NumberOfProfiles != 0) {
        // The tag is the field number shifted left three bits plus wire type 0 (varint): (1 << 3)
        // | 0 = 8.
        output.WriteRawTag(8);
        output.WriteInt32(NumberOfProfiles);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (NumberOfProfiles != 0) {
        // The size is one byte for the tag plus the varint length of the value. For 5 that is 1 +
        // 1 = 2 bytes, and for 300 it is 1 + 2 = 3 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumberOfProfiles);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ProfileCountReply other) {
      if (other == null) {
        return;
      }
      // The count is copied only when the other message's count is nonzero, so merging a zero
      // count never clears an existing count.
      if (other.NumberOfProfiles != 0) {
        NumberOfProfiles = other.NumberOfProfiles;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // `ReadRawMessage` hands control to `InternalMergeFrom` below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // `ReadTag` returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any other tag goes to the unknown fields instead of being dropped. This includes
            // field 1 sent with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If field 1 appears more than once, each read overwrites the last, so the final value
            // wins.
            NumberOfProfiles = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
