/*
 * Defines a protobuf message with one 32-bit integer field, HasLogged, and keeps any fields it
 * does not recognise so they can be written back out unchanged. Bytes are parsed through the
 * static parser or MergeFrom, which pass each tag to InternalMergeFrom. Output goes through
 * WriteTo, which reaches InternalWriteTo, and CalculateSize must count exactly the bytes that
 * InternalWriteTo writes. A zero HasLogged counts as unset: it is not written, hashed or merged.
 */
using pb = Google.Protobuf;
using pbc = Google.Protobuf.Collections;
using pbr = Google.Protobuf.Reflection;
using scg = System.Collections.Generic;
using wkt = Google.Protobuf.WellKnownTypes;
namespace GrpcProto.Protos {
  public sealed partial class LoginReply : pb::IMessage<LoginReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Each parse gets a new instance from the lambda, so parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<LoginReply> _parser = new pb::MessageParser<LoginReply>(() => new LoginReply());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in; every user checks for null
    /// first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<LoginReply> Parser {
      get { return _parser; }
    }
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // The message is looked up by its position in the descriptor list, so the index must match
      // that order.
      get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[28]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public LoginReply() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public LoginReply(LoginReply other) : this() {
      hasLogged_ = other.hasLogged_;
      // The unknown fields are cloned so that changes to the copy do not affect the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public LoginReply Clone() {
      return new LoginReply(this);
    }

    /// <summary>Field number for the "has_logged" field.</summary>
    public const int HasLoggedFieldNumber = 1;
    /// <summary>
    /// An int32 field defaults to 0, and 0 is the value the write, size, hash and merge code treat
    /// as absent.
    /// </summary>
    private int hasLogged_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int HasLogged {
      get { return hasLogged_; }
      set {
        hasLogged_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as LoginReply);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(LoginReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HasLogged != other.HasLogged) return false;
      // Two messages with equal HasLogged still differ if their unknown fields differ.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // Skipping zero keeps the hash of a zero value the same as that of an empty message.
      if (HasLogged != 0) hash ^= HasLogged.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // The stream calls back into InternalWriteTo through the IBufferMessage interface.
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (HasLogged != 0) {
        // Tag 8 is field number 1 shifted left by three, OR wire type 0 (varint): (1 << 3) | 0 =
        // 8.
        output.WriteRawTag(8);
        output.WriteInt32(HasLogged);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (HasLogged != 0) {
        // One byte for the tag plus the varint length, e.g. HasLogged = 1 gives 1 + 1 = 2 bytes,
        // and any negative value takes a 10-byte varint.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HasLogged);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(LoginReply other) {
      if (other == null) {
        return;
      }
      // A zero in other never overwrites a nonzero value here.
      if (other.HasLogged != 0) {
        HasLogged = other.HasLogged;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parsing goes on to InternalMergeFrom, so fields already set stay unless the input has
      // them.
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag hold the wire type.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any other tag is kept here, including field 1 sent with a wire type other than
            // varint.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // When a field repeats, the last value read wins.
            HasLogged = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
