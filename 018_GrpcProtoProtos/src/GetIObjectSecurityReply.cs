/*
 * Defines a protobuf reply message holding one optional nested ObjectSecurityProto at field number
 * 1. Parsing enters through Parser or MergeFrom(CodedInputStream), which hand off to
 * InternalMergeFrom. Serialization enters through WriteTo, which hands off to InternalWriteTo, and
 * CalculateSize must count exactly the bytes InternalWriteTo emits. Unrecognized wire data is kept
 * in _unknownFields and written back out, so it survives a round trip. Cloning, equality and
 * hashing all cover both the nested message and the unknown fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class GetIObjectSecurityReply : pb::IMessage<GetIObjectSecurityReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser instance is shared by all callers; its factory creates an empty message that
    /// parsing then fills by merging.
    /// </summary>
    private static readonly pb::MessageParser<GetIObjectSecurityReply> _parser = new pb::MessageParser<GetIObjectSecurityReply>(() => new GetIObjectSecurityReply());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in; null means there are no unknown
    /// fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetIObjectSecurityReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks entry 54 of the message types in the SecurityReflection file descriptor, which
      // reflection relies on to describe this type.
      get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[54]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetIObjectSecurityReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetIObjectSecurityReply(GetIObjectSecurityReply other) : this() {
      // The nested message is cloned, so later edits to the copy do not reach the original; a null
      // field stays null.
      objectSecurity_ = other.objectSecurity_ != null ? other.objectSecurity_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetIObjectSecurityReply Clone() {
      return new GetIObjectSecurityReply(this);
    }

    /// <summary>Field number for the "ObjectSecurity" field.</summary>
    public const int ObjectSecurityFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent, and then nothing is written for it.
    /// </summary>
    private global::GrpcProto.Protos.ObjectSecurityProto objectSecurity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::GrpcProto.Protos.ObjectSecurityProto ObjectSecurity {
      get { return objectSecurity_; }
      set {
        // No copy is made and null is accepted, so assigning null clears the field and a caller's
        // instance is shared.
        objectSecurity_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetIObjectSecurityReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetIObjectSecurityReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals copes with null on either side and compares the nested messages by value
      // through their own Equals.
      if (!object.Equals(ObjectSecurity, other.ObjectSecurity)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Only non-null parts are XORed into the seed of 1, so messages that are equal under Equals
      // give equal hashes.
      if (objectSecurity_ != null) hash ^= ObjectSecurity.GetHashCode();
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
      if (objectSecurity_ != null) {
        // Tag 10 is field 1 shifted left by three bits plus wire type 2 (length-delimited), i.e.
        // 1*8+2.
        output.WriteRawTag(10);
        output.WriteMessage(ObjectSecurity);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after the known field, which reproduces the unrecognized data
        // on output.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (objectSecurity_ != null) {
        // One byte covers tag 10, and ComputeMessageSize adds the nested length prefix and body;
        // any mismatch with InternalWriteTo would corrupt framing.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ObjectSecurity);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetIObjectSecurityReply other) {
      if (other == null) {
        return;
      }
      if (other.objectSecurity_ != null) {
        // Fields are merged into the existing nested instance instead of replacing it, so values
        // set here but missing in other are kept.
        if (objectSecurity_ == null) {
          ObjectSecurity = new global::GrpcProto.Protos.ObjectSecurityProto();
        }
        ObjectSecurity.MergeFrom(other.ObjectSecurity);
      }
      // Other's unknown fields are added to this message's set, which is created if it was null.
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
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any other tag, including field 1 with a different wire type, is stored as unknown
            // instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 occurs more than once, each later occurrence merges into the same
            // instance instead of replacing it.
            if (objectSecurity_ == null) {
              ObjectSecurity = new global::GrpcProto.Protos.ObjectSecurityProto();
            }
            // ReadMessage reads the length prefix and limits the nested parse to that many bytes.
            input.ReadMessage(ObjectSecurity);
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
