/*
 * Holds one tag-validation request of six fields (two strings and four booleans) and converts it
 * to and from the Protocol Buffers binary wire format. Parsing goes through the static Parser or
 * MergeFrom(CodedInputStream) and ends in InternalMergeFrom. Writing goes through WriteTo into
 * InternalWriteTo, and CalculateSize must predict exactly the bytes that method writes. Fields
 * left at their defaults, the empty string or false, are not written, hashed or merged, so a
 * default value and an absent field look the same. Tags the class does not recognise are kept in
 * _unknownFields and written back out, so they survive a parse and rewrite.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos {
  /// <summary>
  /// Equality, hashing, cloning and merging all take the six fields plus any stored unknown fields
  /// into account.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class IsValidTagRequest : pb::IMessage<IsValidTagRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A single shared parser whose factory creates an empty instance for each parse, then merges
    /// the input bytes into it.
    /// </summary>
    private static readonly pb::MessageParser<IsValidTagRequest> _parser = new pb::MessageParser<IsValidTagRequest>(() => new IsValidTagRequest());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<IsValidTagRequest> Parser { get { return _parser; } }
    /// <summary>
    /// Stays null until a parse meets an unrecognised tag or a merge brings unknown fields in.
    /// WriteTo, CalculateSize and GetHashCode skip it while it is null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "TagName" field.</summary>
    public const int TagNameFieldNumber = 1;
    /// <summary>
    /// Strings start empty rather than null, so the Length checks elsewhere never meet null. The
    /// TagName and Type setters reject null to keep this rule.
    /// </summary>
    private string tagName_ = "";

    /// <summary>Field number for the "Type" field.</summary>
    public const int TypeFieldNumber = 2;
    private string type_ = "";

    /// <summary>Field number for the "AdressesITag" field.</summary>
    public const int AdressesITagFieldNumber = 3;
    /// <summary>
    /// Booleans default to false, which every method here treats as unset.
    /// </summary>
    private bool adressesITag_;

    /// <summary>Field number for the "AcceptTagIndex" field.</summary>
    public const int AcceptTagIndexFieldNumber = 4;
    private bool acceptTagIndex_;

    /// <summary>Field number for the "AcceptsScreenTag" field.</summary>
    public const int AcceptsScreenTagFieldNumber = 5;
    private bool acceptsScreenTag_;

    /// <summary>Field number for the "AcceptsDynamicVector" field.</summary>
    public const int AcceptsDynamicVectorFieldNumber = 6;
    private bool acceptsDynamicVector_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position in the file-level descriptor, so the index must match this message's
      // place in that list.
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
      tagName_ = "";
      type_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public IsValidTagRequest(IsValidTagRequest other) : this() {
      // Strings are immutable, so sharing their references still gives an independent request.
      // Unknown fields go through UnknownFieldSet.Clone instead of plain assignment.
      tagName_ = other.tagName_;
      type_ = other.type_;
      adressesITag_ = other.adressesITag_;
      acceptTagIndex_ = other.acceptTagIndex_;
      acceptsScreenTag_ = other.acceptsScreenTag_;
      acceptsDynamicVector_ = other.acceptsDynamicVector_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public IsValidTagRequest Clone() {
      return new IsValidTagRequest(this);
    }

    /// <summary>Field number for the "TagName" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TagName {
      get { return tagName_; }
      set {
        // Throws on null, so a string field can be cleared only by assigning the empty string.
        tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Type" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "AdressesITag" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool AdressesITag {
      get { return adressesITag_; }
      set {
        adressesITag_ = value;
      }
    }

    /// <summary>Field number for the "AcceptTagIndex" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool AcceptTagIndex {
      get { return acceptTagIndex_; }
      set {
        acceptTagIndex_ = value;
      }
    }

    /// <summary>Field number for the "AcceptsScreenTag" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool AcceptsScreenTag {
      get { return acceptsScreenTag_; }
      set {
        acceptsScreenTag_ = value;
      }
    }

    /// <summary>Field number for the "AcceptsDynamicVector" field.</summary>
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
      // An argument of any other type becomes null through the as cast, so it compares unequal.
      return Equals(other as IsValidTagRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(IsValidTagRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares fields in declaration order and stops at the first difference. The string !=
      // operator compares by ordinal value, not by reference.
      if (TagName != other.TagName) return false;
      if (Type != other.Type) return false;
      if (AdressesITag != other.AdressesITag) return false;
      if (AcceptTagIndex != other.AcceptTagIndex) return false;
      if (AcceptsScreenTag != other.AcceptsScreenTag) return false;
      if (AcceptsDynamicVector != other.AcceptsDynamicVector) return false;
      // Unknown fields count too, so two requests with the same known fields but different
      // unrecognised data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, matching what Equals compares, so equal
      // messages always hash alike.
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
      // Produces JSON text meant for logs and debugging, not the binary wire form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // The stream calls back into InternalWriteTo below, which does the actual encoding.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag byte is the field number shifted left three bits, ORed with the wire type.
      // TagName is field 1 with length-delimited type 2, so (1 << 3) | 2 = 10. The booleans use
      // varint type 0, so field 3 gives 24 and field 6 gives 48.
      if (TagName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(TagName);
      }
      if (Type.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Type);
      }
      if (AdressesITag != false) {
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
      // Unknown fields are appended after all known ones.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must agree byte for byte with InternalWriteTo, so each field is counted only under the
      // same condition that writes it.
      int size = 0;
      if (TagName.Length != 0) {
        // One tag byte plus the length prefix and the UTF-8 bytes. For a TagName of "abc", that is
        // 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TagName);
      }
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (AdressesITag != false) {
        // One tag byte plus one byte for a varint-encoded true.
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
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge cannot clear values already set here. For
      // example, merging AdressesITag = false over true leaves it true, and an empty TagName
      // leaves the current name in place.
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
      // Unknown fields from both sides are combined rather than one replacing the other.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Fields already set here are overwritten only by fields present in the input.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears twice
      // is assigned twice, so the last value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not listed is stored rather than dropped, including a known field number
            // sent with another wire type (field 1 as a varint would be tag 8).
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Tags 10 and 18 are fields 1 and 2 as length-delimited strings. Tags 24 to 48 are
          // fields 3 to 6 as varint booleans.
          case 10: {
            // Assigning through the property runs the null check, so TagName keeps its non-null
            // rule after parsing.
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
