/*
 * Holds one protobuf message with a repeated string list and a bytes payload, and converts it to
 * and from the wire format. WriteTo and MergeFrom(CodedInputStream) hand the stream to the
 * library, which calls back into InternalWriteTo and InternalMergeFrom to do the field-by-field
 * work. Fields with unrecognised tags are kept in _unknownFields, which is carried through
 * cloning, merging, equality, hashing and writing, so they survive a read-then-write round trip.
 * Parser builds each new instance through the parameterless constructor before filling it.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {

  public sealed partial class SubscribeWithTypeRequest : pb::IMessage<SubscribeWithTypeRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory lambda gives the parser an empty message to merge parsed bytes into.
    /// </summary>
    private static readonly pb::MessageParser<SubscribeWithTypeRequest> _parser = new pb::MessageParser<SubscribeWithTypeRequest>(() => new SubscribeWithTypeRequest());
    /// <summary>
    /// Stays null until an unknown tag is read or merged in, which is why hashing, sizing and
    /// writing check for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SubscribeWithTypeRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in the generated file descriptor's
      // message list, so the index must match the declaration order there.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[84]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SubscribeWithTypeRequest() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SubscribeWithTypeRequest(SubscribeWithTypeRequest other) : this() {
      // The tag list is cloned so edits to the copy's list do not reach the source, while
      // Properties is assigned directly.
      tags_ = other.tags_.Clone();
      properties_ = other.properties_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SubscribeWithTypeRequest Clone() {
      return new SubscribeWithTypeRequest(this);
    }

    /// <summary>Field number for the "tags" field.</summary>
    public const int TagsFieldNumber = 1;
    private static readonly pb::FieldCodec<string> _repeated_tags_codec
        = pb::FieldCodec.ForString(10);
    private readonly pbc::RepeatedField<string> tags_ = new pbc::RepeatedField<string>();
    /// <summary>
    /// List of tags to subscribe (for example, "note", 1 and so on)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> Tags {
      get { return tags_; }
    }

    /// <summary>Field number for the "properties" field.</summary>
    public const int PropertiesFieldNumber = 2;
    private pb::ByteString properties_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pb::ByteString Properties {
      get { return properties_; }
      set {
        // A null value throws ArgumentNullException, so Properties is never null and its Length
        // checks elsewhere need no guard.
        properties_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SubscribeWithTypeRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SubscribeWithTypeRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!tags_.Equals(other.tags_)) return false;
      // The ByteString operator compares contents rather than references.
      if (Properties != other.Properties) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= tags_.GetHashCode();
      // An empty Properties is skipped, so a message that never had it set hashes the same as one
      // set to empty, which matches Equals.
      if (Properties.Length != 0) hash ^= Properties.GetHashCode();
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
      tags_.WriteTo(ref output, _repeated_tags_codec);
      // Empty bytes are the proto3 default and are not written; 18 is (2 << 3) | 2, field 2
      // length-delimited.
      if (Properties.Length != 0) {
        output.WriteRawTag(18);
        output.WriteBytes(Properties);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      size += tags_.CalculateSize(_repeated_tags_codec);
      if (Properties.Length != 0) {
        // The leading 1 is the single byte of tag 18, and ComputeBytesSize adds the length prefix
        // plus the data; for example, 3 bytes give 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Properties);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SubscribeWithTypeRequest other) {
      if (other == null) {
        return;
      }
      // Tags from other are appended, so merging two messages with ["a"] and ["b"] gives ["a",
      // "b"].
      tags_.Add(other.tags_);
      // Only a non-empty value overwrites, so an empty Properties in other never clears this one.
      if (other.Properties.Length != 0) {
        Properties = other.Properties;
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
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are stored rather than dropped, so they are written back out
            // later.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each occurrence of tag 10 adds entries, so strings split across several records all
            // end up in Tags in order.
            tags_.AddEntriesFrom(ref input, _repeated_tags_codec);
            break;
          }
          case 18: {
            // If tag 18 appears more than once, the last value read replaces the earlier ones.
            Properties = input.ReadBytes();
            break;
          }
        }
      }
    }

  }

}
