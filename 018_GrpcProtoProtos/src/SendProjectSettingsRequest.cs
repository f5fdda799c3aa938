namespace GrpcProto.Protos
{
    public sealed class SendProjectSettingsRequest : Google.Protobuf.IMessage<SendProjectSettingsRequest>, Google.Protobuf.IMessage, System.IEquatable<SendProjectSettingsRequest>, Google.Protobuf.IDeepCloneable<SendProjectSettingsRequest>, Google.Protobuf.IBufferMessage
    {
        private static readonly Google.Protobuf.MessageParser<SendProjectSettingsRequest> _parser = new Google.Protobuf.MessageParser<SendProjectSettingsRequest>(() => new SendProjectSettingsRequest());
        private Google.Protobuf.UnknownFieldSet _unknownFields;
        public const int FileFieldNumber = 1;
        private Google.Protobuf.ByteString file_;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.MessageParser<SendProjectSettingsRequest> Parser { get { return _parser; } }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            get { return MasterListenerReflection.Descriptor.MessageTypes[30]; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public SendProjectSettingsRequest()
        {
            file_ = Google.Protobuf.ByteString.Empty;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public SendProjectSettingsRequest(SendProjectSettingsRequest other) : this()
        {
            file_ = other.file_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public SendProjectSettingsRequest Clone()
        {
            return new SendProjectSettingsRequest(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Google.Protobuf.ByteString File
        {
            get { return file_; }
            set
            {
                file_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as SendProjectSettingsRequest);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(SendProjectSettingsRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (File != other.File)
            {
                return false;
            }
            return Equals(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (File.Length != 0)
            {
                hash ^= File.GetHashCode();
            }
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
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
            if (File.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteBytes(File);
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
            if (File.Length != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeBytesSize(File);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(SendProjectSettingsRequest other)
        {
            if (other == null)
            {
                return;
            }
            if (other.File.Length != 0)
            {
                File = other.File;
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
                    case 10:
                        File = input.ReadBytes();
                        break;
                }
            }
        }
    }
}
