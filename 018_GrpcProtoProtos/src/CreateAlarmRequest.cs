/*
 * Defines a protobuf message with two string fields, AlarmName (field 1) and ConnectionItem (field
 * 2), and implements the copying, equality, sizing, writing and parsing that Google.Protobuf calls
 * on it. Writing goes from WriteTo to InternalWriteTo. Reading goes from
 * MergeFrom(CodedInputStream) to InternalMergeFrom. Both paths use the same wire tags, 10 and 18.
 * CalculateSize must agree byte for byte with InternalWriteTo, because buffers and length prefixes
 * are sized from it. Fields the parser does not recognise are kept in _unknownFields and written
 * back out, so they survive a parse-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class CreateAlarmRequest : pb::IMessage<CreateAlarmRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Parser builds each instance through this factory, so every parse starts from an empty
    /// message whose two strings are "".
    /// </summary>
    private static readonly pb::MessageParser<CreateAlarmRequest> _parser = new pb::MessageParser<CreateAlarmRequest>(() => new CreateAlarmRequest());
    /// <summary>
    /// Holds fields with unrecognised tags. It stays null until one is read or merged, which is why
    /// every use checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<CreateAlarmRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 8 selects the ninth message type in the file descriptor's declaration order, so it
      // must match this message's position in the schema.
      get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CreateAlarmRequest() {
      // If no other part of the partial class implements OnConstruction, this call compiles to
      // nothing.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CreateAlarmRequest(CreateAlarmRequest other) : this() {
      // Strings are immutable, so sharing the references still gives an independent copy; only the
      // unknown field set needs a real clone.
      alarmName_ = other.alarmName_;
      connectionItem_ = other.connectionItem_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CreateAlarmRequest Clone() {
      return new CreateAlarmRequest(this);
    }

    /// <summary>Field number for the "AlarmName" field.</summary>
    public const int AlarmNameFieldNumber = 1;
    /// <summary>
    /// Starts as "" and the setter rejects null, so this field is never null and its Length can be
    /// read without a check.
    /// </summary>
    private string alarmName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string AlarmName {
      get { return alarmName_; }
      set {
        // Throws ArgumentNullException on null; an absent field is represented by "", not by null.
        alarmName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ConnectionItem" field.</summary>
    public const int ConnectionItemFieldNumber = 2;
    private string connectionItem_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ConnectionItem {
      get { return connectionItem_; }
      set {
        connectionItem_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, and the typed overload turns null into false.
      return Equals(other as CreateAlarmRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(CreateAlarmRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality compares text, not references, so distinct instances holding the same
      // characters count as equal.
      if (AlarmName != other.AlarmName) return false;
      if (ConnectionItem != other.ConnectionItem) return false;
      // The static object.Equals treats two null sets as equal, so messages with no unknown fields
      // compare equal here.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings add nothing to the hash, which stays consistent with Equals because both
      // sides then hold "".
      if (AlarmName.Length != 0) hash ^= AlarmName.GetHashCode();
      if (ConnectionItem.Length != 0) hash ^= ConnectionItem.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage passes control to InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Empty strings are not written, which is the proto3 default. Tag 10 is (1 << 3) | 2,
      // meaning field 1 with the length-delimited wire type.
      if (AlarmName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(AlarmName);
      }
      if (ConnectionItem.Length != 0) {
        // 18 is (2 << 3) | 2: field 2, length-delimited.
        output.WriteRawTag(18);
        output.WriteString(ConnectionItem);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after the known ones, whatever their position in the
        // original input.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (AlarmName.Length != 0) {
        // One byte for the tag, plus ComputeStringSize for the varint length and the UTF-8 bytes;
        // for "abc" that is 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AlarmName);
      }
      if (ConnectionItem.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnectionItem);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(CreateAlarmRequest other) {
      // Merging null is a no-op and leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-empty values overwrite, so merging a message whose AlarmName is "" keeps this
      // message's AlarmName.
      if (other.AlarmName.Length != 0) {
        AlarmName = other.AlarmName;
      }
      if (other.ConnectionItem.Length != 0) {
        ConnectionItem = other.ConnectionItem;
      }
      // Combines the unknown fields of both messages, keeping this message's set and adding the
      // other's.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. A field that appears twice is
      // read twice, and the later value wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10 or 18 is stored in the unknown set rather than discarded, so
            // InternalWriteTo can emit it again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            AlarmName = input.ReadString();
            break;
          }
          case 18: {
            ConnectionItem = input.ReadString();
            break;
          }
        }
      }
    }
  }

#endregion

}

#endregion Designer generated code
