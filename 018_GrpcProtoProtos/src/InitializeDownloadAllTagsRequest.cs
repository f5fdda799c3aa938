/*
 * Protobuf request message that declares no fields of its own. Any fields found while parsing are
 * kept in an unknown-field set, so equality, hashing, size and serialization all depend on that
 * set alone. Parsing through Parser or MergeFrom(CodedInputStream) reaches InternalMergeFrom, and
 * WriteTo reaches InternalWriteTo, by way of the protobuf runtime's raw-message calls.
 */
namespace GrpcProto.Protos;

public sealed class InitializeDownloadAllTagsRequest : global::Google.Protobuf.IMessage<InitializeDownloadAllTagsRequest>, global::Google.Protobuf.IMessage, global::System.IEquatable<InitializeDownloadAllTagsRequest>, global::Google.Protobuf.IDeepCloneable<InitializeDownloadAllTagsRequest>, global::Google.Protobuf.IBufferMessage
{
  /// <summary>
  /// Assigned once in the static constructor at the end of the class and shared by every caller of
  /// Parser.
  /// </summary>
  private static readonly global::Google.Protobuf.MessageParser<InitializeDownloadAllTagsRequest> _parser;
  
  /// <summary>
  /// Stays null until parsing or merging adds unknown data, so each member that reads it checks for
  /// null first.
  /// </summary>
  private global::Google.Protobuf.UnknownFieldSet _unknownFields;
  
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static global::Google.Protobuf.MessageParser<InitializeDownloadAllTagsRequest> Parser { get { return _parser; } }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
    // The descriptor is looked up by position in TagsReflection's message list, so this index must
    // match where this message sits in that list.
    get { return TagsReflection.Descriptor.MessageTypes[79]; }
  }
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
    get { return Descriptor; }
  }
  
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public InitializeDownloadAllTagsRequest() {
  }
  
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public InitializeDownloadAllTagsRequest(InitializeDownloadAllTagsRequest other) : this() {
    // The copy gets a cloned unknown-field set, so later merges into one instance do not show up
    // in the other.
    _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
  }
  
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public InitializeDownloadAllTagsRequest Clone() {
    return new InitializeDownloadAllTagsRequest(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object? other) {
    return Equals(other as InitializeDownloadAllTagsRequest);
  }
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(InitializeDownloadAllTagsRequest? other) {
    // A null argument is never equal, including when this instance has no unknown fields.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Two freshly built instances both hold null here, and Equals(null, null) is true, so they
    // compare equal.
    return Equals(_unknownFields, other._unknownFields);
  }
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // With no unknown fields the hash stays 1, which matches the equality rule for empty
    // instances.
    int hash = 1;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }
  
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
    // The runtime calls back into InternalWriteTo below to emit the bytes.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output) {
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // An instance with no unknown fields reports size 0 and serializes to no bytes.
    int size = 0;
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(InitializeDownloadAllTagsRequest other) {
    // Merging from null leaves this instance unchanged instead of throwing.
    if (other == null) {
      return;
    }
    _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
    // The runtime calls back into InternalMergeFrom below to read the fields.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        // No field numbers are declared, so every tag lands here and its field is kept, which lets
        // re-serialization write the same fields back out.
        default:
          _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
      }
    }
  }
  static InitializeDownloadAllTagsRequest() {
    // The parser uses this factory to start each parse from a new empty instance.
    _parser = new global::Google.Protobuf.MessageParser<InitializeDownloadAllTagsRequest>(() => new InitializeDownloadAllTagsRequest());
  }
}
