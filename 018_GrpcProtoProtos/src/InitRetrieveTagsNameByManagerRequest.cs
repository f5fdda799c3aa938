/*
 * Defines a protobuf message with a manager-name string as field 1 and a boolean flag as field 2,
 * plus the parsing, serialization, cloning, equality and merge logic for it. Writing goes from
 * WriteTo through WriteRawMessage into InternalWriteTo, and CalculateSize must count exactly the
 * bytes that method emits. Reading goes from MergeFrom or Parser into InternalMergeFrom, which
 * dispatches on wire tags. Fields still at their default ("" or false) are left off the wire and
 * are skipped by hashing and merging. Tags the code does not recognise are kept in _unknownFields,
 * so re-serializing the message preserves them.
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
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class InitRetrieveTagsNameByManagerRequest : pb::IMessage<InitRetrieveTagsNameByManagerRequest>, pb::IBufferMessage {
  /// <summary>
  /// The shared parser builds each instance through the parameterless constructor, so every parsed
  /// message starts from the same defaults.
  /// </summary>
  private static readonly pb::MessageParser<InitRetrieveTagsNameByManagerRequest> _parser = new pb::MessageParser<InitRetrieveTagsNameByManagerRequest>(() => new InitRetrieveTagsNameByManagerRequest());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pb::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<InitRetrieveTagsNameByManagerRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message's descriptor by its position in the message types that TagsReflection
    // declares.
    get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[108]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public InitRetrieveTagsNameByManagerRequest() {
    // OnConstruction runs before managerName_ is set to "", so a partial implementation of it
    // would still see managerName_ as null.
    OnConstruction();
    managerName_ = "";
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public InitRetrieveTagsNameByManagerRequest(InitRetrieveTagsNameByManagerRequest other) : this() {
    managerName_ = other.managerName_;
    flatTags_ = other.flatTags_;
    // Strings and bools can be shared directly, but the unknown-field set is cloned so the two
    // copies do not share it.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public InitRetrieveTagsNameByManagerRequest Clone() {
    return new InitRetrieveTagsNameByManagerRequest(this);
  }

  /// <summary>Field number for the "manager_name" field.</summary>
  public const int ManagerNameFieldNumber = 1;
  private string managerName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string ManagerName {
    get { return managerName_; }
    set {
      // Rejecting null keeps the invariant that managerName_ is never null, which the Length
      // checks elsewhere rely on.
      managerName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "flat_tags" field.</summary>
  public const int FlatTagsFieldNumber = 2;
  private bool flatTags_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool FlatTags {
    get { return flatTags_; }
    set {
      flatTags_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as InitRetrieveTagsNameByManagerRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(InitRetrieveTagsNameByManagerRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (ManagerName != other.ManagerName) return false;
    if (FlatTags != other.FlatTags) return false;
    // Unknown fields take part in equality, so two messages with the same known fields can still
    // compare unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Default values are skipped here, as they are on the wire, which keeps hashing consistent
    // with Equals.
    if (ManagerName.Length != 0) hash ^= ManagerName.GetHashCode();
    if (FlatTags != false) hash ^= FlatTags.GetHashCode();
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
    if (ManagerName.Length != 0) {
      // Tag 10 is (field 1 << 3) | wire type 2 (length-delimited), so the string is written after
      // its length prefix.
      output.WriteRawTag(10);
      output.WriteString(ManagerName);
    }
    if (FlatTags != false) {
      // Tag 16 is (field 2 << 3) | wire type 0 (varint).
      output.WriteRawTag(16);
      output.WriteBool(FlatTags);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (ManagerName.Length != 0) {
      // One byte covers the tag, and the rest covers the length prefix plus the UTF-8 bytes; "ab"
      // gives 1 + 1 + 2 = 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ManagerName);
    }
    if (FlatTags != false) {
      // One tag byte plus one varint byte for the bool value.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(InitRetrieveTagsNameByManagerRequest other) {
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge can never reset ManagerName to "" or FlatTags
    // to false.
    if (other.ManagerName.Length != 0) {
      ManagerName = other.ManagerName;
    }
    if (other.FlatTags != false) {
      FlatTags = other.FlatTags;
    }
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
    // A tag of 0 marks the end of input and ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Unrecognised tags are stored rather than dropped, so WriteTo writes them back out.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If field 1 appears more than once in the input, the last value read wins.
          ManagerName = input.ReadString();
          break;
        }
        case 16: {
          FlatTags = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
