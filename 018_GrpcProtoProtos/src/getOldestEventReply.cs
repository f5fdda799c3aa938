/*
 * Holds a single optional Timestamp, field number 1, for the AlarmsReflection schema, and keeps
 * any fields it does not recognise so they survive a round trip. Parsing enters through Parser or
 * MergeFrom(CodedInputStream) and ends in InternalMergeFrom, while writing goes through WriteTo
 * into InternalWriteTo. CalculateSize must follow the same rules as InternalWriteTo so that length
 * prefixes match the bytes written. A null timestamp means the field is absent and is skipped by
 * equality, hashing, sizing, writing and merging.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class getOldestEventReply : pb::IMessage<getOldestEventReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser whose factory makes an empty message for each parse.
    /// </summary>
    private static readonly pb::MessageParser<getOldestEventReply> _parser = new pb::MessageParser<getOldestEventReply>(() => new getOldestEventReply());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<getOldestEventReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 28 must match this message's position in the AlarmsReflection file descriptor's
      // message list.
      get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[28]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public getOldestEventReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public getOldestEventReply(getOldestEventReply other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      // Clones the Timestamp so the copy and the source never share a mutable instance; null stays
      // null.
      OldestEventDate = other.oldestEventDate_ != null ? other.OldestEventDate.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public getOldestEventReply Clone() {
      return new getOldestEventReply(this);
    }

    /// <summary>Field number for the "oldest_event_date" field.</summary>
    public const int OldestEventDateFieldNumber = 1;
    /// <summary>
    /// Null means "not set"; the setter performs no check, so assigning null clears the field.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp oldestEventDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp OldestEventDate {
      get { return oldestEventDate_; }
      set {
        oldestEventDate_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as getOldestEventReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(getOldestEventReply other) {
      // Null is never equal, and the same reference is always equal without comparing fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(OldestEventDate, other.OldestEventDate)) return false;
      // The unknown fields take part too, so two messages with the same date but different
      // unrecognised data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the parts that are present, so an empty message hashes to 1.
      int hash = 1;
      if (oldestEventDate_ != null) hash ^= OldestEventDate.GetHashCode();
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
      // Delegates to InternalWriteTo through the buffer-based writer.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (oldestEventDate_ != null) {
        // Tag 10 is (field 1 << 3) | wire type 2, meaning a length-delimited embedded message.
        output.WriteRawTag(10);
        output.WriteMessage(OldestEventDate);
      }
      if (_unknownFields != null) {
        // Unrecognised fields are written after the known field, in the form they were kept.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (oldestEventDate_ != null) {
        // One byte for tag 10 plus the nested message's length prefix and body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OldestEventDate);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(getOldestEventReply other) {
      if (other == null) {
        return;
      }
      if (other.oldestEventDate_ != null) {
        // Merges into the existing Timestamp rather than replacing it, creating one first when
        // absent.
        if (oldestEventDate_ == null) {
          OldestEventDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        OldestEventDate.MergeFrom(other.OldestEventDate);
      }
      // Appends the other message's unknown fields to this one's.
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
      // Wire type 4 marks the end of a group, so parsing of this message stops there.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag other than 10 is kept in the unknown field set instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated field 1 in the input merges into the same Timestamp instead of starting a
            // new one.
            if (oldestEventDate_ == null) {
              OldestEventDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(OldestEventDate);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
