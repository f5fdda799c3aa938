/*
 * Holds a protobuf message with two strings, a connection parameter and an update string, and
 * moves it to and from the wire format through the Google.Protobuf runtime. Parsing goes through
 * Parser or MergeFrom(CodedInputStream), which both end in InternalMergeFrom. Writing goes from
 * WriteTo into InternalWriteTo, and CalculateSize has to count exactly the bytes InternalWriteTo
 * emits. Both strings start empty and their setters reject null, so every member can read Length
 * without a null check. Fields the reader does not recognize are kept in _unknownFields, then
 * written back, compared and hashed along with the known ones.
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
public sealed partial class DbUpdateRequest : pb::IMessage<DbUpdateRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// The parser creates each instance through the parameterless constructor, so a parsed message
  /// starts with empty strings before any field is read.
  /// </summary>
  private static readonly pb::MessageParser<DbUpdateRequest> _parser = new pb::MessageParser<DbUpdateRequest>(() => new DbUpdateRequest());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<DbUpdateRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is looked up at position 14 in DbconnectionReflection's message list, so
    // reflection reports this type only while that position holds.
    get { return global::GrpcProto.Protos.DbconnectionReflection.Descriptor.MessageTypes[14]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public DbUpdateRequest() {
    // OnConstruction runs before the defaults are assigned, so any field value a partial
    // implementation sets here is overwritten with an empty string.
    OnConstruction();
    connParameter_ = "";
    updString_ = "";
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public DbUpdateRequest(DbUpdateRequest other) : this() {
    connParameter_ = other.connParameter_;
    updString_ = other.updString_;
    // Strings are immutable and can be shared, but the unknown-field set goes through Clone so the
    // copy does not share that set with the source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public DbUpdateRequest Clone() {
    return new DbUpdateRequest(this);
  }

  /// <summary>Field number for the "conn_parameter" field.</summary>
  public const int ConnParameterFieldNumber = 1;
  private string connParameter_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string ConnParameter {
    get { return connParameter_; }
    set {
      // CheckNotNull throws on null, which keeps the non-null rule that the Length checks in
      // hashing, sizing, writing and merging rely on.
      connParameter_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "upd_string" field.</summary>
  public const int UpdStringFieldNumber = 2;
  private string updString_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string UpdString {
    get { return updString_; }
    set {
      updString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as DbUpdateRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(DbUpdateRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String inequality here compares values ordinally, not references.
    if (ConnParameter != other.ConnParameter) return false;
    if (UpdString != other.UpdString) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Empty strings add nothing, so an empty field hashes the same as an unset one; with both
    // strings empty and no unknown fields the hash stays 1.
    if (ConnParameter.Length != 0) hash ^= ConnParameter.GetHashCode();
    if (UpdString.Length != 0) hash ^= UpdString.GetHashCode();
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
    if (ConnParameter.Length != 0) {
      // Tag 10 is field 1 with wire type 2, length-delimited: (1 << 3) | 2; tag 18 below is (2 <<
      // 3) | 2. Empty strings are left out, as proto3 does not write default values.
      output.WriteRawTag(10);
      output.WriteString(ConnParameter);
    }
    if (UpdString.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(UpdString);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (ConnParameter.Length != 0) {
      // The 1 counts the single-byte tag, and ComputeStringSize adds the length prefix and the
      // UTF-8 bytes: "abc" gives 1 + 1 + 3 = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnParameter);
    }
    if (UpdString.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(UpdString);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(DbUpdateRequest other) {
    if (other == null) {
      return;
    }
    // Only non-empty values overwrite, so merging in a message whose field is empty keeps this
    // message's value, because empty and unset cannot be told apart.
    if (other.ConnParameter.Length != 0) {
      ConnParameter = other.ConnParameter;
    }
    if (other.UpdString.Length != 0) {
      UpdString = other.UpdString;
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
    // ReadTag returns 0 at the end of input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below, including field 1 or 2 sent with another wire type, is
            // stored rather than dropped, so it survives a read and write round trip.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field occurs more than once in the input, the last value read replaces the
            // earlier ones.
            ConnParameter = input.ReadString();
            break;
          }
          case 18: {
            UpdString = input.ReadString();
            break;
          }
        }
    }
  }
}

#endregion

}

#endregion Designer generated code
