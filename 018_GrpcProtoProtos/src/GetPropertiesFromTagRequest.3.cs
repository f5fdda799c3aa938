/*
 * Holds a protobuf request made of a tag name string (field 1) and an opaque properties byte
 * payload (field 2). Parsing goes from the shared Parser through MergeFrom(CodedInputStream) into
 * InternalMergeFrom, and writing goes from WriteTo into InternalWriteTo. A field left empty is
 * skipped when writing, sizing, hashing and merging, so an empty value and an absent one look the
 * same on the wire. Tags the message does not know are kept in an unknown-field set and written
 * back out, so a parse-then-write round trip keeps them.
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
/// Request message containing the tags to retrieve properties from.
/// </summary>
public sealed class GetPropertiesFromTagRequest : pb::IMessage<GetPropertiesFromTagRequest>
    , pb::IBufferMessage
{
    /// <summary>
    /// One shared parser whose factory creates a fresh empty instance for each message it parses.
    /// </summary>
    private static readonly pb::MessageParser<GetPropertiesFromTagRequest> _parser = new pb::MessageParser<GetPropertiesFromTagRequest>(() => new GetPropertiesFromTagRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, which is why every use below
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "tagName" field.</summary>
    public const int TagNameFieldNumber = 1;
    private string tagName_ = "";

    /// <summary>Field number for the "properties" field.</summary>
    public const int PropertiesFieldNumber = 2;
    private pb::ByteString properties_ = pb::ByteString.Empty;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetPropertiesFromTagRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by its position in TagsReflection's message list, so it
      // depends on the order of message types there.
      get { return TagsReflection.Descriptor.MessageTypes[68]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetPropertiesFromTagRequest() {
      tagName_ = "";
      properties_ = pb::ByteString.Empty;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetPropertiesFromTagRequest(GetPropertiesFromTagRequest other) : this() {
      // String and ByteString values are immutable, so sharing the references is enough to copy
      // them.
      tagName_ = other.tagName_;
      properties_ = other.properties_;
      // The unknown-field set is cloned so that the copy and the original do not share one mutable
      // set.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetPropertiesFromTagRequest Clone() {
      return new GetPropertiesFromTagRequest(this);
    }

    /// <summary>tagName holds the tagname of a tag on which the properties should be read.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TagName {
      get { return tagName_; }
      set {
        // Null is rejected here, so TagName is never null; Equals, GetHashCode, CalculateSize and
        // InternalWriteTo rely on this when they read it or its Length.
        tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>properties holds the required properites requested for the tag.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pb::ByteString Properties {
      get { return properties_; }
      set {
        properties_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Gets the descriptor for this message.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetPropertiesFromTagRequest);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetPropertiesFromTagRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (TagName != other.TagName) return false;
      // ByteString overloads != to compare contents, so two payloads with the same bytes count as
      // equal.
      if (Properties != other.Properties) return false;
      // The static object.Equals treats two null unknown-field sets as equal, and one null set as
      // unequal to a non-null one.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Empty fields add nothing, so a message with every field empty hashes to 1.
      int hash = 1;
      if (TagName.Length != 0) hash ^= TagName.GetHashCode();
      if (Properties.Length != 0) hash ^= Properties.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (TagName.Length != 0) {
        // In protobuf, a tag is the field number shifted left by 3, combined with the wire type:
        // (1 << 3) | 2 = 10 marks field 1 as length-delimited.
        output.WriteRawTag(10);
        output.WriteString(TagName);
      }
      if (Properties.Length != 0) {
        // (2 << 3) | 2 = 18 marks field 2 as length-delimited bytes.
        output.WriteRawTag(18);
        output.WriteBytes(Properties);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (TagName.Length != 0) {
        // The 1 is the single tag byte. ComputeStringSize adds a length prefix and the UTF-8
        // bytes, so "abc" takes 1 + (1 + 3) = 5 bytes.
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetPropertiesFromTagRequest other) {
      if (other == null) {
        return;
      }
      // Only non-empty values are copied, so an empty field in other never clears a value that is
      // already set here.
      if (other.TagName.Length != 0) {
        TagName = other.TagName;
      }
      if (other.Properties.Length != 0) {
        Properties = other.Properties;
      }
      // Unknown fields from other are added to this message's set, which is created if it is still
      // null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are saved, not dropped, so InternalWriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, each read overwrites the previous one, so the
            // last occurrence wins.
            TagName = input.ReadString();
            break;
          }
          case 18: {
            // The payload is kept as raw bytes; its contents are not interpreted here.
            Properties = input.ReadBytes();
            break;
          }
        }
      }
    }

}

#endregion

}

#endregion

#pragma warning restore 1591, 0612, 3021, 8981
