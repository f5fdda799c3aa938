/*
 * Implements the Google.Protobuf message contract for a reply that holds a repeated list of
 * strings. Writing goes through WriteTo to the buffer-based InternalWriteTo. Reading goes through
 * the shared parser or MergeFrom(CodedInputStream), which reaches InternalMergeFrom. Unrecognised
 * tags are kept in an unknown-field set that is written, sized, compared, cloned and merged along
 * with the list, so they survive a round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>
  /// WhatsApp Software list
  /// </summary>
  public sealed class GetWhatsAppListReply : pb::IMessage<GetWhatsAppListReply>, pb::IBufferMessage {
    /// <summary>
    /// One parser is shared by all callers, and its factory builds an empty message that parsing
    /// then fills.
    /// </summary>
    private static readonly pb::MessageParser<GetWhatsAppListReply> _parser = new pb::MessageParser<GetWhatsAppListReply>(() => new GetWhatsAppListReply());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in, and every use checks for null.
    /// Equals treats two null sets as equal.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetWhatsAppListReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::GrpcProto.Protos.HelpersReflection.Descriptor.MessageTypes[39]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetWhatsAppListReply() {
      whatsApps_ = new pbc::RepeatedField<string>();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetWhatsAppListReply(GetWhatsAppListReply other) : this() {
      // Replaces the empty list from this() with a copy, so later changes to either message's list
      // don't affect the other.
      whatsApps_ = other.whatsApps_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetWhatsAppListReply Clone() {
      return new GetWhatsAppListReply(this);
    }

    /// <summary>Field number for the "WhatsApps" field.</summary>
    public const int WhatsAppsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field number 1 with wire type 2 (length-delimited), since (1 &lt;&lt; 3) | 2 = 10.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_whatsApps_codec = pb::FieldCodec.ForString(10);
    /// <summary>
    /// Created once in the constructor and never reassigned, so the property has no setter and
    /// callers edit the returned list in place.
    /// </summary>
    private readonly pbc::RepeatedField<string> whatsApps_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> WhatsApps {
      get { return whatsApps_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetWhatsAppListReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetWhatsAppListReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Lists compare element by element in order, so the same strings in a different order make
      // the messages unequal.
      if(!whatsApps_.Equals(other.whatsApps_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Combines only what Equals compares, so equal messages get equal hashes.
      hash ^= whatsApps_.GetHashCode();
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
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes each string as its own tag-10 entry in list order, and an empty list writes
      // nothing. Unknown fields follow after all list entries.
      whatsApps_.WriteTo(ref output, _repeated_whatsApps_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Must match what InternalWriteTo writes: one tag byte, a length prefix and the UTF-8 bytes
      // per entry. For example, the single entry "abc" adds 1 + 1 + 3 = 5.
      size += whatsApps_.CalculateSize(_repeated_whatsApps_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetWhatsAppListReply other) {
      if (other == null) {
        return;
      }
      // Appends the other message's entries after this message's own instead of replacing them, so
      // merging [a] into [a] gives [a, a].
      whatsApps_.Add(other.whatsApps_);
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
            // Stores any tag not matched below instead of dropping it, including field 1 sent with
            // another wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Appends, so tag-10 entries accumulate in arrival order even when they are spread
            // across the input.
            whatsApps_.AddEntriesFrom(ref input, _repeated_whatsApps_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
