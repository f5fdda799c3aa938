/*
 * A protobuf message that carries one int32 count as field 1 and can be copied, compared, merged,
 * sized, written and parsed. WriteTo passes the message to a CodedOutputStream, which emits its
 * bytes through InternalWriteTo. MergeFrom(CodedInputStream) reads through InternalMergeFrom in
 * the same way. CalculateSize must give the same byte count that InternalWriteTo writes. Fields
 * with unrecognised tags are kept in _unknownFields, so parsing and writing a message again does
 * not drop them. A count of zero is treated as the default and is never written.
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
    /// The factory gives each parse a new empty instance to fill.
    /// </summary>
    private static readonly pb::MessageParser<ProfileCountReply> _parser = new pb::MessageParser<ProfileCountReply>(() => new ProfileCountReply());
    /// <summary>
    /// Stays null until a merge or parse brings in an unrecognised field.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ProfileCountReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Finds this message's descriptor by its position among the message types of
      // SecurityReflection.Descriptor.
      get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[38]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ProfileCountReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ProfileCountReply(ProfileCountReply other) : this() {
      numberOfProfiles_ = other.numberOfProfiles_;
      // The unknown fields are cloned, so the copy and the original do not share one set.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ProfileCountReply Clone() {
      return new ProfileCountReply(this);
    }

    /// <summary>Field number for the "number_of_profiles" field.</summary>
    public const int NumberOfProfilesFieldNumber = 1;
    private int numberOfProfiles_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int NumberOfProfiles {
      get { return numberOfProfiles_; }
      set {
        numberOfProfiles_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ProfileCountReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ProfileCountReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two replies with the same count are still unequal if their unknown fields differ.
      if (NumberOfProfiles != other.NumberOfProfiles) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // A zero count is skipped here, so a default reply with no unknown fields hashes to 1.
      if (NumberOfProfiles != 0) hash ^= NumberOfProfiles.GetHashCode();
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
      // Zero is left out of the output, and parsing a missing field leaves zero, so the value
      // survives a round trip.
      if (NumberOfProfiles != 0) {
        // Tag 8 is field 1 with the varint wire type, so a count of 5 is written as the bytes 8
        // and 5.
        output.WriteRawTag(8);
        output.WriteInt32(NumberOfProfiles);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (NumberOfProfiles != 0) {
        // One byte is counted for the tag, plus the varint length of the value. A count of 5 gives
        // 2 bytes, and a negative count such as -1 gives 1 + 10 = 11 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumberOfProfiles);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ProfileCountReply other) {
      if (other == null) {
        return;
      }
      // A zero in the other message counts as unset, so it never overwrites this message's count.
      if (other.NumberOfProfiles != 0) {
        NumberOfProfiles = other.NumberOfProfiles;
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
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unrecognised fields are stored rather than dropped, so they are written out again by
          // InternalWriteTo.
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
