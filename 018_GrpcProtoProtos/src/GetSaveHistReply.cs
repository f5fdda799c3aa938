/*
 * Models a protobuf message carrying a repeated list of strings (field 1) and a boolean flag
 * (field 2), and preserves any fields it does not recognise. WriteTo and
 * MergeFrom(CodedInputStream) pass the message to the Google.Protobuf stream, which calls back
 * into InternalWriteTo and InternalMergeFrom to encode or decode each field. CalculateSize must
 * count exactly the bytes InternalWriteTo emits. Equals and GetHashCode compare all three pieces
 * of state.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed class GetSaveHistReply : pb::IMessage<GetSaveHistReply>, pb::IBufferMessage {
    /// <summary>
    /// Parsing with this parser starts from a fresh empty instance and merges the input into it.
    /// </summary>
    private static readonly pb::MessageParser<GetSaveHistReply> _parser = new pb::MessageParser<GetSaveHistReply>(() => new GetSaveHistReply());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GetSaveHistReply> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's entry by its position in the shared file descriptor's list of
      // message types.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[208]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetSaveHistReply() {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetSaveHistReply(GetSaveHistReply other) : this() {
      // RepeatedField.Clone gives the copy its own list, so adding to one message's Config later
      // does not change the other.
      config_ = other.config_.Clone();
      hasError_ = other.hasError_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetSaveHistReply Clone() {
      return new GetSaveHistReply(this);
    }

    /// <summary>Field number for the "config" field.</summary>
    public const int ConfigFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 shifted left by three bits, combined with wire type 2 (length-delimited):
    /// (1 &lt;&lt; 3) | 2 = 10.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_config_codec
        = pb::FieldCodec.ForString(10);
    /// <summary>
    /// The list is readonly and Config has no setter, so callers add or remove entries on this same
    /// instance.
    /// </summary>
    private readonly pbc::RepeatedField<string> config_ = new pbc::RepeatedField<string>();
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> Config {
      get { return config_; }
    }

    /// <summary>Field number for the "hasError" field.</summary>
    public const int HasErrorFieldNumber = 2;
    private bool hasError_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasError {
      get { return hasError_; }
      set {
        hasError_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GetSaveHistReply);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GetSaveHistReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares entries in order, so lists with the same strings in a
      // different order are not equal.
      if(!config_.Equals(other.config_)) return false;
      if (HasError != other.HasError) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= config_.GetHashCode();
      // A false flag leaves the hash unchanged, matching the encoder, which never writes false.
      if (HasError != false) hash ^= HasError.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      config_.WriteTo(ref output, _repeated_config_codec);
      // False is the proto3 default and is not written, so an absent field and an explicit false
      // decode alike.
      if (HasError != false) {
        // Tag 16 is field 2 with wire type 0 (varint): (2 << 3) | 0 = 16.
        output.WriteRawTag(16);
        output.WriteBool(HasError);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += config_.CalculateSize(_repeated_config_codec);
      if (HasError != false) {
        // One byte for tag 16 plus one byte for the bool's varint value.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GetSaveHistReply other) {
      if (other == null) {
        return;
      }
      // Merging appends the other list's entries instead of replacing them: merging ["a"] into
      // ["b"] gives ["b", "a"].
      config_.Add(other.config_);
      // Only a true value is copied over, so merging can set the flag but never clear it.
      if (other.HasError != false) {
        HasError = other.HasError;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are kept in _unknownFields so they are written back out when the
            // message is re-encoded.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            config_.AddEntriesFrom(ref input, _repeated_config_codec);
            break;
          }
          case 16: {
            HasError = input.ReadBool();
            break;
          }
        }
      }
    }
  }

  #endregion
}

#endregion Designer generated code
