/*
 * Holds a connect request with two string fields, User and Passsword, and converts it to and from
 * the Protocol Buffers wire format. Parsing goes through the shared Parser, which creates an empty
 * instance and fills it via InternalMergeFrom. Writing goes through WriteTo into InternalWriteTo,
 * and CalculateSize must agree byte-for-byte with what InternalWriteTo emits. Empty strings count
 * as unset throughout: they are not written, do not affect the hash, and do not overwrite on
 * merge. Tags this type does not recognise are kept in an unknown-field set so they survive a
 * round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RemoteToolsService.Protos {

#region Messages
/// <summary>
/// *
/// @brief 此消息表示用户的连接请求，包含用户名称和身份密钥。
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class ConnectRequest : pb::IMessage<ConnectRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// One parser is shared by all callers; its factory supplies a fresh empty message for each parse
  /// to fill.
  /// </summary>
  private static readonly pb::MessageParser<ConnectRequest> _parser = new pb::MessageParser<ConnectRequest>(() => new ConnectRequest());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in, so every use below checks for null
  /// first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<ConnectRequest> Parser { get { return _parser; } }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is taken as the first message type registered in TargetReflection.
    get { return global::RemoteToolsService.Protos.TargetReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ConnectRequest() {
    // Both strings start empty rather than null, because hashing, sizing, writing and merging read
    // Length without a null check.
    user_ = "";
    passsword_ = "";
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ConnectRequest(ConnectRequest other) : this() {
    user_ = other.user_;
    passsword_ = other.passsword_;
    // The unknown fields are cloned so that a later merge into the copy does not change the
    // source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ConnectRequest Clone() {
    return new ConnectRequest(this);
  }

  /// <summary>Field number for the "User" field.</summary>
  public const int UserFieldNumber = 1;
  private string user_;
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string User {
    get { return user_; }
    set {
      // Rejects null, which keeps the non-null invariant that the constructor set up.
      user_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Passsword" field.</summary>
  public const int PassswordFieldNumber = 2;
  private string passsword_;
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string Passsword {
    get { return passsword_; }
    set {
      passsword_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as ConnectRequest);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(ConnectRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String == compares contents ordinally, so equality is case-sensitive.
    if (User != other.User) return false;
    if (Passsword != other.Passsword) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // Hashing starts at 1 and only XORs in non-empty fields, so an empty field hashes the same as
    // an unset one.
    if (User.Length != 0) hash ^= User.GetHashCode();
    if (Passsword.Length != 0) hash ^= Passsword.GetHashCode();
    if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
    return hash;
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Under proto3 rules an empty string is left off the wire. Tag 10 is (field 1 << 3) | wire
    // type 2, which means length-delimited.
    if (User.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(User);
    }
    if (Passsword.Length != 0) {
      // Tag 18 is (field 2 << 3) | wire type 2.
      output.WriteRawTag(18);
      output.WriteString(Passsword);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (User.Length != 0) {
      // The 1 is the single tag byte. ComputeStringSize adds the length prefix and the UTF-8
      // bytes, so User "bob" costs 1 + 1 + 3 = 5 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(User);
    }
    if (Passsword.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Passsword);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(ConnectRequest other) {
    // Merging from null does nothing.
    if (other == null) {
      return;
    }
    // Only non-empty values overwrite, so a merge can never clear a field that is already set.
    if (other.User.Length != 0) {
      User = other.User;
    }
    if (other.Passsword.Length != 0) {
      Passsword = other.Passsword;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag that does not match is stored rather than dropped, so it is written back out
            // by InternalWriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the tag appears more than once, each read overwrites the previous value, so the
            // last occurrence wins.
            User = input.ReadString();
            break;
          }
          case 18: {
            Passsword = input.ReadString();
            break;
          }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
