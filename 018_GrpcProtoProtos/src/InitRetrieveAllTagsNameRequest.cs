using Google.Protobuf;

namespace GrpcProto.Protos
{
    public sealed class InitRetrieveAllTagsNameRequest : Google.Protobuf.IMessage<InitRetrieveAllTagsNameRequest>, Google.Protobuf.IMessage,
        System.IEquatable<InitRetrieveAllTagsNameRequest>, Google.Protobuf.IDeepCloneable<InitRetrieveAllTagsNameRequest>,
        Google.Protobuf.IBufferMessage
    {
        private static readonly Google.Protobuf.MessageParser<InitRetrieveAllTagsNameRequest> _parser;

        private Google.Protobuf.UnknownFieldSet _unknownFields;

        public const int IncludeSystemTagsFieldNumber = 1;

        private bool includeSystemTags_;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.MessageParser<InitRetrieveAllTagsNameRequest> Parser
        {
            get
            {
                return _parser;
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            get
            {
                return TagsReflection.Descriptor.MessageTypes[105];
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
        {
            get
            {
                return Descriptor;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public InitRetrieveAllTagsNameRequest()
        {
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public InitRetrieveAllTagsNameRequest(InitRetrieveAllTagsNameRequest other)
            : this()
        {
            includeSystemTags_ = other.includeSystemTags_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public InitRetrieveAllTagsNameRequest Clone()
        {
            return new InitRetrieveAllTagsNameRequest(this);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IncludeSystemTags
        {
            get
            {
                return includeSystemTags_;
            }
            set
            {
                includeSystemTags_ = value;
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other)
        {
            return Equals(other as InitRetrieveAllTagsNameRequest);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(InitRetrieveAllTagsNameRequest other)
        {
            if (other == null)
            {
                return false;
            }
            if (other == this)
            {
                return true;
            }
            if (IncludeSystemTags != other.IncludeSystemTags)
            {
                return false;
            }
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode()
        {
            int num = default(int);
            num = 1;
            if (IncludeSystemTags)
            {
                num ^= IncludeSystemTags.GetHashCode();
            }
            if (_unknownFields != null)
            {
                num ^= _unknownFields.GetHashCode();
            }
            return num;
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
            if (IncludeSystemTags)
            {
                output.WriteRawTag(8);
                output.WriteBool(IncludeSystemTags);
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
            int num = default(int);
            num = 0;
            if (IncludeSystemTags)
            {
                num += 1 + 1;
            }
            if (_unknownFields != null)
            {
                num += _unknownFields.CalculateSize();
            }
            return num;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(InitRetrieveAllTagsNameRequest other)
        {
            if (other == null)
            {
                return;
            }
            if (other.IncludeSystemTags)
            {
                IncludeSystemTags = other.IncludeSystemTags;
            }
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
        {
            uint num = default(uint);
            while ((num = input.ReadTag()) != 0)
            {
                switch (num)
                {
                    default:
                        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8u:
                        IncludeSystemTags = input.ReadBool();
                        break;
                }
            }
        }

        static InitRetrieveAllTagsNameRequest()
        {
            _parser = new Google.Protobuf.MessageParser<InitRetrieveAllTagsNameRequest>(() => new InitRetrieveAllTagsNameRequest());
        }
    }
}
