/*
 * Defines a protobuf message that describes a named data type: a source type name, an ordered list
 * of TagIntegrationDataTypeMember entries, two replace flags and an optional byte size. Callers
 * build or parse instances and then serialize them. WriteTo and MergeFrom(CodedInputStream) pass
 * the work to the buffer-based InternalWriteTo and InternalMergeFrom, and CalculateSize must agree
 * byte for byte with what InternalWriteTo writes. Fields left at their defaults (empty strings,
 * false, an empty list, a null ByteSize) are not written, so a default instance encodes to zero
 * bytes. Tags the parser does not recognise are kept in _unknownFields and written back out, so
 * they survive a read-write round trip.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

namespace GrpcProto.Protos {

  public sealed class TagIntegrationDataTypeDefinition : pb::IMessage<TagIntegrationDataTypeDefinition>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser: each parse starts from a fresh empty instance made by this factory and merges
    /// the input into it.
    /// </summary>
    private static readonly pb::MessageParser<TagIntegrationDataTypeDefinition> _parser = new pb::MessageParser<TagIntegrationDataTypeDefinition>(() => new TagIntegrationDataTypeDefinition());
    /// <summary>
    /// Holds wire data whose tags were not recognised; it stays null until such data appears, and
    /// every method that uses it checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<TagIntegrationDataTypeDefinition> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The schema is found by its position in the message list of the DriversReflection file
      // descriptor, so it depends on the order of that list.
      get { return global::GrpcProto.Protos.DriversReflection.Descriptor.MessageTypes[32]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public TagIntegrationDataTypeDefinition() {
      // Strings start empty rather than null because the size, write, hash and merge paths all
      // read Length on them.
      name_ = "";
      sourceDataTypeName_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public TagIntegrationDataTypeDefinition(TagIntegrationDataTypeDefinition other) : this() {
      name_ = other.name_;
      sourceDataTypeName_ = other.sourceDataTypeName_;
      members_ = other.members_.Clone();
      replaceExisting_ = other.replaceExisting_;
      byteSize_ = other.byteSize_;
      replaceStructureLayout_ = other.replaceStructureLayout_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public TagIntegrationDataTypeDefinition Clone() {
      return new TagIntegrationDataTypeDefinition(this);
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 1;
    private string name_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        // Null throws; assign an empty string to clear the field, which is then left off the wire.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "SourceDataTypeName" field.</summary>
    public const int SourceDataTypeNameFieldNumber = 2;
    private string sourceDataTypeName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string SourceDataTypeName {
      get { return sourceDataTypeName_; }
      set {
        sourceDataTypeName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Members" field.</summary>
    public const int MembersFieldNumber = 3;
    /// <summary>
    /// Codec for field 3 with tag 26 (3 shifted left by 3, ORed with wire type 2 for
    /// length-delimited data), used both to write and to read each member as its own
    /// length-prefixed entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.TagIntegrationDataTypeMember> _repeated_members_codec
        = pb::FieldCodec.ForMessage(26, global::GrpcProto.Protos.TagIntegrationDataTypeMember.Parser);
    /// <summary>
    /// Readonly and exposed without a setter, so callers change its contents in place, and
    /// MergeFrom appends to it instead of replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationDataTypeMember> members_ = new pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationDataTypeMember>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationDataTypeMember> Members {
      get { return members_; }
    }

    /// <summary>Field number for the "ReplaceExisting" field.</summary>
    public const int ReplaceExistingFieldNumber = 4;
    private bool replaceExisting_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool ReplaceExisting {
      get { return replaceExisting_; }
      set {
        replaceExisting_ = value;
      }
    }

    /// <summary>Field number for the "ByteSize" field.</summary>
    public const int ByteSizeFieldNumber = 5;
    /// <summary>
    /// Tag 42 is field 5 with wire type 2: the int travels inside a nested wrapper message, which
    /// lets an explicit 0 be told apart from not set.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_byteSize_codec = pb::FieldCodec.ForStructWrapper<int>(42);
    /// <summary>
    /// Null means the field is absent; 0 is a real value and is still serialized.
    /// </summary>
    private int? byteSize_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int? ByteSize {
      get { return byteSize_; }
      set {
        byteSize_ = value;
      }
    }

    /// <summary>Field number for the "ReplaceStructureLayout" field.</summary>
    public const int ReplaceStructureLayoutFieldNumber = 6;
    private bool replaceStructureLayout_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool ReplaceStructureLayout {
      get { return replaceStructureLayout_; }
      set {
        replaceStructureLayout_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as TagIntegrationDataTypeDefinition);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(TagIntegrationDataTypeDefinition other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      if (SourceDataTypeName != other.SourceDataTypeName) return false;
      // RepeatedField equality compares count and elements in order, so the same members in a
      // different order are not equal.
      if(!members_.Equals(other.members_)) return false;
      if (ReplaceExisting != other.ReplaceExisting) return false;
      if (ByteSize != other.ByteSize) return false;
      if (ReplaceStructureLayout != other.ReplaceStructureLayout) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Fields at their default value add nothing, and values are combined with XOR, so two
      // instances that Equals calls equal produce the same hash.
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (SourceDataTypeName.Length != 0) hash ^= SourceDataTypeName.GetHashCode();
      hash ^= members_.GetHashCode();
      if (ReplaceExisting != false) hash ^= ReplaceExisting.GetHashCode();
      if (byteSize_ != null) hash ^= ByteSize.GetHashCode();
      if (ReplaceStructureLayout != false) hash ^= ReplaceStructureLayout.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Routes through the buffer-based writer, which ends up in InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Name.Length != 0) {
        // Tag 10 is field 1 with wire type 2. Likewise 18 is field 2, while 32 and 48 are fields 4
        // and 6 with wire type 0 (varint).
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (SourceDataTypeName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(SourceDataTypeName);
      }
      // Writes one tag-26 entry per member; an empty list writes nothing.
      members_.WriteTo(ref output, _repeated_members_codec);
      if (ReplaceExisting != false) {
        output.WriteRawTag(32);
        output.WriteBool(ReplaceExisting);
      }
      if (byteSize_ != null) {
        // Writes tag 42 and then the wrapper. Only null is skipped, so an explicit 0 is still
        // emitted.
        _single_byteSize_codec.WriteTagAndValue(ref output, ByteSize);
      }
      if (ReplaceStructureLayout != false) {
        output.WriteRawTag(48);
        output.WriteBool(ReplaceStructureLayout);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) {
        // One tag byte (any field number up to 15 fits in one) plus ComputeStringSize, which
        // counts the length prefix and the UTF-8 bytes. For Name "abc" that is 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (SourceDataTypeName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceDataTypeName);
      }
      size += members_.CalculateSize(_repeated_members_codec);
      if (ReplaceExisting != false) {
        // One tag byte plus one byte for the varint encoding of true.
        size += 1 + 1;
      }
      if (byteSize_ != null) {
        size += _single_byteSize_codec.CalculateSizeWithTag(ByteSize);
      }
      if (ReplaceStructureLayout != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(TagIntegrationDataTypeDefinition other) {
      // A null source leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging in an instance whose Name is empty keeps
      // this one's Name. For the same reason a merge can set a flag to true but never reset it to
      // false.
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.SourceDataTypeName.Length != 0) {
        SourceDataTypeName = other.SourceDataTypeName;
      }
      // Appends rather than replaces: 2 existing members merged with 3 incoming gives 5, and
      // duplicates are kept.
      members_.Add(other.members_);
      if (other.ReplaceExisting != false) {
        ReplaceExisting = other.ReplaceExisting;
      }
      if (other.byteSize_ != null) {
        // Example: if this ByteSize is 8 and the other's is 0, the 8 is kept. If this one were
        // null, the 0 would be taken and become an explicit 0.
        if (byteSize_ == null || other.ByteSize != 0) {
          ByteSize = other.ByteSize;
        }
      }
      if (other.ReplaceStructureLayout != false) {
        ReplaceStructureLayout = other.ReplaceStructureLayout;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Routes through the buffer-based parser, which ends up in InternalMergeFrom below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, and that ends
      // the loop.
      while ((tag = input.ReadTag()) != 0) {
        if(tag == 10) {
          // A repeated occurrence of a string field overwrites the earlier one, so the last value
          // wins.
          Name = input.ReadString();
          continue;
        }
        if(tag == 18) {
          SourceDataTypeName = input.ReadString();
          continue;
        }
        if(tag == 26) {
          // Each tag-26 entry adds members, so entries spread across the input all accumulate in
          // the list.
          members_.AddEntriesFrom(ref input, _repeated_members_codec);
          continue;
        }
        if(tag == 32) {
          ReplaceExisting = input.ReadBool();
          continue;
        }
        if(tag == 42) {
          int? value = _single_byteSize_codec.Read(ref input);
          // Same rule as in MergeFrom: a later 0 does not override an earlier nonzero value, but
          // it does fill an unset field.
          if (byteSize_ == null || value != 0) {
            ByteSize = value;
          }
          continue;
        }
        if(tag == 48) {
          ReplaceStructureLayout = input.ReadBool();
          continue;
        }
        // Any other tag is stored with its data so it can be written back. This includes a known
        // field number arriving with an unexpected wire type, because the checks above compare
        // whole tags.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
      }
    }
  }

}

#endregion
