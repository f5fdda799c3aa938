/*
 * Holds a request naming a document, an object in it and a text of profiles with permissions, and
 * moves it to and from the protocol buffer wire format. The only state is three string fields,
 * each never null and empty by default, plus a set of unrecognised fields kept from parsing.
 * Writing goes from WriteTo into InternalWriteTo, and reading goes from MergeFrom or Parser into
 * InternalMergeFrom. CalculateSize must count exactly the bytes InternalWriteTo emits. Empty
 * strings count as unset throughout: they are not written, do not overwrite on merge and add
 * nothing to the hash.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace GrpcProto.Protos {

  /// <summary>
  /// Set object CanDoAction to 2 for given object and profiles request.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class SetObjectCanDoAction2Request : pb::IMessage<SetObjectCanDoAction2Request>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A single parser is shared by all callers, and its factory gives every parse a fresh, empty
    /// instance, so parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<SetObjectCanDoAction2Request> _parser = new pb::MessageParser<SetObjectCanDoAction2Request>(() => new SetObjectCanDoAction2Request());
    /// <summary>
    /// Stays null until parsing or merging meets a tag this message does not know; those fields are
    /// kept so they survive a read followed by a rewrite.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetObjectCanDoAction2Request() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetObjectCanDoAction2Request(SetObjectCanDoAction2Request other) : this() {
      // Strings are immutable, so copying the references gives an independent copy, and only the
      // unknown-field set needs a real clone.
      docName_ = other.docName_;
      objectName_ = other.objectName_;
      profilesAndPermissions_ = other.profilesAndPermissions_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetObjectCanDoAction2Request Clone() {
      return new SetObjectCanDoAction2Request(this);
    }

    /// <summary>Field number for the "DocName" field.</summary>
    public const int DocNameFieldNumber = 1;
    private string docName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocName {
      get { return docName_; }
      set {
        // Null is rejected here, so the field always holds a string and the Length checks in the
        // other methods cannot throw.
        docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ObjectName" field.</summary>
    public const int ObjectNameFieldNumber = 2;
    private string objectName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ObjectName {
      get { return objectName_; }
      set {
        objectName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ProfilesAndPermissions" field.</summary>
    public const int ProfilesAndPermissionsFieldNumber = 3;
    private string profilesAndPermissions_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ProfilesAndPermissions {
      get { return profilesAndPermissions_; }
      set {
        profilesAndPermissions_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // An object of any other type becomes null through the cast and so compares as unequal.
      return Equals(other as SetObjectCanDoAction2Request);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SetObjectCanDoAction2Request other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality compares by value, not by reference.
      if (DocName != other.DocName) return false;
      if (ObjectName != other.ObjectName) return false;
      if (ProfilesAndPermissions != other.ProfilesAndPermissions) return false;
      // The static Equals treats two null unknown-field sets as equal and a single null as
      // unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Empty fields add nothing, so a message with all fields empty and no unknown fields hashes
      // to 1. Equal messages give equal hashes because equal strings do.
      int hash = 1;
      if (DocName.Length != 0) hash ^= DocName.GetHashCode();
      if (ObjectName.Length != 0) hash ^= ObjectName.GetHashCode();
      if (ProfilesAndPermissions.Length != 0) hash ^= ProfilesAndPermissions.GetHashCode();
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
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each non-empty string is written as its tag and then its length-prefixed value, in
      // field-number order. A tag is the field number shifted left by three, combined with wire
      // type 2, so field 1 gives 10, field 2 gives 18 and field 3 gives 26.
      if (DocName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(DocName);
      }
      if (ObjectName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ObjectName);
      }
      if (ProfilesAndPermissions.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ProfilesAndPermissions);
      }
      // Unknown fields are written last, so data this message did not recognise is passed on
      // unchanged.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (DocName.Length != 0) {
        // One byte for the tag, since each tag is under 128, plus the length prefix and the UTF-8
        // bytes; for DocName "ab" that is 1 + 1 + 2 = 4, matching what InternalWriteTo writes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
      }
      if (ObjectName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ObjectName);
      }
      if (ProfilesAndPermissions.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProfilesAndPermissions);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SetObjectCanDoAction2Request other) {
      // A null source is ignored rather than thrown on.
      if (other == null) {
        return;
      }
      // Only non-empty values overwrite, so merging in a message whose DocName is empty keeps the
      // current DocName.
      if (other.DocName.Length != 0) {
        DocName = other.DocName;
      }
      if (other.ObjectName.Length != 0) {
        ObjectName = other.ObjectName;
      }
      if (other.ProfilesAndPermissions.Length != 0) {
        ProfilesAndPermissions = other.ProfilesAndPermissions;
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
            // Tags not listed below are kept rather than dropped. A known field seen twice ends up
            // with the last value read.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            DocName = input.ReadString();
            break;
          }
          case 18: {
            ObjectName = input.ReadString();
            break;
          }
          case 26: {
            ProfilesAndPermissions = input.ReadString();
            break;
          }
        }
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SetObjectCanDoAction2Request> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by its position in the file descriptor's list of message
      // types.
      get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[19]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
  }

}

#endregion Designer generated code
