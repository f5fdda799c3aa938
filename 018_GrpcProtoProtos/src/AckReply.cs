/*
 * Defines AckReply, a protobuf message with no declared fields, so its whole content is whatever
 * unknown fields it picked up when parsed or merged. Parsing goes from MergeFrom(CodedInputStream)
 * into InternalMergeFrom, which stores every field in _unknownFields. Writing and size calculation
 * only re-emit that set, so an AckReply passes on bytes it does not understand. Equality and
 * hashing also depend only on that set.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Grpc.Core;
using GrpcProto.Protos;
using pb = global::Google.Protobuf;

#pragma warning disable 1591, 0612, 3021

namespace GrpcProto.Protos {
  public sealed partial class AckReply : IMessage<AckReply>, IBufferMessage {
    private static readonly MessageParser<AckReply> _parser = new MessageParser<AckReply>(() => new AckReply());
    /// <summary>
    /// Stays null until a field is read or merged, which is why every member checks for null before
    /// using it.
    /// </summary>
    private UnknownFieldSet _unknownFields;

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static MessageParser<AckReply> Parser { get { return _parser; } }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor {
      // Looks the type up by position in the TagsReflection message list, so this index must match
      // that list's order.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[203]; }
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor {
      get { return Descriptor; }
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public AckReply() {
      OnConstruction();
    }

    partial void OnConstruction();

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public AckReply(AckReply other) : this() {
      // Clones the other message's unknown fields instead of sharing the same set.
      _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public AckReply Clone() {
      return new AckReply(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as AckReply);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public bool Equals(AckReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two messages with no unknown fields both hold null here and compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1, so every empty message hashes to 1, matching the equality rule.
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public override string ToString() {
      return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) {
        // With no unknown fields the size stays 0, so an empty message serializes to no bytes.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(AckReply other) {
      // Merging a null message changes nothing.
      if (other == null) {
        return;
      }
      _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode, GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop; any nonzero tag is unknown
      // here because no fields are declared.
      while ((tag = input.ReadTag()) != 0) {
      // Reads the value for the tag just read and adds it to the set, creating the set on first
      // use.
      _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
      }
    }

  }

}
