/*
 * A Protocol Buffers message, built on Google.Protobuf, that carries one data-source string and an
 * ordered list of column-path strings. WriteTo and MergeFrom(CodedInputStream) hand off to the
 * IBufferMessage methods InternalWriteTo and InternalMergeFrom, which do the real encoding and
 * decoding. CalculateSize must count exactly the bytes that InternalWriteTo emits. State lives in
 * dataSource_, columnsPaths_ and _unknownFields, and the copy constructor, Equals, GetHashCode and
 * MergeFrom(GetMTVColumnsFieldsRequest) each use all three.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed class GetMTVColumnsFieldsRequest : pb::IMessage<GetMTVColumnsFieldsRequest>
      , pb::IBufferMessage
       {
    /// <summary>
    /// The factory supplies an empty instance, and the parser then merges wire data into it.
    /// </summary>
    private static readonly pb::MessageParser<GetMTVColumnsFieldsRequest> _parser = new pb::MessageParser<GetMTVColumnsFieldsRequest>(() => new GetMTVColumnsFieldsRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
     public static pb::MessageParser<GetMTVColumnsFieldsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
     public static pbr::MessageDescriptor Descriptor {
      // The descriptor is fetched by position in the reflection's message-type list, so this index
      // has to match the message's place in that list.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[61]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
     pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
     public GetMTVColumnsFieldsRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
     public GetMTVColumnsFieldsRequest(GetMTVColumnsFieldsRequest other) : this() {
      // Sharing the string reference is enough because strings are immutable.
      dataSource_ = other.dataSource_;
      // Cloning the repeated field gives the copy its own list, so adding to one message does not
      // change the other.
      columnsPaths_ = other.columnsPaths_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
     public GetMTVColumnsFieldsRequest Clone() {
      return new GetMTVColumnsFieldsRequest(this);
    }

    /// <summary>Field number for the "DataSource" field.</summary>
    public const int DataSourceFieldNumber = 1;
    /// <summary>
    /// Starts as "" rather than null, which lets the Length checks elsewhere run without null
    /// tests.
    /// </summary>
    private string dataSource_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
     public string DataSource {
      get { return dataSource_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so the field can never hold null.
        dataSource_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ColumnsPaths" field.</summary>
    public const int ColumnsPathsFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 shifted left by three bits (16) plus wire type 2 for length-delimited
    /// data.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_columnsPaths_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// The list has no setter, so callers change its contents in place.
    /// </summary>
    private readonly pbc::RepeatedField<string> columnsPaths_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
     public pbc::RepeatedField<string> ColumnsPaths {
      get { return columnsPaths_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
     public override bool Equals(object other) {
      return Equals(other as GetMTVColumnsFieldsRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
     public bool Equals(GetMTVColumnsFieldsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality here is an ordinal, value-based comparison.
      if (DataSource != other.DataSource) return false;
      // RepeatedField equality compares the elements one by one in order, so the same paths in a
      // different order are not equal.
      if(!columnsPaths_.Equals(other.columnsPaths_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
     public override int GetHashCode() {
      int hash = 1;
      // An empty DataSource adds nothing to the hash, which matches it being omitted on the wire.
      if (DataSource.Length != 0) hash ^= DataSource.GetHashCode();
      hash ^= columnsPaths_.GetHashCode();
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
      // WriteRawMessage routes back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
     void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (DataSource.Length != 0) {
        // Tag 10 is field 1 (8) plus wire type 2, and an empty string is skipped as the proto3
        // default.
        output.WriteRawTag(10);
        output.WriteString(DataSource);
      }
      // Each element, including an empty string, is written as its own tag-18 entry.
      columnsPaths_.WriteTo(ref output, _repeated_columnsPaths_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
     public int CalculateSize() {
      int size = 0;
      if (DataSource.Length != 0) {
        // The 1 is the tag byte, and ComputeStringSize adds the length prefix and the UTF-8 bytes:
        // "abc" gives 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DataSource);
      }
      size += columnsPaths_.CalculateSize(_repeated_columnsPaths_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
     public void MergeFrom(GetMTVColumnsFieldsRequest other) {
      if (other == null) {
        return;
      }
      // Only a non-empty source overwrites, so merging a message with an empty DataSource keeps
      // the current value.
      if (other.DataSource.Length != 0) {
        DataSource = other.DataSource;
      }
      // Paths are appended, not replaced, so merging the same message twice duplicates its
      // entries.
      columnsPaths_.Add(other.columnsPaths_);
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
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognized tags are kept so that they are written back out unchanged.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, the last value read wins.
            DataSource = input.ReadString();
            break;
          }
          case 18: {
            // Each tag-18 entry adds one string to the list.
            columnsPaths_.AddEntriesFrom(ref input, _repeated_columnsPaths_codec);
            break;
          }
        }
      }
    }
  }
}
