/*
 * Holds a request made of a start date string, a day count, source and target tag names and a
 * value count, and moves it to and from the protobuf wire format. Fields default to empty strings
 * and zeros, and those defaults are never written, so a field left at its default reads back the
 * same as one that was absent. Parsing loops over tags, stores the known fields and keeps any
 * others in an unknown-field set. That set is written back out, compared, hashed and merged along
 * with the known fields. Clone, the copy constructor and MergeFrom produce copies and combinations
 * of messages.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #pragma warning disable CS0612, CS1591, CS3021, CS8981
  public sealed class LoadHistoryToTagRequest : pb::IMessage<LoadHistoryToTagRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory makes a fresh empty message each time, which ReadRawMessage then
    /// fills through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<LoadHistoryToTagRequest> _parser = new pb::MessageParser<LoadHistoryToTagRequest>(() => new LoadHistoryToTagRequest());
    /// <summary>
    /// Holds fields that were read but whose numbers are not known here; it stays null until one is
    /// met, so every user checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<LoadHistoryToTagRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in the HistoryReflection descriptor's
      // message list.
      get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public LoadHistoryToTagRequest() {
      // Strings start empty rather than null because Equals, GetHashCode, CalculateSize and
      // InternalWriteTo read their Length without null checks.
      startDate_ = "";
      sourceTagName_ = "";
      targetTagName_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public LoadHistoryToTagRequest(LoadHistoryToTagRequest other) : this() {
      startDate_ = other.startDate_;
      daysCount_ = other.daysCount_;
      sourceTagName_ = other.sourceTagName_;
      targetTagName_ = other.targetTagName_;
      numberOfValues_ = other.numberOfValues_;
      // The unknown-field set is cloned, so later changes to the copy's set do not reach the
      // source; the other fields are strings and value types and are assigned directly.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public LoadHistoryToTagRequest Clone() {
      return new LoadHistoryToTagRequest(this);
    }

    /// <summary>Field number for the "StartDate" field.</summary>
    public const int StartDateFieldNumber = 1;
    private string startDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string StartDate {
      get { return startDate_; }
      set {
        // Null is rejected here, which keeps the non-null rule that the Length checks elsewhere
        // rely on; an empty string means the field is unset.
        startDate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DaysCount" field.</summary>
    public const int DaysCountFieldNumber = 2;
    private int daysCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int DaysCount {
      get { return daysCount_; }
      set {
        // Any int is accepted, including negatives; zero counts as unset, so it is neither written
        // nor merged.
        daysCount_ = value;
      }
    }

    /// <summary>Field number for the "SourceTagName" field.</summary>
    public const int SourceTagNameFieldNumber = 3;
    private string sourceTagName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string SourceTagName {
      get { return sourceTagName_; }
      set {
        sourceTagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TargetTagName" field.</summary>
    public const int TargetTagNameFieldNumber = 4;
    private string targetTagName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TargetTagName {
      get { return targetTagName_; }
      set {
        targetTagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NumberOfValues" field.</summary>
    public const int NumberOfValuesFieldNumber = 5;
    private long numberOfValues_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long NumberOfValues {
      get { return numberOfValues_; }
      set {
        // Zero counts as unset, as with DaysCount; the value goes out as a varint, so large or
        // negative values take up to ten bytes.
        numberOfValues_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as LoadHistoryToTagRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(LoadHistoryToTagRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings compare by value with ==, so two separately built messages with the same contents
      // are equal.
      if (StartDate != other.StartDate) return false;
      if (DaysCount != other.DaysCount) return false;
      if (SourceTagName != other.SourceTagName) return false;
      if (TargetTagName != other.TargetTagName) return false;
      if (NumberOfValues != other.NumberOfValues) return false;
      // Unknown fields count too, so a message carrying an extra field never equals one without
      // it; two null sets compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Default values add nothing to the hash, so a message whose fields are all default and
      // which has no unknown fields hashes to 1, in line with Equals.
      if (StartDate.Length != 0) hash ^= StartDate.GetHashCode();
      if (DaysCount != 0) hash ^= DaysCount.GetHashCode();
      if (SourceTagName.Length != 0) hash ^= SourceTagName.GetHashCode();
      if (TargetTagName.Length != 0) hash ^= TargetTagName.GetHashCode();
      if (NumberOfValues != 0L) hash ^= NumberOfValues.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to InternalWriteTo through the buffer-based writer.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (StartDate.Length != 0) {
        // Each tag is the field number shifted left three bits and ORed with the wire type. So 10
        // is field 1 with type 2 (length-delimited) and 16 is field 2 with type 0 (varint). Tags
        // 26, 34 and 40 follow the same rule for fields 3 to 5.
        output.WriteRawTag(10);
        output.WriteString(StartDate);
      }
      if (DaysCount != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(DaysCount);
      }
      if (SourceTagName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(SourceTagName);
      }
      if (TargetTagName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(TargetTagName);
      }
      if (NumberOfValues != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(NumberOfValues);
      }
      if (_unknownFields != null) {
        // Unknown fields go out after the known ones, so data this type does not understand
        // survives a read and a write.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (StartDate.Length != 0) {
        // Each tag costs one byte because every field number here is below 16; ComputeStringSize
        // adds the length prefix and the UTF-8 bytes, so "abc" gives 1 + 1 + 3 = 5. These skip
        // conditions must match InternalWriteTo, or the computed size will disagree with the bytes
        // written.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(StartDate);
      }
      if (DaysCount != 0) {
        // A negative DaysCount costs ten bytes, because int32 varints are sign-extended to 64
        // bits.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DaysCount);
      }
      if (SourceTagName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceTagName);
      }
      if (TargetTagName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TargetTagName);
      }
      if (NumberOfValues != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(NumberOfValues);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(LoadHistoryToTagRequest other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default source fields overwrite, so a merge can never reset a field to empty or
      // zero; for set fields the source's value wins.
      if (other.StartDate.Length != 0) {
        StartDate = other.StartDate;
      }
      if (other.DaysCount != 0) {
        DaysCount = other.DaysCount;
      }
      if (other.SourceTagName.Length != 0) {
        SourceTagName = other.SourceTagName;
      }
      if (other.TargetTagName.Length != 0) {
        TargetTagName = other.TargetTagName;
      }
      if (other.NumberOfValues != 0L) {
        NumberOfValues = other.NumberOfValues;
      }
      // The two unknown-field sets are combined rather than one replacing the other.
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
      // ReadTag returns 0 at the end of input, which ends the loop; a field number that repeats
      // overwrites its earlier value.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags not listed are kept as unknown fields instead of being dropped, and that
            // includes a known field number arriving with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            StartDate = input.ReadString();
            break;
          }
          case 16: {
            DaysCount = input.ReadInt32();
            break;
          }
          case 26: {
            SourceTagName = input.ReadString();
            break;
          }
          case 34: {
            TargetTagName = input.ReadString();
            break;
          }
          case 40: {
            NumberOfValues = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
