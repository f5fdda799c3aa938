/*
 * Defines a protobuf message that carries one optional nested ObjectSecurityProto as field 1, plus
 * any unrecognized fields kept from parsing. Parsing enters through Parser or
 * MergeFrom(CodedInputStream), which hands off to InternalMergeFrom; writing enters through
 * WriteTo, which hands off to InternalWriteTo, and CalculateSize gives the byte count that writing
 * produces. Unknown fields live in _unknownFields and take part in equality, hashing, size and
 * output, so they survive a read-then-write round trip. The copy constructor clones the nested
 * message instead of sharing its reference.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Designer generated code

using System.CodeDom.Compiler;
using System.Diagnostics;

namespace GrpcProto.Protos {

  public sealed class GetIObjectSecurityReply : pb::IMessage<GetIObjectSecurityReply>, pb::IBufferMessage, scg::IEquatable<GetIObjectSecurityReply> {
    private static readonly pb::MessageParser<GetIObjectSecurityReply> _parser = new pb::MessageParser<GetIObjectSecurityReply>(() => new GetIObjectSecurityReply());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetIObjectSecurityReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by its position, 54, in the message types of
      // SecurityReflection.Descriptor, so the index has to match where this message sits in that
      // list.
      get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[54]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetIObjectSecurityReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetIObjectSecurityReply(GetIObjectSecurityReply other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      // A null field stays null in the copy; otherwise the nested message is cloned, so later
      // edits to the copy's ObjectSecurity do not reach the original.
      objectSecurity_ = other.objectSecurity_ != null ? other.objectSecurity_.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetIObjectSecurityReply Clone() {
      return new GetIObjectSecurityReply(this);
    }

    /// <summary>Field number for the "object_security" field.</summary>
    public const int ObjectSecurityFieldNumber = 1;
    private global::GrpcProto.Protos.ObjectSecurityProto objectSecurity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::GrpcProto.Protos.ObjectSecurityProto ObjectSecurity {
      get { return objectSecurity_; }
      set {
        // No null check: assigning null marks the field as absent, and serialization then skips
        // it.
        objectSecurity_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetIObjectSecurityReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetIObjectSecurityReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals returns true when both sides are null, and otherwise defers to the nested
      // message's own Equals, so the comparison is by value, not by reference.
      if (!object.Equals(ObjectSecurity, other.ObjectSecurity)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The hash starts at 1, and an absent field adds nothing, so two empty messages hash alike,
      // matching Equals.
      if (objectSecurity_ != null) hash ^= ObjectSecurity.GetHashCode();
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
      if (objectSecurity_ != null) {
        // Tag 10 is field number 1 shifted left by three bits (8) combined with wire type 2,
        // length-delimited (8 | 2 = 10).
        output.WriteRawTag(10);
        output.WriteMessage(ObjectSecurity);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (objectSecurity_ != null) {
        // One byte for tag 10, plus ComputeMessageSize, which counts the length prefix and the
        // nested bytes; for example, a 5-byte nested message gives 1 + (1 + 5) = 7.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ObjectSecurity);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetIObjectSecurityReply other) {
      if (other == null) {
        return;
      }
      if (other.objectSecurity_ != null) {
        // Merging folds other's nested fields into the existing instance rather than replacing it,
        // so an empty target is created first when this side has none.
        if (objectSecurity_ == null) {
          ObjectSecurity = new global::GrpcProto.Protos.ObjectSecurityProto();
        }
        ObjectSecurity.MergeFrom(other.ObjectSecurity);
      }
      // Unknown fields from both messages are combined, so nothing unrecognized on either side is
      // dropped.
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
      // ReadTag returns 0 once the input is exhausted, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10 is kept as an unknown field instead of being discarded, so
            // WriteTo can emit it again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once in the input, each occurrence is read into the
            // same instance, so later occurrences merge into earlier ones instead of replacing
            // them.
            if (objectSecurity_ == null) {
              ObjectSecurity = new global::GrpcProto.Protos.ObjectSecurityProto();
            }
            input.ReadMessage(ObjectSecurity);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
