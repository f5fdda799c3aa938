/*
 * A protobuf message that carries one string field, recipeName (field 1), plus any unrecognised
 * fields read from the wire. Binary output runs from WriteTo through InternalWriteTo, and parsing
 * runs from MergeFrom(CodedInputStream) through InternalMergeFrom. CalculateSize must count
 * exactly the bytes InternalWriteTo emits, so the two have to change together. Equality, hashing,
 * merging and the copy constructor all cover both the name and the unknown-field set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class GetRecipeHeaderRequest : pb::IMessage<GetRecipeHeaderRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The parser builds each result through the default constructor, so a parsed message starts
    /// with an empty name before any input is merged in.
    /// </summary>
    private static readonly pb::MessageParser<GetRecipeHeaderRequest> _parser = new pb::MessageParser<GetRecipeHeaderRequest>(() => new GetRecipeHeaderRequest());
    /// <summary>
    /// This stays null until an unrecognised tag is parsed or merged in, which is why every method
    /// null-checks it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetRecipeHeaderRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 15 selects this message from the descriptor list of the reflection class, so it
      // depends on the message's position in the schema.
      get { return global::GrpcProto.Protos.RecipesReflection.Descriptor.MessageTypes[15]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetRecipeHeaderRequest() {
      OnConstruction();
      // The proto3 default is an empty string, so RecipeName is never null, and the Length checks
      // elsewhere rely on that.
      recipeName_ = "";
    }

    partial void OnConstruction();

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetRecipeHeaderRequest(GetRecipeHeaderRequest other) : this() {
      recipeName_ = other.recipeName_;
      // The unknown-field set is cloned rather than shared, so changing the copy leaves the source
      // untouched.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetRecipeHeaderRequest Clone() {
      return new GetRecipeHeaderRequest(this);
    }

    /// <summary>Field number for the "recipeName" field.</summary>
    public const int RecipeNameFieldNumber = 1;
    private string recipeName_;
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string RecipeName {
      get { return recipeName_; }
      set {
        // Assigning null throws here rather than storing it, which keeps the non-null rule.
        recipeName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GetRecipeHeaderRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetRecipeHeaderRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Names are compared ordinally with string inequality, so case differences make two messages
      // unequal.
      if (RecipeName != other.RecipeName) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An empty name adds nothing, so a default instance hashes to 1, which agrees with Equals
      // because two empty names compare equal.
      if (RecipeName.Length != 0) hash ^= RecipeName.GetHashCode();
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

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Under proto3 rules an empty string is the default and is not written at all, so an empty
      // message serialises to zero bytes.
      if (RecipeName.Length != 0) {
        // Tag 10 is (field 1 << 3) | wire type 2, the length-delimited type. For example, "ab" is
        // written as the bytes 10, 2, 'a', 'b'.
        output.WriteRawTag(10);
        output.WriteString(RecipeName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (RecipeName.Length != 0) {
        // The size is one tag byte plus the varint length prefix plus the UTF-8 bytes, so "ab"
        // gives 1 + 1 + 2 = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RecipeName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetRecipeHeaderRequest other) {
      if (other == null) {
        return;
      }
      // An empty name in the source never overwrites a set name, so merging cannot clear this
      // field.
      if (other.RecipeName.Length != 0) {
        RecipeName = other.RecipeName;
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
            // Unrecognised tags are kept rather than dropped, so writing the message again
            // reproduces them.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once in the input, each occurrence replaces the last,
            // so the final value wins.
            RecipeName = input.ReadString();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
