/*
 * Defines a Protocol Buffers message that holds two tag-name strings and a boolean flag, and
 * supports copying, comparing, hashing, serializing and parsing it. Writing goes from WriteTo
 * through the runtime into InternalWriteTo, and CalculateSize must predict the exact byte count
 * that InternalWriteTo produces. Parsing goes from Parser or MergeFrom(CodedInputStream) into
 * InternalMergeFrom. Fields left at their defaults (an empty string or false) are never written,
 * so a reader cannot tell an unset field from one set to its default. Field numbers the parser
 * does not recognize are kept in _unknownFields and written back out, so they survive a round
 * trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Request to copy data types from a tag into another
  /// </summary>
  public sealed class CopyDataTypesRequest : pb::IMessage<CopyDataTypesRequest>, pb::IBufferMessage {
    /// <summary>
    /// Each parse gets a fresh instance from this factory, so parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<CopyDataTypesRequest> _parser = new pb::MessageParser<CopyDataTypesRequest>(() => new CopyDataTypesRequest());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in, and every use checks for null
    /// first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<CopyDataTypesRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The index picks this message's entry from the descriptor of the generated tags file, so it
      // depends on the message's position among that file's message types.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[139]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CopyDataTypesRequest() {
      // The strings start empty rather than null, so the Length checks in hashing, writing, sizing
      // and merging never throw.
      tagToCopy_ = "";
      tagToPaste_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CopyDataTypesRequest(CopyDataTypesRequest other) : this() {
      tagToPaste_ = other.tagToPaste_;
      copyAllProperties_ = other.copyAllProperties_;
      // The unknown fields are cloned so that the copy and the original do not share one mutable
      // set.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      tagToCopy_ = other.tagToCopy_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CopyDataTypesRequest Clone() {
      return new CopyDataTypesRequest(this);
    }

    /// <summary>Field number for the "tagToCopy" field.</summary>
    public const int TagToCopyFieldNumber = 1;
    private string tagToCopy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TagToCopy {
      get { return tagToCopy_; }
      set {
        // A null value throws here, which keeps the non-null rule that the Length checks depend
        // on.
        tagToCopy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "tagToPaste" field.</summary>
    public const int TagToPasteFieldNumber = 2;
    private string tagToPaste_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TagToPaste {
      get { return tagToPaste_; }
      set {
        tagToPaste_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "copyAllProperties" field.</summary>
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
      if (TagToCopy != other.TagToCopy) return false;
      if (TagToPaste != other.TagToPaste) return false;
      if (CopyAllProperties != other.CopyAllProperties) return false;
      // The static object.Equals counts two null sets as equal. A null set and a non-null set are
      // unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Only non-default fields are XORed into the starting value of 1, so an empty message hashes
      // to 1 plus any unknown-field hash.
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
      if (TagToCopy.Length != 0) {
        // Tag 10 is field 1 shifted left 3 bits, OR wire type 2 (length-delimited): 1<<3|2 = 10.
        output.WriteRawTag(10);
        output.WriteString(TagToCopy);
      }
      if (TagToPaste.Length != 0) {
        // Tag 18 is 2<<3|2, which is field 2 as a length-delimited string.
        output.WriteRawTag(18);
        output.WriteString(TagToPaste);
      }
      if (CopyAllProperties != false) {
        // Tag 24 is 3<<3|0, which is field 3 as a varint. Only true is ever written here.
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
        // One byte for the tag, plus a varint length prefix and the UTF-8 bytes. For example, "ab"
        // gives 1 + (1 + 2) = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TagToCopy);
      }
      if (TagToPaste.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TagToPaste);
      }
      if (CopyAllProperties != false) {
        // One tag byte plus one varint byte for the value true.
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
      if (other == null) {
        return;
      }
      // Merging copies only fields that are non-default in the other message. An empty string
      // never clears a value already set here, and false never turns true back to false.
      if (other.TagToCopy.Length != 0) {
        TagToCopy = other.TagToCopy;
      }
      if (other.TagToPaste.Length != 0) {
        TagToPaste = other.TagToPaste;
      }
      if (other.CopyAllProperties != false) {
        CopyAllProperties = other.CopyAllProperties;
      }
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
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // A field with any other tag is stored instead of being dropped, so re-serializing the
            // message keeps it.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field appears more than once, each later occurrence overwrites the earlier one,
            // so the last value wins.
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
