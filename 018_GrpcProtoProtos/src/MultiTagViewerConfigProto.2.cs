/*
 * Holds a protobuf message made of two int32 values, TotalRows and LastIndex, and a repeated list
 * of MultiTagViewerRowConfigProto entries, with copying, equality, hashing, sizing, binary writing
 * and parsing. WriteTo and MergeFrom(CodedInputStream) pass through the library's buffer path,
 * which calls back into InternalWriteTo and InternalMergeFrom. A scalar equal to zero is left out
 * of the output and the size count, and it never overwrites a value during a merge. Fields with
 * unrecognised tags are kept in an unknown-field set, so they are written back out and take part
 * in equality.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

#region Designer generated code
namespace GrpcProto.Protos {
  /// <summary>
  ///MultiTagViewerConfigProto
  /// </summary>
  public sealed class MultiTagViewerConfigProto : pb::IMessage<MultiTagViewerConfigProto>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser instance is shared by all callers, and it builds each new message through the
    /// parameterless constructor.
    /// </summary>
    private static readonly pb::MessageParser<MultiTagViewerConfigProto> _parser = new pb::MessageParser<MultiTagViewerConfigProto>(() => new MultiTagViewerConfigProto());
    /// <summary>
    /// Stays null until a tag not handled in InternalMergeFrom is read or merged in, so each use of
    /// it checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<MultiTagViewerConfigProto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up entry 302 in the TagsReflection message list, so the result depends on the order
      // of the message types in that descriptor.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[302]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public MultiTagViewerConfigProto() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public MultiTagViewerConfigProto(MultiTagViewerConfigProto other) : this() {
      // Scalars are copied by value and the list is cloned, so adding or removing entries on the
      // copy leaves the source's list unchanged.
      totalRows_ = other.totalRows_;
      lastIndex_ = other.lastIndex_;
      rowsConfig_ = other.rowsConfig_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public MultiTagViewerConfigProto Clone() {
      return new MultiTagViewerConfigProto(this);
    }

    /// <summary>Field number for the "total_rows" field.</summary>
    public const int TotalRowsFieldNumber = 1;
    private int totalRows_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int TotalRows {
      get { return totalRows_; }
      set {
        totalRows_ = value;
      }
    }

    /// <summary>Field number for the "last_index" field.</summary>
    public const int LastIndexFieldNumber = 2;
    private int lastIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int LastIndex {
      get { return lastIndex_; }
      set {
        lastIndex_ = value;
      }
    }

    /// <summary>Field number for the "rows_config" field.</summary>
    public const int RowsConfigFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field number 3 shifted left by three bits, with wire type 2 (length-delimited): (3
    /// &lt;&lt; 3) | 2 = 26.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.MultiTagViewerRowConfigProto> _repeated_rowsConfig_codec
        = pb::FieldCodec.ForMessage(26, global::GrpcProto.Protos.MultiTagViewerRowConfigProto.Parser);
    /// <summary>
    /// The list is readonly and RowsConfig has no setter, so callers change its contents in place
    /// rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.MultiTagViewerRowConfigProto> rowsConfig_ = new pbc::RepeatedField<global::GrpcProto.Protos.MultiTagViewerRowConfigProto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::GrpcProto.Protos.MultiTagViewerRowConfigProto> RowsConfig {
      get { return rowsConfig_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as MultiTagViewerConfigProto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(MultiTagViewerConfigProto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Scalars are compared first, then the list element by element, then the unknown fields.
      if (TotalRows != other.TotalRows) return false;
      if (LastIndex != other.LastIndex) return false;
      if(!rowsConfig_.Equals(other.rowsConfig_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Zero values are skipped, so a field left at its default adds nothing to the hash, which
      // matches its absence on the wire.
      if (TotalRows != 0) hash ^= TotalRows.GetHashCode();
      if (LastIndex != 0) hash ^= LastIndex.GetHashCode();
      hash ^= rowsConfig_.GetHashCode();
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
      // WriteRawMessage hands the message back to InternalWriteTo through a write context.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (TotalRows != 0) {
        // Tag 8 is field 1 with varint wire type 0: (1 << 3) | 0 = 8.
        output.WriteRawTag(8);
        output.WriteInt32(TotalRows);
      }
      if (LastIndex != 0) {
        // Tag 16 is field 2 with varint wire type 0: (2 << 3) | 0 = 16.
        output.WriteRawTag(16);
        output.WriteInt32(LastIndex);
      }
      // Writes each entry with tag 26 and a length prefix. An empty list writes nothing.
      rowsConfig_.WriteTo(ref output, _repeated_rowsConfig_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (TotalRows != 0) {
        // One byte for the tag plus the varint length. For example, TotalRows = 300 needs a 2-byte
        // varint, so 3 bytes in total, while any negative int32 takes 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalRows);
      }
      if (LastIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastIndex);
      }
      size += rowsConfig_.CalculateSize(_repeated_rowsConfig_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(MultiTagViewerConfigProto other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // A zero in the source cannot override a value here, so a merge cannot reset TotalRows or
      // LastIndex back to 0.
      if (other.TotalRows != 0) {
        TotalRows = other.TotalRows;
      }
      if (other.LastIndex != 0) {
        LastIndex = other.LastIndex;
      }
      // Appends the source's entries after the existing ones instead of replacing the list.
      rowsConfig_.Add(other.rowsConfig_);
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
            // Any tag not matched below is stored rather than dropped, including a known field
            // number that arrives with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If the field appears more than once, each later read overwrites the earlier one, so
            // the last value wins.
            TotalRows = input.ReadInt32();
            break;
          }
          case 16: {
            LastIndex = input.ReadInt32();
            break;
          }
          case 26: {
            // Each tag-26 occurrence adds the next entry to the list, so repeated occurrences
            // accumulate in the order they are read.
            rowsConfig_.AddEntriesFrom(ref input, _repeated_rowsConfig_codec);
            break;
          }
        }
      }
    }
  }
}

#endregion
