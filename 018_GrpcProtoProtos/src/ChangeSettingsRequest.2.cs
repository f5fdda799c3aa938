/*
 * Holds a request made of a history name, a never-delete flag and a days-to-keep count as a
 * protobuf message, with copying, equality, hashing, binary encoding, size calculation, merging
 * and parsing. Writing passes from WriteTo into InternalWriteTo, and reading passes from
 * MergeFrom(CodedInputStream) into InternalMergeFrom. CalculateSize mirrors the checks in
 * InternalWriteTo, so a change to one needs the same change in the other. Fields at their default
 * (empty string, false, zero) are skipped when writing, hashing and merging. Tags the parser does
 * not recognise are kept in _unknownFields, so they survive a read and write round trip.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {

  /// <summary>
  /// Change settings request
  /// </summary>
  public sealed class ChangeSettingsRequest : pb::IMessage<ChangeSettingsRequest>
      , pb::IBufferMessage {
    /// <summary>
    /// One parser is shared by all callers, and its factory supplies the empty message that parsing
    /// then fills.
    /// </summary>
    private static readonly pb::MessageParser<ChangeSettingsRequest> _parser = new pb::MessageParser<ChangeSettingsRequest>(() => new ChangeSettingsRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, so every use either checks for
    /// null or passes it to UnknownFieldSet helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ChangeSettingsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position in the HistoryReflection file's message list, so
      // the index depends on where this message sits in that list.
      get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[14]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangeSettingsRequest() {
      // The string starts as empty rather than null, so the Length checks in hashing, writing,
      // sizing and merging never meet a null.
      historyName_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangeSettingsRequest(ChangeSettingsRequest other) : this() {
      // Unknown fields are cloned so the copy does not share that set, while the string can be
      // shared because strings are immutable.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      historyName_ = other.historyName_;
      neverDelete_ = other.neverDelete_;
      daysToKeep_ = other.daysToKeep_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangeSettingsRequest Clone() {
      return new ChangeSettingsRequest(this);
    }

    /// <summary>Field number for the "historyName" field.</summary>
    public const int HistoryNameFieldNumber = 1;
    private string historyName_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string HistoryName {
      get { return historyName_; }
      set {
        // Null is rejected here, which keeps historyName_ non-null; assign an empty string to
        // clear the name.
        historyName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "neverDelete" field.</summary>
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

    /// <summary>Field number for the "daysToKeep" field.</summary>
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // Any object that is not this type becomes null through the as cast, and the typed overload
      // then returns false.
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
      // Unknown fields are compared last, so two messages with equal known fields still differ if
      // only one carries unrecognised data.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Default fields are left out of the hash, just as they are left off the wire; for example,
      // with only DaysToKeep set to 7 the hash is 1 ^ 7, which is 6.
      int hash = 1;
      if (HistoryName.Length != 0) hash ^= HistoryName.GetHashCode();
      if (NeverDelete != false) hash ^= NeverDelete.GetHashCode();
      if (DaysToKeep != 0) hash ^= DaysToKeep.GetHashCode();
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
      if (HistoryName.Length != 0) {
        // Each tag is the field number times eight plus the wire type: field 1 as length-delimited
        // gives 1*8+2 = 10, and fields 2 and 3 as varints give 16 and 24.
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
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (HistoryName.Length != 0) {
        // One tag byte plus the length prefix and the UTF-8 bytes, so "abc" costs 1+1+3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HistoryName);
      }
      if (NeverDelete != false) {
        // One tag byte and one byte for the bool varint.
        size += 1 + 1;
      }
      if (DaysToKeep != 0) {
        // ComputeInt32Size gives 1 byte for 0 to 127 and 10 bytes for any negative value, so 30
        // days costs 1+1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DaysToKeep);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ChangeSettingsRequest other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a false or zero in other cannot clear a set value
      // here.
      if (other.HistoryName.Length != 0) {
        HistoryName = other.HistoryName;
      }
      if (other.NeverDelete != false) {
        NeverDelete = other.NeverDelete;
      }
      if (other.DaysToKeep != 0) {
        DaysToKeep = other.DaysToKeep;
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
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are stored instead of failing, and this includes a known field
            // number sent with another wire type, such as field 1 as a varint (tag 8).
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field occurs more than once in the input, the last occurrence wins.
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
        }
      }
    }

  }

}
