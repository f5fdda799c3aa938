/*
 * Defines a Protocol Buffers message holding two strings, an int, a repeated list of strings and a
 * bool, with the binary wire encoding written out by hand. Parsing goes through Parser or
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which dispatches on each wire tag. Writing
 * goes through WriteTo into InternalWriteTo, and CalculateSize must count exactly the bytes that
 * method emits. Fields left at their defaults (empty string, 0, false, empty list) are never
 * written and never affect the hash. Fields this class does not recognise are kept in
 * _unknownFields and written back out, so they survive a parse and re-serialise round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class CreateRecipeRequest : pb::IMessage<CreateRecipeRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory builds a fresh, empty instance for every parse, so parsed messages never share
    /// state.
    /// </summary>
    private static readonly pb::MessageParser<CreateRecipeRequest> _parser = new pb::MessageParser<CreateRecipeRequest>(() => new CreateRecipeRequest());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in, which is why every use below
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<CreateRecipeRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the ninth entry of the descriptor's message list, so this index has to follow the
      // message's position in that list.
      get { return global::GrpcProto.Protos.RecipesReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CreateRecipeRequest() {
      recipeName_ = "";
      rpfPath_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CreateRecipeRequest(CreateRecipeRequest other) : this() {
      recipeName_ = other.recipeName_;
      rpfPath_ = other.rpfPath_;
      saveMode_ = other.saveMode_;
      // The tag list and the unknown fields are cloned rather than shared, so changing the copy's
      // lists leaves the source unchanged.
      tags_ = other.tags_.Clone();
      isRelativePath_ = other.isRelativePath_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CreateRecipeRequest Clone() {
      return new CreateRecipeRequest(this);
    }

    /// <summary>Field number for the "recipe_name" field.</summary>
    public const int RecipeNameFieldNumber = 1;
    private string recipeName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string RecipeName {
      get { return recipeName_; }
      set {
        // CheckNotNull throws on null, so these strings are never null. That lets the Length
        // checks elsewhere skip a null test.
        recipeName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "rpf_path" field.</summary>
    public const int RpfPathFieldNumber = 2;
    private string rpfPath_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string RpfPath {
      get { return rpfPath_; }
      set {
        rpfPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "save_mode" field.</summary>
    public const int SaveModeFieldNumber = 3;
    private int saveMode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int SaveMode {
      get { return saveMode_; }
      set {
        saveMode_ = value;
      }
    }

    /// <summary>Field number for the "tags" field.</summary>
    public const int TagsFieldNumber = 4;
    /// <summary>
    /// Each tag is encoded as its own length-delimited entry under wire tag 34, which is (4
    /// &lt;&lt; 3) | 2.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_tags_codec
        = pb::FieldCodec.ForString(34);
    /// <summary>
    /// The list is readonly and has no setter, so callers add or remove items on this instance
    /// instead of replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<string> tags_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> Tags {
      get { return tags_; }
    }

    /// <summary>Field number for the "is_relative_path" field.</summary>
    public const int IsRelativePathFieldNumber = 5;
    private bool isRelativePath_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsRelativePath {
      get { return isRelativePath_; }
      set {
        isRelativePath_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as CreateRecipeRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(CreateRecipeRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RecipeName != other.RecipeName) return false;
      if (RpfPath != other.RpfPath) return false;
      if (SaveMode != other.SaveMode) return false;
      // RepeatedField equality compares elements in order, so ["a","b"] and ["b","a"] make the
      // messages unequal.
      if(!tags_.Equals(other.tags_)) return false;
      if (IsRelativePath != other.IsRelativePath) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Default values are skipped, so two messages that Equals treats as equal also get the same
      // hash. Each set field is XORed into the starting value 1.
      if (RecipeName.Length != 0) hash ^= RecipeName.GetHashCode();
      if (RpfPath.Length != 0) hash ^= RpfPath.GetHashCode();
      if (SaveMode != 0) hash ^= SaveMode.GetHashCode();
      hash ^= tags_.GetHashCode();
      if (IsRelativePath != false) hash ^= IsRelativePath.GetHashCode();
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
      // Each wire tag is (field number << 3) | wire type. For example, 10 = (1 << 3) | 2 marks a
      // length-delimited string, and 24 = (3 << 3) | 0 marks a varint.
      if (RecipeName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(RecipeName);
      }
      if (RpfPath.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(RpfPath);
      }
      if (SaveMode != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(SaveMode);
      }
      // Writes one tagged entry per element. An empty list writes nothing.
      tags_.WriteTo(ref output, _repeated_tags_codec);
      if (IsRelativePath != false) {
        output.WriteRawTag(40);
        output.WriteBool(IsRelativePath);
      }
      // Unknown fields go last, after all known fields, in the order they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (RecipeName.Length != 0) {
        // The leading 1 is the single tag byte. ComputeStringSize covers both the length prefix
        // and the UTF-8 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RecipeName);
      }
      if (RpfPath.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RpfPath);
      }
      if (SaveMode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SaveMode);
      }
      size += tags_.CalculateSize(_repeated_tags_codec);
      if (IsRelativePath != false) {
        // One byte for tag 40 and one for the bool, which is encoded as a varint 0 or 1.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(CreateRecipeRequest other) {
      // Merging from null does nothing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a default in other can't clear a value here. If this
      // SaveMode is 3 and other's is 0, it stays 3.
      if (other.RecipeName.Length != 0) {
        RecipeName = other.RecipeName;
      }
      if (other.RpfPath.Length != 0) {
        RpfPath = other.RpfPath;
      }
      if (other.SaveMode != 0) {
        SaveMode = other.SaveMode;
      }
      // Tags are appended rather than replaced. Merging ["b"] into ["a"] gives ["a","b"].
      tags_.Add(other.tags_);
      if (other.IsRelativePath != false) {
        IsRelativePath = other.IsRelativePath;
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
      // The low three bits hold the wire type. Type 4 ends a group, so parsing stops here and
      // leaves the rest to the enclosing reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not listed below goes into the unknown fields. This includes a known field
            // number with an unexpected wire type: field 3 sent as length-delimited (tag 26) is
            // kept as unknown and SaveMode is not set.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a scalar field appears more than once in the input, each read overwrites the
            // last, so the final occurrence wins.
            RecipeName = input.ReadString();
            break;
          }
          case 18: {
            RpfPath = input.ReadString();
            break;
          }
          case 24: {
            SaveMode = input.ReadInt32();
            break;
          }
          case 34: {
            // Each occurrence of tag 34 appends entries to the existing list, so tags already
            // present before parsing are kept.
            tags_.AddEntriesFrom(ref input, _repeated_tags_codec);
            break;
          }
          case 40: {
            // ReadBool treats any nonzero varint as true.
            IsRelativePath = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
