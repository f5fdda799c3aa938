/*
 * Holds a protobuf message with one string field (number 1, the history name) and one repeated
 * string field (number 2, the tag names). Bytes are read through Parser or
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which switches on each wire tag. Bytes are
 * written through WriteTo into InternalWriteTo, and CalculateSize applies the same skip rules so
 * the computed size matches the output. Tags it does not recognise are kept in _unknownFields and
 * written back out, and they count in equality, hashing, cloning and merging.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class AppendTagsRequest : pb::IMessage<AppendTagsRequest>
      , pb::IBufferMessage
      {
    /// <summary>
    /// The factory gives each parse a fresh instance whose name is empty and whose tag list is
    /// empty.
    /// </summary>
    private static readonly pb::MessageParser<AppendTagsRequest> _parser = new pb::MessageParser<AppendTagsRequest>(() => new AppendTagsRequest());
    /// <summary>
    /// This stays null until an unrecognised tag is read or merged in, which is why hashing,
    /// writing and sizing check it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<AppendTagsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 10 must match this message's position in the file descriptor that HistoryReflection
      // exposes.
      get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AppendTagsRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AppendTagsRequest(AppendTagsRequest other) : this() {
      // Sharing the string reference is enough because strings are immutable, but the list is
      // cloned so that later edits to one copy never show up in the other.
      historyName_ = other.historyName_;
      tagNames_ = other.tagNames_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AppendTagsRequest Clone() {
      return new AppendTagsRequest(this);
    }

    /// <summary>Field number for the "HistoryName" field.</summary>
    public const int HistoryNameFieldNumber = 1;
    /// <summary>
    /// The default is empty, not null, and an empty value counts as unset when writing and merging.
    /// </summary>
    private string historyName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string HistoryName {
      get { return historyName_; }
      set {
        // Assigning null throws; assign "" to clear the name.
        historyName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TagNames" field.</summary>
    public const int TagNamesFieldNumber = 2;
    /// <summary>
    /// The value 18 is the whole wire tag: (field 2 &lt;&lt; 3) | wire type 2 (length-delimited) =
    /// 18.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_tagNames_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// The field is readonly and the property has no setter, so callers edit the list's contents
    /// and never replace the list.
    /// </summary>
    private readonly pbc::RepeatedField<string> tagNames_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> TagNames {
      get { return tagNames_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as AppendTagsRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(AppendTagsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HistoryName != other.HistoryName) return false;
      // The lists are compared element by element in order, so the same tags in a different order
      // are unequal.
      if(!tagNames_.Equals(other.tagNames_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // An empty name adds nothing, so a default instance hashes to 1 unless it holds tags or
      // unknown fields.
      if (HistoryName.Length != 0) hash ^= HistoryName.GetHashCode();
      hash ^= tagNames_.GetHashCode();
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
      if (HistoryName.Length != 0) {
        // Tag 10 = (field 1 << 3) | 2. An empty name writes no bytes at all.
        output.WriteRawTag(10);
        output.WriteString(HistoryName);
      }
      // Each tag name is written as its own tag-18 entry, and an empty list writes nothing.
      tagNames_.WriteTo(ref output, _repeated_tagNames_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (HistoryName.Length != 0) {
        // The 1 is the one-byte tag, and ComputeStringSize counts the length prefix plus the UTF-8
        // bytes, so "abc" costs 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HistoryName);
      }
      size += tagNames_.CalculateSize(_repeated_tagNames_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(AppendTagsRequest other) {
      // Merging null does nothing.
      if (other == null) {
        return;
      }
      // Only a non-empty name overwrites, so merging in a message with an empty name keeps the
      // current name.
      if (other.HistoryName.Length != 0) {
        HistoryName = other.HistoryName;
      }
      // Tags are appended, not replaced: merging ["a"] into ["b"] gives ["b", "a"].
      tagNames_.Add(other.tagNames_);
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
      // ReadTag returns 0 at the end of the input or of the current length limit, and that ends
      // the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          case 10: {
            // If field 1 appears more than once, the last value wins.
            HistoryName = input.ReadString();
            break;
          }
          case 18: {
            // Every tag-18 entry appends, so tag names spread across the input add up in the order
            // they are read.
            tagNames_.AddEntriesFrom(ref input, _repeated_tagNames_codec);
            break;
          }
          default:
            // The unrecognised field is kept so that it survives re-serialization.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
        }
      }
    }
  }
}

#endregion Designer generated code
