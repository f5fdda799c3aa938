/*
 * Defines a protobuf message that carries one boolean, HasCreated, as field 1, along with its
 * parsing, serialization, equality and merging. Writing goes from WriteTo through
 * CodedOutputStream.WriteRawMessage into InternalWriteTo, and reading goes from
 * MergeFrom(CodedInputStream) through ReadRawMessage into InternalMergeFrom. Fields that this type
 * does not define are collected in _unknownFields and written back out, so they survive a read and
 * re-write. HasCreated is written only when it is true, so a false value costs no bytes on the
 * wire.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

    #region Messages
    public sealed class CreateTagDocumentReply : pb::IMessage<CreateTagDocumentReply>, pb::IBufferMessage {
        private static readonly pb::MessageParser<CreateTagDocumentReply> _parser = new pb::MessageParser<CreateTagDocumentReply>(() => new CreateTagDocumentReply());
        /// <summary>
        /// Stays null until a field with an unrecognized number is read or merged in, and every use
        /// checks for null first.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        /// <summary>Field number for the "HasCreated" field.</summary>
        public const int HasCreatedFieldNumber = 1;
        private bool hasCreated_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        public static pb::MessageParser<CreateTagDocumentReply> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        public static pbr::MessageDescriptor Descriptor {
            // Looks up this type's descriptor by its position in TagsReflection's message list, so
            // the index has to stay aligned with that list.
            get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[272]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        public CreateTagDocumentReply() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        public CreateTagDocumentReply(CreateTagDocumentReply other) : this() {
            hasCreated_ = other.hasCreated_;
            // Clones the unknown-field set so that later merges into the copy do not change the
            // original's set.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        public CreateTagDocumentReply Clone() {
            return new CreateTagDocumentReply(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        public bool HasCreated {
            get { return hasCreated_; }
            set {
                hasCreated_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        public override bool Equals(object other) {
            // The as cast yields null for any other type, and the typed overload then returns
            // false.
            return Equals(other as CreateTagDocumentReply);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        public bool Equals(CreateTagDocumentReply other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (HasCreated != other.HasCreated) return false;
            // Unknown fields count toward equality, so two replies with the same HasCreated but
            // different unrecognized data are not equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        public override int GetHashCode() {
            int hash = 1;
            // The flag is mixed in only when it is true, which matches serialization treating
            // false as absent. A false reply with no unknown fields hashes to 1.
            if (HasCreated != false) hash ^= HasCreated.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (HasCreated != false) {
            // Tag 8 is (field number 1 << 3) | wire type 0, the varint type that a bool uses.
            output.WriteRawTag(8);
            output.WriteBool(HasCreated);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        public int CalculateSize() {
          int size = 0;
          if (HasCreated != false) {
            // A true flag takes one byte for tag 8 and one byte for the varint 1, which totals 2.
            size += 1 + 1;
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        public void MergeFrom(CreateTagDocumentReply other) {
          if (other == null) {
            return;
          }
          // Only a true value is copied, so merging a false HasCreated into a reply that holds
          // true leaves it true.
          if (other.HasCreated != false) {
            HasCreated = other.HasCreated;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.1")]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          // ReadTag returns 0 at the end of the input, which ends the loop.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                // Any tag other than 8 is kept rather than dropped. This includes field 1 sent
                // with a different wire type and fields added by a newer schema, and it lets
                // WriteTo emit them again.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                // A repeated field 1 overwrites the earlier value, so the last one read wins.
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
