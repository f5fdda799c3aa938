/*
 * Defines a protobuf request message that carries one alarm name (field 1) and an ordered list of
 * tag names (field 2). Writing runs from WriteTo through WriteRawMessage into InternalWriteTo, and
 * parsing runs from MergeFrom(CodedInputStream) through ReadRawMessage into InternalMergeFrom.
 * CalculateSize must count exactly the bytes that InternalWriteTo emits. Fields the parser does
 * not recognize are kept in _unknownFields. They are carried through copying, equality, hashing,
 * sizing and writing, so they survive a round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>
  /// 移除标签的报警
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class RemoveTagsAlarmsRequest : pb::IMessage<RemoveTagsAlarmsRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Built once and shared; its factory creates an empty instance, which parsing then fills
    /// through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<RemoveTagsAlarmsRequest> _parser = new pb::MessageParser<RemoveTagsAlarmsRequest>(() => new RemoveTagsAlarmsRequest());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in, which is why every use checks
    /// for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RemoveTagsAlarmsRequest() {
      // Starts as "" rather than null, so AlarmName is never null and the empty value doubles as
      // the proto3 default that is left out of the output.
      alarmName_ = "";
      tagNames_ = new pbc::RepeatedField<string>();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RemoveTagsAlarmsRequest(RemoveTagsAlarmsRequest other) : this() {
      alarmName_ = other.alarmName_;
      // Cloning gives the copy its own list, so adding or removing tags on one instance does not
      // affect the other.
      tagNames_ = other.tagNames_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RemoveTagsAlarmsRequest Clone() {
      return new RemoveTagsAlarmsRequest(this);
    }

    /// <summary>Field number for the "AlarmName" field.</summary>
    public const int AlarmNameFieldNumber = 1;
    private string alarmName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string AlarmName {
      get { return alarmName_; }
      set {
        // Null is rejected with an exception; assign "" to clear the name.
        alarmName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TagNames" field.</summary>
    public const int TagNamesFieldNumber = 2;
    /// <summary>
    /// Tag 18 is (2 &lt;&lt; 3) | 2, meaning field 2 with the length-delimited wire type, one tag
    /// per string.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_tagNames_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// Readonly with a getter only, so callers change the list in place with Add, Remove or Clear
    /// rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<string> tagNames_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> TagNames {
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
      // The lists are compared element by element in order, so ["a","b"] does not equal ["b","a"].
      if(!tagNames_.Equals(other.tagNames_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // An empty name is skipped, so it contributes nothing to the hash.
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
        // Tag 10 is (1 << 3) | 2, meaning field 1, length-delimited; an empty name writes nothing
        // at all.
        output.WriteRawTag(10);
        output.WriteString(AlarmName);
      }
      // Each tag name is written as its own tag-18 entry, and an empty list writes no bytes.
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
        // The 1 counts the one-byte tag; ComputeStringSize adds the length prefix plus the UTF-8
        // bytes.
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
      // An empty name in other does not overwrite a set name here, because an empty string cannot
      // be told apart from an unset field.
      if (other.AlarmName.Length != 0) {
        AlarmName = other.AlarmName;
      }
      // Tag names are appended, not replaced; merging ["b"] into ["a"] gives ["a","b"].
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
            // Any tag not matched below is preserved here, including field 1 or 2 arriving with a
            // different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, each read overwrites the previous one, so the
            // last value wins.
            AlarmName = input.ReadString();
            break;
          }
          case 18: {
            // Each tag-18 entry adds one string to the end, so repeated entries accumulate in the
            // order they arrive.
            tagNames_.AddEntriesFrom(ref input, _repeated_tagNames_codec);
            break;
          }
        }
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<RemoveTagsAlarmsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is found by its position in the reflection class's message list, so this
      // index depends on the order of declarations there.
      get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
  }

}

#endregion Designer generated code
