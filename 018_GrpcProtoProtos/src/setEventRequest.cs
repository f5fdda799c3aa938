/*
 * A protobuf message that carries one optional nested EventItemProto as field 1, plus any fields
 * the schema does not know, with support for copying, equality, hashing, sizing, writing and
 * parsing. WriteTo hands off to InternalWriteTo, and MergeFrom(CodedInputStream) hands off to
 * InternalMergeFrom. Those two methods and CalculateSize skip the field while it is null, so null
 * means "absent" rather than an empty item. Unknown fields that are read in are kept and written
 * back out after field 1.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
using System;
using Google.Protobuf;
using Grpc.Core;

namespace GrpcProto.Protos {
  public sealed class setEventRequest : Google.Protobuf.IMessage<setEventRequest>, Google.Protobuf.IMessage, System.IEquatable<setEventRequest>, Google.Protobuf.IDeepCloneable<setEventRequest>, Google.Protobuf.IBufferMessage {
    /// <summary>
    /// The factory makes empty instances, which parsing then fills through InternalMergeFrom.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<setEventRequest> _parser = new Google.Protobuf.MessageParser<setEventRequest>(() => new setEventRequest());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static Google.Protobuf.MessageParser<setEventRequest> Parser { get { return _parser; } }
    private Google.Protobuf.UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Index 7 selects this message from the message types in AlarmsReflection.Descriptor, so it
      // must stay aligned with their declaration order.
      get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public setEventRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public setEventRequest(setEventRequest other) : this() {
      _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
      // Clones the nested message, so later edits to the copy never reach the source; null stays
      // null.
      eventItem_ = other.eventItem_ != null ? other.eventItem_.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public setEventRequest Clone() {
      return new setEventRequest(this);
    }

    /// <summary>Field number for the "EventItem" field.</summary>
    public const int EventItemFieldNumber = 1;
    private global::GrpcProto.Protos.EventItemProto eventItem_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::GrpcProto.Protos.EventItemProto EventItem {
      get { return eventItem_; }
      set {
        eventItem_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as setEventRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(setEventRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and one null as unequal; otherwise it defers to
      // EventItemProto.Equals.
      if (!object.Equals(EventItem, other.EventItem)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The hash starts at 1, so a message with no item and no unknown fields hashes to 1.
      if (eventItem_ != null) hash ^= EventItem.GetHashCode();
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
    public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (eventItem_ != null) {
        // Tag 10 is (field number 1 << 3) | wire type 2, the length-delimited type: 8 | 2 = 10.
        output.WriteRawTag(10);
        output.WriteMessage(EventItem);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (eventItem_ != null) {
        // One byte covers tag 10, and ComputeMessageSize adds the length prefix plus the nested
        // body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EventItem);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(setEventRequest other) {
      if (other == null) {
        return;
      }
      // This merges rather than replaces, so nested values already present survive unless other
      // sets them too.
      if (other.eventItem_ != null) {
        if (eventItem_ == null) {
          EventItem = new global::GrpcProto.Protos.EventItemProto();
        }
        EventItem.MergeFrom(other.EventItem);
      }
      // Returns a combined set, keeping this message's unknown fields and appending those from
      // other.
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
      // ReadTag yields 0 at the end of the input or of the enclosing length-limited message, which
      // ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10 is stored unparsed, so newer senders' fields round-trip
            // instead of being lost.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, every occurrence merges into the same instance
            // instead of replacing it.
            if (eventItem_ == null) {
              EventItem = new global::GrpcProto.Protos.EventItemProto();
            }
            input.ReadMessage(EventItem);
            break;
          }
      }
      }
    }

  }
}

#endregion
