/*
 * Defines the SubscribeRequest fields (a repeated list of tag strings, a properties byte string
 * and a viewer id string) with value equality, hashing, size calculation and protobuf binary
 * reading and writing. The public WriteTo and MergeFrom(CodedInputStream) hand off to the
 * Google.Protobuf stream, which calls back into InternalWriteTo and InternalMergeFrom.
 * CalculateSize has to count exactly the bytes InternalWriteTo emits, field by field. Empty scalar
 * values are treated as unset: they are skipped when writing, hashing and merging.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
/// <summary>
/// subscribe
/// </summary>
public sealed partial class SubscribeRequest : pb::IMessage<SubscribeRequest>
    , pb::IBufferMessage
{
    /// <summary>Field number for the "tags" field.</summary>
    public const int TagsFieldNumber = 1;
    /// <summary>
    /// tags array
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> Tags {
      // There is no setter; callers change the returned list in place.
      get { return tags_; }
    }
    /// <summary>
    /// Tag 10 is field 1 with wire type 2, (1 &lt;&lt; 3) | 2, so each string is written
    /// length-prefixed under its own tag.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_tags_codec
        = pb::FieldCodec.ForString(10);
    private readonly pbc::RepeatedField<string> tags_ = new pbc::RepeatedField<string>();
    
    /// <summary>Field number for the "properties" field.</summary>
    public const int PropertiesFieldNumber = 2;
    private pb::ByteString properties_ = pb::ByteString.Empty;
    /// <summary>
    /// properties json (subscribed talk attributes)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pb::ByteString Properties {
      get { return properties_; }
      set {
        // Null is refused with an ArgumentNullException; an empty ByteString is the unset value.
        properties_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "viewer_id" field.</summary>
    public const int ViewerIdFieldNumber = 3;
    private string viewerId_ = "";
    /// <summary>
    /// viewer user id
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ViewerId {
      get { return viewerId_; }
      set {
        // Same rule as Properties: null throws, and an empty string means unset and is never
        // written.
        viewerId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SubscribeRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SubscribeRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares element by element in order, so the same tags in a
      // different order are not equal.
      if(!tags_.Equals(other.tags_)) return false;
      if (Properties != other.Properties) return false;
      if (ViewerId != other.ViewerId) return false;
      // The static object.Equals handles either side having a null unknown-field set.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= tags_.GetHashCode();
      // Empty values are left out, matching how they are skipped on the wire.
      if (Properties.Length != 0) hash ^= Properties.GetHashCode();
      if (ViewerId.Length != 0) hash ^= ViewerId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is written as its own tag-10 entry; an empty list writes nothing.
      tags_.WriteTo(ref output, _repeated_tags_codec);
      if (Properties.Length != 0) {
        // 18 is field 2, (2 << 3) | 2, a length-delimited bytes field.
        output.WriteRawTag(18);
        output.WriteBytes(Properties);
      }
      if (ViewerId.Length != 0) {
        // 26 is field 3, (3 << 3) | 2; the string goes out as UTF-8 after its length.
        output.WriteRawTag(26);
        output.WriteString(ViewerId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      size += tags_.CalculateSize(_repeated_tags_codec);
      if (Properties.Length != 0) {
        // One byte for tag 18 plus the length prefix and the data; for example 3 bytes of
        // properties count 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Properties);
      }
      if (ViewerId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ViewerId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SubscribeRequest other) {
      if (other == null) {
        return;
      }
      // Tags from other are appended after this message's own, not replacing them.
      tags_.Add(other.tags_);
      // Only a non-empty value overwrites, so other cannot clear this field.
      if (other.Properties.Length != 0) {
        Properties = other.Properties;
      }
      // For example, merging a ViewerId of "" into one of "a" leaves "a".
      if (other.ViewerId.Length != 0) {
        ViewerId = other.ViewerId;
      }
      // Unknown fields from both messages are combined rather than one set replacing the other.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not listed below is kept in _unknownFields instead of being dropped, so
            // InternalWriteTo writes it back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Every tag-10 occurrence appends, so tags spread across the input accumulate.
            tags_.AddEntriesFrom(ref input, _repeated_tags_codec);
            break;
          }
          case 18: {
            // If field 2 appears more than once, the last value read wins.
            Properties = input.ReadBytes();
            break;
          }
          case 26: {
            ViewerId = input.ReadString();
            break;
          }
        }
      }
    }

  }

#endregion

}

#endregion Designer generated code
