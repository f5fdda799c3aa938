/*
 * Holds a Protocol Buffers message with three fields: a string under field 1, an int32 under field
 * 2 and a string under field 3. Reading goes through Parser or MergeFrom(CodedInputStream), which
 * hand off to InternalMergeFrom's tag loop. Writing goes through WriteTo into InternalWriteTo, and
 * CalculateSize returns the byte count that writing will produce. Fields holding their default
 * (empty string or zero) are skipped when writing, hashing and merging, so a default value and an
 * absent field cannot be told apart. Tags the loop does not recognize are kept in _unknownFields
 * and written back out, so they survive a round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  /// <summary>
  /// request
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class GetChartValuesNameRequest : pb::IMessage<GetChartValuesNameRequest>, pb::IBufferMessage {
    /// <summary>
    /// One static parser is shared by every caller, and its factory lambda makes a fresh empty
    /// instance for each parse.
    /// </summary>
    private static readonly pb::MessageParser<GetChartValuesNameRequest> _parser = new pb::MessageParser<GetChartValuesNameRequest>(() => new GetChartValuesNameRequest());
    /// <summary>
    /// Stays null until an unknown tag is read or merged in, so every use below checks for null
    /// first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetChartValuesNameRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 98 selects this message from the reflection descriptor's list and must match its
      // position among the message types there.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[98]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetChartValuesNameRequest() {
      // Both strings start empty rather than null, so the Length checks in hashing, writing and
      // merging never meet a null.
      tagName_ = "";
      serieName_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetChartValuesNameRequest(GetChartValuesNameRequest other) : this() {
      tagName_ = other.tagName_;
      chartType_ = other.chartType_;
      serieName_ = other.serieName_;
      // The unknown fields are cloned rather than shared, so later merges into one instance do not
      // show up in the other.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetChartValuesNameRequest Clone() {
      return new GetChartValuesNameRequest(this);
    }

    /// <summary>Field number for the "tagName" field.</summary>
    public const int TagNameFieldNumber = 1;
    private string tagName_;
    /// <summary>
    /// the tagname
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TagName {
      get { return tagName_; }
      set {
        // CheckNotNull throws on null, which keeps the invariant that this field is never null.
        tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "chartType" field.</summary>
    public const int ChartTypeFieldNumber = 2;
    private int chartType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ChartType {
      get { return chartType_; }
      set {
        // Any int is accepted. A negative value is still written as a varint, which takes 10 bytes
        // on the wire.
        chartType_ = value;
      }
    }

    /// <summary>Field number for the "serieName" field.</summary>
    public const int SerieNameFieldNumber = 3;
    private string serieName_;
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
      return Equals(other as GetChartValuesNameRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetChartValuesNameRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality here compares ordinally and is case-sensitive.
      if (TagName != other.TagName) return false;
      if (ChartType != other.ChartType) return false;
      if (SerieName != other.SerieName) return false;
      // The static Equals treats two null sets as equal, so messages with no unknown fields
      // compare by their three fields alone.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Each non-default field is XORed in, and defaults add nothing. Messages that are equal
      // field by field therefore hash alike.
      int hash = 1;
      if (TagName.Length != 0) hash ^= TagName.GetHashCode();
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
      if (TagName.Length != 0) {
        // Each tag is the field number shifted left 3 bits, ORed with the wire type: 1<<3|2 = 10
        // (length-delimited), 2<<3|0 = 16 (varint), 3<<3|2 = 26.
        output.WriteRawTag(10);
        output.WriteString(TagName);
      }
      if (ChartType != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ChartType);
      }
      if (SerieName.Length != 0) {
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
      if (TagName.Length != 0) {
        // The extra 1 is the tag byte, since field numbers below 16 fit in one byte.
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so "abc" adds 1 + 1 + 3
        // = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TagName);
      }
      if (ChartType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ChartType);
      }
      if (SerieName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SerieName);
      }
      // Unknown fields add their own encoded size, which matches what InternalWriteTo appends.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetChartValuesNameRequest other) {
      // Merging null is a no-op and leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field back to empty or
      // zero.
      if (other.TagName.Length != 0) {
        TagName = other.TagName;
      }
      if (other.ChartType != 0) {
        ChartType = other.ChartType;
      }
      if (other.SerieName.Length != 0) {
        SerieName = other.SerieName;
      }
      // The other message's unknown fields are added to this one's set, creating it if it is still
      // null.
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
            // Tags not matched below, including known field numbers sent with an unexpected wire
            // type, are stored rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field appears more than once, each read overwrites the last, so the final
            // occurrence wins.
            TagName = input.ReadString();
            break;
          }
          case 16: {
            ChartType = input.ReadInt32();
            break;
          }
          case 26: {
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
