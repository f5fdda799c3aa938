/*
 * Holds one request message of three strings and three 32-bit integers, and encodes and decodes it
 * in the protobuf binary wire format through Google.Protobuf. Fields left at their default ("" or
 * 0) are skipped when writing, sizing, hashing and merging. Tags the parser does not recognise are
 * kept in _unknownFields, so they are written out again and take part in equality. WriteTo and
 * MergeFrom(CodedInputStream) hand off to the library, which calls back into InternalWriteTo and
 * InternalMergeFrom.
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
[global::System.Runtime.CompilerServices.CompilerGenerated]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class CreateArrayRequest : pb::IMessage<CreateArrayRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser for the type; its factory builds an empty message for each parse to fill in.
  /// </summary>
  private static readonly pb::MessageParser<CreateArrayRequest> _parser = new pb::MessageParser<CreateArrayRequest>(() => new CreateArrayRequest());
  /// <summary>
  /// Stays null until an unrecognised field is read or merged in; every use below checks for null
  /// first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<CreateArrayRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the descriptor up by its position in the message list of the TagsReflection file
    // descriptor, so it depends on that list's order.
    get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[125]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CreateArrayRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CreateArrayRequest(CreateArrayRequest other) : this() {
    // Strings are immutable in C#, so sharing the references between the two messages is enough
    // for the scalar fields.
    docName_ = other.docName_;
    tagName_ = other.tagName_;
    type_ = other.type_;
    dim1_ = other.dim1_;
    dim2_ = other.dim2_;
    dim3_ = other.dim3_;
    // Only the unknown-field set is a mutable object, so it is cloned rather than shared.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CreateArrayRequest Clone() {
    // Goes through the copy constructor, so the clone starts with the same field values and a
    // cloned unknown-field set.
    return new CreateArrayRequest(this);
  }

  /// <summary>Field number for the "doc_name" field.</summary>
  public const int DocNameFieldNumber = 1;
  private string docName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string DocName {
    get { return docName_; }
    set {
      // Null is rejected with an exception, so the string fields are never null and the Length
      // checks elsewhere cannot fail on them.
      docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "tag_name" field.</summary>
  public const int TagNameFieldNumber = 2;
  private string tagName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string TagName {
    get { return tagName_; }
    set {
      tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 3;
  private string type_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Type {
    get { return type_; }
    set {
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "dim1" field.</summary>
  public const int Dim1FieldNumber = 4;
  /// <summary>
  /// The integer fields have no range check; negative values are accepted and sent on the wire.
  /// </summary>
  private int dim1_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Dim1 {
    get { return dim1_; }
    set {
      dim1_ = value;
    }
  }

  /// <summary>Field number for the "dim2" field.</summary>
  public const int Dim2FieldNumber = 5;
  private int dim2_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Dim2 {
    get { return dim2_; }
    set {
      dim2_ = value;
    }
  }

  /// <summary>Field number for the "dim3" field.</summary>
  public const int Dim3FieldNumber = 6;
  private int dim3_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Dim3 {
    get { return dim3_; }
    set {
      dim3_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // A non-matching type becomes null through "as", and the typed overload returns false for
    // null.
    return Equals(other as CreateArrayRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(CreateArrayRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Strings compare by value with ordinal !=, so any difference in case or content makes the
    // messages unequal.
    if (DocName != other.DocName) return false;
    if (TagName != other.TagName) return false;
    if (Type != other.Type) return false;
    if (Dim1 != other.Dim1) return false;
    if (Dim2 != other.Dim2) return false;
    if (Dim3 != other.Dim3) return false;
    // Two messages with the same known fields still differ if only one of them carried unknown
    // fields.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Default-valued fields add nothing to the XOR. A message whose fields are all defaults hashes
    // to 1, which matches Equals treating them as equal.
    int hash = 1;
    if (DocName.Length != 0) hash ^= DocName.GetHashCode();
    if (TagName.Length != 0) hash ^= TagName.GetHashCode();
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    if (Dim1 != 0) hash ^= Dim1.GetHashCode();
    if (Dim2 != 0) hash ^= Dim2.GetHashCode();
    if (Dim3 != 0) hash ^= Dim3.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces the JSON diagnostic form of the message, which suits logging rather than
    // round-tripping.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // The library calls InternalWriteTo below to produce the bytes.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each tag is the field number shifted left by three, plus the wire type. DocName, field 1
    // with length-delimited type 2, gives 1<<3|2 = 10.
    if (DocName.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(DocName);
    }
    if (TagName.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(TagName);
    }
    if (Type.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(Type);
    }
    if (Dim1 != 0) {
      // Integer fields use varint wire type 0, so field 4 gives 4<<3|0 = 32, and likewise 40 and
      // 48 for fields 5 and 6.
      output.WriteRawTag(32);
      output.WriteInt32(Dim1);
    }
    if (Dim2 != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Dim2);
    }
    if (Dim3 != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(Dim3);
    }
    // Unknown fields go after the known ones, so a message read and written again still carries
    // them.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // The size must match exactly what InternalWriteTo emits, so the two methods must apply the
    // same default-skipping conditions.
    int size = 0;
    if (DocName.Length != 0) {
      // The leading 1 is the one-byte tag. ComputeStringSize counts the length prefix plus the
      // UTF-8 bytes, so "abc" adds 1 + 1 + 3 = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
    }
    if (TagName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TagName);
    }
    if (Type.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    if (Dim1 != 0) {
      // The varint size grows with the value. A Dim1 of 300 needs two bytes, so it adds 3. A
      // negative int32 is sign-extended to ten bytes, so it adds 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Dim1);
    }
    if (Dim2 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Dim2);
    }
    if (Dim3 != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Dim3);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(CreateArrayRequest other) {
    // A null source leaves this message unchanged instead of throwing.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge can never clear a field back to "" or 0.
    if (other.DocName.Length != 0) {
      DocName = other.DocName;
    }
    if (other.TagName.Length != 0) {
      TagName = other.TagName;
    }
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    if (other.Dim1 != 0) {
      Dim1 = other.Dim1;
    }
    if (other.Dim2 != 0) {
      Dim2 = other.Dim2;
    }
    if (other.Dim3 != 0) {
      Dim3 = other.Dim3;
    }
    // Unknown fields from both messages are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // The library calls InternalMergeFrom below to read the fields.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. A field seen twice keeps its
    // last value.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        // Any tag not listed is kept, including a known field number sent with an unexpected wire
        // type, such as 34 for field 4.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // Tags 10, 18 and 26 carry length-delimited strings for fields 1, 2 and 3. Assigning
        // through the setters keeps the not-null rule.
        case 10: {
          DocName = input.ReadString();
          break;
        }
        case 18: {
          TagName = input.ReadString();
          break;
        }
        case 26: {
          Type = input.ReadString();
          break;
        }
        // Tags 32, 40 and 48 carry varint integers for fields 4, 5 and 6.
        case 32: {
          Dim1 = input.ReadInt32();
          break;
        }
        case 40: {
          Dim2 = input.ReadInt32();
          break;
        }
        case 48: {
          Dim3 = input.ReadInt32();
          break;
        }
      }
    }
  }
}
#endregion

}
#endregion
#pragma warning restore 1591, 0612, 3021
