/*
 * Holds a protobuf request with a string tagName (field 1) and an int32 dim (field 2), and
 * converts it to and from the protobuf wire format through the Google.Protobuf runtime. The public
 * WriteTo and MergeFrom(CodedInputStream) hand off to the runtime, which calls back into the
 * explicit IBufferMessage methods to write or read each field. CalculateSize must count the same
 * bytes that InternalWriteTo emits. Fields left at their defaults, the empty string and zero, are
 * skipped on the wire, in hashing and in merging. Tags the message does not recognize are kept in
 * _unknownFields so they survive a parse and re-serialize round trip.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace GrpcProto.Protos {
  public sealed class GetTagSizeRequest : IMessage<GetTagSizeRequest>, IMessage, IEquatable<GetTagSizeRequest>, IDeepCloneable<GetTagSizeRequest>, IBufferMessage {
    /// <summary>
    /// A single shared parser whose factory creates an empty message for each parse.
    /// </summary>
    private static readonly MessageParser<GetTagSizeRequest> _parser = new MessageParser<GetTagSizeRequest>(() => new GetTagSizeRequest());
    /// <summary>
    /// Stays null until a field that is not recognized is read or merged in; every use of it checks
    /// for null first.
    /// </summary>
    private UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static MessageParser<GetTagSizeRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static MessageDescriptor Descriptor {
      get { return TagsReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    MessageDescriptor IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetTagSizeRequest() {
      tagName_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetTagSizeRequest(GetTagSizeRequest other) : this() {
      // this() runs first, so tagName_ starts as the empty string and is then replaced by the
      // other message's value.
      tagName_ = other.tagName_;
      dim_ = other.dim_;
      _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetTagSizeRequest Clone() {
      return new GetTagSizeRequest(this);
    }

    /// <summary>Field number for the "tagName" field.</summary>
    public const int TagNameFieldNumber = 1;
    private string tagName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TagName {
      get { return tagName_; }
      set {
        // Rejects null so that the code reading TagName.Length elsewhere never meets a null
        // string; clearing the field means assigning the empty string.
        tagName_ = ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "dim" field.</summary>
    public const int DimFieldNumber = 2;
    private int dim_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Dim {
      get { return dim_; }
      set {
        dim_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetTagSizeRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetTagSizeRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Uses string value equality, not reference equality.
      if (TagName != other.TagName) return false;
      if (Dim != other.Dim) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Only fields that differ from their default change the hash, so a message with empty
      // TagName and zero Dim hashes to 1 unless it holds unknown fields.
      int hash = 1;
      if (TagName.Length != 0) hash ^= TagName.GetHashCode();
      if (Dim != 0) hash ^= Dim.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output) {
      if (TagName.Length != 0) {
        // Tag 10 is field 1 with wire type 2 (length-delimited), written as one byte.
        output.WriteRawTag(10);
        output.WriteString(TagName);
      }
      if (Dim != 0) {
        // Tag 16 is field 2 with wire type 0 (varint).
        output.WriteRawTag(16);
        output.WriteInt32(Dim);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (TagName.Length != 0) {
        // The leading 1 counts the single tag byte. For example, TagName "ab" gives 1 + (1 length
        // byte + 2 UTF-8 bytes) = 4, and Dim 5 adds 1 + 1 = 2, for a total of 6.
        size += 1 + CodedOutputStream.ComputeStringSize(TagName);
      }
      if (Dim != 0) {
        // A negative Dim is sign-extended to a 10-byte varint, so it costs 11 bytes here.
        size += 1 + CodedOutputStream.ComputeInt32Size(Dim);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetTagSizeRequest other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite existing ones, so a merge can never reset TagName to
      // empty or Dim to zero.
      if (other.TagName.Length != 0) {
        TagName = other.TagName;
      }
      if (other.Dim != 0) {
        Dim = other.Dim;
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10 or 16, including field 1 or 2 sent with a different wire type,
            // is stored as an unknown field and is not rejected.
            _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // When a field repeats in the input, the last value read wins.
            TagName = input.ReadString();
            break;
          }
          case 16: {
            Dim = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
