/*
 * Holds a single boolean as a protobuf message and supports copying, equality, hashing, binary
 * encoding, decoding and merging. WriteTo and MergeFrom(CodedInputStream) hand off to the stream,
 * which calls back into InternalWriteTo and InternalMergeFrom to do the field-level work. Fields
 * with unrecognised tags are kept in _unknownFields when parsing and written out again, so they
 * survive a round trip. A false value counts as the default: it is left out of the encoding, the
 * hash and merges.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
#region Messages
public sealed class CanConnectReply : pb::IMessage<CanConnectReply>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser for all callers; its factory gives each parse a new, empty instance to fill.
  /// </summary>
  private static readonly pb::MessageParser<CanConnectReply> _parser = new pb::MessageParser<CanConnectReply>(() => new CanConnectReply());
  /// <summary>
  /// Stays null until an unknown field is read or merged in, so every use below checks for null
  /// first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<CanConnectReply> Parser { get { return _parser; } }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // The index picks this message's entry from the message types listed in the reflection
    // descriptor.
    get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[214]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CanConnectReply() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CanConnectReply(CanConnectReply other) : this() {
    canConnectToServer_ = other.canConnectToServer_;
    // Unknown fields go through UnknownFieldSet.Clone instead of being assigned, so the copy does
    // not hold the original's reference.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CanConnectReply Clone() {
    return new CanConnectReply(this);
  }

  /// <summary>Field number for the "CanConnectToServer" field.</summary>
  public const int CanConnectToServerFieldNumber = 1;
  private bool canConnectToServer_;
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool CanConnectToServer {
    get { return canConnectToServer_; }
    set {
      canConnectToServer_ = value;
    }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as CanConnectReply);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(CanConnectReply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (CanConnectToServer != other.CanConnectToServer) return false;
    // Unknown fields count toward equality, so two replies with the same flag but different
    // preserved unknown data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // False adds nothing, so a default reply hashes to 1; for true, bool's hash of 1 gives 1 ^ 1 =
    // 0.
    if (CanConnectToServer != false) hash ^= CanConnectToServer.GetHashCode();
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
    // WriteRawMessage calls back into InternalWriteTo below, where the bytes are actually written.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // A false flag is skipped, so a reply with no unknown fields encodes to zero bytes.
    if (CanConnectToServer != false) {
      // Tag 8 is field number 1 shifted left three bits, combined with wire type 0 (varint).
      output.WriteRawTag(8);
      output.WriteBool(CanConnectToServer);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (CanConnectToServer != false) {
      // One byte for tag 8 plus one byte for the bool varint; this has to stay in step with what
      // InternalWriteTo writes.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(CanConnectReply other) {
    if (other == null) {
      return;
    }
    // Only true is copied, so merging can set the flag but never clear it back to false.
    if (other.CanConnectToServer != false) {
      CanConnectToServer = other.CanConnectToServer;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage calls back into InternalMergeFrom, which reads the fields into this instance.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 once the input is used up, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unrecognised tags are kept rather than dropped, so writing the message again
          // reproduces them.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // If field 1 appears more than once, each read overwrites the last, so the final value
          // wins.
          CanConnectToServer = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion
}

#endregion
