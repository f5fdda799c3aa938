/*
 * A protobuf message that carries a tag name string as field 1 and an opaque byte payload as field
 * 2, with parsing, serialization, equality, cloning and merging. The static parser creates an
 * empty instance and fills it through InternalMergeFrom, while WriteTo hands off to
 * InternalWriteTo, whose output length CalculateSize must predict exactly. Fields holding their
 * default value (empty string or empty bytes) are never written, so an empty value and an absent
 * one look the same after a round trip. Unrecognized fields read from the wire are kept in
 * _unknownFields and written back out.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;

namespace GrpcProto.Protos {

  /// <summary>
  /// Get properties request
  /// </summary>
  public sealed class GetPropertiesFromTagRequest : IMessage<GetPropertiesFromTagRequest>, IMessage, IEquatable<GetPropertiesFromTagRequest>, IDeepCloneable<GetPropertiesFromTagRequest>, IBufferMessage {
    /// <summary>
    /// The factory gives each parse a fresh, empty instance to merge the input into.
    /// </summary>
    private static readonly MessageParser<GetPropertiesFromTagRequest> _parser = new MessageParser<GetPropertiesFromTagRequest>(() => new GetPropertiesFromTagRequest());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in, so every use checks for null
    /// first.
    /// </summary>
    private UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static MessageParser<GetPropertiesFromTagRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static MessageDescriptor Descriptor {
      // The descriptor is looked up by position (68) in the message types of the generated Tags
      // file descriptor.
      get { return TagsReflection.Descriptor.MessageTypes[68]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetPropertiesFromTagRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetPropertiesFromTagRequest(GetPropertiesFromTagRequest other) : this() {
      tagName_ = other.tagName_;
      // ByteString is immutable, so sharing the reference is enough, whereas the unknown field set
      // is cloned so the copy and the original do not share mutable state.
      properties_ = other.properties_;
      _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetPropertiesFromTagRequest Clone() {
      return new GetPropertiesFromTagRequest(this);
    }

    /// <summary>Field number for the "TagName" field.</summary>
    public const int TagNameFieldNumber = 1;
    private string tagName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TagName {
      get { return tagName_; }
      set {
        // Null is rejected with an exception; assign an empty string to clear the field.
        tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Properties" field.</summary>
    public const int PropertiesFieldNumber = 2;
    private pb::ByteString properties_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pb::ByteString Properties {
      get { return properties_; }
      set {
        properties_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetPropertiesFromTagRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetPropertiesFromTagRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both comparisons are by value: string equality for the name and the content comparison
      // ByteString defines for the payload.
      if (TagName != other.TagName) return false;
      if (Properties != other.Properties) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Only non-empty fields are mixed in, so a default instance hashes to 1, matching the rule
      // that empty fields count as unset.
      if (TagName.Length != 0) hash ^= TagName.GetHashCode();
      if (Properties.Length != 0) hash ^= Properties.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (TagName.Length != 0) {
        // 10 is the field 1 key with wire type 2 (length-delimited): (1 << 3) | 2.
        output.WriteRawTag(10);
        output.WriteString(TagName);
      }
      if (Properties.Length != 0) {
        // 18 is the field 2 key with wire type 2: (2 << 3) | 2.
        output.WriteRawTag(18);
        output.WriteBytes(Properties);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (TagName.Length != 0) {
        // The leading 1 is the one-byte key, since field numbers below 16 fit in a single varint
        // byte; ComputeStringSize adds the length prefix and the UTF-8 bytes, so "abc" takes 1 + 1
        // + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TagName);
      }
      if (Properties.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Properties);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetPropertiesFromTagRequest other) {
      if (other == null) {
        return;
      }
      if (other.TagName.Length != 0) {
        // Only non-empty values overwrite, so merging can never clear a field already set on this
        // instance.
        TagName = other.TagName;
      }
      if (other.Properties.Length != 0) {
        Properties = other.Properties;
      }
      _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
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
            // Any key not matched below, including a known field number with an unexpected wire
            // type, is kept as an unknown field rather than dropped.
            _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            TagName = input.ReadString();
            break;
          }
          case 18: {
            // If a field appears more than once in the input, each occurrence overwrites the last,
            // so the final value wins.
            Properties = input.ReadBytes();
            break;
          }
        }
      }
    }
  }

}
