/*
 * Holds one message with a text tag name and an ordered list of integer alarm types, and converts
 * it to and from the protobuf binary format. Parser and MergeFrom(CodedInputStream) go through
 * ReadRawMessage into InternalMergeFrom, while WriteTo goes through WriteRawMessage into
 * InternalWriteTo. CalculateSize has to count exactly the bytes that InternalWriteTo emits, so the
 * two methods skip the same default values. Fields with unrecognised tags are kept in
 * _unknownFields, so they are written back out and count toward equality and size.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed class UpdateTagProto : pb::IMessage<UpdateTagProto>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Stays null until a field with an unrecognised tag is read or merged in, so every user of it
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "tag_name" field.</summary>
    public const int TagNameFieldNumber = 1;
    /// <summary>
    /// The empty string is the default value and is never written. The setter rejects null, so code
    /// can call Length without a check.
    /// </summary>
    private string tagName_ = "";

    /// <summary>Field number for the "alarm_types" field.</summary>
    public const int AlarmTypesFieldNumber = 2;
    /// <summary>
    /// Tag 18 is (2 &lt;&lt; 3) | 2, which is field 2 with length-delimited wire type, so the list
    /// is written packed.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_alarmTypes_codec
        = pb::FieldCodec.ForInt32(18);
    /// <summary>
    /// Readonly and has no setter, so callers add to or clear this one instance instead of
    /// replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<int> alarmTypes_ = new pbc::RepeatedField<int>();

    private static readonly pb::MessageParser<UpdateTagProto> _parser = new pb::MessageParser<UpdateTagProto>(() => new UpdateTagProto());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<UpdateTagProto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 51 is this message's position in the descriptor list of AlarmsReflection, so it
      // changes if message order there changes.
      get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[51]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UpdateTagProto() {
      tagName_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UpdateTagProto(UpdateTagProto other) : this() {
      tagName_ = other.tagName_;
      // The clone gives the copy its own list, so later changes to one message do not show in the
      // other.
      alarmTypes_ = other.alarmTypes_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UpdateTagProto Clone() {
      return new UpdateTagProto(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TagName {
      get { return tagName_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps the non-null rule that
        // the Length checks rely on.
        tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<int> AlarmTypes {
      get { return alarmTypes_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as UpdateTagProto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(UpdateTagProto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (TagName != other.TagName) return false;
      // The lists compare element by element and in order, so [1,2] does not equal [2,1].
      if(!alarmTypes_.Equals(other.alarmTypes_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An empty name adds nothing to the hash, matching how the default value is treated
      // elsewhere.
      if (TagName.Length != 0) hash ^= TagName.GetHashCode();
      hash ^= alarmTypes_.GetHashCode();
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
        // Tag 10 is (1 << 3) | 2: field 1 as a length-delimited string.
        output.WriteRawTag(10);
        output.WriteString(TagName);
      }
      // An empty list writes nothing. Otherwise it writes one tag, then the byte length, then each
      // value as a varint.
      alarmTypes_.WriteTo(ref output, _repeated_alarmTypes_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (TagName.Length != 0) {
        // One byte for tag 10 plus the length prefix and the UTF-8 bytes, so "abc" takes 1 + 1 + 3
        // = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TagName);
      }
      size += alarmTypes_.CalculateSize(_repeated_alarmTypes_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(UpdateTagProto other) {
      if (other == null) {
        return;
      }
      // An empty name in other leaves the current name unchanged, so a merge can never clear it.
      if (other.TagName.Length != 0) {
        TagName = other.TagName;
      }
      // Appends instead of replacing: merging [3] into [1,2] gives [1,2,3].
      alarmTypes_.Add(other.alarmTypes_);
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
      // ReadTag returns 0 at the end of the input or the current length limit, and that ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, the last value read wins.
            TagName = input.ReadString();
            break;
          }
          // Accepts field 2 both packed (18) and as single varints (16), so data from either
          // encoding parses.
          case 18:
          case 16: {
            alarmTypes_.AddEntriesFrom(ref input, _repeated_alarmTypes_codec);
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
