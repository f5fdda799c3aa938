/*
 * Holds an RPC request made of a history name and an ordered list of tag name strings, and
 * converts it to and from the protobuf binary format. Decoding runs through Parser or
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which sorts each wire tag into a field or
 * the unknown-field set. Encoding runs through WriteTo into InternalWriteTo, and CalculateSize
 * must count exactly the bytes that InternalWriteTo writes. Equality, hashing, cloning and merging
 * all cover the same three pieces of state: the name, the tag list and any unknown fields.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed class AppendTagsRequest : pb::IMessage<AppendTagsRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared by every caller; each parse builds a fresh empty instance through the factory lambda
    /// and then merges the input into it.
    /// </summary>
    private static readonly pb::MessageParser<AppendTagsRequest> _parser = new pb::MessageParser<AppendTagsRequest>(() => new AppendTagsRequest());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in, which is why the write, size
    /// and hash paths check it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<AppendTagsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::Reflection.MessageDescriptor Descriptor {
      // Looks the schema up by position, so this index must match this message's place in the
      // file-level descriptor.
      get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pb::Reflection.MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AppendTagsRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AppendTagsRequest(AppendTagsRequest other) : this() {
      historyName_ = other.historyName_;
      // The list is cloned so the copy and the source can be changed independently, while the
      // immutable name string can be shared as is.
      tagNames_ = other.tagNames_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AppendTagsRequest Clone() {
      return new AppendTagsRequest(this);
    }

    /// <summary>Field number for the "history_name" field.</summary>
    public const int HistoryNameFieldNumber = 1;
    private string historyName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string HistoryName {
      get { return historyName_; }
      set {
        // Null throws rather than being stored, so the empty string is the only "unset" value the
        // other methods test for.
        historyName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "tag_names" field.</summary>
    public const int TagNamesFieldNumber = 2;
    /// <summary>
    /// 18 is the precomputed tag for field 2 with length-delimited wire type ((2 &lt;&lt; 3) | 2);
    /// each list element is written under its own copy of this tag.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_tagNames_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// Readonly, so callers change the contents through TagNames but can never replace or null the
    /// list.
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
      // Compares the two lists element by element in order, so the same tags in a different order
      // make the messages unequal.
      if(!tagNames_.Equals(other.tagNames_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // An empty name adds nothing, which matches Equals treating it as the default.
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
      // An empty name is skipped entirely; tag 10 is field 1 with length-delimited wire type ((1
      // << 3) | 2).
      if (HistoryName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(HistoryName);
      }
      // An empty list writes no bytes.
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
        // One byte for tag 10 plus the length prefix and UTF-8 bytes; for "abc" that is 1 + 1 + 3
        // = 5.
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
      if (other == null) {
        return;
      }
      // An empty incoming name leaves the current name in place rather than clearing it.
      if (other.HistoryName.Length != 0) {
        HistoryName = other.HistoryName;
      }
      // Appends rather than replaces, so merging ["a"] into ["a","b"] gives ["a","b","a"] with the
      // duplicate kept.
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
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Fields this schema does not know are kept and written back out later instead of
            // being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 shows up more than once, the last value read wins.
            HistoryName = input.ReadString();
            break;
          }
          case 18: {
            // Each occurrence of tag 18 appends one more element, so repeated entries build up the
            // list in stream order.
            tagNames_.AddEntriesFrom(ref input, _repeated_tagNames_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}
