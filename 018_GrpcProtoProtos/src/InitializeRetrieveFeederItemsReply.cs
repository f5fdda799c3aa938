/*
 * Holds one boolean reply flag as a protobuf message that can be parsed, serialized, cloned,
 * compared and merged. Parsing goes through the shared parser into InternalMergeFrom, which reads
 * the input tag by tag. Writing goes through WriteTo into InternalWriteTo, and CalculateSize must
 * count exactly the bytes that InternalWriteTo emits. Fields with unrecognized tags are kept in an
 * unknown-field set, so they survive a read followed by a re-write. The flag is put on the wire
 * only when it is true, so a false value and an absent field read back the same.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

#region Messages
namespace GrpcProto.Protos {
  public sealed class InitializeRetrieveFeederItemsReply : pb::IMessage<InitializeRetrieveFeederItemsReply>
      , global::System.IEquatable<InitializeRetrieveFeederItemsReply>
      , pb::IDeepCloneable<InitializeRetrieveFeederItemsReply>
      , pb::IBufferMessage
    {
      /// <summary>
      /// One parser instance is shared by all callers; its factory creates an empty message that
      /// parsing then fills.
      /// </summary>
      private static readonly pb::MessageParser<InitializeRetrieveFeederItemsReply> _parser
          = new pb::MessageParser<InitializeRetrieveFeederItemsReply>(() => new InitializeRetrieveFeederItemsReply());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in, so every member checks for null
    /// before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>Field number for the "hasOpened" field.</summary>
    public const int HasOpenedFieldNumber = 1;
    private bool hasOpened_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<InitializeRetrieveFeederItemsReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in the TagsReflection message list, so
      // that position must match the list's ordering.
      get { return TagsReflection.Descriptor.MessageTypes[165]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeRetrieveFeederItemsReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeRetrieveFeederItemsReply(InitializeRetrieveFeederItemsReply other) : this() {
      hasOpened_ = other.hasOpened_;
      // Cloning the unknown fields gives the copy its own set instead of sharing the source's.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeRetrieveFeederItemsReply Clone() {
      return new InitializeRetrieveFeederItemsReply(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool HasOpened {
      get { return hasOpened_; }
      set {
        hasOpened_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as InitializeRetrieveFeederItemsReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(InitializeRetrieveFeederItemsReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality also requires matching unknown fields, so two messages with the same flag but
      // different preserved fields are not equal.
      if (HasOpened != other.HasOpened) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The default false is skipped, so a fresh message with no unknown fields hashes to 1.
      if (HasOpened != false) hash ^= HasOpened.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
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
      // Hands off to InternalWriteTo through the buffer-based writer.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (HasOpened != false) {
        // Tag 8 encodes field number 1 with wire type 0 (varint): (1 << 3) | 0 = 8.
        output.WriteRawTag(8);
        output.WriteBool(HasOpened);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (HasOpened != false) {
        // One byte for tag 8 plus one byte for the bool varint; this must stay in step with the
        // writes in InternalWriteTo.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(InitializeRetrieveFeederItemsReply other) {
      if (other == null) {
        return;
      }
      // Only a true flag is copied, so merging in a message whose flag is false never clears a
      // true flag here.
      if (other.HasOpened != false) {
        HasOpened = other.HasOpened;
      }
      // Unknown fields from both messages are combined rather than replaced.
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
        if(tag == 8) {
          HasOpened = input.ReadBool();
        } else {
          // Any other tag, including field 1 sent with a different wire type, is stored as unknown
          // instead of being dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        }
      }
    }
  }
  
  #endregion
  
}
