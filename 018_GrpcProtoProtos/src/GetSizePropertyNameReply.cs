/*
 * Holds a protobuf message with a single string field, sizePropName, numbered 1. It provides value
 * equality, hashing, cloning, merging and binary reading and writing. WriteTo and
 * MergeFrom(CodedInputStream) pass control to the Protobuf library, which calls back into
 * InternalWriteTo and InternalMergeFrom. CalculateSize must count exactly the bytes that
 * InternalWriteTo emits. Tags the parser does not recognise are kept in _unknownFields and written
 * out again, so a read-then-write round trip preserves them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos {

  /// <summary>
  /// GetSizeProperty: gRPC Reply message.
  /// </summary>
  public sealed class GetSizePropertyNameReply : pb::IMessage<GetSizePropertyNameReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory creates a fresh, empty instance for each parse, so parsed messages never share
    /// state.
    /// </summary>
    private static readonly pb::MessageParser<GetSizePropertyNameReply> _parser = new pb::MessageParser<GetSizePropertyNameReply>(() => new GetSizePropertyNameReply());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; null means there are no unknown
    /// fields, and every use checks for it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    public static pb::MessageParser<GetSizePropertyNameReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[162]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    public GetSizePropertyNameReply() {
      // The field starts as an empty string rather than null, so the Length checks in hashing,
      // writing, sizing and merging never meet null.
      sizePropName_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    public GetSizePropertyNameReply(GetSizePropertyNameReply other) : this() {
      sizePropName_ = other.sizePropName_;
      // The unknown-field set is cloned so that the copy and the original do not share it; the
      // string can be shared because strings are immutable.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    public GetSizePropertyNameReply Clone() {
      return new GetSizePropertyNameReply(this);
    }

    /// <summary>Field number for the "sizePropName" field.</summary>
    public const int SizePropNameFieldNumber = 1;
    private string sizePropName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    public string SizePropName {
      get { return sizePropName_; }
      set {
        // Null is rejected with an exception, so a caller clears the field by assigning an empty
        // string.
        sizePropName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    public override bool Equals(object other) {
      return Equals(other as GetSizePropertyNameReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    public bool Equals(GetSizePropertyNameReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (SizePropName != other.SizePropName) return false;
      // The static object.Equals treats two null sets as equal, so messages without unknown fields
      // compare equal when their strings match.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    public override int GetHashCode() {
      int hash = 1;
      // An empty string adds nothing, so a default instance hashes to 1, consistent with equality
      // on the default value.
      if (SizePropName.Length != 0) hash ^= SizePropName.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    public override string ToString() {
      // Produces a JSON rendering intended for diagnostics.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (SizePropName.Length != 0) {
        // Tag 10 is (field 1 << 3) | wire type 2, the length-delimited type: 1 * 8 + 2 = 10.
        output.WriteRawTag(10);
        output.WriteString(SizePropName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    public int CalculateSize() {
      int size = 0;
      if (SizePropName.Length != 0) {
        // The size is one tag byte plus the varint length prefix plus the UTF-8 bytes; for "Size"
        // that is 1 + 1 + 4 = 6.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SizePropName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    public void MergeFrom(GetSizePropertyNameReply other) {
      if (other == null) {
        return;
      }
      // Only a non-empty value overwrites this one, so merging in a default message leaves the
      // current string unchanged.
      if (other.SizePropName.Length != 0) {
        SizePropName = other.SizePropName;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "4.25.0")]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 when the input or the current length limit is exhausted, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any other tag is stored rather than dropped, including field 1 sent with an
            // unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, each read overwrites the previous one, so the
            // last value wins.
            SizePropName = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
