/*
 * A protobuf message holding a tag name, a type string and four boolean flags, together with the
 * Google.Protobuf plumbing to copy, compare, hash, size, write and parse it. Writing goes from
 * WriteTo into the buffer-based InternalWriteTo, and reading goes from MergeFrom(CodedInputStream)
 * into InternalMergeFrom; both handle fields 1 to 6 by their wire tags, and CalculateSize must
 * count exactly the bytes InternalWriteTo emits. Fields left at their default (empty string or
 * false) are skipped when writing, sizing, hashing and merging, so a default value cannot be told
 * apart from an absent one. Fields the parser does not recognise are kept in _unknownFields and
 * written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>
  /// Does this tag exists
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class IsValidTagRequest : pb::IMessage<IsValidTagRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory builds each message through the parameterless constructor, so
    /// parsed messages start with the same empty-string defaults.
    /// </summary>
    private static readonly pb::MessageParser<IsValidTagRequest> _parser = new pb::MessageParser<IsValidTagRequest>(() => new IsValidTagRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<IsValidTagRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by position in the message list of the TagsReflection file
      // descriptor, so this index must match where this message sits in that list.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[60]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public IsValidTagRequest() {
      // The partial OnConstruction hook runs before the strings are set to "". The strings start
      // as "" rather than null so that the Length checks in hashing, writing, sizing and merging
      // never see null.
      OnConstruction();
      tagName_ = "";
      type_ = "";
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public IsValidTagRequest(IsValidTagRequest other) : this() {
      tagName_ = other.tagName_;
      type_ = other.type_;
      adressesITag_ = other.adressesITag_;
      acceptTagIndex_ = other.acceptTagIndex_;
      acceptsScreenTag_ = other.acceptsScreenTag_;
      acceptsDynamicVector_ = other.acceptsDynamicVector_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public IsValidTagRequest Clone() {
      return new IsValidTagRequest(this);
    }

    /// <summary>Field number for the "tagName" field.</summary>
    public const int TagNameFieldNumber = 1;
    private string tagName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TagName {
      get { return tagName_; }
      set {
        // CheckNotNull throws on null, which keeps the invariant that both string fields are never
        // null.
        tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 2;
    private string type_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "adressesITag" field.</summary>
    public const int AdressesITagFieldNumber = 3;
    private bool adressesITag_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool AdressesITag {
      get { return adressesITag_; }
      set {
        // Boolean fields accept any value with no checks; false is their default and is never
        // written to the wire.
        adressesITag_ = value;
      }
    }

    /// <summary>Field number for the "acceptTagIndex" field.</summary>
    public const int AcceptTagIndexFieldNumber = 4;
    private bool acceptTagIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool AcceptTagIndex {
      get { return acceptTagIndex_; }
      set {
        acceptTagIndex_ = value;
      }
    }

    /// <summary>Field number for the "acceptsScreenTag" field.</summary>
    public const int AcceptsScreenTagFieldNumber = 5;
    private bool acceptsScreenTag_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool AcceptsScreenTag {
      get { return acceptsScreenTag_; }
      set {
        acceptsScreenTag_ = value;
      }
    }

    /// <summary>Field number for the "acceptsDynamicVector" field.</summary>
    public const int AcceptsDynamicVectorFieldNumber = 6;
    private bool acceptsDynamicVector_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool AcceptsDynamicVector {
      get { return acceptsDynamicVector_; }
      set {
        acceptsDynamicVector_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as IsValidTagRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(IsValidTagRequest other) {
      // Null is never equal, and the same reference is always equal; otherwise every field and the
      // unknown-field set must match.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (TagName != other.TagName) return false;
      if (Type != other.Type) return false;
      if (AdressesITag != other.AdressesITag) return false;
      if (AcceptTagIndex != other.AcceptTagIndex) return false;
      if (AcceptsScreenTag != other.AcceptsScreenTag) return false;
      if (AcceptsDynamicVector != other.AcceptsDynamicVector) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that are not at their default. Because true hashes
      // to 1, a message with only AdressesITag set hashes to 1 ^ 1 = 0, and one with both
      // AdressesITag and AcceptTagIndex set hashes back to 1, the same as an empty message.
      int hash = 1;
      if (TagName.Length != 0) hash ^= TagName.GetHashCode();
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (AdressesITag != false) hash ^= AdressesITag.GetHashCode();
      if (AcceptTagIndex != false) hash ^= AcceptTagIndex.GetHashCode();
      if (AcceptsScreenTag != false) hash ^= AcceptsScreenTag.GetHashCode();
      if (AcceptsDynamicVector != false) hash ^= AcceptsDynamicVector.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON for diagnostics only.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to InternalWriteTo through the buffer-based write path.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (TagName.Length != 0) {
        // Tag 10 is field 1 shifted left by three bits with wire type 2 (length-delimited),
        // followed by the length-prefixed UTF-8 string.
        output.WriteRawTag(10);
        output.WriteString(TagName);
      }
      if (Type.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Type);
      }
      if (AdressesITag != false) {
        // Tag 24 is field 3 with wire type 0 (varint); the flags follow as 32, 40 and 48 for
        // fields 4 to 6.
        output.WriteRawTag(24);
        output.WriteBool(AdressesITag);
      }
      if (AcceptTagIndex != false) {
        output.WriteRawTag(32);
        output.WriteBool(AcceptTagIndex);
      }
      if (AcceptsScreenTag != false) {
        output.WriteRawTag(40);
        output.WriteBool(AcceptsScreenTag);
      }
      if (AcceptsDynamicVector != false) {
        output.WriteRawTag(48);
        output.WriteBool(AcceptsDynamicVector);
      }
      // Unknown fields kept from parsing are appended after the known ones.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (TagName.Length != 0) {
        // One byte for the tag, since field numbers below 16 fit in a single tag byte, plus the
        // length prefix and UTF-8 bytes; "ab" gives 1 + 1 + 2 = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TagName);
      }
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (AdressesITag != false) {
        // A true flag costs one tag byte plus one varint byte.
        size += 1 + 1;
      }
      if (AcceptTagIndex != false) {
        size += 1 + 1;
      }
      if (AcceptsScreenTag != false) {
        size += 1 + 1;
      }
      if (AcceptsDynamicVector != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(IsValidTagRequest other) {
      // Merging from null changes nothing.
      if (other == null) {
        return;
      }
      // Only values that are not at their default overwrite this message, so a merge can never
      // reset a string to "" or a flag to false.
      if (other.TagName.Length != 0) {
        TagName = other.TagName;
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.AdressesITag != false) {
        AdressesITag = other.AdressesITag;
      }
      if (other.AcceptTagIndex != false) {
        AcceptTagIndex = other.AcceptTagIndex;
      }
      if (other.AcceptsScreenTag != false) {
        AcceptsScreenTag = other.AcceptsScreenTag;
      }
      if (other.AcceptsDynamicVector != false) {
        AcceptsDynamicVector = other.AcceptsDynamicVector;
      }
      // Combines both unknown-field sets.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Hands off to InternalMergeFrom through the buffer-based parse path.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. Each case assigns through the
      // property, so when a field appears more than once the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not listed below goes here, including a known field number sent with another
            // wire type; field 3 sent length-delimited arrives as tag 26, not 24, and is kept as
            // unknown.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // ReadString decodes the length-prefixed UTF-8 bytes, and the property setter's null
            // check then keeps the non-null invariant.
            TagName = input.ReadString();
            break;
          }
          case 18: {
            Type = input.ReadString();
            break;
          }
          case 24: {
            AdressesITag = input.ReadBool();
            break;
          }
          case 32: {
            AcceptTagIndex = input.ReadBool();
            break;
          }
          case 40: {
            AcceptsScreenTag = input.ReadBool();
            break;
          }
          case 48: {
            AcceptsDynamicVector = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
