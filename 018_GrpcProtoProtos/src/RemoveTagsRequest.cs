/*
 * Protobuf message that carries one history name and a list of tag names, with binary encoding,
 * parsing, merging, deep copying and value equality. Reading enters through Parser or
 * MergeFrom(CodedInputStream) and reaches InternalMergeFrom, which dispatches on each wire tag.
 * Writing enters through WriteTo and reaches InternalWriteTo. CalculateSize must count exactly the
 * bytes InternalWriteTo emits. Fields with unrecognized tags are kept in _unknownFields, so they
 * survive a parse and write round trip.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace GrpcProto.Protos {

  /// <summary>
  /// The request message containing the items' name.
  /// </summary>
  public sealed class RemoveTagsRequest : pb::IMessage<RemoveTagsRequest>, pb::IMessage
      , pb::IDeepCloneable<RemoveTagsRequest>, pb::IBufferMessage
  {
    /// <summary>
    /// A single shared parser; its factory creates a fresh empty message for each parse, and the
    /// parse then fills it through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<RemoveTagsRequest> _parser = new pb::MessageParser<RemoveTagsRequest>(() => new RemoveTagsRequest());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in; every method that uses it
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<RemoveTagsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in the file descriptor's list of
      // message types, so the index must follow the order of messages in that file.
      get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RemoveTagsRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RemoveTagsRequest(RemoveTagsRequest other) : this() {
      // Strings are immutable, so sharing the reference is enough, but the repeated field is
      // cloned so the copy's list can change without affecting the source.
      historyName_ = other.historyName_;
      tagNames_ = other.tagNames_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RemoveTagsRequest Clone() {
      return new RemoveTagsRequest(this);
    }

    /// <summary>Field number for the "history_name" field.</summary>
    public const int HistoryNameFieldNumber = 1;
    private string historyName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string HistoryName {
      get { return historyName_; }
      set {
        // Null is rejected; the empty string is the unset default and is never written to the
        // wire.
        historyName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "tag_names" field.</summary>
    public const int TagNamesFieldNumber = 2;
    /// <summary>
    /// 18 is the wire tag for field 2 as a length-delimited value: (2 &lt;&lt; 3) | 2 = 18.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_tagNames_codec = pb::FieldCodec.ForString(18);
    /// <summary>
    /// Has no setter; callers add and remove entries on this list directly.
    /// </summary>
    private readonly pbc::RepeatedField<string> tagNames_ = new pbc::RepeatedField<string>();
    /// <summary>
    /// Array of strings with the items to be removed.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> TagNames {
      get { return tagNames_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as RemoveTagsRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(RemoveTagsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Names use ordinal string equality, the lists are compared element by element, and unknown
      // fields count toward equality too.
      if (HistoryName != other.HistoryName) return false;
      if(!tagNames_.Equals(other.tagNames_)) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // An empty name adds nothing to the hash, which keeps equal default messages hashing alike.
      if (HistoryName.Length != 0) hash ^= HistoryName.GetHashCode();
      hash ^= tagNames_.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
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
      // WriteRawMessage routes back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (HistoryName.Length != 0) {
        // 10 is the tag for field 1 as length-delimited: (1 << 3) | 2 = 10.
        output.WriteRawTag(10);
        output.WriteString(HistoryName);
      }
      // Each tag name becomes its own tag 18 record; an empty list writes nothing.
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
        // One byte for the tag plus the length prefix and the UTF-8 bytes; for "abc" that is 1 + 1
        // + 3 = 5.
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
    public void MergeFrom(RemoveTagsRequest other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // An empty name in the other message does not overwrite this one; a non-empty name replaces
      // it.
      if (other.HistoryName.Length != 0) {
        HistoryName = other.HistoryName;
      }
      // Appends rather than replaces, so duplicate tag names are kept.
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
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below, including field 1 or 2 sent with another wire type, is
            // stored as an unknown field instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, the last value read wins.
            HistoryName = input.ReadString();
            break;
          }
          case 18: {
            // Appends each string read, so repeated records accumulate in arrival order.
            tagNames_.AddEntriesFrom(ref input, _repeated_tagNames_codec);
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
