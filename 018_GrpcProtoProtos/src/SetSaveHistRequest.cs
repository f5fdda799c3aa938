/*
 * Holds one request naming a tag, a flag for keeping its alarm history and a day count, and moves
 * it to and from the protobuf wire format. Parsing starts at Parser or
 * MergeFrom(CodedInputStream), which hand the buffer to InternalMergeFrom. Writing goes through
 * WriteTo into InternalWriteTo, and CalculateSize gives the byte count in advance. Both paths skip
 * fields at their default value (empty string, false, zero), so such values are never sent and
 * read back the same as unset ones. Fields this type does not recognise are kept in an
 * unknown-field set that survives parsing, cloning, merging, equality and writing.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace GrpcProto.Protos {

  public sealed class SetSaveHistRequest : pb::IMessage<SetSaveHistRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory makes a fresh, empty instance for each parse, so parsed messages
    /// never share state.
    /// </summary>
    private static readonly pb::MessageParser<SetSaveHistRequest> _parser = new pb::MessageParser<SetSaveHistRequest>(() => new SetSaveHistRequest());
    /// <summary>
    /// Holds wire fields that match no known tag. It stays null until one arrives, which is why
    /// every method here checks it before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    public static pb::MessageParser<SetSaveHistRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in the reflection class's message list,
      // so the index must follow the order of messages in that schema.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[58]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    public SetSaveHistRequest() {
      // Starts the name empty rather than null so the Length checks in hashing, sizing, writing
      // and merging never meet a null.
      tagName_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    public SetSaveHistRequest(SetSaveHistRequest other) : this() {
      // Strings are immutable, so sharing the reference still gives the copy an independent value.
      // The two scalars copy by value, and unknown fields are copied through the library's Clone
      // rather than shared by reference.
      tagName_ = other.tagName_;
      saveAlarmHist_ = other.saveAlarmHist_;
      daysToKeep_ = other.daysToKeep_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    public SetSaveHistRequest Clone() {
      return new SetSaveHistRequest(this);
    }

    /// <summary>Field number for the "tag_name" field.</summary>
    public const int TagNameFieldNumber = 1;
    private string tagName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    public string TagName {
      get { return tagName_; }
      set {
        // Throws on null, keeping the non-null rule that the Length checks elsewhere depend on.
        // Clear the field by assigning an empty string instead.
        tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "save_alarm_hist" field.</summary>
    public const int SaveAlarmHistFieldNumber = 2;
    private bool saveAlarmHist_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    public bool SaveAlarmHist {
      get { return saveAlarmHist_; }
      set {
        saveAlarmHist_ = value;
      }
    }

    /// <summary>Field number for the "days_to_keep" field.</summary>
    public const int DaysToKeepFieldNumber = 3;
    private int daysToKeep_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    public int DaysToKeep {
      get { return daysToKeep_; }
      set {
        // Any int is accepted, including negatives. Zero is the default and is left off the wire,
        // while a negative value is written as a ten-byte varint.
        daysToKeep_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    public override bool Equals(object other) {
      // An object of any other type becomes null through the as cast and so compares unequal.
      return Equals(other as SetSaveHistRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    public bool Equals(SetSaveHistRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the fields one by one, with ordinal equality for the string. Two messages that
      // differ only in unknown fields are still unequal.
      if (TagName != other.TagName) return false;
      if (SaveAlarmHist != other.SaveAlarmHist) return false;
      if (DaysToKeep != other.DaysToKeep) return false;
      // The static object Equals treats two null sets as equal and exactly one null as unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only fields that are not at their default, so messages that
      // compare equal also hash alike.
      int hash = 1;
      if (TagName.Length != 0) hash ^= TagName.GetHashCode();
      if (SaveAlarmHist != false) hash ^= SaveAlarmHist.GetHashCode();
      if (DaysToKeep != 0) hash ^= DaysToKeep.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    public override string ToString() {
      // Renders the message as JSON for logs and debugging, not as input for parsing.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    public void WriteTo(pb::CodedOutputStream output) {
      // Routes through the buffer writer, which calls InternalWriteTo to do the actual encoding.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag byte is the field number shifted left three bits plus the wire type. That gives
      // 1<<3|2 = 10 for the length-prefixed name, and 2<<3|0 = 16 and 3<<3|0 = 24 for the varint
      // flag and day count.
      if (TagName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(TagName);
      }
      if (SaveAlarmHist != false) {
        output.WriteRawTag(16);
        output.WriteBool(SaveAlarmHist);
      }
      if (DaysToKeep != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(DaysToKeep);
      }
      // Unknown fields are written after the known ones, so a round trip keeps data this type
      // cannot read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    public int CalculateSize() {
      // Must count exactly the bytes InternalWriteTo emits, using the same default-value checks,
      // or a buffer sized from it will be wrong.
      int size = 0;
      if (TagName.Length != 0) {
        // One tag byte plus the length prefix and the UTF-8 bytes. For example, the name "T1"
        // costs 1 + 1 + 2 = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TagName);
      }
      if (SaveAlarmHist != false) {
        // A tag byte plus a single varint byte, since true encodes as 1.
        size += 1 + 1;
      }
      if (DaysToKeep != 0) {
        // A tag byte plus the varint length. For example, 30 days needs 1 + 1 = 2 bytes, and 300
        // needs 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DaysToKeep);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    public void MergeFrom(SetSaveHistRequest other) {
      // A null source is ignored rather than raising an error.
      if (other == null) {
        return;
      }
      // Only non-default source values overwrite, so a merge can never reset a field to empty,
      // false or zero. For example, merging days 0 into days 30 leaves 30.
      if (other.TagName.Length != 0) {
        TagName = other.TagName;
      }
      if (other.SaveAlarmHist != false) {
        SaveAlarmHist = other.SaveAlarmHist;
      }
      if (other.DaysToKeep != 0) {
        DaysToKeep = other.DaysToKeep;
      }
      // Unknown fields from both sides are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    public void MergeFrom(pb::CodedInputStream input) {
      // Hands the stream to the buffer parser, which calls InternalMergeFrom. Fields already set
      // are overwritten only by fields present in the input.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protoc regressions")]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. If the same field appears
      // twice, the later value overwrites the earlier one.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not matched below, including a known field sent with an unexpected wire
            // type, is kept in the unknown set instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            TagName = input.ReadString();
            break;
          }
          case 16: {
            SaveAlarmHist = input.ReadBool();
            break;
          }
          case 24: {
            // ReadInt32 reads a varint and keeps its low 32 bits, so a negative value written as
            // ten bytes comes back as the same number.
            DaysToKeep = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
