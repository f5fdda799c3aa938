/*
 * Defines a protobuf message that carries one string field, logger_path (field 1), and implements
 * copying, equality, hashing, sizing, binary writing and parsing through Google.Protobuf. Streams
 * enter through WriteTo and MergeFrom(CodedInputStream), which hand off to the buffer-based
 * InternalWriteTo and InternalMergeFrom. Tags the parser does not recognize are kept in
 * _unknownFields and written back out, so they survive a parse-and-write round trip. The empty
 * string is the default value and is never put on the wire.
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
public sealed class SetLoggerPathRequest : pb::IMessage<SetLoggerPathRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// The factory gives the parser a fresh, empty instance for each message it parses.
  /// </summary>
  private static readonly pb::MessageParser<SetLoggerPathRequest> _parser = new pb::MessageParser<SetLoggerPathRequest>(() => new SetLoggerPathRequest());
  /// <summary>
  /// Stays null until an unrecognized tag is read or merged in, so every use checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<SetLoggerPathRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message's descriptor at position 32 in the message types of the MasterListener
    // reflection descriptor.
    get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[32]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SetLoggerPathRequest() {
    // The field starts as the empty string, not null, so the Length checks in hashing, sizing,
    // writing and merging need no null guard.
    loggerPath_ = "";
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SetLoggerPathRequest(SetLoggerPathRequest other) : this() {
    loggerPath_ = other.loggerPath_;
    // The unknown fields are cloned so that later changes to one message's set do not reach the
    // other. The string can be shared because strings are immutable.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SetLoggerPathRequest Clone() {
    return new SetLoggerPathRequest(this);
  }

  /// <summary>Field number for the "logger_path" field.</summary>
  public const int LoggerPathFieldNumber = 1;
  private string loggerPath_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string LoggerPath {
    get { return loggerPath_; }
    set {
      // CheckNotNull throws on null, which keeps the field non-null.
      loggerPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as SetLoggerPathRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(SetLoggerPathRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares the strings ordinally. Unknown fields also count toward equality.
    if (LoggerPath != other.LoggerPath) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // An empty path adds nothing, so a default message with no unknown fields hashes to 1.
    if (LoggerPath.Length != 0) hash ^= LoggerPath.GetHashCode();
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
    if (LoggerPath.Length != 0) {
      // Tag 10 is (field 1 << 3) | wire type 2, which marks a length-delimited field.
      output.WriteRawTag(10);
      output.WriteString(LoggerPath);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (LoggerPath.Length != 0) {
      // Adds one byte for the tag, plus the length prefix and the UTF-8 bytes. For example,
      // "logs/a.txt" gives 1 + 1 + 10 = 12.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(LoggerPath);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(SetLoggerPathRequest other) {
    if (other == null) {
      return;
    }
    // An empty path in other leaves this path unchanged, because an empty path cannot be told
    // apart from an unset field.
    if (other.LoggerPath.Length != 0) {
      LoggerPath = other.LoggerPath;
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
          // Any tag other than 10 is stored whole, so fields unknown to this type are written back
          // out unchanged.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Matches the tag written in InternalWriteTo. If the field repeats, the last value read
          // wins.
          LoggerPath = input.ReadString();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
