/*
 * Defines a protobuf message that carries one string, TagName, as field 1, plus any fields the
 * parser did not recognize. Parsing runs through Parser into InternalMergeFrom, and writing runs
 * through WriteTo into InternalWriteTo; CalculateSize must match what InternalWriteTo emits. Empty
 * TagName is treated as the proto3 default, so it is skipped when writing, hashing and merging.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>
  ///获取Tag名称请求
  /// </summary>
  public sealed class GetTagNameFromScreenTagNameRequest : pb::IMessage<GetTagNameFromScreenTagNameRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Holds fields read from input that have no matching tag here, so they survive a
    /// parse-and-write round trip; stays null until one is seen.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "tagName" field.</summary>
    public const int TagNameFieldNumber = 1;
    /// <summary>
    /// Starts as empty rather than null, because TagName.Length is read without a null check in
    /// hashing, sizing and writing.
    /// </summary>
    private string tagName_ = "";

    /// <summary>
    /// The factory gives each parse a fresh instance, and the input is then merged into it.
    /// </summary>
    private static readonly pb::MessageParser<GetTagNameFromScreenTagNameRequest> _parser = new pb::MessageParser<GetTagNameFromScreenTagNameRequest>(() => new GetTagNameFromScreenTagNameRequest());

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<GetTagNameFromScreenTagNameRequest> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the entry at this fixed position in the TagsReflection message list, so it depends
      // on the order of messages in that descriptor.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[78]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public GetTagNameFromScreenTagNameRequest() {
      tagName_ = "";
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public GetTagNameFromScreenTagNameRequest(GetTagNameFromScreenTagNameRequest other) : this() {
      tagName_ = other.tagName_;
      // Unknown fields are cloned so the copy and the original do not share a mutable set; the
      // string can be shared because strings are immutable.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public GetTagNameFromScreenTagNameRequest Clone() {
      return new GetTagNameFromScreenTagNameRequest(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string TagName {
      get { return tagName_; }
      set {
        // CheckNotNull throws on null, which keeps tagName_ non-null at all times.
        tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as GetTagNameFromScreenTagNameRequest);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(GetTagNameFromScreenTagNameRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (TagName != other.TagName) return false;
      // Unknown fields take part in equality, so two messages with the same TagName but different
      // unrecognized data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // Skipping the empty string keeps the hash consistent with Equals: an empty TagName adds
      // nothing, leaving the starting value 1.
      if (TagName.Length != 0) hash ^= TagName.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (TagName.Length != 0) {
        // Tag 10 is field number 1 shifted left by three, ORed with wire type 2
        // (length-delimited): (1 << 3) | 2 = 10.
        output.WriteRawTag(10);
        output.WriteString(TagName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (TagName.Length != 0) {
        // One byte for tag 10, plus the length prefix and UTF-8 bytes; for example, "abc" gives 1
        // + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TagName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(GetTagNameFromScreenTagNameRequest other) {
      if (other == null) {
        return;
      }
      // Only a non-empty TagName overwrites, so merging a default message keeps the current value.
      if (other.TagName.Length != 0) {
        TagName = other.TagName;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      if (tag == 10) {
        TagName = input.ReadString();
        continue;
      }
      // Any other tag is stored rather than dropped, so unknown fields are written back out by
      // InternalWriteTo.
      _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
      }
    }
  }

}

#endregion Designer generated code
