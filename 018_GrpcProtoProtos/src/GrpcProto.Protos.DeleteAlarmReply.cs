/*
 * A protobuf message carrying one bool field, number 1, that round-trips through the binary wire
 * format and keeps any unrecognized fields. Writing goes from WriteTo through WriteRawMessage into
 * InternalWriteTo, with CalculateSize giving the matching byte count. Reading goes from
 * MergeFrom(CodedInputStream) through ReadRawMessage into InternalMergeFrom, which fills a blank
 * instance created by the static Parser.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos
{
public sealed class DeleteAlarmReply : pb::IMessage<DeleteAlarmReply>, global::System.IEquatable<DeleteAlarmReply>, pb::IDeepCloneable<DeleteAlarmReply>, pb::IBufferMessage
{
    /// <summary>
    /// Holds fields read from the wire with tags this type does not handle, so they are written
    /// back out unchanged; it stays null until one appears.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    public const int HasDeletedFieldNumber = 1;
    private bool hasDeleted;
    private static readonly pb::MessageParser<DeleteAlarmReply> _parser;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DeleteAlarmReply> Parser { get { return _parser; } }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is picked by position among the reflection file's message types, so that
      // position has to match where this message is declared.
      get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[34]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DeleteAlarmReply() {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DeleteAlarmReply(DeleteAlarmReply other) : this() {
      hasDeleted = other.hasDeleted;
      // The unknown fields are cloned, so later merges into the copy do not change the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DeleteAlarmReply Clone() {
      return new DeleteAlarmReply(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasDeleted {
      get { return hasDeleted; }
      set {
        hasDeleted = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as DeleteAlarmReply);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DeleteAlarmReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HasDeleted != other.HasDeleted) return false;
      // Two messages with the same flag still differ if their preserved unknown fields differ.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Skipping the default false means an empty message hashes to 1, matching one with the flag
      // unset.
      if (HasDeleted != false) hash ^= HasDeleted.GetHashCode();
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
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // In proto3 a false bool is the default and is not written at all, so an empty reply
      // serializes to zero bytes.
      if (HasDeleted != false) {
        // Tag 8 is field number 1 shifted left three bits with varint wire type 0.
        output.WriteRawTag(8);
        output.WriteBool(HasDeleted);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (HasDeleted != false) {
        // One byte for tag 8 plus one byte for the varint 1, so a true flag adds exactly 2 bytes;
        // this must stay in step with InternalWriteTo.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DeleteAlarmReply other) {
      if (other == null) {
        return;
      }
      // Only a true value is copied, so merging a reply whose flag is false never clears a flag
      // that is already true here.
      if (other.HasDeleted != false) {
        HasDeleted = other.HasDeleted;
      }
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
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags other than 8, including field 1 sent with a wrong wire type, are stored rather
            // than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // A repeated field 1 in the input overwrites, so the last value read wins.
            HasDeleted = input.ReadBool();
            break;
          }
        }
      }
    }
    static DeleteAlarmReply()
    {
        // The parser's factory returns an empty instance that parsing then merges into, so every
        // parse starts from the default false.
        _parser = new pb::MessageParser<DeleteAlarmReply>(delegate()
        {
            return new DeleteAlarmReply();
        });
    }
}
}
