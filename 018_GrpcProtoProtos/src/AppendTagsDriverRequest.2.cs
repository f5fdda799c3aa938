/*
 * Holds one request message with a document name, a type string, a repeated list of
 * AppendTagsDriverProto config entries and an overwrite flag, and handles its protobuf cloning,
 * equality, hashing, binary writing, size calculation and merging. Writing runs from WriteTo
 * through WriteRawMessage into InternalWriteTo, and reading runs from MergeFrom(CodedInputStream)
 * through ReadRawMessage into InternalMergeFrom. Fields at their defaults (empty string, false,
 * empty list) are skipped when writing, sizing, hashing and merging, so CalculateSize has to count
 * exactly what InternalWriteTo emits. Tags the parser does not recognise are collected in
 * _unknownFields and written back out unchanged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed class AppendTagsDriverRequest : pb::IMessage<AppendTagsDriverRequest>, pb::IBufferMessage {
    /// <summary>
    /// The factory gives the shared parser a fresh empty instance to fill for each parse.
    /// </summary>
    private static readonly pb::MessageParser<AppendTagsDriverRequest> _parser = new pb::MessageParser<AppendTagsDriverRequest>(() => new AppendTagsDriverRequest());
    /// <summary>
    /// Stays null until an unknown tag is read or merged in, which is why writing, sizing and
    /// hashing check it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public static pb::MessageParser<AppendTagsDriverRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public static pbr::MessageDescriptor Descriptor {
      // This message is the third message type in DriversReflection's file descriptor, at index 2.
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
      // The strings are immutable and can be shared, but the Config list is cloned so the copy
      // does not share its list with the original.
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

    /// <summary>Field number for the "DocName" field.</summary>
    public const int DocNameFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string, the proto3 default, so the property never returns null.
    /// </summary>
    private string docName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocName {
      get { return docName_; }
      set {
        // A null value throws instead of being stored, which keeps the Length checks in the write,
        // size and hash code from failing.
        docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Type" field.</summary>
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

    /// <summary>Field number for the "Config" field.</summary>
    public const int ConfigFieldNumber = 3;
    /// <summary>
    /// 26 is the field 3 tag with wire type 2 (3 &lt;&lt; 3 | 2), so each config entry is written
    /// as a length-delimited sub-message.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.AppendTagsDriverProto> _repeated_config_codec
        = pb::FieldCodec.ForMessage(26, global::GrpcProto.Protos.AppendTagsDriverProto.Parser);
    /// <summary>
    /// Readonly and exposed without a setter, so callers change the list's contents but cannot
    /// replace the list itself.
    /// </summary>
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.AppendTagsDriverProto> config_ = new pbc::RepeatedField<global::GrpcProto.Protos.AppendTagsDriverProto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::GrpcProto.Protos.AppendTagsDriverProto> Config {
      get { return config_; }
    }

    /// <summary>Field number for the "Overwrite" field.</summary>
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
      // The repeated fields are compared element by element, so the same entries in a different
      // order are not equal.
      if(!config_.Equals(other.config_)) return false;
      if (Overwrite != other.Overwrite) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Default values are left out of the hash, matching how they are left out of the wire form;
      // for example, a message with every field at its default hashes to 1.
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
      // Delegates to InternalWriteTo below through the buffer-based write path.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (DocName.Length != 0) {
        // Tag 10 is field 1 with wire type 2 (1 << 3 | 2), a length-prefixed string.
        output.WriteRawTag(10);
        output.WriteString(DocName);
      }
      if (Type.Length != 0) {
        // Tag 18 is field 2 with wire type 2 (2 << 3 | 2).
        output.WriteRawTag(18);
        output.WriteString(Type);
      }
      config_.WriteTo(ref output, _repeated_config_codec);
      if (Overwrite != false) {
        // Tag 32 is field 4 with wire type 0 (4 << 3 | 0), a varint.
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
        // Each string costs one tag byte plus its length prefix and UTF-8 bytes; for example,
        // "abc" adds 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
      }
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      size += config_.CalculateSize(_repeated_config_codec);
      if (Overwrite != false) {
        // One tag byte plus the single varint byte that encodes true.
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
        // Only non-empty values are copied, so merging cannot clear a field that is already set
        // back to the empty string.
        DocName = other.DocName;
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      // Config entries from the other message are appended after the existing ones, not
      // substituted for them.
      config_.Add(other.config_);
      // A false value in the other message leaves this flag as it is, so a merge can set Overwrite
      // but never reset it.
      if (other.Overwrite != false) {
        Overwrite = other.Overwrite;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Delegates to InternalMergeFrom below; fields already set here are overwritten by values
      // read from the stream, and config entries are appended.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 when the input is exhausted, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below is kept with its data instead of being dropped, so it
            // survives a later write.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field appears more than once in the input, the last value read wins.
            DocName = input.ReadString();
            break;
          }
          case 18: {
            Type = input.ReadString();
            break;
          }
          case 26: {
            // Each occurrence of tag 26 appends another parsed entry to the list.
            config_.AddEntriesFrom(ref input, _repeated_config_codec);
            break;
          }
          case 32: {
            // Reads the varint and stores it as a bool, replacing any earlier value for field 4.
            Overwrite = input.ReadBool();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
