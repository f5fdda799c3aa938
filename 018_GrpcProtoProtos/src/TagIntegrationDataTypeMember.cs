/*
 * Holds one member of a tag integration data type as a protocol buffers message and converts it to
 * and from the binary wire format. The member has three descriptive strings, a dimension count
 * with up to three sizes and lower bounds, an optional nested definition, two optional integers
 * and a string encoding. Parsing enters through Parser or MergeFrom(CodedInputStream), which hand
 * off to InternalMergeFrom; writing goes from WriteTo to InternalWriteTo, and CalculateSize gives
 * the byte count that writer produces. Empty strings and zero integers are never written and never
 * overwrite during a merge, while ByteOffset and ElementByteSize are nullable, so null (absent)
 * stays distinct from 0. Unrecognized fields are kept in _unknownFields and written back out, and
 * Equals and GetHashCode include them.
 */
#region Designer generated code
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Grpc.Core;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace GrpcProto.Protos { 
  /// <summary>
  ///  TAG and Parameter Integration Data Type Member (see database designer)
  /// </summary>
  public sealed partial class TagIntegrationDataTypeMember : pb::IMessage<TagIntegrationDataTypeMember>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory creates a fresh, default-initialized instance for every parse,
    /// so parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<TagIntegrationDataTypeMember> _parser = new pb::MessageParser<TagIntegrationDataTypeMember>(() => new TagIntegrationDataTypeMember());
    /// <summary>
    /// Stays null until parsing or merging meets a field this type does not recognize; every method
    /// that touches it checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<TagIntegrationDataTypeMember> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in the message types of the
      // DriversReflection file descriptor, so reflection-based tools such as the JSON formatter
      // see the field layout.
      get { return global::GrpcProto.Protos.DriversReflection.Descriptor.MessageTypes[33]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public TagIntegrationDataTypeMember() {
      // Runs the partial hook before the strings are set to "", so an implementation of the hook
      // would still see them as null; the int fields start at 0 and the nullable and message
      // fields at null.
      OnConstruction();
      name_ = "";
      type_ = "";
      plcType_ = "";
      stringEncoding_ = "";
    }

    /// <summary>
    /// Does nothing unless another part of this partial class implements it.
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public TagIntegrationDataTypeMember(TagIntegrationDataTypeMember other) : this() {
      // Calls this() first so the hook runs and defaults are set, then overwrites every field;
      // strings and nullable ints are immutable values, so sharing them with the source is
      // harmless.
      name_ = other.name_;
      type_ = other.type_;
      plcType_ = other.plcType_;
      dimension_ = other.dimension_;
      size1_ = other.size1_;
      size2_ = other.size2_;
      size3_ = other.size3_;
      lowerBound1_ = other.lowerBound1_;
      lowerBound2_ = other.lowerBound2_;
      lowerBound3_ = other.lowerBound3_;
      // The nested definition is deep-cloned, so later edits to the copy's Definition never reach
      // the source message.
      definition_ = other.definition_ != null ? other.definition_.Clone() : null;
      byteOffset_ = other.byteOffset_;
      elementByteSize_ = other.elementByteSize_;
      stringEncoding_ = other.stringEncoding_;
      // Unknown fields are cloned as well, so a copy serializes to the same bytes as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public TagIntegrationDataTypeMember Clone() {
      // Deep copy through the copy constructor.
      return new TagIntegrationDataTypeMember(this);
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    private string name_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        // Null is rejected with an ArgumentNullException, which keeps the invariant that every
        // string field is non-null; the Length checks in hashing, writing and merging depend on
        // it.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 2;
    private string type_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "plc_type" field.</summary>
    public const int PlcTypeFieldNumber = 3;
    private string plcType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string PlcType {
      get { return plcType_; }
      set {
        plcType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "dimension" field.</summary>
    public const int DimensionFieldNumber = 4;
    /// <summary>
    /// Like the other int fields, 0 is the default and is not written, so a 0 set here and an unset
    /// field read back identically.
    /// </summary>
    private int dimension_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Dimension {
      get { return dimension_; }
      set {
        dimension_ = value;
      }
    }

    /// <summary>Field number for the "size1" field.</summary>
    public const int Size1FieldNumber = 5;
    private int size1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Size1 {
      get { return size1_; }
      set {
        size1_ = value;
      }
    }

    /// <summary>Field number for the "size2" field.</summary>
    public const int Size2FieldNumber = 6;
    private int size2_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Size2 {
      get { return size2_; }
      set {
        size2_ = value;
      }
    }

    /// <summary>Field number for the "size3" field.</summary>
    public const int Size3FieldNumber = 7;
    private int size3_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Size3 {
      get { return size3_; }
      set {
        size3_ = value;
      }
    }

    /// <summary>Field number for the "lower_bound1" field.</summary>
    public const int LowerBound1FieldNumber = 8;
    private int lowerBound1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int LowerBound1 {
      get { return lowerBound1_; }
      set {
        lowerBound1_ = value;
      }
    }

    /// <summary>Field number for the "lower_bound2" field.</summary>
    public const int LowerBound2FieldNumber = 9;
    private int lowerBound2_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int LowerBound2 {
      get { return lowerBound2_; }
      set {
        lowerBound2_ = value;
      }
    }

    /// <summary>Field number for the "lower_bound3" field.</summary>
    public const int LowerBound3FieldNumber = 10;
    private int lowerBound3_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int LowerBound3 {
      get { return lowerBound3_; }
      set {
        lowerBound3_ = value;
      }
    }

    /// <summary>Field number for the "definition" field.</summary>
    public const int DefinitionFieldNumber = 11;
    /// <summary>
    /// Null means absent; when present it is written as a length-delimited nested message under tag
    /// 90 (field 11, wire type 2).
    /// </summary>
    private global::GrpcProto.Protos.TagIntegrationDataTypeDefinition definition_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::GrpcProto.Protos.TagIntegrationDataTypeDefinition Definition {
      get { return definition_; }
      set {
        // Unlike the string setters this accepts null, which clears the nested definition.
        definition_ = value;
      }
    }

    /// <summary>Field number for the "byte_offset" field.</summary>
    public const int ByteOffsetFieldNumber = 12;
    /// <summary>
    /// Codec for a wrapped int32 under tag 98 (field 12 shifted left by 3, OR'd with wire type 2):
    /// the value travels as a small nested message, so a present 0 is still written and null means
    /// not set.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_byteOffset_codec = pb::FieldCodec.ForStructWrapper<int>(98);
    /// <summary>
    /// Null means the field was never set; a non-null 0 is a real, transmitted value.
    /// </summary>
    private int? byteOffset_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int? ByteOffset {
      get { return byteOffset_; }
      set {
        byteOffset_ = value;
      }
    }

    /// <summary>Field number for the "element_byte_size" field.</summary>
    public const int ElementByteSizeFieldNumber = 13;
    /// <summary>
    /// Same wrapped int32 codec for field 13, giving tag 13 * 8 + 2 = 106.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_elementByteSize_codec = pb::FieldCodec.ForStructWrapper<int>(106);
    private int? elementByteSize_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int? ElementByteSize {
      get { return elementByteSize_; }
      set {
        elementByteSize_ = value;
      }
    }

    /// <summary>Field number for the "string_encoding" field.</summary>
    public const int StringEncodingFieldNumber = 14;
    private string stringEncoding_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string StringEncoding {
      get { return stringEncoding_; }
      set {
        // Same non-null rule as the other strings; "" means not set and is skipped on write.
        stringEncoding_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as TagIntegrationDataTypeMember);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(TagIntegrationDataTypeMember other) {
      // A null argument, including a non-matching type passed through the object overload, is
      // never equal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares every field in field-number order and stops at the first difference; strings use
      // ordinal equality through the != operator.
      if (Name != other.Name) return false;
      if (Type != other.Type) return false;
      if (PlcType != other.PlcType) return false;
      if (Dimension != other.Dimension) return false;
      if (Size1 != other.Size1) return false;
      if (Size2 != other.Size2) return false;
      if (Size3 != other.Size3) return false;
      if (LowerBound1 != other.LowerBound1) return false;
      if (LowerBound2 != other.LowerBound2) return false;
      if (LowerBound3 != other.LowerBound3) return false;
      // object.Equals treats two null definitions as equal and one null against one set as
      // unequal, before it calls the nested Equals.
      if (!object.Equals(Definition, other.Definition)) return false;
      if (ByteOffset != other.ByteOffset) return false;
      if (ElementByteSize != other.ElementByteSize) return false;
      if (StringEncoding != other.StringEncoding) return false;
      // Unknown fields take part in equality, so two messages with the same known values but
      // different unrecognized data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Fields at their default (empty, 0 or null) are skipped, which keeps the hash consistent
      // with Equals because equal messages skip the same fields; the rest are combined with XOR.
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (PlcType.Length != 0) hash ^= PlcType.GetHashCode();
      if (Dimension != 0) hash ^= Dimension.GetHashCode();
      if (Size1 != 0) hash ^= Size1.GetHashCode();
      if (Size2 != 0) hash ^= Size2.GetHashCode();
      if (Size3 != 0) hash ^= Size3.GetHashCode();
      if (LowerBound1 != 0) hash ^= LowerBound1.GetHashCode();
      if (LowerBound2 != 0) hash ^= LowerBound2.GetHashCode();
      if (LowerBound3 != 0) hash ^= LowerBound3.GetHashCode();
      // Uses the field rather than the property only to test for null; the nested message's own
      // hash is then folded in.
      if (definition_ != null) hash ^= Definition.GetHashCode();
      if (byteOffset_ != null) hash ^= ByteOffset.GetHashCode();
      if (elementByteSize_ != null) hash ^= ElementByteSize.GetHashCode();
      if (StringEncoding.Length != 0) hash ^= StringEncoding.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Returns the message as JSON text from the library's diagnostic formatter, intended for
      // logs and debugging rather than for exchange.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // The output stream calls back into InternalWriteTo below, so this method and that one
      // always produce the same bytes.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes fields in ascending field-number order, each preceded by its tag; for example, Name
      // "abc" becomes 10, 3, then the three UTF-8 bytes.
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (Type.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Type);
      }
      if (PlcType.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(PlcType);
      }
      // Int fields use tag = field number * 8 with wire type 0 (varint), e.g. field 4 gives 32; a
      // Dimension of 2 is written as the two bytes 32, 2.
      if (Dimension != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Dimension);
      }
      if (Size1 != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Size1);
      }
      if (Size2 != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Size2);
      }
      if (Size3 != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Size3);
      }
      if (LowerBound1 != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(LowerBound1);
      }
      if (LowerBound2 != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(LowerBound2);
      }
      if (LowerBound3 != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(LowerBound3);
      }
      // The nested message is written with its length prefix, which the stream computes from the
      // definition's own size.
      if (definition_ != null) {
        output.WriteRawTag(90);
        output.WriteMessage(Definition);
      }
      if (byteOffset_ != null) {
        // The codec writes tag 98, the wrapper length and the inner value; a stored 0 is still
        // emitted because only null is skipped.
        _single_byteOffset_codec.WriteTagAndValue(ref output, ByteOffset);
      }
      if (elementByteSize_ != null) {
        _single_elementByteSize_codec.WriteTagAndValue(ref output, ElementByteSize);
      }
      if (StringEncoding.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(StringEncoding);
      }
      // Unrecognized fields go last, in the form they were read, so data this type does not
      // understand survives a read-and-write round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must mirror InternalWriteTo exactly, since callers size buffers from this result; every
      // tag here is below 128, so each costs the single byte added as 1.
      int size = 0;
      if (Name.Length != 0) {
        // For "abc": 1 tag byte + 1 length byte + 3 data bytes = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (PlcType.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PlcType);
      }
      if (Dimension != 0) {
        // ComputeInt32Size gives 1 byte for 0 through 127 but 10 bytes for any negative value,
        // because negatives are sign-extended to 64 bits; so Dimension = -1 costs 11 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Dimension);
      }
      if (Size1 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Size1);
      }
      if (Size2 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Size2);
      }
      if (Size3 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Size3);
      }
      if (LowerBound1 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LowerBound1);
      }
      if (LowerBound2 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LowerBound2);
      }
      if (LowerBound3 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LowerBound3);
      }
      if (definition_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Definition);
      }
      if (byteOffset_ != null) {
        // The codec counts its own tag, the wrapper length and the inner varint together, so no
        // separate 1 is added here.
        size += _single_byteOffset_codec.CalculateSizeWithTag(ByteOffset);
      }
      if (elementByteSize_ != null) {
        size += _single_elementByteSize_codec.CalculateSizeWithTag(ElementByteSize);
      }
      if (StringEncoding.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(StringEncoding);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(TagIntegrationDataTypeMember other) {
      // Merging null is a no-op.
      if (other == null) {
        return;
      }
      // Only non-empty strings and non-zero ints replace the current value, so a field cannot be
      // reset to its default by merging.
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.PlcType.Length != 0) {
        PlcType = other.PlcType;
      }
      if (other.Dimension != 0) {
        Dimension = other.Dimension;
      }
      if (other.Size1 != 0) {
        Size1 = other.Size1;
      }
      if (other.Size2 != 0) {
        Size2 = other.Size2;
      }
      if (other.Size3 != 0) {
        Size3 = other.Size3;
      }
      if (other.LowerBound1 != 0) {
        LowerBound1 = other.LowerBound1;
      }
      if (other.LowerBound2 != 0) {
        LowerBound2 = other.LowerBound2;
      }
      if (other.LowerBound3 != 0) {
        LowerBound3 = other.LowerBound3;
      }
      // The definition is merged field by field into the existing one, created empty if absent,
      // instead of being replaced.
      if (other.definition_ != null) {
        if (definition_ == null) {
          Definition = new global::GrpcProto.Protos.TagIntegrationDataTypeDefinition();
        }
        Definition.MergeFrom(other.Definition);
      }
      // An incoming value overwrites when this side is unset or the incoming value is non-zero;
      // e.g. current 5, incoming 0 keeps 5, while current null, incoming 0 becomes 0.
      if (other.byteOffset_ != null) {
        if (byteOffset_ == null || other.ByteOffset != 0) {
          ByteOffset = other.ByteOffset;
        }
      }
      if (other.elementByteSize_ != null) {
        if (elementByteSize_ == null || other.ElementByteSize != 0) {
          ElementByteSize = other.ElementByteSize;
        }
      }
      if (other.StringEncoding.Length != 0) {
        StringEncoding = other.StringEncoding;
      }
      // Unknown fields from other are added to this message's set, creating it if this side had
      // none.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // The stream calls back into InternalMergeFrom, so parsing from a stream or from Parser
      // follows the same path.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // A tag of 0 signals end of input, ending the loop; each tag read selects one field, and a
      // field that appears twice lets the later value win, except that the definition is merged.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag without a case, including a known field number with an unexpected wire type,
            // is stored as an unknown field instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Strings are length-delimited; the setter still rejects null, though ReadString returns
          // "" for an empty string.
          case 10: {
            Name = input.ReadString();
            break;
          }
          case 18: {
            Type = input.ReadString();
            break;
          }
          case 26: {
            PlcType = input.ReadString();
            break;
          }
          // Tags 32 through 80 are the int32 fields 4 through 10 in varint form; any previous
          // value is overwritten.
          case 32: {
            Dimension = input.ReadInt32();
            break;
          }
          case 40: {
            Size1 = input.ReadInt32();
            break;
          }
          case 48: {
            Size2 = input.ReadInt32();
            break;
          }
          case 56: {
            Size3 = input.ReadInt32();
            break;
          }
          case 64: {
            LowerBound1 = input.ReadInt32();
            break;
          }
          case 72: {
            LowerBound2 = input.ReadInt32();
            break;
          }
          case 80: {
            LowerBound3 = input.ReadInt32();
            break;
          }
          // A repeated occurrence of field 11 merges into the existing definition rather than
          // replacing it.
          case 90: {
            if (definition_ == null) {
              Definition = new global::GrpcProto.Protos.TagIntegrationDataTypeDefinition();
            }
            input.ReadMessage(Definition);
            break;
          }
          // Reads the wrapped value and applies the same keep-non-zero rule as MergeFrom, so a
          // later 0 does not clear an earlier non-zero value in the same input.
          case 98: {
            int? value = _single_byteOffset_codec.Read(ref input);
            if (byteOffset_ == null || value != 0) {
              ByteOffset = value;
            }
            break;
          }
          // Same handling for the element byte size wrapper under tag 106.
          case 106: {
            int? value = _single_elementByteSize_codec.Read(ref input);
            if (elementByteSize_ == null || value != 0) {
              ElementByteSize = value;
            }
            break;
          }
          // Tag 114 is field 14 with wire type 2; the last occurrence wins.
          case 114: {
            StringEncoding = input.ReadString();
            break;
          }
        }
      }
    }

  }
}
#endregion Designer generated code
