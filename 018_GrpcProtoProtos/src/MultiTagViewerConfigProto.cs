/*
 * Holds a protobuf message with two int32 values and a repeated list of row-config sub-messages,
 * and converts it to and from the protobuf wire format. Reading enters through Parser or
 * MergeFrom(CodedInputStream), which passes control to InternalMergeFrom. Writing enters through
 * WriteTo, which passes control to InternalWriteTo, and CalculateSize must count exactly the bytes
 * that InternalWriteTo emits. Integer fields equal to zero are never written, so a zero and an
 * absent value read back the same. Tags this class does not recognise are kept in _unknownFields
 * and carried through cloning, equality, hashing, merging and writing.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
  #region Messages

  public sealed class MultiTagViewerConfigProto : pb::IMessage<MultiTagViewerConfigProto>, pb::IBufferMessage
  {
    /// <summary>
    /// The factory calls the parameterless constructor, so every parsed instance starts with an
    /// allocated, empty rows list before any bytes are merged in.
    /// </summary>
    private static readonly pb::MessageParser<MultiTagViewerConfigProto> _parser = new pb::MessageParser<MultiTagViewerConfigProto>(() => new MultiTagViewerConfigProto());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<MultiTagViewerConfigProto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by its fixed position in the file descriptor's message
      // list.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[306]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MultiTagViewerConfigProto() {
      // The list is created here so that RowsConfig is never null; the copy constructor chains to
      // this one and then replaces the list.
      rowsConfig_ = new pbc::RepeatedField<global::GrpcProto.Protos.MultiTagViewerRowConfigProto>();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MultiTagViewerConfigProto(MultiTagViewerConfigProto other) : this() {
      totalRows_ = other.totalRows_;
      lastIndex_ = other.lastIndex_;
      // The copy gets its own list, so adding or removing rows on the clone leaves the source's
      // list unchanged.
      rowsConfig_ = other.rowsConfig_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MultiTagViewerConfigProto Clone() {
      return new MultiTagViewerConfigProto(this);
    }

    /// <summary>Field number for the "total_rows" field.</summary>
    public const int TotalRowsFieldNumber = 1;
    private int totalRows_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int TotalRows {
      get { return totalRows_; }
      set {
        totalRows_ = value;
      }
    }

    /// <summary>Field number for the "last_index" field.</summary>
    public const int LastIndexFieldNumber = 2;
    private int lastIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int LastIndex {
      get { return lastIndex_; }
      set {
        lastIndex_ = value;
      }
    }

    /// <summary>Field number for the "rows_config" field.</summary>
    public const int RowsConfigFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 shifted left by three bits, combined with wire type 2 (length-delimited),
    /// the form each row sub-message takes on the wire.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.MultiTagViewerRowConfigProto> _repeated_rowsConfig_codec
        = pb::FieldCodec.ForMessage(26, global::GrpcProto.Protos.MultiTagViewerRowConfigProto.Parser);
    /// <summary>
    /// The list has no setter, so callers change rows by editing this list in place rather than by
    /// assigning a new one.
    /// </summary>
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.MultiTagViewerRowConfigProto> rowsConfig_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::GrpcProto.Protos.MultiTagViewerRowConfigProto> RowsConfig {
      get { return rowsConfig_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as MultiTagViewerConfigProto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(MultiTagViewerConfigProto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (TotalRows != other.TotalRows) return false;
      if (LastIndex != other.LastIndex) return false;
      // The two row lists compare element by element in order, so the same rows in a different
      // order make the messages unequal.
      if(!rowsConfig_.Equals(other.rowsConfig_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Zero is skipped so that a default value adds nothing to the hash, which keeps it
      // consistent with writing, where zero is also omitted.
      if (TotalRows != 0) hash ^= TotalRows.GetHashCode();
      if (LastIndex != 0) hash ^= LastIndex.GetHashCode();
      hash ^= rowsConfig_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (TotalRows != 0) {
        // Tag 8 is field 1 with wire type 0 (varint).
        output.WriteRawTag(8);
        output.WriteInt32(TotalRows);
      }
      if (LastIndex != 0) {
        // Tag 16 is field 2 with wire type 0 (varint).
        output.WriteRawTag(16);
        output.WriteInt32(LastIndex);
      }
      rowsConfig_.WriteTo(ref output, _repeated_rowsConfig_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (TotalRows != 0) {
        // One byte for the tag plus the varint length: TotalRows = 300 needs 2 varint bytes,
        // giving 3, while any negative value takes 10 varint bytes, giving 11.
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(MultiTagViewerConfigProto other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // A zero in the source cannot overwrite a value already set here, because zero is treated as
      // "not set".
      if (other.TotalRows != 0) {
        TotalRows = other.TotalRows;
      }
      if (other.LastIndex != 0) {
        LastIndex = other.LastIndex;
      }
      // Rows are appended rather than replaced: merging a message with 2 rows into one with 3
      // leaves 5.
      rowsConfig_.Add(other.rowsConfig_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are copied into the unknown-field set so they survive a later
            // write.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If tag 8 appears more than once, each read overwrites the last, so the final
            // occurrence wins.
            TotalRows = input.ReadInt32();
            break;
          }
          case 16: {
            LastIndex = input.ReadInt32();
            break;
          }
          case 26: {
            // Each tag-26 occurrence adds one row, so rows from separate occurrences accumulate in
            // the order they were read.
            rowsConfig_.AddEntriesFrom(ref input, _repeated_rowsConfig_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
