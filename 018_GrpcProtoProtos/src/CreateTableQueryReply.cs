using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace GrpcProto.Protos {

    public sealed class CreateTableQueryReply : IMessage<CreateTableQueryReply>, IEquatable<CreateTableQueryReply>, IDeepCloneable<CreateTableQueryReply>, IBufferMessage {
        private static readonly MessageParser<CreateTableQueryReply> _parser = new MessageParser<CreateTableQueryReply>(() => new CreateTableQueryReply());
        private UnknownFieldSet _unknownFields;

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public static MessageParser<CreateTableQueryReply> Parser { get { return _parser; } }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor {
            get { return DbconnectionReflection.Descriptor.MessageTypes[17]; }
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor {
            get { return Descriptor; }
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public CreateTableQueryReply() {
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public CreateTableQueryReply(CreateTableQueryReply other) : this() {
            hasCreated_ = other.hasCreated_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public CreateTableQueryReply Clone() {
            return new CreateTableQueryReply(this);
        }

        /// <summary>Field number for the "hasCreated" field.</summary>
        public const int HasCreatedFieldNumber = 1;
        private bool hasCreated_;

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public bool HasCreated {
            get { return hasCreated_; }
            set {
                hasCreated_ = value;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public override bool Equals(object other) {
            return Equals(other as CreateTableQueryReply);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public bool Equals(CreateTableQueryReply other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (HasCreated != other.HasCreated) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public override int GetHashCode() {
            int hash = 1;
            if (HasCreated != false) hash ^= HasCreated.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public override string ToString() {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        void IBufferMessage.InternalWriteTo(ref WriteContext output) {
            if (HasCreated != false) {
                output.WriteRawTag(8);
                output.WriteBool(HasCreated);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public int CalculateSize() {
            int size = 0;
            if (HasCreated != false) {
                size += 1 + 1;
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public void MergeFrom(CreateTableQueryReply other) {
            if (other == null) {
                return;
            }
            if (other.HasCreated != false) {
                HasCreated = other.HasCreated;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8: {
                        HasCreated = input.ReadBool();
                        break;
                    }
                }
            }
        }
    }
}
