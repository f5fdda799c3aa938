namespace GrpcProto.Protos
{
    public sealed class CreateReply : Google.Protobuf.IMessage<CreateReply>, Google.Protobuf.IMessage, System.IEquatable<CreateReply>, Google.Protobuf.IDeepCloneable<CreateReply>, Google.Protobuf.IBufferMessage
    {
        private static readonly Google.Protobuf.MessageParser<CreateReply> _parser;

        private Google.Protobuf.UnknownFieldSet _unknownFields;

        public const int HasCreatedFieldNumber = 1;

        private bool hasCreated_;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.MessageParser<CreateReply> Parser { get { return _parser; } }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            get
            {
                return HistoryReflection.Descriptor.MessageTypes[28];
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
        {
            get
            {
                return Descriptor;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public CreateReply()
        {
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public CreateReply(CreateReply other) : this()
        {
            hasCreated_ = other.hasCreated_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public CreateReply Clone()
        {
            return new CreateReply(this);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool HasCreated
        {
            get
            {
                return hasCreated_;
            }
            set
            {
                hasCreated_ = value;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as CreateReply);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(CreateReply other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (HasCreated != other.HasCreated) return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode()
        {
            int hash = 1;
            if (HasCreated) hash ^= HasCreated.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString()
        {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
        {
            if (HasCreated != false)
            {
                output.WriteRawTag(8);
                output.WriteBool(HasCreated);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (HasCreated != false)
            {
                size += 1 + 1;
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(CreateReply other)
        {
            if (other == null)
            {
                return;
            }
            if (other.HasCreated != false)
            {
                HasCreated = other.HasCreated;
            }
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8:
                        {
                            HasCreated = input.ReadBool();
                            break;
                        }
                }
            }
        }

        static CreateReply()
        {
            _parser = new Google.Protobuf.MessageParser<CreateReply>(() => new CreateReply());
        }
    }
}
