/*
 * Holds a reply carrying a list of DataWatcherItemProto entries as protobuf field 1, and converts
 * it to and from the protobuf wire format. Parsing runs from MergeFrom(CodedInputStream) through
 * ReadRawMessage into InternalMergeFrom, which appends each item and keeps unrecognised fields in
 * _unknownFields. Writing runs the same way from WriteTo into InternalWriteTo. Equality, hashing,
 * sizing and cloning all look at both the item list and the unknown fields, so a reply that is
 * parsed and written again keeps fields this schema does not know.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
  #region Messages
  public sealed partial class LoadAllTagsDataWatcherReply : pb::IMessage<LoadAllTagsDataWatcherReply>, pb::IBufferMessage {
    /// <summary>
    /// Shared by all callers; its factory makes an empty reply that the library then fills through
    /// MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<LoadAllTagsDataWatcherReply> _parser = new pb::MessageParser<LoadAllTagsDataWatcherReply>(() => new LoadAllTagsDataWatcherReply());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged, which is why every use below
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<LoadAllTagsDataWatcherReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Finds this message's descriptor by its position in the TagsReflection file descriptor, so
      // the index has to match where this message sits among that file's message types.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[164]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public LoadAllTagsDataWatcherReply() {
      items_ = new pbc::RepeatedField<global::GrpcProto.Protos.DataWatcherItemProto>();
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LoadAllTagsDataWatcherReply(LoadAllTagsDataWatcherReply other) : this() {
      // Copies the item list and the unknown fields, so later edits to the copy leave the source
      // reply unchanged.
      items_ = other.items_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public LoadAllTagsDataWatcherReply Clone() {
      return new LoadAllTagsDataWatcherReply(this);
    }

    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field number 1 with wire type 2, length-delimited: (1 &lt;&lt; 3) | 2 = 10. The
    /// same value selects the item case in InternalMergeFrom.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.DataWatcherItemProto> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::GrpcProto.Protos.DataWatcherItemProto.Parser);
    /// <summary>
    /// Readonly and created in the constructor, so Items is never null, and callers add to it or
    /// clear it instead of replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.DataWatcherItemProto> items_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::GrpcProto.Protos.DataWatcherItemProto> Items {
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as LoadAllTagsDataWatcherReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(LoadAllTagsDataWatcherReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Lists compare element by element in order, so two replies holding the same items in a
      // different order are not equal.
      if(!items_.Equals(other.items_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the list hash and, when present, the unknown-field hash; a reply
      // with no unknown fields hashes to 1 ^ the list's hash.
      int hash = 1;
      hash ^= items_.GetHashCode();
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

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      items_.WriteTo(ref output, _repeated_items_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Each item costs one tag byte, a length prefix and its own size, so an item of 5 bytes adds
      // 1 + 1 + 5 = 7.
      size += items_.CalculateSize(_repeated_items_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(LoadAllTagsDataWatcherReply other) {
      if (other == null) {
        return;
      }
      // Appends the other reply's items after the existing ones instead of replacing them, as
      // protobuf merging does for repeated fields; a null argument was already ignored above.
      items_.Add(other.items_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; each item arrives under
      // its own tag 10.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags are kept, not dropped, so CalculateSize and InternalWriteTo write them
            // back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            items_.AddEntriesFrom(ref input, _repeated_items_codec);
            break;
          }
        }
      }
    }
  }
  #endregion
}

#endregion Designer generated code
