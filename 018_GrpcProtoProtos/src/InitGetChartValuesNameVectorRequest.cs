/*
 * Defines a Protocol Buffers message with three fields: a repeated list of tag name strings, an
 * int32 chart type, and a series name string. It also carries any fields the parser did not
 * recognize. WriteTo and MergeFrom(CodedInputStream) hand off to the buffer-based InternalWriteTo
 * and InternalMergeFrom, which match on the same wire tags 10, 16 and 26. Scalars left at their
 * defaults (0 and "") are skipped by hashing, sizing and writing, and they do not overwrite values
 * when merging. Clone and the copy constructor give a separate list, so later edits to one copy do
 * not reach the other.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed class InitGetChartValuesNameVectorRequest : pb::IMessage<InitGetChartValuesNameVectorRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared by all callers; its factory lambda creates a fresh empty instance for
    /// each parse.
    /// </summary>
    private static readonly pb::MessageParser<InitGetChartValuesNameVectorRequest> _parser = new pb::MessageParser<InitGetChartValuesNameVectorRequest>(() => new InitGetChartValuesNameVectorRequest());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in, so such fields survive a
    /// parse-and-write round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<InitGetChartValuesNameVectorRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Finds this message's descriptor by its position in the TagsReflection file descriptor, so
      // the index must match that position.
      get { return TagsReflection.Descriptor.MessageTypes[99]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitGetChartValuesNameVectorRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitGetChartValuesNameVectorRequest(InitGetChartValuesNameVectorRequest other) : this() {
      // The list is cloned rather than shared, so adding to the copy does not change the source.
      tagNames_ = other.tagNames_.Clone();
      chartType_ = other.chartType_;
      serieName_ = other.serieName_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitGetChartValuesNameVectorRequest Clone() {
      return new InitGetChartValuesNameVectorRequest(this);
    }

    /// <summary>Field number for the "tag_names" field.</summary>
    public const int TagNamesFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2 (1 &lt;&lt; 3 | 2), length-delimited, and is written once
    /// for each string.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_tagNames_codec
        = pb::FieldCodec.ForString(10);
    private readonly pbc::RepeatedField<string> tagNames_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> TagNames {
      get { return tagNames_; }
    }

    /// <summary>Field number for the "chart_type" field.</summary>
    public const int ChartTypeFieldNumber = 2;
    private int chartType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ChartType {
      get { return chartType_; }
      set {
        chartType_ = value;
      }
    }

    /// <summary>Field number for the "serieName" field.</summary>
    public const int SerieNameFieldNumber = 3;
    /// <summary>
    /// Starts as "" and the setter rejects null, so SerieName is never null and the Length checks
    /// below are safe.
    /// </summary>
    private string serieName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string SerieName {
      get { return serieName_; }
      set {
        serieName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as InitGetChartValuesNameVectorRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(InitGetChartValuesNameVectorRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Repeated fields are compared element by element, in order.
      if(!tagNames_.Equals(other.tagNames_)) return false;
      if (ChartType != other.ChartType) return false;
      if (SerieName != other.SerieName) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Default-valued scalars are left out of the hash, so equal messages still hash alike.
      int hash = 1;
      hash ^= tagNames_.GetHashCode();
      if (ChartType != 0) hash ^= ChartType.GetHashCode();
      if (SerieName.Length != 0) hash ^= SerieName.GetHashCode();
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
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes one tag-10 entry per name; an empty list writes nothing.
      tagNames_.WriteTo(ref output, _repeated_tagNames_codec);
      if (ChartType != 0) {
        // Tag 16 is field 2 with wire type 0 (2 << 3), a varint.
        output.WriteRawTag(16);
        output.WriteInt32(ChartType);
      }
      if (SerieName.Length != 0) {
        // Tag 26 is field 3 with wire type 2 (3 << 3 | 2), written with a length prefix.
        output.WriteRawTag(26);
        output.WriteString(SerieName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Must follow the same rules as InternalWriteTo, because callers use this size to size the
      // output.
      size += tagNames_.CalculateSize(_repeated_tagNames_codec);
      if (ChartType != 0) {
        // One byte is for the tag; for example ChartType 5 gives 1 + 1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ChartType);
      }
      if (SerieName.Length != 0) {
        // The string size includes its length prefix; for example "abc" gives 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SerieName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(InitGetChartValuesNameVectorRequest other) {
      if (other == null) {
        return;
      }
      // Appends rather than replaces: merging ["a"] into ["b"] yields ["b", "a"].
      tagNames_.Add(other.tagNames_);
      // A zero in other cannot clear a value here, because only non-default scalars are copied.
      if (other.ChartType != 0) {
        ChartType = other.ChartType;
      }
      if (other.SerieName.Length != 0) {
        SerieName = other.SerieName;
      }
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
            // Tags not matched below are kept as unknown fields instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Appends to the list, so names from repeated occurrences of the field add up.
            tagNames_.AddEntriesFrom(ref input, _repeated_tagNames_codec);
            break;
          }
          case 16: {
            // If the field appears more than once, the last value read wins.
            ChartType = input.ReadInt32();
            break;
          }
          case 26: {
            // A later occurrence of field 3 replaces an earlier one, just as with ChartType.
            SerieName = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
