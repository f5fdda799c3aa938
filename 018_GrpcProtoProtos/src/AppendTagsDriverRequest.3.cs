/*
 * Protobuf message carrying a document name, a type string, a repeated list of
 * AppendTagsDriverProto entries and an overwrite flag. Copying, equality, hashing, writing, size
 * calculation and merging all walk these four fields and then the preserved unknown fields.
 * Writing runs from WriteTo through WriteRawMessage into InternalWriteTo, and reading runs from
 * MergeFrom(CodedInputStream) through ReadRawMessage into InternalMergeFrom. CalculateSize must
 * agree byte for byte with InternalWriteTo, because both skip the same default values.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed class AppendTagsDriverRequest : pb::IMessage<AppendTagsDriverRequest>, pb::IBufferMessage {
    /// <summary>
    /// The factory lambda gives every parse a fresh, empty instance to merge into.
    /// </summary>
    private static readonly pb::MessageParser<AppendTagsDriverRequest> _parser = new pb::MessageParser<AppendTagsDriverRequest>(() => new AppendTagsDriverRequest());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in; the fields it holds are written
    /// back out, so data from newer senders survives a round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<AppendTagsDriverRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 ties this class to the third message type in the file's descriptor list, so
      // reordering that list would make reflection describe the wrong message.
      get { return global::GrpcProto.Protos.DriversReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AppendTagsDriverRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AppendTagsDriverRequest(AppendTagsDriverRequest other) : this() {
      // Strings are immutable and can be shared, but config_ is cloned so the copy owns its own
      // list and adding to one does not change the other.
      docName_ = other.docName_;
      type_ = other.type_;
      config_ = other.config_.Clone();
      overwrite_ = other.overwrite_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AppendTagsDriverRequest Clone() {
      return new AppendTagsDriverRequest(this);
    }

    /// <summary>Field number for the "docName" field.</summary>
    public const int DocNameFieldNumber = 1;
    private string docName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocName {
      get { return docName_; }
      set {
        // A null value is rejected here, so DocName is never null and the Length checks elsewhere
        // cannot throw; the default is the empty string, which is never serialized.
        docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 2;
    private string type_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "config" field.</summary>
    public const int ConfigFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 shifted left by 3, plus wire type 2 (length-delimited): 3*8+2 = 26,
    /// matching the case in InternalMergeFrom.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.AppendTagsDriverProto> _repeated_config_codec
        = pb::FieldCodec.ForMessage(26, global::GrpcProto.Protos.AppendTagsDriverProto.Parser);
    /// <summary>
    /// The list is readonly and has no setter, so callers change its contents rather than replace
    /// it, and MergeFrom and the copy constructor rely on this.
    /// </summary>
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.AppendTagsDriverProto> config_ = new pbc::RepeatedField<global::GrpcProto.Protos.AppendTagsDriverProto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::GrpcProto.Protos.AppendTagsDriverProto> Config {
      get { return config_; }
    }

    /// <summary>Field number for the "overwrite" field.</summary>
    public const int OverwriteFieldNumber = 4;
    private bool overwrite_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Overwrite {
      get { return overwrite_; }
      set {
        overwrite_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as AppendTagsDriverRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(AppendTagsDriverRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (DocName != other.DocName) return false;
      if (Type != other.Type) return false;
      // The lists must hold equal entries in the same order; a reordering counts as unequal.
      if(!config_.Equals(other.config_)) return false;
      if (Overwrite != other.Overwrite) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Default values are left out of the hash, so a message whose fields are all empty or false
      // hashes like a new instance, which keeps it consistent with Equals.
      if (DocName.Length != 0) hash ^= DocName.GetHashCode();
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      hash ^= config_.GetHashCode();
      if (Overwrite != false) hash ^= Overwrite.GetHashCode();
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
      if (DocName.Length != 0) {
        // Tag 10 is field 1 with wire type 2 (1*8+2), followed by the length-prefixed UTF-8
        // string.
        output.WriteRawTag(10);
        output.WriteString(DocName);
      }
      if (Type.Length != 0) {
        // Tag 18 is field 2 with wire type 2 (2*8+2).
        output.WriteRawTag(18);
        output.WriteString(Type);
      }
      // Each entry is written with tag 26 and its own length prefix; an empty list writes nothing.
      config_.WriteTo(ref output, _repeated_config_codec);
      if (Overwrite != false) {
        // Tag 32 is field 4 with wire type 0, a varint (4*8+0); only true is ever written.
        output.WriteRawTag(32);
        output.WriteBool(Overwrite);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (DocName.Length != 0) {
        // One byte covers the tag, because every field number here is below 16; ComputeStringSize
        // adds the length prefix and the UTF-8 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
      }
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      size += config_.CalculateSize(_repeated_config_codec);
      if (Overwrite != false) {
        // One tag byte plus one varint byte for true.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(AppendTagsDriverRequest other) {
      if (other == null) {
        return;
      }
      if (other.DocName.Length != 0) {
        // Only non-default values overwrite, so merging in an empty string or false cannot reset a
        // field that is already set here.
        DocName = other.DocName;
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      // Lists are concatenated, not replaced: merging a message with two entries into one with
      // three leaves five.
      config_.Add(other.config_);
      if (other.Overwrite != false) {
        Overwrite = other.Overwrite;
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
            // Any tag not matched exactly is kept as unknown, including a known field number sent
            // with another wire type, for example field 4 as tag 34.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, the last value wins.
            DocName = input.ReadString();
            break;
          }
          case 18: {
            Type = input.ReadString();
            break;
          }
          case 26: {
            // Each occurrence of tag 26 appends its entries to the existing list, so repeated
            // chunks accumulate.
            config_.AddEntriesFrom(ref input, _repeated_config_codec);
            break;
          }
          case 32: {
            // As with the strings, a later occurrence replaces an earlier value.
            Overwrite = input.ReadBool();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
