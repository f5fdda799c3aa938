/*
 * Holds a reply made of a repeated list of column-name strings and implements the protobuf message
 * contract for it. Data comes in through MergeFrom on a coded stream, which routes field 1 into
 * the list and keeps any other field as an unknown field, or through MergeFrom with another
 * instance, which appends. WriteTo and CalculateSize follow the same field layout, so the computed
 * size matches the bytes written. Equality, hashing and cloning all cover both the list and the
 * kept unknown fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed class GetMTVColumnsFieldsReply : pb::IMessage<GetMTVColumnsFieldsReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory makes an empty instance for each parse, and MergeFrom then fills it.
    /// </summary>
    private static readonly pb::MessageParser<GetMTVColumnsFieldsReply> _parser =
        new pb::MessageParser<GetMTVColumnsFieldsReply>(() => new GetMTVColumnsFieldsReply());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in, so every use checks for null
    /// first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GetMTVColumnsFieldsReply> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position in the shared descriptor list, so the index must match where this
      // message sits in that list.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[212]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetMTVColumnsFieldsReply() {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetMTVColumnsFieldsReply(GetMTVColumnsFieldsReply other) : this() {
      // The list is cloned so the copy and the original never share one list, and later edits to
      // one do not show in the other.
      mtvColumns_ = other.mtvColumns_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetMTVColumnsFieldsReply Clone() {
      return new GetMTVColumnsFieldsReply(this);
    }

    /// <summary>Field number for the "mtv_columns" field.</summary>
    public const int MtvColumnsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field number 1 shifted left by 3 bits, OR wire type 2 (length-delimited), so each
    /// string is written as its own tagged entry.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_mtvColumns_codec
        = pb::FieldCodec.ForString(10);
    /// <summary>
    /// Readonly and never null, so callers change the contents through MtvColumns instead of
    /// replacing the list.
    /// </summary>
    private readonly pbc::RepeatedField<string> mtvColumns_ = new pbc::RepeatedField<string>();
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> MtvColumns {
      get { return mtvColumns_; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GetMTVColumnsFieldsReply);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GetMTVColumnsFieldsReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The lists are compared element by element in order, so ["a","b"] and ["b","a"] are not
      // equal.
      if(!mtvColumns_.Equals(other.mtvColumns_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= mtvColumns_.GetHashCode();
      // Unknown fields only affect the hash when present, which keeps it in step with Equals.
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // An empty list writes no bytes at all.
      mtvColumns_.WriteTo(ref output, _repeated_mtvColumns_codec);
      if (_unknownFields != null) {
        // Unknown fields are written after the known field, so data read from a stream survives
        // being written back out.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Must count exactly what InternalWriteTo emits. For example, one entry "id" takes 1 tag
      // byte, 1 length byte and 2 data bytes, which is 4.
      size += mtvColumns_.CalculateSize(_repeated_mtvColumns_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GetMTVColumnsFieldsReply other) {
      // Merging null does nothing instead of throwing.
      if (other == null) {
        return;
      }
      // Appends and does not replace, so merging ["a"] into ["b"] gives ["b","a"].
      mtvColumns_.Add(other.mtvColumns_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag other than 10 is kept instead of dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Reads one string for each occurrence of tag 10, so repeated tags add up and entries
            // already in the list stay.
            mtvColumns_.AddEntriesFrom(ref input, _repeated_mtvColumns_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
