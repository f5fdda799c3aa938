/*
 * Carries a protobuf request with two string fields, a template path as field 1 and a tag as field
 * 2, plus any fields the type does not recognise. Parsing runs from the static Parser through
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which dispatches on each wire tag. Writing
 * runs from WriteTo into InternalWriteTo, and CalculateSize must count exactly the bytes that
 * method emits. Both strings start as "" and their setters reject null, so every method reads
 * Length without a null check. Empty strings are skipped when writing, hashing and merging.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>
  /// SaveTemplateAsHTMLRequest takes path to template and a tag.
  /// </summary>
  public sealed partial class SaveTemplateAsHTMLRequest : pb::IMessage<SaveTemplateAsHTMLRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared by all callers, and its factory creates a new empty instance for each
    /// message it parses.
    /// </summary>
    private static readonly pb::MessageParser<SaveTemplateAsHTMLRequest> _parser = new pb::MessageParser<SaveTemplateAsHTMLRequest>(() => new SaveTemplateAsHTMLRequest());
    /// <summary>
    /// Holds fields read from the wire whose tags this type does not handle. It stays null until
    /// such a field is parsed or merged in, so each use below checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    public static pb::MessageParser<SaveTemplateAsHTMLRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 must match this message's position among the message types of the descriptor file
      // it belongs to.
      get { return global::GrpcProto.Protos.GraphicsReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    public SaveTemplateAsHTMLRequest() {
      // The hook runs before the defaults are assigned, so any field value it sets is replaced by
      // "" on the next lines.
      OnConstruction();
      pathTemplate_ = "";
      tag_ = "";
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    public SaveTemplateAsHTMLRequest(SaveTemplateAsHTMLRequest other) : this() {
      // Copying the string references is enough because strings are immutable. The unknown-field
      // set is cloned so that later merges into the copy leave the original unchanged.
      pathTemplate_ = other.pathTemplate_;
      tag_ = other.tag_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    public SaveTemplateAsHTMLRequest Clone() {
      return new SaveTemplateAsHTMLRequest(this);
    }

    /// <summary>Field number for the "pathTemplate" field.</summary>
    public const int PathTemplateFieldNumber = 1;
    private string pathTemplate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    public string PathTemplate {
      get { return pathTemplate_; }
      set {
        // CheckNotNull throws on null instead of storing it, which keeps the "never null" rule
        // that the Length checks elsewhere depend on.
        pathTemplate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "tag" field.</summary>
    public const int TagFieldNumber = 2;
    private string tag_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    public string Tag {
      get { return tag_; }
      set {
        tag_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    public override bool Equals(object other) {
      return Equals(other as SaveTemplateAsHTMLRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    public bool Equals(SaveTemplateAsHTMLRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String != compares the characters ordinally, and after that the unknown-field sets must
      // also be equal.
      if (PathTemplate != other.PathTemplate) return false;
      if (Tag != other.Tag) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    public override int GetHashCode() {
      int hash = 1;
      // The hash starts at 1 and XORs in the hash of each non-empty field. An empty field adds
      // nothing, the same as an unset one.
      if (PathTemplate.Length != 0) hash ^= PathTemplate.GetHashCode();
      if (Tag.Length != 0) hash ^= Tag.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (PathTemplate.Length != 0) {
        // 10 is (field 1 << 3) | wire type 2, which is length-delimited. Likewise 18 below is (2
        // << 3) | 2 for the tag field.
        output.WriteRawTag(10);
        output.WriteString(PathTemplate);
      }
      if (Tag.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Tag);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    public int CalculateSize() {
      int size = 0;
      if (PathTemplate.Length != 0) {
        // This adds one byte for the tag, then the length prefix plus the UTF-8 bytes. For
        // example, "abc" gives 1 + 1 + 3 = 5.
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
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    public void MergeFrom(SaveTemplateAsHTMLRequest other) {
      if (other == null) {
        return;
      }
      // A non-empty value in other overwrites this one, while an empty value keeps the current
      // one, so a merge can never clear a field.
      if (other.PathTemplate.Length != 0) {
        PathTemplate = other.PathTemplate;
      }
      if (other.Tag.Length != 0) {
        Tag = other.Tag;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.12")]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // This branch keeps unrecognised tags, including field 1 or 2 sent with a different
            // wire type, so that writing the message out again preserves them.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the field appears more than once in the input, each read overwrites the last, so
            // the final occurrence wins.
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

}

#endregion Designer generated code
