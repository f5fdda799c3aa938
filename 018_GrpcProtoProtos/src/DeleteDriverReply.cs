/*
 * Holds one boolean, HasDeleted (field 1), plus any unrecognised fields, and converts it to and
 * from the protobuf binary format. Parsing enters through Parser or MergeFrom(CodedInputStream),
 * which both reach InternalMergeFrom. Writing goes from WriteTo into InternalWriteTo, and
 * CalculateSize returns the matching byte count. The flag and the unknown-field set are the only
 * state. Cloning, equality, hashing and merging all carry both, so fields this type does not
 * recognise survive a read-then-write round trip.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.Diagnostics;

namespace GrpcProto.Protos {
  public sealed class DeleteDriverReply : Google.Protobuf.IMessage<DeleteDriverReply>, Google.Protobuf.IMessage, System.IEquatable<DeleteDriverReply>, Google.Protobuf.IDeepCloneable<DeleteDriverReply>, Google.Protobuf.IBufferMessage {
    /// <summary>
    /// Shared parser whose factory gives each parse a fresh, empty instance to fill.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<DeleteDriverReply> _parser = new Google.Protobuf.MessageParser<DeleteDriverReply>(() => new DeleteDriverReply());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in, which is why every use below
    /// checks for null first.
    /// </summary>
    private Google.Protobuf.UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static Google.Protobuf.MessageParser<DeleteDriverReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Looks up entry 15 in the message-type list of DriversReflection's file descriptor.
      get { return global::GrpcProto.Protos.DriversReflection.Descriptor.MessageTypes[15]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DeleteDriverReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DeleteDriverReply(DeleteDriverReply other) : this() {
      hasDeleted_ = other.hasDeleted_;
      // Gives the copy its own unknown-field set, so later merges into one instance do not show up
      // in the other.
      _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DeleteDriverReply Clone() {
      return new DeleteDriverReply(this);
    }

    /// <summary>Field number for the "hasDeleted" field.</summary>
    public const int HasDeletedFieldNumber = 1;
    /// <summary>
    /// False is the proto3 default, so a false value is never written to the wire and is
    /// indistinguishable from an absent field.
    /// </summary>
    private bool hasDeleted_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool HasDeleted {
      get { return hasDeleted_; }
      set {
        hasDeleted_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DeleteDriverReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(DeleteDriverReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HasDeleted != other.HasDeleted) return false;
      // Two replies with the same flag but different unknown fields compare unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // False adds nothing, so a default reply with no unknown fields hashes to 1.
      if (HasDeleted != false) hash ^= HasDeleted.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
      if (HasDeleted != false) {
        // Tag 8 is field number 1 shifted left by three bits, OR'd with wire type 0 (varint).
        output.WriteRawTag(8);
        output.WriteBool(HasDeleted);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (HasDeleted != false) {
        // One byte for the tag plus one byte for the bool varint. For example, true with no
        // unknown fields gives a size of 2, and false gives 0.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(DeleteDriverReply other) {
      if (other == null) {
        return;
      }
      // Only a true value is copied, so merging can set the flag but never clear it back to false.
      if (other.HasDeleted != false) {
        HasDeleted = other.HasDeleted;
      }
      _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of this message's input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any other tag is kept as an unknown field so it can be written back out, including
            // field 1 when it arrives with a non-varint wire type.
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            HasDeleted = input.ReadBool();
            break;
          }
        }
      }
    }
  }
}
