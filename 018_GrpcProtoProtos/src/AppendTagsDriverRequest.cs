/*
 * Holds a protobuf request made of a document name, a type string, a list of AppendTagsDriverProto
 * entries and an overwrite flag, plus the cloning, equality, sizing, writing, parsing and merging
 * the Google.Protobuf runtime needs. WriteTo and MergeFrom(CodedInputStream) hand the work to the
 * runtime, which calls back into InternalWriteTo and InternalMergeFrom. CalculateSize has to count
 * exactly the bytes InternalWriteTo emits. Scalar fields left at their default (empty string or
 * false) are skipped when writing, sizing and hashing. Tags this class does not recognise are kept
 * in _unknownFields, so they are written back out again.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed class AppendTagsDriverRequest : pb::IMessage<AppendTagsDriverRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The parser's factory creates a fresh empty instance for each parse, and the bytes are then
    /// merged into that instance.
    /// </summary>
    private static readonly pb::MessageParser<AppendTagsDriverRequest> _parser = new pb::MessageParser<AppendTagsDriverRequest>(() => new AppendTagsDriverRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, so every use of it first checks
    /// for null or goes through a null-tolerant UnknownFieldSet helper.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<AppendTagsDriverRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 selects the third message type registered in the DriversReflection file
      // descriptor.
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
      docName_ = other.docName_;
      type_ = other.type_;
      // The list is cloned so that the copy gets its own collection and adding to one does not
      // change the other; strings are immutable and can be shared.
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
        // Null is rejected here; the empty string is the value that means unset and is never
        // serialised.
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
    /// Tag 26 is field 3 shifted left by three bits (24) plus wire type 2 for length-delimited
    /// data.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.AppendTagsDriverProto> _repeated_config_codec
        = pb::FieldCodec.ForMessage(26, global::GrpcProto.Protos.AppendTagsDriverProto.Parser);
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
      // Any object that is not an AppendTagsDriverRequest becomes null through the cast, and the
      // typed overload then returns false.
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
      // The repeated fields are equal only if they have the same count and their elements are
      // equal in the same order.
      if(!config_.Equals(other.config_)) return false;
      if (Overwrite != other.Overwrite) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Each field is folded in with XOR. For example, with only Overwrite set to true, the result
      // is 1 ^ true.GetHashCode() ^ the empty list's hash.
      int hash = 1;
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
        // Tag 10 is field 1 with wire type 2, which means the string follows as a length prefix
        // and then its UTF-8 bytes.
        output.WriteRawTag(10);
        output.WriteString(DocName);
      }
      if (Type.Length != 0) {
        // Tag 18 is field 2 (16) with wire type 2.
        output.WriteRawTag(18);
        output.WriteString(Type);
      }
      // Writes one tag-26 record for each element, and nothing at all if the list is empty.
      config_.WriteTo(ref output, _repeated_config_codec);
      if (Overwrite != false) {
        // Tag 32 is field 4 with wire type 0, a varint. Only true ever reaches this line.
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
        // Counts one tag byte plus the length prefix and the UTF-8 bytes. For example, "abc" takes
        // 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
      }
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      size += config_.CalculateSize(_repeated_config_codec);
      if (Overwrite != false) {
        // Counts one tag byte plus one varint byte for true.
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
      // A field is copied only when the other message's value is non-empty, so a merge can never
      // reset a value back to its default.
      if (other.DocName.Length != 0) {
        DocName = other.DocName;
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      // The entries from the other message are appended after the existing ones rather than
      // replacing them.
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
      while ((tag = input.ReadTag()) != 0)
        switch(tag) {
          default:
            // This case also catches a known field number that arrives with an unexpected wire
            // type, because the full tag value does not match any case below.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            DocName = input.ReadString();
            break;
          }
          case 18: {
            Type = input.ReadString();
            break;
          }
          case 26: {
            // Each tag-26 record holds one length-delimited AppendTagsDriverProto, which is parsed
            // and appended, so repeated records accumulate in the order they are read.
            config_.AddEntriesFrom(ref input, _repeated_config_codec);
            break;
          }
          case 32: {
            // If the flag appears more than once, the last value read wins, as with the string
            // fields.
            Overwrite = input.ReadBool();
            break;
          }
        }
    }

  }

  #endregion

}

#endregion Designer generated code
