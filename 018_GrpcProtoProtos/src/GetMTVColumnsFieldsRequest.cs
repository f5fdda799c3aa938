/*
 * Defines a protobuf request message holding one data-source string and a list of path strings,
 * with copying, equality, hashing, size calculation, binary writing and parsing. WriteTo and
 * MergeFrom(CodedInputStream) hand off to the buffer-based InternalWriteTo and InternalMergeFrom.
 * CalculateSize must count exactly the bytes InternalWriteTo emits. An empty DataSource is never
 * written, and fields with tags the parser does not recognise are kept in _unknownFields and
 * written back after the known fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed class GetMTVColumnsFieldsRequest : pb::IMessage<GetMTVColumnsFieldsRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The shared parser builds a fresh empty instance for each parse and then fills it through the
    /// merge path.
    /// </summary>
    static readonly pb::MessageParser<GetMTVColumnsFieldsRequest> _parser = new pb::MessageParser<GetMTVColumnsFieldsRequest>(() => new GetMTVColumnsFieldsRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is parsed or merged in, which is why every use below
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    #region Constructors
    public GetMTVColumnsFieldsRequest() {
    }

    /// <summary>
    /// The string is shared as-is because strings are immutable, but the list is cloned, so adding
    /// paths to the copy leaves the original unchanged.
    /// </summary>
    public GetMTVColumnsFieldsRequest(GetMTVColumnsFieldsRequest other) : this() {
      dataSource_ = other.dataSource_;
      columnsPaths_ = other.columnsPaths_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    #endregion

    #region Properties
    public static pb::MessageParser<GetMTVColumnsFieldsRequest> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // The index selects this message's entry in the descriptor list of TagsReflection, so it
      // must follow the order of that list.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[61]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public const int DataSourceFieldNumber = 1;
    private string dataSource_ = "";
    /// <summary>Название источника данных</summary>
    public string DataSource {
      get { return dataSource_; }
      set {
        // Null is rejected with an exception; "" is the default and is treated as absent when
        // writing.
        dataSource_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ColumnsPathsFieldNumber = 2;
    private static readonly pb::FieldCodec<string> _repeated_columnsPaths_codec
        = pb::FieldCodec.ForString(18);
    private readonly pbc::RepeatedField<string> columnsPaths_ = new pbc::RepeatedField<string>();
    /// <summary>Список путей к данным на витрине</summary>
    public pbc::RepeatedField<string> ColumnsPaths {
      get { return columnsPaths_; }
    }
    #endregion

    #region Methods
    public GetMTVColumnsFieldsRequest Clone() {
      return new GetMTVColumnsFieldsRequest(this);
    }

    public override bool Equals(object other) {
      return Equals(other as GetMTVColumnsFieldsRequest);
    }

    public bool Equals(GetMTVColumnsFieldsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (DataSource != other.DataSource) return false;
      // Compares the lists element by element in order, so ["a","b"] and ["b","a"] are not equal.
      if(!columnsPaths_.Equals(other.columnsPaths_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      // An empty DataSource adds nothing, so an instance with default fields hashes only from the
      // list and unknown fields.
      if (DataSource.Length != 0) hash ^= DataSource.GetHashCode();
      hash ^= columnsPaths_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (DataSource.Length != 0) {
        // Tag 10 is field 1 with wire type 2 ((1 << 3) | 2); the whole field is skipped when
        // empty, so the default value is never sent.
        output.WriteRawTag(10);
        output.WriteString(DataSource);
      }
      columnsPaths_.WriteTo(ref output, _repeated_columnsPaths_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (DataSource.Length != 0) {
        // One byte for the tag plus the length prefix and the UTF-8 bytes: "abc" gives 1 + (1 + 3)
        // = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DataSource);
      }
      size += columnsPaths_.CalculateSize(_repeated_columnsPaths_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(GetMTVColumnsFieldsRequest other) {
      if (other == null) {
        return;
      }
      // An empty DataSource in other never overwrites a value here, while paths are appended:
      // ["a"] merged with ["b"] gives ["a","b"].
      if (other.DataSource.Length != 0) {
        DataSource = other.DataSource;
      }
      columnsPaths_.Add(other.columnsPaths_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are stored, not dropped, so they survive a parse and write round
            // trip.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If tag 10 appears more than once, the last value read wins.
            DataSource = input.ReadString();
            break;
          }
          case 18: {
            // Each tag-18 entry is appended, so paths spread across the input are collected in the
            // order read.
            columnsPaths_.AddEntriesFrom(ref input, _repeated_columnsPaths_codec);
            break;
          }
        }
      }
    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
