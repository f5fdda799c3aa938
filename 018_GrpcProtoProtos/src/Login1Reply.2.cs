/*
 * Holds a protobuf message with one int32 field, hasLogged (field 1), and keeps any fields the
 * parser does not recognize in _unknownFields so they survive a read-then-write round trip.
 * Parsing goes through Parser or MergeFrom(CodedInputStream), which reach InternalMergeFrom.
 * Writing goes through WriteTo, which reaches InternalWriteTo, and CalculateSize must count
 * exactly the bytes InternalWriteTo emits. A HasLogged of zero counts as unset: it is not written,
 * sized or hashed, and it never overwrites a value during a message merge.
 */
using System;
using System.Diagnostics.Contracts;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Compatibility;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {
  public sealed class Login1Reply : IMessage<Login1Reply>, IMessage, IEquatable<Login1Reply>, IDeepCloneable<Login1Reply>, IBufferMessage
  {
    /// <summary>
    /// Each parse creates a fresh empty instance through this factory and then fills it.
    /// </summary>
    private static readonly MessageParser<Login1Reply> _parser = new MessageParser<Login1Reply>(() => new Login1Reply());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in, so every use below checks for
    /// null first.
    /// </summary>
    private UnknownFieldSet _unknownFields;

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static MessageParser<Login1Reply> Parser { get { return _parser; } }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by its position in the owning file's message list.
      get { return SecurityReflection.Descriptor.MessageTypes[29]; }
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Login1Reply() {
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Login1Reply(Login1Reply other) : this() {
      // The unknown-field set is cloned rather than shared, so changing the copy leaves the
      // original untouched.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      hasLogged_ = other.hasLogged_;
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public Login1Reply Clone() {
      return new Login1Reply(this);
    }

    /// <summary>Field number for the "hasLogged" field.</summary>
    public const int HasLoggedFieldNumber = 1;
    /// <summary>
    /// Starts at 0, the proto3 default, which the encoding treats as absent.
    /// </summary>
    private int hasLogged_;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int HasLogged {
      get { return hasLogged_; }
      set {
        hasLogged_ = value;
      }
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as Login1Reply);
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(Login1Reply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the known field first, then the unknown fields; the static Equals call treats two
      // null sets as equal.
      if (HasLogged != other.HasLogged) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Zero is skipped, so a default message hashes to the seed 1, matching the rule that zero
      // means unset.
      if (HasLogged != 0) hash ^= HasLogged.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return JsonFormatter.ToDiagnosticString(this);
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (HasLogged != 0) {
        // Tag 8 is field number 1 shifted left by 3, combined with wire type 0 (varint).
        output.WriteRawTag(8);
        output.WriteInt32(HasLogged);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (HasLogged != 0) {
        // The 1 is the tag byte. For example, HasLogged = 5 gives 1 + 1 = 2 bytes, while a
        // negative value is a 10-byte varint, giving 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HasLogged);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Login1Reply other) {
      if (other == null) {
        return;
      }
      // A zero in other cannot clear a nonzero value here, because zero reads as unset.
      if (other.HasLogged != 0) {
        HasLogged = other.HasLogged;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags are stored rather than dropped, so WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If field 1 appears more than once, the last value read wins.
            HasLogged = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
