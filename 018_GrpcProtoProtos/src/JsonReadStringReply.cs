/*
 * Defines a protobuf message that carries a single string field, number 1, holding the JSON text
 * of a reply, built on Google.Protobuf. Writing goes from WriteTo through the library's
 * WriteRawMessage into InternalWriteTo. Reading goes from MergeFrom(CodedInputStream) through
 * ReadRawMessage into InternalMergeFrom. CalculateSize must count exactly the bytes that
 * InternalWriteTo emits. Fields that this type does not recognise are kept in _unknownFields, so
 * they are written back out and also take part in equality and hashing.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
  #region Messages
  /// <summary>
  /// 服务器返回的Json字符串，SJson读取的返回值
  /// </summary>
  public sealed partial class JsonReadStringReply : pb::IMessage<JsonReadStringReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The shared parser creates a fresh empty instance through this factory for every message it
    /// parses.
    /// </summary>
    private static readonly pb::MessageParser<JsonReadStringReply> _parser = new pb::MessageParser<JsonReadStringReply>(() => new JsonReadStringReply());
    private pb::UnknownFieldSet _unknownFields;

            [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<JsonReadStringReply> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 55 picks this type out of the message types listed in the file descriptor, so it has
      // to match this message's position in that list.
      get { return global::GrpcProto.Protos.FilesReflection.Descriptor.MessageTypes[55]; }
    }

            [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor { get { return Descriptor; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JsonReadStringReply() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JsonReadStringReply(JsonReadStringReply other) : this() {
      sJson_ = other.sJson_;
      // The unknown field set is cloned so that the copy and the original never share one mutable
      // set.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JsonReadStringReply Clone() {
      return new JsonReadStringReply(this);
    }

    /// <summary>Field number for the "SJson" field.</summary>
    public const int SJsonFieldNumber = 1;
    /// <summary>
    /// An empty string is the default and means the field is left off the wire; the setter keeps
    /// this value from ever being null.
    /// </summary>
    private string sJson_ = "";
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SJson {
      get { return sJson_; }
      set {
        // Assigning null throws an ArgumentNullException instead of storing it.
        sJson_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as JsonReadStringReply);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(JsonReadStringReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (SJson != other.SJson) return false;
      // Unknown fields count toward equality, so two messages with the same SJson but different
      // unknown data compare unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An empty SJson adds nothing to the hash, so a default message with no unknown fields
      // hashes to 1.
      if (SJson.Length != 0) hash ^= SJson.GetHashCode();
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
      if (SJson.Length != 0) {
        // Tag 10 is field number 1 shifted left by three, giving 8, plus wire type 2 for
        // length-delimited data.
        output.WriteRawTag(10);
        output.WriteString(SJson);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (SJson.Length != 0) {
        // The size adds one byte for the tag to the length prefix and the UTF-8 bytes; for example
        // "{}" costs 1 + 1 + 2 = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SJson);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(JsonReadStringReply other) {
      if (other == null) {
        return;
      }
      // Only a non-empty incoming value overwrites, so merging a message with an empty SJson never
      // clears the string already held.
      if (other.SJson.Length != 0) {
        SJson = other.SJson;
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
            // Any tag other than 10 is kept as an unknown field so it survives a later write.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once in the input, each read overwrites the last, so
            // the final value wins.
            SJson = input.ReadString();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
