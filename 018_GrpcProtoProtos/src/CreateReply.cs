/*
 * A protobuf message that carries a single boolean, has_created, as field 1, along with the
 * standard copy, equality, hashing, serialization and parsing members. Writing runs from WriteTo
 * through WriteRawMessage into InternalWriteTo. Reading runs from MergeFrom(CodedInputStream)
 * through ReadRawMessage into InternalMergeFrom. Fields with tags the parser does not recognize
 * are kept in _unknownFields, so they survive a parse-then-write round trip. The descriptor is
 * taken from HistoryReflection's message list at index 28.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos {

  #region Messages
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public sealed class CreateReply : pb::IMessage<CreateReply>
      , pb::IBufferMessage {
    private static readonly pb::MessageParser<CreateReply> _parser = new pb::MessageParser<CreateReply>(() => new CreateReply());
    /// <summary>
    /// Stays null until an unrecognized field is parsed or merged in, which is why every member
    /// below checks it for null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<CreateReply> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return HistoryReflection.Descriptor.MessageTypes[28]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public CreateReply() {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public CreateReply(CreateReply other) : this() {
      hasCreated_ = other.hasCreated_;
      // The unknown-field set is cloned rather than shared, so later merges into the copy leave
      // the original untouched.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public CreateReply Clone() {
      return new CreateReply(this);
    }

    /// <summary>Field number for the "has_created" field.</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public const int HasCreatedFieldNumber = 1;
    private bool hasCreated_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasCreated {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return hasCreated_; }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set {
        hasCreated_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as CreateReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(CreateReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HasCreated != other.HasCreated) return false;
      // Retained unknown fields take part in equality, so two replies with the same HasCreated but
      // different unknown data compare unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // False is the proto3 default and is skipped, so a default-valued message with no unknown
      // fields hashes to 1.
      if (HasCreated != false) hash ^= HasCreated.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // False is never written, because proto3 omits default values; an empty encoding therefore
      // parses back as false.
      if (HasCreated != false) {
        // Tag 8 is (field number 1 << 3) | wire type 0, the varint wire type.
        output.WriteRawTag(8);
        output.WriteBool(HasCreated);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (HasCreated != false) {
        // One byte for tag 8 plus one byte for the bool varint, so a true value encodes in 2
        // bytes. This must stay in step with InternalWriteTo.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CreateReply other) {
      if (other == null) {
        return;
      }
      // Only true is copied, since a false in other cannot be told apart from unset. As a result,
      // merging never turns a true back to false.
      if (other.HasCreated != false) {
        HasCreated = other.HasCreated;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Every other tag lands here and is preserved, not dropped. This includes field 1
            // under a different wire type: for example, tag 10 is field 1 with wire type 2.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If field 1 appears more than once, each read overwrites the previous one, so the
            // last value wins.
            HasCreated = input.ReadBool();
            break;
          }
        }
      }
    }
  }
  #endregion
  }

#endregion Designer generated code
