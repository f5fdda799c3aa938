/*
 * Holds a protobuf request message with five scalar fields: a start date string, a day count,
 * source and target tag names, and a 64-bit value count. It converts that message to and from the
 * protobuf wire format. Instances come from the constructors or from the static Parser, whose
 * parse path ends in InternalMergeFrom. CalculateSize and InternalWriteTo emit only the fields
 * that differ from their defaults, in field-number order. Fields not recognized on read are kept
 * in _unknownFields, and that set is written back, cloned, merged, hashed and compared along with
 * the known fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class LoadHistoryToTagRequest : pb::IMessage<LoadHistoryToTagRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory lambda gives each parse a fresh empty instance, so parsed messages never share
    /// state.
    /// </summary>
    private static readonly pb::MessageParser<LoadHistoryToTagRequest> _parser = new pb::MessageParser<LoadHistoryToTagRequest>(() => new LoadHistoryToTagRequest());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in; every use below checks for null
    /// or goes through UnknownFieldSet helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<LoadHistoryToTagRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 6 selects the seventh message type in HistoryReflection's file descriptor, so it
      // depends on the message order recorded there.
      get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public LoadHistoryToTagRequest() {
      // The partial hook runs before the string fields are set to empty, so an implementation of
      // it would still see them as null.
      OnConstruction();
      // Starting the strings at empty, and having the setters reject null, keeps every string
      // field non-null, which the Length checks in hashing, sizing, writing and merging rely on.
      startDate_ = "";
      sourceTagName_ = "";
      targetTagName_ = "";
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public LoadHistoryToTagRequest(LoadHistoryToTagRequest other) : this() {
      startDate_ = other.startDate_;
      daysCount_ = other.daysCount_;
      sourceTagName_ = other.sourceTagName_;
      targetTagName_ = other.targetTagName_;
      numberOfValues_ = other.numberOfValues_;
      // Cloning the unknown-field set keeps the copy and the original from sharing and mutating
      // one set.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public LoadHistoryToTagRequest Clone() {
      return new LoadHistoryToTagRequest(this);
    }

    /// <summary>Field number for the "start_date" field.</summary>
    public const int StartDateFieldNumber = 1;
    private string startDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string StartDate {
      get { return startDate_; }
      set {
        // Throws on null instead of storing it; to clear the field, assign an empty string, which
        // is also what leaves it off the wire.
        startDate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "days_count" field.</summary>
    public const int DaysCountFieldNumber = 2;
    private int daysCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int DaysCount {
      get { return daysCount_; }
      set {
        daysCount_ = value;
      }
    }

    /// <summary>Field number for the "source_tag_name" field.</summary>
    public const int SourceTagNameFieldNumber = 3;
    private string sourceTagName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string SourceTagName {
      get { return sourceTagName_; }
      set {
        sourceTagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "target_tag_name" field.</summary>
    public const int TargetTagNameFieldNumber = 4;
    private string targetTagName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TargetTagName {
      get { return targetTagName_; }
      set {
        targetTagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "number_of_values" field.</summary>
    public const int NumberOfValuesFieldNumber = 5;
    private long numberOfValues_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long NumberOfValues {
      get { return numberOfValues_; }
      set {
        numberOfValues_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // A non-null object of another type becomes null through 'as', so the typed overload returns
      // false for it.
      return Equals(other as LoadHistoryToTagRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(LoadHistoryToTagRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (StartDate != other.StartDate) return false;
      if (DaysCount != other.DaysCount) return false;
      if (SourceTagName != other.SourceTagName) return false;
      if (TargetTagName != other.TargetTagName) return false;
      if (NumberOfValues != other.NumberOfValues) return false;
      // The static object.Equals treats two null sets as equal, so messages without unknown fields
      // compare by their known fields alone.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Default-valued fields add nothing to the hash, so two messages that Equals treats as equal
      // always hash alike.
      int hash = 1;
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
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage hands the buffer to InternalWriteTo below, so the encoding logic lives
      // only there.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag byte is the field number shifted left by three, ORed with the wire type: 10 is
      // field 1 length-delimited, 16 is field 2 varint, 26 and 34 are fields 3 and 4
      // length-delimited, and 40 is field 5 varint.
      if (StartDate.Length != 0) {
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
      // Unknown fields are appended after the known ones, so data from fields this type does not
      // define survives a read and write round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // The leading 1 in each term is the one-byte tag, since field numbers below 16 encode their
      // tag in a single byte. For example, StartDate "abc" costs 1 + (1 length byte + 3) = 5
      // bytes, and DaysCount 300 costs 1 + 2 = 3 bytes. A negative DaysCount costs 1 + 10, because
      // int32 varints are sign-extended to 64 bits.
      int size = 0;
      if (StartDate.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(StartDate);
      }
      if (DaysCount != 0) {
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
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(LoadHistoryToTagRequest other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to empty or zero; a
      // source with DaysCount 0 leaves the target's DaysCount unchanged.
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
      // Unknown fields from both sides are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives InternalMergeFrom, and values already set stay in place unless the
      // input carries those fields.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. When a field number
      // repeats, the last occurrence wins, because each case simply assigns.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // This case also catches a known field number arriving with a different wire type, for
            // example field 2 sent length-delimited as tag 18. Such a value goes to the
            // unknown-field set instead of into DaysCount.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            StartDate = input.ReadString();
            break;
          }
          case 16: {
            // The value is read as a varint truncated to 32 bits, matching the int32 encoding used
            // by InternalWriteTo.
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
  #endregion

}

#endregion Designer generated code
