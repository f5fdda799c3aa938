/*
 * Holds one boolean reply flag and moves it to and from the protobuf wire format. Parser builds
 * instances through the parameterless constructor. MergeFrom(CodedInputStream) and WriteTo hand
 * off to the buffer-based InternalMergeFrom and InternalWriteTo, which read and write field 1 and
 * keep unrecognised fields in _unknownFields so they survive a round trip. Equality, hashing,
 * merging and cloning all take both the flag and the unknown fields into account. A false flag is
 * the default and is never written, so false and absent read back the same.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021, 8981
namespace GrpcProto.Protos {
  public sealed partial class ChangeTableTypeReply : pb::IMessage<ChangeTableTypeReply>
      , pb::IBufferMessage
      
  {
    /// <summary>
    /// Shared parser whose factory calls the parameterless constructor, so OnConstruction runs for
    /// every parsed message.
    /// </summary>
    private static readonly pb::MessageParser<ChangeTableTypeReply> _parser = new pb::MessageParser<ChangeTableTypeReply>(() => new ChangeTableTypeReply());
    /// <summary>
    /// Fields read from input with tags this message does not know; null until one is seen, which
    /// is why each method below checks for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ChangeTableTypeReply> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by its position in the HistoryReflection message type
      // list.
      get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[35]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChangeTableTypeReply() {
      // Partial method hook; if no part of the class implements it, the call is removed entirely.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChangeTableTypeReply(ChangeTableTypeReply other) : this() {
      // The bool is copied by value and the unknown field set is cloned, so the copy shares no
      // mutable state with other.
      hasChanged_ = other.hasChanged_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChangeTableTypeReply Clone() {
      return new ChangeTableTypeReply(this);
    }

    /// <summary>Field number for the "has_changed" field.</summary>
    public const int HasChangedFieldNumber = 1;
    private bool hasChanged_;
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasChanged {
      get { return hasChanged_; }
      set {
        hasChanged_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null or differently typed object becomes null after the cast, which the typed overload
      // turns into false.
      return Equals(other as ChangeTableTypeReply);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ChangeTableTypeReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HasChanged != other.HasChanged) return false;
      // The static object.Equals treats two null sets as equal, so two messages with no unknown
      // fields compare on the flag alone.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A false flag adds nothing, so a default message with no unknown fields hashes to 1.
      if (HasChanged != false) hash ^= HasChanged.GetHashCode();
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

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (HasChanged != false) {
        // Tag 8 is field number 1 shifted left three bits with wire type 0 (varint): (1 << 3) | 0
        // = 8.
        output.WriteRawTag(8);
        output.WriteBool(HasChanged);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after the known field, so data this message cannot interpret
        // is still passed on.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (HasChanged != false) {
        // One byte for tag 8 plus one byte for the bool varint; a true flag with no unknown fields
        // gives a size of 2.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ChangeTableTypeReply other) {
      if (other == null) {
        return;
      }
      // Only a true value is copied, so merging can set the flag but never clear it back to false.
      if (other.HasChanged != false) {
        HasChanged = other.HasChanged;
      }
      // Adds other's unknown fields onto this message's set, creating the set if it was null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any other tag, including field 1 sent with a different wire type, is kept rather
            // than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If field 1 appears more than once, the last value read wins.
            HasChanged = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}
