/*
 * Holds a request that changes a named history's retention and timestamp settings, and moves it to
 * and from the protobuf binary format. Five private fields sit behind properties, and the copy
 * constructor, equality, hashing, sizing, merging and writing all read those same fields. Each of
 * these skips a field whose value is its default (empty string, false or zero). WriteTo and
 * MergeFrom(CodedInputStream) hand off to the library, which calls back into InternalWriteTo and
 * InternalMergeFrom. Fields with tags this class does not recognise are kept in _unknownFields, so
 * they survive a read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
public sealed class ChangeSettingsRequest : pb::IMessage<ChangeSettingsRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser whose factory makes a fresh empty instance for each parse, so parsed
  /// messages never share state.
  /// </summary>
  private static readonly pb::MessageParser<ChangeSettingsRequest> _parser = new pb::MessageParser<ChangeSettingsRequest>(() => new ChangeSettingsRequest());
  /// <summary>
  /// Holds fields read from the wire whose tags match none of the five known fields; it stays null
  /// until such a field is seen.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<ChangeSettingsRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the descriptor up by position 14 in HistoryReflection's message list, so it is tied to
    // that ordering.
    get { return HistoryReflection.Descriptor.MessageTypes[14]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChangeSettingsRequest() {
  }

  /// <summary>
  /// Copies every field, and clones the unknown-field set, so later merges into either message
  /// leave the other unchanged; strings are immutable and can be shared.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChangeSettingsRequest(ChangeSettingsRequest other) : this() {
    historyName_ = other.historyName_;
    neverDelete_ = other.neverDelete_;
    daysToKeep_ = other.daysToKeep_;
    isTimestampEnabled_ = other.isTimestampEnabled_;
    timestampFormat_ = other.timestampFormat_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ChangeSettingsRequest Clone() {
    return new ChangeSettingsRequest(this);
  }

  /// <summary>Field number for the "history_name" field.</summary>
  public const int HistoryNameFieldNumber = 1;
  private string historyName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string HistoryName {
    get { return historyName_; }
    set {
      // CheckNotNull throws on null, so HistoryName is never null and the Length checks below
      // can't fail; use "" to clear it.
      historyName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "never_delete" field.</summary>
  public const int NeverDeleteFieldNumber = 2;
  private bool neverDelete_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool NeverDelete {
    get { return neverDelete_; }
    set {
      neverDelete_ = value;
    }
  }

  /// <summary>Field number for the "days_to_keep" field.</summary>
  public const int DaysToKeepFieldNumber = 3;
  private int daysToKeep_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int DaysToKeep {
    get { return daysToKeep_; }
    set {
      daysToKeep_ = value;
    }
  }

  /// <summary>Field number for the "is_timestamp_enabled" field.</summary>
  public const int IsTimestampEnabledFieldNumber = 4;
  private int isTimestampEnabled_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int IsTimestampEnabled {
    get { return isTimestampEnabled_; }
    set {
      isTimestampEnabled_ = value;
    }
  }

  /// <summary>Field number for the "timestamp_format" field.</summary>
  public const int TimestampFormatFieldNumber = 5;
  private int timestampFormat_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int TimestampFormat {
    get { return timestampFormat_; }
    set {
      timestampFormat_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // A non-ChangeSettingsRequest argument becomes null through the cast and so compares unequal.
    return Equals(other as ChangeSettingsRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(ChangeSettingsRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (HistoryName != other.HistoryName) return false;
    if (NeverDelete != other.NeverDelete) return false;
    if (DaysToKeep != other.DaysToKeep) return false;
    if (IsTimestampEnabled != other.IsTimestampEnabled) return false;
    if (TimestampFormat != other.TimestampFormat) return false;
    // Unknown fields count toward equality, so two messages with the same five values can still
    // differ if one carried extra wire data.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Fields at their default are left out, so an empty message hashes to 1 and the hash stays
    // consistent with Equals.
    int hash = 1;
    if (HistoryName.Length != 0) hash ^= HistoryName.GetHashCode();
    if (NeverDelete != false) hash ^= NeverDelete.GetHashCode();
    if (DaysToKeep != 0) hash ^= DaysToKeep.GetHashCode();
    if (IsTimestampEnabled != 0) hash ^= IsTimestampEnabled.GetHashCode();
    if (TimestampFormat != 0) hash ^= TimestampFormat.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces a JSON-style text meant for logs and debugging, not for parsing back.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // The library drives the write and calls InternalWriteTo below.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each tag is field number shifted left by three, plus the wire type: 10 = (1<<3)|2 for a
    // length-delimited string, and 16, 24, 32, 40 = fields 2 to 5 as varints. Defaults are not
    // written at all.
    if (HistoryName.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(HistoryName);
    }
    if (NeverDelete != false) {
      output.WriteRawTag(16);
      output.WriteBool(NeverDelete);
    }
    if (DaysToKeep != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(DaysToKeep);
    }
    if (IsTimestampEnabled != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(IsTimestampEnabled);
    }
    if (TimestampFormat != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(TimestampFormat);
    }
    if (_unknownFields != null) {
      // Written last, after the known fields, so unrecognised data is passed on unchanged.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must add up exactly what InternalWriteTo writes, including skipping defaults, or a buffer
    // sized from it will not match the output.
    int size = 0;
    if (HistoryName.Length != 0) {
      // For example, HistoryName "abc" costs 1 tag byte plus 1 length byte plus 3 bytes of text,
      // or 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(HistoryName);
    }
    if (NeverDelete != false) {
      // One tag byte plus one byte for the bool's varint.
      size += 1 + 1;
    }
    if (DaysToKeep != 0) {
      // For example, DaysToKeep = 30 costs 1 tag byte plus 1 varint byte, or 2; a negative int32
      // is encoded as a 10-byte varint.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(DaysToKeep);
    }
    if (IsTimestampEnabled != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(IsTimestampEnabled);
    }
    if (TimestampFormat != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TimestampFormat);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(ChangeSettingsRequest other) {
    // A null source is ignored rather than thrown on.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so merging can never reset a field to empty, false or
    // zero; to clear a field, set it directly.
    if (other.HistoryName.Length != 0) {
      HistoryName = other.HistoryName;
    }
    if (other.NeverDelete != false) {
      NeverDelete = other.NeverDelete;
    }
    if (other.DaysToKeep != 0) {
      DaysToKeep = other.DaysToKeep;
    }
    if (other.IsTimestampEnabled != 0) {
      IsTimestampEnabled = other.IsTimestampEnabled;
    }
    if (other.TimestampFormat != 0) {
      TimestampFormat = other.TimestampFormat;
    }
    // Adds the source's unknown fields to this message's set, creating the set if this message had
    // none.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // The library drives the read and calls InternalMergeFrom below, merging into the current
    // values rather than clearing them first.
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
          // Any tag not listed, including a known field number sent with a different wire type, is
          // stored as an unknown field instead of failing.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If a field appears more than once in the input, each read overwrites the last, so the
          // final value wins.
          HistoryName = input.ReadString();
          break;
        }
        case 16: {
          NeverDelete = input.ReadBool();
          break;
        }
        case 24: {
          DaysToKeep = input.ReadInt32();
          break;
        }
        case 32: {
          IsTimestampEnabled = input.ReadInt32();
          break;
        }
        case 40: {
          TimestampFormat = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
