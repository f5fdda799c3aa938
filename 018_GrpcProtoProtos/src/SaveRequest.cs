/*
 * A protobuf message carrying one string field, Recipe, as field 1, serialized through the
 * Google.Protobuf buffer interfaces. Parsing runs from Parser or MergeFrom(CodedInputStream) into
 * InternalMergeFrom, which stores tag 10 as Recipe and keeps every other field in _unknownFields.
 * Writing runs from WriteTo into InternalWriteTo, which must emit exactly the bytes CalculateSize
 * counts. An empty Recipe is the default value: it is never written, never merged over a set
 * value, and leaves the hash unchanged. Equality and hashing cover both Recipe and the unknown
 * fields.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public sealed class SaveRequest : Google.Protobuf.IMessage<SaveRequest>, Google.Protobuf.IMessage, System.IEquatable<SaveRequest>, Google.Protobuf.IDeepCloneable<SaveRequest>, Google.Protobuf.IBufferMessage {
    /// <summary>
    /// The factory gives each parse a fresh instance, so parsed messages never share state.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<SaveRequest> _parser = new Google.Protobuf.MessageParser<SaveRequest>(() => new SaveRequest());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in; null means no unknown fields, so
    /// every use checks for it first.
    /// </summary>
    private Google.Protobuf.UnknownFieldSet _unknownFields;
    #region Properties
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static Google.Protobuf.MessageParser<SaveRequest> Parser { get { return _parser; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      get { return RecipesReflection.Descriptor.MessageTypes[0]; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SaveRequest() {
      // Starting at "" keeps Recipe non-null, which the Length checks below rely on.
      recipe_ = "";
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SaveRequest(SaveRequest other) : this() {
      recipe_ = other.recipe_;
      _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SaveRequest Clone() {
      return new SaveRequest(this);
    }
    /// <summary>
    /// Field 1 with wire type 2 (length-delimited) gives the tag (1 &lt;&lt; 3) | 2 = 10 that the
    /// write and parse code use.
    /// </summary>
    public const int RecipeFieldNumber = 1;
    private string recipe_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Recipe {
      get { return recipe_; }
      set {
        // Null is rejected with an exception, so Recipe is never null.
        recipe_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    #endregion
    #region Equals
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SaveRequest);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SaveRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality compares contents ordinally, not references.
      if (Recipe != other.Recipe) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Skipping an empty Recipe means a new instance hashes to 1, the same as any other default
      // instance.
      if (Recipe.Length != 0) hash ^= Recipe.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
      if (Recipe.Length != 0) {
        // 10 is the one-byte tag for field 1, length-delimited.
        output.WriteRawTag(10);
        output.WriteString(Recipe);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Recipe.Length != 0) {
        // One byte for the tag plus the length prefix and UTF-8 bytes; for "abc" that is 1 + 1 + 3
        // = 5.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Recipe);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SaveRequest other) {
      if (other == null) {
        return;
      }
      // An empty Recipe in other counts as unset, so a merge can set Recipe but never clear it.
      if (other.Recipe.Length != 0) {
        Recipe = other.Recipe;
      }
      _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      // ReadRawMessage calls back into InternalMergeFrom below.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized fields are kept so InternalWriteTo writes them back out unchanged.
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, the last value read wins.
            Recipe = input.ReadString();
            break;
          }
        }
      }
    }
    #endregion
  }
}

#endregion Designer generated code
