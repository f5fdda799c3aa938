/*
 * Defines a protobuf message that carries one data-exchange value in thirteen scalar fields: text
 * fields for the path, value, data type, quality, timestamp and source identity, plus integer
 * quality code, access mode and sequence number and a has-value flag. Parsing goes through Parser
 * or MergeFrom(CodedInputStream), which reach InternalMergeFrom; that method reads tags and
 * assigns fields through the property setters. Writing goes through WriteTo into InternalWriteTo,
 * and CalculateSize must count exactly the bytes that method writes. A field holding its default
 * (empty string, zero or false) is skipped by writing, sizing, hashing and merging, so a default
 * value cannot be told apart from an absent one. Tags the switch does not recognise are kept in
 * _unknownFields, written back out after the known fields, and included in Equals and GetHashCode.
 */
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using Google.Protobuf;
using Grpc.Core;
using grpc = global::Grpc.Core;
using System.CodeDom.Compiler;
using System.Collections.Concurrent;
using System.Diagnostics;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

namespace GrpcProto.Protos {
  /// <summary>
  /// Data exchange value message with source tracking
  /// </summary>
  public sealed partial class DataExchangeValueMessage : pb::IMessage<DataExchangeValueMessage>
      ,pb::IMessage
      ,global::System.IEquatable<DataExchangeValueMessage>
      ,pb::IDeepCloneable<DataExchangeValueMessage>
      ,pb::IBufferMessage
  {
    /// <summary>
    /// Each parse gets a new empty instance from this factory, and the parser merges the input into
    /// it.
    /// </summary>
    private static readonly pb::MessageParser<DataExchangeValueMessage> _parser = new pb::MessageParser<DataExchangeValueMessage>(() => new DataExchangeValueMessage());
    /// <summary>
    /// Stays null until a tag the parser does not recognise is read, or until merging brings in
    /// such fields. Every use checks for null, and null means there is nothing extra to write or
    /// compare.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<DataExchangeValueMessage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the sixth entry (index 5) among the message types of the reflection class's file
      // descriptor.
      get { return global::GrpcProto.Protos.DataExchangeReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DataExchangeValueMessage() {
      // Every string field starts as "" rather than null. The Length checks in hashing, writing,
      // sizing and merging dereference these fields, and the setters reject null, so no string
      // field is ever null.
      namespacePath_ = "";
      value_ = "";
      dataType_ = "";
      quality_ = "";
      timestampUtc_ = "";
      sourceApplicationName_ = "";
      sourceMachineName_ = "";
      sourceTagName_ = "";
      sourceAddress_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DataExchangeValueMessage(DataExchangeValueMessage other) : this() {
      // Strings are immutable, so copying their references gives an independent copy. The
      // unknown-field set is cloned so that the two messages do not share one mutable set.
      namespacePath_ = other.namespacePath_;
      value_ = other.value_;
      dataType_ = other.dataType_;
      quality_ = other.quality_;
      qualityCode_ = other.qualityCode_;
      timestampUtc_ = other.timestampUtc_;
      sourceApplicationName_ = other.sourceApplicationName_;
      sourceMachineName_ = other.sourceMachineName_;
      sourceTagName_ = other.sourceTagName_;
      accessMode_ = other.accessMode_;
      sequenceNumber_ = other.sequenceNumber_;
      hasValue_ = other.hasValue_;
      sourceAddress_ = other.sourceAddress_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DataExchangeValueMessage Clone() {
      // Returns a deep copy built by the copy constructor, and changes to either message
      // afterwards do not affect the other.
      return new DataExchangeValueMessage(this);
    }

    /// <summary>Field number for the "namespace_path" field.</summary>
    public const int NamespacePathFieldNumber = 1;
    private string namespacePath_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string NamespacePath {
      get { return namespacePath_; }
      set {
        // CheckNotNull throws ArgumentNullException on null. Callers therefore clear a field by
        // setting "", which is also the value that is not serialised.
        namespacePath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "value" field.</summary>
    public const int ValueFieldNumber = 2;
    private string value_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Value {
      get { return value_; }
      set {
        value_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "data_type" field.</summary>
    public const int DataTypeFieldNumber = 3;
    private string dataType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DataType {
      get { return dataType_; }
      set {
        dataType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "quality" field.</summary>
    public const int QualityFieldNumber = 4;
    private string quality_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Quality {
      get { return quality_; }
      set {
        quality_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "quality_code" field.</summary>
    public const int QualityCodeFieldNumber = 5;
    /// <summary>
    /// This value is written as an int32 varint. A negative number takes ten bytes on the wire,
    /// while 300 takes two, or three with its tag.
    /// </summary>
    private int qualityCode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int QualityCode {
      get { return qualityCode_; }
      set {
        qualityCode_ = value;
      }
    }

    /// <summary>Field number for the "timestamp_utc" field.</summary>
    public const int TimestampUtcFieldNumber = 6;
    /// <summary>
    /// The timestamp is held as free text. Nothing here parses or checks its format.
    /// </summary>
    private string timestampUtc_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TimestampUtc {
      get { return timestampUtc_; }
      set {
        timestampUtc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "source_application_name" field.</summary>
    public const int SourceApplicationNameFieldNumber = 7;
    private string sourceApplicationName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string SourceApplicationName {
      get { return sourceApplicationName_; }
      set {
        sourceApplicationName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "source_machine_name" field.</summary>
    public const int SourceMachineNameFieldNumber = 8;
    private string sourceMachineName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string SourceMachineName {
      get { return sourceMachineName_; }
      set {
        sourceMachineName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "source_tag_name" field.</summary>
    public const int SourceTagNameFieldNumber = 9;
    private string sourceTagName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string SourceTagName {
      get { return sourceTagName_; }
      set {
        sourceTagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "access_mode" field.</summary>
    public const int AccessModeFieldNumber = 10;
    /// <summary>
    /// This is a plain int with no range check, so any value set here is written and read back
    /// unchanged.
    /// </summary>
    private int accessMode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int AccessMode {
      get { return accessMode_; }
      set {
        accessMode_ = value;
      }
    }

    /// <summary>Field number for the "sequence_number" field.</summary>
    public const int SequenceNumberFieldNumber = 11;
    /// <summary>
    /// This is written as an int64 varint. Zero is the default, so a sequence number of 0 is never
    /// sent and reads back as 0.
    /// </summary>
    private long sequenceNumber_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long SequenceNumber {
      get { return sequenceNumber_; }
      set {
        sequenceNumber_ = value;
      }
    }

    /// <summary>Field number for the "has_value" field.</summary>
    public const int HasValueFieldNumber = 12;
    /// <summary>
    /// False is the default and is never written, so a missing field and an explicit false parse to
    /// the same message.
    /// </summary>
    private bool hasValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool HasValue {
      get { return hasValue_; }
      set {
        hasValue_ = value;
      }
    }

    /// <summary>Field number for the "source_address" field.</summary>
    public const int SourceAddressFieldNumber = 13;
    private string sourceAddress_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string SourceAddress {
      get { return sourceAddress_; }
      set {
        sourceAddress_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // A null argument or an object of another type becomes null after the cast, and the typed
      // overload returns false for null.
      return Equals(other as DataExchangeValueMessage);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(DataExchangeValueMessage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String fields are compared with the string != operator, which is an ordinal,
      // case-sensitive comparison.
      if (NamespacePath != other.NamespacePath) return false;
      if (Value != other.Value) return false;
      if (DataType != other.DataType) return false;
      if (Quality != other.Quality) return false;
      if (QualityCode != other.QualityCode) return false;
      if (TimestampUtc != other.TimestampUtc) return false;
      if (SourceApplicationName != other.SourceApplicationName) return false;
      if (SourceMachineName != other.SourceMachineName) return false;
      if (SourceTagName != other.SourceTagName) return false;
      if (AccessMode != other.AccessMode) return false;
      if (SequenceNumber != other.SequenceNumber) return false;
      if (HasValue != other.HasValue) return false;
      if (SourceAddress != other.SourceAddress) return false;
      // Two messages with identical known fields still compare unequal if only one of them holds
      // unknown-field data, or if their unknown data differs.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in the hash of each non-default field. Fields at their
      // default add nothing, which matches how they are treated everywhere else.
      int hash = 1;
      if (NamespacePath.Length != 0) hash ^= NamespacePath.GetHashCode();
      if (Value.Length != 0) hash ^= Value.GetHashCode();
      if (DataType.Length != 0) hash ^= DataType.GetHashCode();
      if (Quality.Length != 0) hash ^= Quality.GetHashCode();
      if (QualityCode != 0) hash ^= QualityCode.GetHashCode();
      if (TimestampUtc.Length != 0) hash ^= TimestampUtc.GetHashCode();
      if (SourceApplicationName.Length != 0) hash ^= SourceApplicationName.GetHashCode();
      if (SourceMachineName.Length != 0) hash ^= SourceMachineName.GetHashCode();
      if (SourceTagName.Length != 0) hash ^= SourceTagName.GetHashCode();
      if (AccessMode != 0) hash ^= AccessMode.GetHashCode();
      if (SequenceNumber != 0L) hash ^= SequenceNumber.GetHashCode();
      if (HasValue != false) hash ^= HasValue.GetHashCode();
      if (SourceAddress.Length != 0) hash ^= SourceAddress.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Formats the message as JSON for diagnostics. Default-valued fields are left out of the
      // text.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage hands off to InternalWriteTo below, which writes the fields.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field number. Each tag is (field number << 3) | wire type,
      // so 10 = (1 << 3) | 2 means field 1 is length-delimited.
      if (NamespacePath.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(NamespacePath);
      }
      if (Value.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Value);
      }
      if (DataType.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(DataType);
      }
      if (Quality.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Quality);
      }
      if (QualityCode != 0) {
        // 40 = (5 << 3) | 0 means field 5 is a varint.
        output.WriteRawTag(40);
        output.WriteInt32(QualityCode);
      }
      if (TimestampUtc.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(TimestampUtc);
      }
      if (SourceApplicationName.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(SourceApplicationName);
      }
      if (SourceMachineName.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(SourceMachineName);
      }
      if (SourceTagName.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(SourceTagName);
      }
      if (AccessMode != 0) {
        // 80 = (10 << 3) | 0 means field 10 is a varint.
        output.WriteRawTag(80);
        output.WriteInt32(AccessMode);
      }
      if (SequenceNumber != 0L) {
        // 88 = (11 << 3) | 0 means field 11 is a varint.
        output.WriteRawTag(88);
        output.WriteInt64(SequenceNumber);
      }
      if (HasValue != false) {
        // 96 = (12 << 3) | 0 means the bool goes out as a one-byte varint.
        output.WriteRawTag(96);
        output.WriteBool(HasValue);
      }
      if (SourceAddress.Length != 0) {
        // 106 = (13 << 3) | 2 means field 13 is length-delimited.
        output.WriteRawTag(106);
        output.WriteString(SourceAddress);
      }
      if (_unknownFields != null) {
        // Retained unknown fields are appended after all known fields, so data from a newer schema
        // survives a parse and write round trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // This must mirror InternalWriteTo condition for condition. Every tag costs one byte because
      // all field numbers are at most 15. For example, NamespacePath "abc" adds 1 byte of tag, 1
      // byte of length and 3 bytes of text, which is 5 bytes.
      int size = 0;
      if (NamespacePath.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(NamespacePath);
      }
      if (Value.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Value);
      }
      if (DataType.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DataType);
      }
      if (Quality.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Quality);
      }
      if (QualityCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(QualityCode);
      }
      if (TimestampUtc.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TimestampUtc);
      }
      if (SourceApplicationName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceApplicationName);
      }
      if (SourceMachineName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceMachineName);
      }
      if (SourceTagName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceTagName);
      }
      if (AccessMode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AccessMode);
      }
      if (SequenceNumber != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(SequenceNumber);
      }
      if (HasValue != false) {
        // One byte for the tag and one for the bool varint. This branch only runs when the value
        // is true.
        size += 1 + 1;
      }
      if (SourceAddress.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceAddress);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(DataExchangeValueMessage other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values are copied across. An empty string or a zero in other therefore
      // cannot clear a field here, and a non-default value in other replaces the current one.
      if (other.NamespacePath.Length != 0) {
        NamespacePath = other.NamespacePath;
      }
      if (other.Value.Length != 0) {
        Value = other.Value;
      }
      if (other.DataType.Length != 0) {
        DataType = other.DataType;
      }
      if (other.Quality.Length != 0) {
        Quality = other.Quality;
      }
      if (other.QualityCode != 0) {
        QualityCode = other.QualityCode;
      }
      if (other.TimestampUtc.Length != 0) {
        TimestampUtc = other.TimestampUtc;
      }
      if (other.SourceApplicationName.Length != 0) {
        SourceApplicationName = other.SourceApplicationName;
      }
      if (other.SourceMachineName.Length != 0) {
        SourceMachineName = other.SourceMachineName;
      }
      if (other.SourceTagName.Length != 0) {
        SourceTagName = other.SourceTagName;
      }
      if (other.AccessMode != 0) {
        AccessMode = other.AccessMode;
      }
      if (other.SequenceNumber != 0L) {
        SequenceNumber = other.SequenceNumber;
      }
      if (other.HasValue != false) {
        HasValue = other.HasValue;
      }
      if (other.SourceAddress.Length != 0) {
        SourceAddress = other.SourceAddress;
      }
      // Combines the unknown-field sets of both messages into this message's set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls InternalMergeFrom. Fields present in the input overwrite the current
      // values, and fields absent from the input keep theirs.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // A tag of 0 means the end of the input or of this message, and it stops the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed here is stored rather than dropped. This includes a known field
            // number sent with an unexpected wire type: field 1 sent as a varint arrives as tag 8,
            // not 10.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field occurs more than once in the input, each later occurrence overwrites the
            // earlier one, so the last one wins.
            NamespacePath = input.ReadString();
            break;
          }
          case 18: {
            Value = input.ReadString();
            break;
          }
          case 26: {
            DataType = input.ReadString();
            break;
          }
          case 34: {
            Quality = input.ReadString();
            break;
          }
          case 40: {
            // Reads a varint and keeps its low 32 bits as a signed int.
            QualityCode = input.ReadInt32();
            break;
          }
          case 50: {
            TimestampUtc = input.ReadString();
            break;
          }
          case 58: {
            SourceApplicationName = input.ReadString();
            break;
          }
          case 66: {
            SourceMachineName = input.ReadString();
            break;
          }
          case 74: {
            SourceTagName = input.ReadString();
            break;
          }
          case 80: {
            AccessMode = input.ReadInt32();
            break;
          }
          case 88: {
            // Reads a varint as a signed 64-bit value.
            SequenceNumber = input.ReadInt64();
            break;
          }
          case 96: {
            // Reads a varint, and any nonzero value becomes true.
            HasValue = input.ReadBool();
            break;
          }
          case 106: {
            // The string is assigned through the setter. ReadString returns text rather than null,
            // so the setter's null check does not fail here.
            SourceAddress = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion
