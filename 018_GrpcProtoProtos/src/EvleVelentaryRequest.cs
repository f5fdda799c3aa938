/*
 * Holds a three-string protobuf message (tag name, type, commentary) and moves it between objects
 * and the protobuf wire format. WriteTo hands off to InternalWriteTo, which emits only non-empty
 * fields. CalculateSize predicts the byte count of that same output. MergeFrom(CodedInputStream)
 * hands off to InternalMergeFrom, which reads tags until input ends and sends each to the matching
 * property setter. The setters and the unknown-field set are the only state shared by parsing,
 * merging, equality and hashing.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class EvleVelentaryRequest : pb::IMessage<EvleVelentaryRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// A single shared parser whose factory builds empty instances, which parsing then fills in
  /// through InternalMergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<EvleVelentaryRequest> _parser = new pb::MessageParser<EvleVelentaryRequest>(() => new EvleVelentaryRequest());
  /// <summary>
  /// Stays null until parsing or merging meets a tag this message does not define; kept so those
  /// bytes are written back out unchanged.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<EvleVelentaryRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 21 is zero-based, so this is the 22nd message type listed in the AlarmsReflection file
    // descriptor.
    get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[21]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public EvleVelentaryRequest() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public EvleVelentaryRequest(EvleVelentaryRequest other) : this() {
    tagName_ = other.tagName_;
    type_ = other.type_;
    commentary_ = other.commentary_;
    // The three fields are immutable strings, so sharing their references with the source is
    // enough; only the unknown-field set goes through a separate Clone call.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public EvleVelentaryRequest Clone() {
    return new EvleVelentaryRequest(this);
  }

  /// <summary>Field number for the "tag_name" field.</summary>
  public const int TagNameFieldNumber = 1;
  /// <summary>
  /// Starts as an empty string rather than null, so the Length checks in hashing, writing, sizing
  /// and merging never meet null; the same holds for type_ and commentary_.
  /// </summary>
  private string tagName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string TagName {
    get { return tagName_; }
    set {
      // A null value is rejected here, which keeps every field non-null; the other two setters
      // apply the same check.
      tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 2;
  private string type_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "commentary" field.</summary>
  public const int CommentaryFieldNumber = 3;
  private string commentary_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Commentary {
    get { return commentary_; }
    set {
      commentary_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as EvleVelentaryRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(EvleVelentaryRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String != in C# is an ordinal comparison, so values that differ only in case or Unicode
    // normalization count as different.
    if (TagName != other.TagName) return false;
    if (Type != other.Type) return false;
    if (Commentary != other.Commentary) return false;
    // The static object.Equals returns true when both sets are null, so two messages with no
    // unknown fields compare equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Empty fields are skipped, so an unset field and one set to "" add nothing to the hash, in
    // line with Equals treating them the same.
    int hash = 1;
    if (TagName.Length != 0) hash ^= TagName.GetHashCode();
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (Commentary.Length != 0) hash ^= Commentary.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Writing goes through the buffer-based InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each tag is (field number << 3) | 2, where 2 marks a length-delimited value: field 1 gives
    // 10, field 2 gives 18, field 3 gives 26. Empty strings are skipped, so a message with all
    // fields empty and no unknown fields writes zero bytes.
    if (TagName.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(TagName);
    }
    if (Type.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Type);
    }
    if (Commentary.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(Commentary);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must match InternalWriteTo byte for byte. Example: TagName "ab" with the other fields empty
    // costs 1 tag byte + 1 length byte + 2 UTF-8 bytes = 4.
    int size = 0;
    if (TagName.Length != 0) {
      // Every tag here is below 128, so its varint takes one byte, which is the leading 1.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TagName);
    }
    if (Type.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    if (Commentary.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Commentary);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(EvleVelentaryRequest other) {
    // A null source is a no-op, not an error.
    if (other == null) {
      return;
    }
    // Only non-empty values overwrite, so merging can never clear a field back to "".
    if (other.TagName.Length != 0) {
      TagName = other.TagName;
    }
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    if (other.Commentary.Length != 0) {
      Commentary = other.Commentary;
    }
    // Unknown fields from both messages are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // The stream is parsed by InternalMergeFrom below; fields already set stay unless the input
    // carries those tags.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Tags not listed below are stored rather than dropped, so they survive a later WriteTo.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If a tag appears more than once, each read overwrites the last, so the final
          // occurrence wins; the same applies to cases 18 and 26.
          TagName = input.ReadString();
          break;
        }
        case 18: {
          Type = input.ReadString();
          break;
        }
        case 26: {
          Commentary = input.ReadString();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
