/*
 * Holds a single boolean reply flag and implements the Google.Protobuf message contract for it:
 * parsing, serialization, size calculation, merging, cloning and value equality. Reading enters
 * through the static Parser or MergeFrom(CodedInputStream), both of which reach InternalMergeFrom.
 * Writing enters through WriteTo, which reaches InternalWriteTo, and CalculateSize must agree byte
 * for byte with what InternalWriteTo emits. Fields the reader does not recognise are kept in
 * _unknownFields so they survive a parse-and-write round trip, and equality, hashing, cloning and
 * merging all carry them along.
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
/// CreateDatabase
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class CreateDatabaseReply : pb::IMessage<CreateDatabaseReply>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser creates a fresh empty instance through the parameterless constructor for
  /// each parse, so OnConstruction also runs for parsed messages.
  /// </summary>
  private static readonly pb::MessageParser<CreateDatabaseReply> _parser = new pb::MessageParser<CreateDatabaseReply>(() => new CreateDatabaseReply());
  /// <summary>
  /// Stays null until an unrecognised field is read or merged in, which is why every method that
  /// uses it checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<CreateDatabaseReply> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is looked up by its position in the generated file descriptor's list of
    // message types.
    get { return global::GrpcProto.Protos.DbconnectionReflection.Descriptor.MessageTypes[16]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CreateDatabaseReply() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CreateDatabaseReply(CreateDatabaseReply other) : this() {
    hasCreated_ = other.hasCreated_;
    // The unknown-field set is cloned rather than shared, so later changes to the copy do not show
    // up in the source message.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CreateDatabaseReply Clone() {
    return new CreateDatabaseReply(this);
  }

  /// <summary>Field number for the "has_created" field.</summary>
  public const int HasCreatedFieldNumber = 1;
  private bool hasCreated_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool HasCreated {
    get { return hasCreated_; }
    set {
      hasCreated_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as CreateDatabaseReply);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(CreateDatabaseReply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (HasCreated != other.HasCreated) return false;
    // Once the flags match, the unknown fields decide the result; the static object.Equals treats
    // two null sets as equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // A false flag adds nothing, so a default message with no unknown fields hashes to 1.
    if (HasCreated != false) hash ^= HasCreated.GetHashCode();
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
    // False is the proto3 default and is not written at all, so a default message with no unknown
    // fields serializes to zero bytes.
    if (HasCreated != false) {
      // Tag 8 is field number 1 shifted left three bits combined with wire type 0 (varint): (1 <<
      // 3) | 0 = 8.
      output.WriteRawTag(8);
      output.WriteBool(HasCreated);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (HasCreated != false) {
      // One byte for tag 8 plus one byte for the bool varint (0 or 1), so a true flag costs 2
      // bytes; this has to stay in step with InternalWriteTo.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(CreateDatabaseReply other) {
    if (other == null) {
      return;
    }
    // Only a true value is copied, so merging in a message whose flag is false never clears a flag
    // that is already true here.
    if (other.HasCreated != false) {
      HasCreated = other.HasCreated;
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
    // ReadTag returns 0 when the input is exhausted, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags, including field 1 arriving with a wire type other than varint,
            // are stored rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If field 1 appears more than once in the input, each read overwrites the last, so
            // the final value wins.
            HasCreated = input.ReadBool();
            break;
          }
        }
    }
  }
}

#endregion

}

#endregion Designer generated code
