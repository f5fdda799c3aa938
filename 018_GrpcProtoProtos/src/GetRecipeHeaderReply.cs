/*
 * Protobuf message carrying a repeated list of strings in field 1. Parsing enters through Parser
 * or MergeFrom(CodedInputStream), which reach InternalMergeFrom. Writing enters through WriteTo,
 * which reaches InternalWriteTo, and CalculateSize reports the byte count. Any field numbers that
 * this type does not know are kept in _unknownFields, so a parse-then-write round trip carries
 * them through.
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
/// GetRecipeHeader - получение списка всех рецептов
/// </summary>
public sealed partial class GetRecipeHeaderReply : pb::IMessage<GetRecipeHeaderReply>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared static parser whose factory builds a new empty instance for each parse.
  /// </summary>
  private static readonly pb::MessageParser<GetRecipeHeaderReply> _parser = new pb::MessageParser<GetRecipeHeaderReply>(() => new GetRecipeHeaderReply());
  /// <summary>
  /// Stays null until an unrecognized tag is read or merged in, so every use below checks for null
  /// first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<GetRecipeHeaderReply> Parser { get { return _parser; } }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the descriptor up by its position in the reflection class's message list, so the index
    // depends on message order there.
    get { return global::GrpcProto.Protos.RecipesReflection.Descriptor.MessageTypes[31]; }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GetRecipeHeaderReply() {
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GetRecipeHeaderReply(GetRecipeHeaderReply other) : this() {
    // Clones the list and the unknown fields so the copy shares no mutable state with the source.
    headerRecipe_ = other.headerRecipe_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GetRecipeHeaderReply Clone() {
    return new GetRecipeHeaderReply(this);
  }

  /// <summary>Field number for the "header_recipe" field.</summary>
  public const int HeaderRecipeFieldNumber = 1;
  /// <summary>
  /// Tag 10 is field 1 shifted left three bits (8) plus wire type 2 for length-delimited data.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_headerRecipe_codec
      = pb::FieldCodec.ForString(10);
  /// <summary>
  /// Readonly and never null; callers change the contents through HeaderRecipe, which has no
  /// setter.
  /// </summary>
  private readonly pbc::RepeatedField<string> headerRecipe_ = new pbc::RepeatedField<string>();
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> HeaderRecipe {
    get { return headerRecipe_; }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as GetRecipeHeaderReply);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(GetRecipeHeaderReply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares the lists element by element, in order.
    if(!headerRecipe_.Equals(other.headerRecipe_)) return false;
    // Static Equals treats two null unknown-field sets as equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // A null unknown-field set adds nothing, so an empty message hashes to 1 XOR the empty list's
    // hash.
    hash ^= headerRecipe_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Routes to InternalWriteTo via the buffer-based writer.
    output.WriteRawMessage(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each string is written as its own tag-10 record, in list order.
    headerRecipe_.WriteTo(ref output, _repeated_headerRecipe_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    // Counts a tag byte and a length prefix for each element; a single "ab" gives 1 + 1 + 2 = 4
    // bytes.
    size += headerRecipe_.CalculateSize(_repeated_headerRecipe_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(GetRecipeHeaderReply other) {
    if (other == null) {
      return;
    }
    // Appends rather than replaces: merging ["a"] into ["b"] yields ["b","a"].
    headerRecipe_.Add(other.headerRecipe_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    // Parses the stream into this instance without clearing it first, so entries already present
    // are kept and new ones are appended.
    input.ReadRawMessage(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at end of input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognized tags are stored, not dropped, so InternalWriteTo emits them again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Reads one length-delimited string and appends it, so repeated tag-10 records
          // accumulate.
          headerRecipe_.AddEntriesFrom(ref input, _repeated_headerRecipe_codec);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
