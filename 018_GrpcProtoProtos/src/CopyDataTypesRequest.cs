/*
 * A protocol buffer message that carries two string tags and a boolean flag, with binary encoding,
 * decoding, merging, cloning and value equality. Encoding enters through WriteTo, which hands the
 * message to the library, which then calls InternalWriteTo. Decoding enters through
 * MergeFrom(CodedInputStream), which leads to InternalMergeFrom in the same way. Fields holding
 * their default value (an empty string or false) are neither written nor counted, so CalculateSize
 * and InternalWriteTo must stay in step on which fields they emit. Fields with unrecognised tags
 * are kept in _unknownFields and written back out unchanged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed class CopyDataTypesRequest : pb::IMessage<CopyDataTypesRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory builds a fresh empty instance for each parse, so parsed messages never share
    /// state.
    /// </summary>
    private static readonly pb::MessageParser<CopyDataTypesRequest> _parser = new pb::MessageParser<CopyDataTypesRequest>(() => new CopyDataTypesRequest());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in, which is why every member
    /// checks it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<CopyDataTypesRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The index selects this message's descriptor from the message list of the file descriptor
      // held by TagsReflection.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[141]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CopyDataTypesRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CopyDataTypesRequest(CopyDataTypesRequest other) : this() {
      // Strings are immutable, so copying the references gives an independent copy. The unknown
      // fields are cloned so that the two instances do not share one set.
      tagToCopy_ = other.tagToCopy_;
      tagToPaste_ = other.tagToPaste_;
      copyAllProperties_ = other.copyAllProperties_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CopyDataTypesRequest Clone() {
      return new CopyDataTypesRequest(this);
    }

    /// <summary>Field number for the "tag_to_copy" field.</summary>
    public const int TagToCopyFieldNumber = 1;
    private string tagToCopy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TagToCopy {
      get { return tagToCopy_; }
      set {
        // A null value throws, so the field is never null. This lets the Length checks further
        // down skip any null test.
        tagToCopy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "tag_to_paste" field.</summary>
    public const int TagToPasteFieldNumber = 2;
    private string tagToPaste_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TagToPaste {
      get { return tagToPaste_; }
      set {
        tagToPaste_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "copy_all_properties" field.</summary>
    public const int CopyAllPropertiesFieldNumber = 3;
    private bool copyAllProperties_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool CopyAllProperties {
      get { return copyAllProperties_; }
      set {
        copyAllProperties_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as cast yields null for an object of another type, and the typed overload then returns
      // false.
      return Equals(other as CopyDataTypesRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(CopyDataTypesRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The string != operator compares by ordinal value, not by reference.
      if (TagToCopy != other.TagToCopy) return false;
      if (TagToPaste != other.TagToPaste) return false;
      if (CopyAllProperties != other.CopyAllProperties) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Default-valued fields are left out of the XOR, so two equal messages always give equal
      // hashes. For example, a message with only CopyAllProperties set to true hashes to 1 ^
      // true.GetHashCode().
      int hash = 1;
      if (TagToCopy.Length != 0) hash ^= TagToCopy.GetHashCode();
      if (TagToPaste.Length != 0) hash ^= TagToPaste.GetHashCode();
      if (CopyAllProperties != false) hash ^= CopyAllProperties.GetHashCode();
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
      // Each tag byte is (field number << 3) | wire type. Tag 10 is field 1 with length-delimited
      // type 2, tag 18 is field 2 with type 2, and tag 24 below is field 3 with varint type 0.
      if (TagToCopy.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(TagToCopy);
      }
      if (TagToPaste.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(TagToPaste);
      }
      if (CopyAllProperties != false) {
        output.WriteRawTag(24);
        output.WriteBool(CopyAllProperties);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (TagToCopy.Length != 0) {
        // One tag byte plus the length prefix and the UTF-8 bytes. For "abc" that is 1 + (1 + 3) =
        // 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TagToCopy);
      }
      if (TagToPaste.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TagToPaste);
      }
      if (CopyAllProperties != false) {
        // One tag byte plus a single varint byte for true. False is never written.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(CopyDataTypesRequest other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite the target, so an empty string in other cannot clear a
      // value that is already set here.
      if (other.TagToCopy.Length != 0) {
        TagToCopy = other.TagToCopy;
      }
      if (other.TagToPaste.Length != 0) {
        TagToPaste = other.TagToPaste;
      }
      if (other.CopyAllProperties != false) {
        CopyAllProperties = other.CopyAllProperties;
      }
      // Unknown fields from other are added to this message's set, creating the set if it is still
      // null.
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
      // ReadTag returns 0 at the end of the input or of the enclosing message, and that ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are kept rather than dropped, so they survive a read followed by a
            // write.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the same field appears more than once, each read overwrites the last, so the
            // final occurrence wins.
            TagToCopy = input.ReadString();
            break;
          }
          case 18: {
            TagToPaste = input.ReadString();
            break;
          }
          case 24: {
            CopyAllProperties = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
