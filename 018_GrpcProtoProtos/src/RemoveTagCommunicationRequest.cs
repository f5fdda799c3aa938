/*
 * Defines a protobuf message holding a single string field, tag_name (field 1), plus the
 * Google.Protobuf plumbing to copy, compare, hash, size, write and parse it. Parsing enters
 * through Parser or MergeFrom(CodedInputStream) and reaches InternalMergeFrom, which sets TagName
 * for tag 10 and keeps every other field in the unknown-field set. Writing goes from WriteTo to
 * InternalWriteTo, which emits TagName only when it is non-empty and then any unknown fields.
 * CalculateSize follows the same rules, so its count matches the bytes written. Unknown fields are
 * carried through cloning, merging, equality and output.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using sc = global::System.Collections;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed class RemoveTagCommunicationRequest : pb::IMessage<RemoveTagCommunicationRequest>, pb::IBufferMessage
  {
    /// <summary>
    /// The factory gives each parse a fresh, empty instance to merge into.
    /// </summary>
    private static readonly pb::MessageParser<RemoveTagCommunicationRequest> _parser = new pb::MessageParser<RemoveTagCommunicationRequest>(() => new RemoveTagCommunicationRequest());
    /// <summary>
    /// Stays null until an unrecognized field is parsed or merged in, so every use checks for null
    /// first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<RemoveTagCommunicationRequest> Parser { get { return _parser; } }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[103]; }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RemoveTagCommunicationRequest() {
    // The empty string is the proto3 default and keeps TagName non-null, so the Length checks
    // elsewhere cannot throw.
    tagName_ = "";
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RemoveTagCommunicationRequest(RemoveTagCommunicationRequest other) : this() {
    tagName_ = other.tagName_;
    // The copy gets its own unknown-field set rather than sharing the source's.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RemoveTagCommunicationRequest Clone() {
    return new RemoveTagCommunicationRequest(this);
  }

  /// <summary>Field number for the "tag_name" field.</summary>
  public const int TagNameFieldNumber = 1;
  private string tagName_;
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string TagName {
    get { return tagName_; }
    set {
      // Null is rejected with an exception, so "unset" is always represented by an empty string.
      tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as RemoveTagCommunicationRequest);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(RemoveTagCommunicationRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (TagName != other.TagName) return false;
    // The static object.Equals call returns true when both sets are null.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // An empty TagName adds nothing, so a default instance with no unknown fields hashes to 1.
    if (TagName.Length != 0) hash ^= TagName.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (TagName.Length != 0) {
      // 10 is (field number 1 << 3) | wire type 2, the length-delimited type used for strings.
      output.WriteRawTag(10);
      output.WriteString(TagName);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (TagName.Length != 0) {
      // Counts one tag byte plus the length prefix and the UTF-8 bytes; for example, "abc" gives 1
      // + 1 + 3 = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TagName);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(RemoveTagCommunicationRequest other) {
    if (other == null) {
      return;
    }
    // An empty source value counts as unset and leaves the current TagName in place.
    if (other.TagName.Length != 0) {
      TagName = other.TagName;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      if (tag == 10) {
        TagName = input.ReadString();
        continue;
      }
      // Any other tag, including field 1 with a different wire type, is kept as an unknown field.
      _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
    }
  }
  }
  #endregion
}
