/*
 * Holds a request with a tag document string, a repeated list of TagIntegrationItem messages and a
 * driver path string, and converts it to and from the protobuf binary wire format. WriteTo and
 * MergeFrom(CodedInputStream) hand off to the buffer-based InternalWriteTo and InternalMergeFrom,
 * which use tags 10, 18 and 26 for fields 1, 2 and 3. Empty strings are left out on write, and
 * unrecognized tags are kept in _unknownFields and written back after the known fields. The copy
 * constructor, Equals and GetHashCode each cover the three fields plus the unknown fields.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
    #region Messages
  public sealed class TagIntegrationRequest : pb::IMessage<TagIntegrationRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The parser creates each instance through the parameterless constructor and then merges the
    /// input into it.
    /// </summary>
    private static readonly pb::MessageParser<TagIntegrationRequest> _parser = new pb::MessageParser<TagIntegrationRequest>(() => new TagIntegrationRequest());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in, which is why every use below
    /// checks for null or passes it on.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<TagIntegrationRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::GrpcProto.Protos.DriversReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public TagIntegrationRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public TagIntegrationRequest(TagIntegrationRequest other) : this() {
      // Strings are immutable, so sharing them is enough, but the item list is cloned so the copy
      // gets its own list.
      tagDocument_ = other.tagDocument_;
      items_ = other.items_.Clone();
      driverPath_ = other.driverPath_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public TagIntegrationRequest Clone() {
      return new TagIntegrationRequest(this);
    }

    /// <summary>Field number for the "tagDocument" field.</summary>
    public const int TagDocumentFieldNumber = 1;
    private string tagDocument_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TagDocument {
      get { return tagDocument_; }
      set {
        // CheckNotNull throws on null, so tagDocument_ is never null and the Length tests below
        // need no null check.
        tagDocument_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

  /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 2;
    /// <summary>
    /// 18 is the tag for field 2: 2 shifted left three bits gives 16, plus wire type 2 for
    /// length-delimited data.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.TagIntegrationItem> _repeated_items_codec
        = pb::FieldCodec.ForMessage(18, global::GrpcProto.Protos.TagIntegrationItem.Parser);
    /// <summary>
    /// Readonly with a getter only, so callers change the contents of this list rather than
    /// replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationItem> items_ = new pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationItem>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationItem> Items {
      get { return items_; }
    }

    /// <summary>Field number for the "driverPath" field.</summary>
    public const int DriverPathFieldNumber = 3;
    private string driverPath_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DriverPath {
      get { return driverPath_; }
      set {
        // Rejects null in the same way as TagDocument, so driverPath_ is never null either.
        driverPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as TagIntegrationRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(TagIntegrationRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (TagDocument != other.TagDocument) return false;
      if(!items_.Equals(other.items_)) return false;
      if (DriverPath != other.DriverPath) return false;
      // The static object.Equals counts two null unknown-field sets as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Skipping empty strings keeps the hash consistent with Equals, because equal messages hold
      // equal strings.
      if (TagDocument.Length != 0) hash ^= TagDocument.GetHashCode();
      hash ^= items_.GetHashCode();
      if (DriverPath.Length != 0) hash ^= DriverPath.GetHashCode();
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
      if (TagDocument.Length != 0) {
        // Tag 10 is field 1 shifted left three bits (8) plus wire type 2; an empty TagDocument is
        // not written, so it reads back the same as an absent one.
        output.WriteRawTag(10);
        output.WriteString(TagDocument);
      }
      // Writes one tag-18 entry per item, in list order.
      items_.WriteTo(ref output, _repeated_items_codec);
      if (DriverPath.Length != 0) {
        // Tag 26 is field 3 shifted left three bits (24) plus wire type 2.
        output.WriteRawTag(26);
        output.WriteString(DriverPath);
      }
      if (_unknownFields != null) {
        // Re-emits fields this type does not recognize, after the known fields.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (TagDocument.Length != 0) {
        // One byte for the tag plus the length-prefixed string; for "abc" that is 1 + 1 + 3 = 5
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TagDocument);
      }
      size += items_.CalculateSize(_repeated_items_codec);
      if (DriverPath.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DriverPath);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(TagIntegrationRequest other) {
      if (other == null) {
        return;
      }
      // Only non-empty strings overwrite, so a merge can never reset a field to empty.
      if (other.TagDocument.Length != 0) {
        TagDocument = other.TagDocument;
      }
      // Items are appended rather than replaced: merging two items into a message with three
      // leaves five.
      items_.Add(other.items_);
      if (other.DriverPath.Length != 0) {
        DriverPath = other.DriverPath;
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
            // Any tag not matched below, including a known field number sent with another wire
            // type, is kept rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the field appears more than once, the last value read wins.
            TagDocument = input.ReadString();
            break;
          }
          case 18: {
            // Each tag-18 occurrence appends to the list, so repeated entries add up.
            items_.AddEntriesFrom(ref input, _repeated_items_codec);
            break;
          }
          case 26: {
            DriverPath = input.ReadString();
            break;
          }
        }
      }
    }

  }
    #endregion
}
