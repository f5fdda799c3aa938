/*
 * Defines a protobuf message that carries a tag name string and a start/stop flag, with the copy,
 * equality, hashing, sizing, serialization and parsing members the Google.Protobuf runtime uses on
 * messages. Fields at their default values (empty string, false) are skipped when writing, sizing,
 * hashing and merging, so a default never appears on the wire. Parsing runs from
 * MergeFrom(CodedInputStream) through the runtime into InternalMergeFrom, and writing runs from
 * WriteTo into InternalWriteTo. CalculateSize must count exactly the bytes InternalWriteTo emits.
 * Unrecognized fields met while parsing are kept in _unknownFields, then written back out,
 * compared and hashed along with the known fields.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

namespace GrpcProto.Protos {

public sealed class StartStopTagSimulationRequest : pb::IMessage<StartStopTagSimulationRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// The shared parser builds each message through the parameterless constructor, so parsed
  /// messages start with TagName empty rather than null.
  /// </summary>
  private static readonly pb::MessageParser<StartStopTagSimulationRequest> _parser = new pb::MessageParser<StartStopTagSimulationRequest>(() => new StartStopTagSimulationRequest());
  /// <summary>
  /// Stays null until a parse or merge meets an unrecognized field; members here either null-check
  /// it or pass it to static UnknownFieldSet helpers.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<StartStopTagSimulationRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looked up by position in the message list of the TagsReflection file descriptor, so this
    // index must match where this message sits there.
    get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[102]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public StartStopTagSimulationRequest() {
    // Keeps TagName from ever being null, which the Length checks in hashing, writing, sizing and
    // merging rely on.
    tagName_ = "";
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public StartStopTagSimulationRequest(StartStopTagSimulationRequest other) : this() {
    tagName_ = other.tagName_;
    startSimulation_ = other.startSimulation_;
    // Clones the unknown-field set instead of sharing it, so later merges into the copy leave the
    // original's set alone.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public StartStopTagSimulationRequest Clone() {
    return new StartStopTagSimulationRequest(this);
  }

  /// <summary>Field number for the "tagName" field.</summary>
  public const int TagNameFieldNumber = 1;
  private string tagName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string TagName {
    get { return tagName_; }
    set {
      // Rejects null with an exception, preserving the never-null rule the constructor
      // establishes.
      tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "startSimulation" field.</summary>
  public const int StartSimulationFieldNumber = 2;
  private bool startSimulation_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool StartSimulation {
    get { return startSimulation_; }
    set {
      startSimulation_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as StartStopTagSimulationRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(StartStopTagSimulationRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Strings compare by value, and the unknown fields must match too, so two messages with equal
    // known fields but different unread data are not equal.
    if (TagName != other.TagName) return false;
    if (StartSimulation != other.StartSimulation) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Defaults are left out of the hash, matching their omission on the wire; with both fields at
    // default and no unknown fields the hash is 1.
    if (TagName.Length != 0) hash ^= TagName.GetHashCode();
    if (StartSimulation != false) hash ^= StartSimulation.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (TagName.Length != 0) {
      // Tag 10 is field 1 shifted left by three with wire type 2 (length-delimited); tag 16 below
      // is field 2 with wire type 0 (varint). A message with an empty TagName and a false flag
      // writes only its unknown fields.
      output.WriteRawTag(10);
      output.WriteString(TagName);
    }
    if (StartSimulation != false) {
      output.WriteRawTag(16);
      output.WriteBool(StartSimulation);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (TagName.Length != 0) {
      // One tag byte plus the length prefix and UTF-8 bytes; for TagName "ab" this counts 1 + 1 +
      // 2 = 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TagName);
    }
    if (StartSimulation != false) {
      // One byte for tag 16 and one for the boolean varint.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(StartStopTagSimulationRequest other) {
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so merging in a message whose StartSimulation is false
    // cannot reset a true flag back to false.
    if (other.TagName.Length != 0) {
      TagName = other.TagName;
    }
    if (other.StartSimulation != false) {
      StartSimulation = other.StartSimulation;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the current input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag other than 10 or 16, including field 1 or 2 arriving with an unexpected wire
          // type, is kept in the unknown-field set rather than dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If field 1 appears more than once in the input, each read overwrites the last, so the
          // final occurrence wins.
          TagName = input.ReadString();
          break;
        }
        case 16: {
          StartSimulation = input.ReadBool();
          break;
        }
      }
    }
  }
}

}

#endregion
