/*
 * Defines a protobuf message that carries one string field, field number 1, and handles its binary
 * encoding, parsing, merging, cloning and equality. Writing passes through output.WriteRawMessage
 * into InternalWriteTo. Reading passes through input.ReadRawMessage into InternalMergeFrom.
 * CalculateSize must count exactly the bytes that InternalWriteTo emits. Fields this class does
 * not recognise are kept in _unknownFields and carried through copying, merging, comparison,
 * hashing and writing.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class GetAppPathReply : pb::IMessage<GetAppPathReply>, pb::IBufferMessage {
  /// <summary>
  /// The factory gives the parser an empty instance, which is then filled by merging from input.
  /// </summary>
  private static readonly pb::MessageParser<GetAppPathReply> _parser = new pb::MessageParser<GetAppPathReply>(() => new GetAppPathReply());
  /// <summary>
  /// Stays null until an unrecognised field is read or merged in, so every use checks for null
  /// first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<GetAppPathReply> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 24 selects the 25th message type in the descriptor that HelpersReflection exposes.
    get { return global::GrpcProto.Protos.HelpersReflection.Descriptor.MessageTypes[24]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetAppPathReply() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetAppPathReply(GetAppPathReply other) : this() {
    // Strings are immutable, so sharing the reference acts as a copy.
    appPath_ = other.appPath_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetAppPathReply Clone() {
    return new GetAppPathReply(this);
  }

  /// <summary>Field number for the "app_path" field.</summary>
  public const int AppPathFieldNumber = 1;
  /// <summary>
  /// The empty string is the default and means the field is unset; the setter keeps this field from
  /// ever being null.
  /// </summary>
  private string appPath_ = "";
  /// <summary>
  ///返回存在的路径
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string AppPath {
    get { return appPath_; }
    set {
      // A null value throws ArgumentNullException instead of being stored.
      appPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as GetAppPathReply);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(GetAppPathReply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String inequality here compares ordinally.
    if (AppPath != other.AppPath) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // An empty path adds nothing to the hash, so a default instance with no unknown fields hashes
    // to 1.
    if (AppPath.Length != 0) hash ^= AppPath.GetHashCode();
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
    if (AppPath.Length != 0) {
      // Tag 10 is field number 1 shifted left by three (8) combined with wire type 2,
      // length-delimited (8 | 2 = 10).
      output.WriteRawTag(10);
      output.WriteString(AppPath);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (AppPath.Length != 0) {
      // The size is one tag byte plus the length prefix plus the UTF-8 bytes; for "abc" that is 1
      // + 1 + 3 = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AppPath);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(GetAppPathReply other) {
    if (other == null) {
      return;
    }
    // An empty path in other is skipped, so merging can never clear a path that is already set.
    if (other.AppPath.Length != 0) {
      AppPath = other.AppPath;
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
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unrecognised tags are stored so that a later write sends them out again unchanged.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If field 1 appears more than once, each read overwrites the last, so the final value
          // wins.
          AppPath = input.ReadString();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
