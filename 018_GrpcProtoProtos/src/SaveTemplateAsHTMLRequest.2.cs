/*
 * Defines a protobuf request message with two string fields, a template path (field 1) and a tag
 * (field 2), plus any unrecognised fields read from the wire. Parsing goes through the static
 * Parser, which builds an empty instance and fills it through InternalMergeFrom. Serialising goes
 * through WriteTo and InternalWriteTo, and CalculateSize gives the byte count those writes
 * produce. Empty strings count as unset, so they are skipped when writing, sizing, hashing and
 * merging. Equality, hashing and cloning also cover the unknown field set, so unrecognised data
 * survives a round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  /// <summary>
  ///Graphics Service Messages
  /// </summary>
  public sealed class SaveTemplateAsHTMLRequest : pb::IMessage<SaveTemplateAsHTMLRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory supplies a fresh empty message for each parse, which is then
    /// filled by InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<SaveTemplateAsHTMLRequest> _parser = new pb::MessageParser<SaveTemplateAsHTMLRequest>(() => new SaveTemplateAsHTMLRequest());
    /// <summary>
    /// Holds fields read during parsing that match neither known tag; it stays null until one is
    /// met, and each member that uses it checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SaveTemplateAsHTMLRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 into the message types of the graphics descriptor.
      get { return global::GrpcProto.Protos.GraphicsReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SaveTemplateAsHTMLRequest() {
      // Strings start empty, not null, so the Length checks in hashing, sizing, writing and
      // merging never meet null.
      pathTemplate_ = "";
      tag_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SaveTemplateAsHTMLRequest(SaveTemplateAsHTMLRequest other) : this() {
      tag_ = other.tag_;
      // The unknown set is cloned rather than shared, so changes to the copy's set do not reach
      // the original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      pathTemplate_ = other.pathTemplate_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SaveTemplateAsHTMLRequest Clone() {
      return new SaveTemplateAsHTMLRequest(this);
    }

    /// <summary>Field number for the "pathTemplate" field.</summary>
    public const int PathTemplateFieldNumber = 1;
    private string pathTemplate_;
    /// <summary>
    ///Personal path and name of template file to save, ending with ".reg" or ".htm"
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string PathTemplate {
      get { return pathTemplate_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps the non-null rule the
        // other members rely on.
        pathTemplate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "tag" field.</summary>
    public const int TagFieldNumber = 2;
    private string tag_;
    /// <summary>
    ///Display tag beside title in HTML template
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Tag {
      get { return tag_; }
      set {
        tag_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SaveTemplateAsHTMLRequest);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SaveTemplateAsHTMLRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String == compares contents ordinally, not references.
      if (PathTemplate != other.PathTemplate) return false;
      if (Tag != other.Tag) return false;
      // Unknown fields take part in equality, so two messages with equal known fields but
      // different unrecognised data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings are left out of the hash, as they are left out of the serialised form.
      if (PathTemplate.Length != 0) hash ^= PathTemplate.GetHashCode();
      if (Tag.Length != 0) hash ^= Tag.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text for diagnostic display.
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
      if (PathTemplate.Length != 0) {
        // Tag 10 is the field number shifted left three bits, joined with wire type 2 for
        // length-delimited data: (1 << 3) | 2 = 10.
        output.WriteRawTag(10);
        output.WriteString(PathTemplate);
      }
      if (Tag.Length != 0) {
        // Likewise (2 << 3) | 2 = 18 for field 2.
        output.WriteRawTag(18);
        output.WriteString(Tag);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after the known ones, so unrecognised data read earlier is
        // passed on.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (PathTemplate.Length != 0) {
        // One byte for the tag plus the length prefix and the UTF-8 bytes; for example "a.htm"
        // gives 1 + 1 + 5 = 7.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PathTemplate);
      }
      if (Tag.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Tag);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SaveTemplateAsHTMLRequest other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Only non-empty strings overwrite, because an empty string in the source counts as unset.
      if (other.PathTemplate.Length != 0) {
        PathTemplate = other.PathTemplate;
      }
      if (other.Tag.Length != 0) {
        Tag = other.Tag;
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
            // Any other tag, including field 1 or 2 sent with an unexpected wire type, is kept in
            // the unknown set instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the field appears more than once, the last value read wins.
            PathTemplate = input.ReadString();
            break;
          }
          case 18: {
            Tag = input.ReadString();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
