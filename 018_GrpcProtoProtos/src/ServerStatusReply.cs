/*
 * Holds a protobuf reply message that carries one int32 status value, and gives it copying,
 * equality, hashing and the binary wire format for Google.Protobuf. The static parser creates
 * empty instances and fills them through MergeFrom(CodedInputStream), which passes the work to
 * InternalMergeFrom. WriteTo likewise passes the work to InternalWriteTo, and CalculateSize must
 * report the same byte count that InternalWriteTo writes. Any tag other than the status is kept in
 * _unknownFields, which takes part in equality, hashing, size and output, so unrecognized data
 * survives a read and rewrite.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
/// <summary>
/// 定义一个消息响应（定义响应类型）
/// </summary>
public sealed class ServerStatusReply : pb::IMessage<ServerStatusReply>
    , pb::IBufferMessage
{
  /// <summary>
  /// The factory hands the parser a fresh empty message for each parse, and incoming bytes are
  /// merged into it.
  /// </summary>
  private static readonly pb::MessageParser<ServerStatusReply> _parser = new pb::MessageParser<ServerStatusReply>(() => new ServerStatusReply());
  /// <summary>
  /// Stays null until a tag other than the status is read or merged in, and every null check below
  /// relies on that.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<ServerStatusReply> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is looked up by position in the reflection descriptor's message list, so this
    // index ties the class to that list's order.
    get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[39]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ServerStatusReply() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ServerStatusReply(ServerStatusReply other) : this() {
    serverStatus_ = other.serverStatus_;
    // The unknown fields are cloned rather than assigned, so the copy and the source do not share
    // one set.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ServerStatusReply Clone() {
    return new ServerStatusReply(this);
  }

  /// <summary>Field number for the "server_status" field.</summary>
  public const int ServerStatusFieldNumber = 1;
  private int serverStatus_;
  /// <summary>
  /// 这是消息参数
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int ServerStatus {
    get { return serverStatus_; }
    set {
      serverStatus_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as ServerStatusReply);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(ServerStatusReply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Two replies are equal only when the status and any retained unknown fields both match.
    if (ServerStatus != other.ServerStatus) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // A zero status is skipped, so a default message hashes to 1.
    if (ServerStatus != 0) hash ^= ServerStatus.GetHashCode();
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
    // Zero is the proto3 default and is never written, so a default message serializes to zero
    // bytes. Tag 8 is field number 1 shifted left by 3, with wire type 0 (varint) in the low bits.
    if (ServerStatus != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(ServerStatus);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (ServerStatus != 0) {
      // The 1 is the single byte for tag 8, and the status takes its varint length. For example, a
      // status of 5 gives 1 + 1 = 2 bytes, and a negative status is sign-extended to 10 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ServerStatus);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(ServerStatusReply other) {
    if (other == null) {
      return;
    }
    // A zero status in the other message cannot be told apart from an unset one, so it leaves the
    // current value in place.
    if (other.ServerStatus != 0) {
      ServerStatus = other.ServerStatus;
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
    if (tag == 8) {
      // If tag 8 appears more than once, the last value read wins.
      ServerStatus = input.ReadInt32();
    } else {
      // Unrecognized tags are stored rather than dropped, so they can be written out again by
      // InternalWriteTo.
      _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
    }
    }
  }

}

#endregion

}

#endregion Designer generated code
