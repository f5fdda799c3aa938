/*
 * Defines a protobuf message with two string fields, UserName (field 1) and SPassword (field 2),
 * plus the serialization, parsing, equality and merge logic the Google.Protobuf runtime calls.
 * Writing runs from WriteTo into InternalWriteTo, and reading runs from
 * MergeFrom(CodedInputStream) into InternalMergeFrom. CalculateSize must predict exactly the bytes
 * InternalWriteTo emits. An empty string counts as unset: it is skipped when writing, sizing and
 * hashing, and never overwrites a value on merge. Unrecognised tags are kept in _unknownFields so
 * they survive a read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using gp = Google.Protobuf;
using pbc = Google.Protobuf.Collections;
using pr = Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class Login2Request : gp::IMessage<Login2Request>
    , gp::IBufferMessage
{
  /// <summary>
  /// The shared parser builds each result by creating a fresh empty instance and merging the input
  /// into it.
  /// </summary>
  private static readonly gp::MessageParser<Login2Request> _parser = new gp::MessageParser<Login2Request>(() => new Login2Request());
  private gp::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static gp::MessageParser<Login2Request> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pr::MessageDescriptor Descriptor {
    // The message is the fourth entry (index 3) in the SecurityReflection file descriptor's
    // message list, so that index must match the message's position in its schema.
    get { return SecurityReflection.Descriptor.MessageTypes[3]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pr::MessageDescriptor gp::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Login2Request() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Login2Request(Login2Request other) : this() {
    userName_ = other.userName_;
    sPassword_ = other.sPassword_;
    // Strings are immutable, so plain assignment is enough for them, but the unknown-field set is
    // cloned so the copy and the source do not share it.
    _unknownFields = gp::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Login2Request Clone() {
    return new Login2Request(this);
  }

  /// <summary>Field number for the "userName" field.</summary>
  public const int UserNameFieldNumber = 1;
  private string userName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string UserName {
    get { return userName_; }
    set {
      // Null is rejected here, which keeps both fields non-null so the Length checks in hashing,
      // sizing and writing never hit a null.
      userName_ = gp::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "sPassword" field.</summary>
  public const int SPasswordFieldNumber = 2;
  private string sPassword_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string SPassword {
    get { return sPassword_; }
    set {
      sPassword_ = gp::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as Login2Request);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Login2Request other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (UserName != other.UserName) return false;
    if (SPassword != other.SPassword) return false;
    // Unknown fields also count, so two messages with equal known fields but different preserved
    // extra data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Empty fields add nothing, so a default instance always hashes to 1.
    if (UserName.Length != 0) hash ^= UserName.GetHashCode();
    if (SPassword.Length != 0) hash ^= SPassword.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return gp::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(gp::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void gp::IBufferMessage.InternalWriteTo(ref gp::WriteContext output) {
    if (UserName.Length != 0) {
      // Tag 10 is (field 1 << 3) | wire type 2, a length-delimited value; tag 18 below is the same
      // for field 2.
      output.WriteRawTag(10);
      output.WriteString(UserName);
    }
    if (SPassword.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(SPassword);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (UserName.Length != 0) {
      // One byte for the tag plus the length prefix and UTF-8 bytes; for example "bob" gives 1 + 1
      // + 3 = 5.
      size += 1 + gp::CodedOutputStream.ComputeStringSize(UserName);
    }
    if (SPassword.Length != 0) {
      size += 1 + gp::CodedOutputStream.ComputeStringSize(SPassword);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Login2Request other) {
    // Merging from null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-empty values are copied, so an empty field in the other message never clears a
    // value already set here.
    if (other.UserName.Length != 0) {
      UserName = other.UserName;
    }
    if (other.SPassword.Length != 0) {
      SPassword = other.SPassword;
    }
    _unknownFields = gp::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(gp::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void gp::IBufferMessage.InternalMergeFrom(ref gp::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag other than 10 or 18 is stored, including field 1 or 2 sent with a different
          // wire type.
          _unknownFields = gp::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If a field appears more than once in the input, each read overwrites the last, so the
          // final occurrence wins.
          UserName = input.ReadString();
          break;
        }
        case 18: {
          SPassword = input.ReadString();
          break;
        }
      }
    }
  }
}

#endregion
}

#endregion Designer generated code
