/*
 * Defines a protobuf message that holds one alarm name and a list of tag names, along with the
 * copying, equality, sizing, serialization and parsing that the Google.Protobuf runtime calls on
 * it. WriteTo and MergeFrom(CodedInputStream) pass control to the runtime, which then calls back
 * into InternalWriteTo and InternalMergeFrom to move fields to and from the wire. Writing, sizing
 * and parsing all use one shared tag-name codec, so they agree on the encoding. Fields with
 * unrecognized tags are kept in _unknownFields and written back out, so they survive a parse and
 * re-serialize.
 */
using System;
using System.Diagnostics;
using Google.Protobuf.Reflection;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using Google.Protobuf;
using Grpc.Core;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class RemoveTagsAlarmsRequest : pb::IMessage<RemoveTagsAlarmsRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory gives each parse a fresh, empty instance for InternalMergeFrom
    /// to fill.
    /// </summary>
    private static readonly pb::MessageParser<RemoveTagsAlarmsRequest> _parser = new pb::MessageParser<RemoveTagsAlarmsRequest>(() => new RemoveTagsAlarmsRequest());
    /// <summary>
    /// Stays null until parsing meets an unknown tag or a merge brings some in, so every user
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RemoveTagsAlarmsRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RemoveTagsAlarmsRequest(RemoveTagsAlarmsRequest other) : this() {
      alarmName_ = other.alarmName_;
      // Strings are immutable, so the name can be shared, but the tag list is cloned so that edits
      // to the copy don't reach the source.
      tagNames_ = other.tagNames_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RemoveTagsAlarmsRequest Clone() {
      return new RemoveTagsAlarmsRequest(this);
    }

    /// <summary>Field number for the "alarm_name" field.</summary>
    public const int AlarmNameFieldNumber = 1;
    private string alarmName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string AlarmName {
      get { return alarmName_; }
      set {
        // Null is rejected here. The empty string is the field's unset value and is left out of
        // the wire form.
        alarmName_ = pb::ProtoPreconditions.CheckNotNull(value, nameof(value));
      }
    }

    /// <summary>Field number for the "tag_names" field.</summary>
    public const int TagNamesFieldNumber = 2;
    private static readonly pb::FieldCodec<string> _repeated_tagNames_codec
        = pb::FieldCodec.ForString(18);
    private readonly pbc::RepeatedField<string> tagNames_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> TagNames {
      // There is no setter, so callers change the list in place through this reference.
      get { return tagNames_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as RemoveTagsAlarmsRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(RemoveTagsAlarmsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (AlarmName != other.AlarmName) return false;
      // Tag names are compared element by element in order, so the same names in a different order
      // make the messages unequal.
      if(!tagNames_.Equals(other.tagNames_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // An empty name is skipped, which matches how it is left out of the wire form.
      if (AlarmName.Length != 0) hash ^= AlarmName.GetHashCode();
      hash ^= tagNames_.GetHashCode();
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
      if (AlarmName.Length != 0) {
        // Tag 10 is field 1 with wire type 2. The name is written only when it is non-empty.
        output.WriteRawTag(10);
        output.WriteString(AlarmName);
      }
      // Each tag name is written as its own tag-18 entry, and an empty list writes nothing.
      tagNames_.WriteTo(ref output, _repeated_tagNames_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (AlarmName.Length != 0) {
        // This counts one tag byte plus the length prefix and the UTF-8 bytes. For "ab" that is 1
        // + 1 + 2 = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AlarmName);
      }
      size += tagNames_.CalculateSize(_repeated_tagNames_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(RemoveTagsAlarmsRequest other) {
      if (other == null) {
        return;
      }
      // An empty name in other leaves this name unchanged, because empty means unset.
      if (other.AlarmName.Length != 0) {
        AlarmName = other.AlarmName;
      }
      // Tag names are appended rather than replaced, so duplicates across the two messages are
      // kept.
      tagNames_.Add(other.tagNames_);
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
      switch(tag) {
          default:
            // Unrecognized tags are stored instead of dropped, so WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A later tag 10 overwrites an earlier one, so the last name in the input wins.
            AlarmName = input.ReadString();
            break;
          }
          case 18: {
            // Each tag-18 occurrence appends to the list, so repeated entries accumulate across
            // the input.
            tagNames_.AddEntriesFrom(ref input, _repeated_tagNames_codec);
            break;
          }
        }
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RemoveTagsAlarmsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by its position in the file's message list, so it depends on
      // the message order in the reflection class.
      get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
  }

}
