namespace GrpcProto.Protos
{
    public sealed class getMessagesReply : Google.Protobuf.IMessage<getMessagesReply>, Google.Protobuf.IMessage, System.IEquatable<getMessagesReply>, Google.Protobuf.IDeepCloneable<getMessagesReply>, Google.Protobuf.IBufferMessage
    {

        static getMessagesReply()
        {
            _parser = new Google.Protobuf.MessageParser<getMessagesReply>(() => new getMessagesReply());
            _repeated_messages_codec = Google.Protobuf.FieldCodec.ForMessage<MessageDataProto>(10, MessageDataProto.Parser);
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public getMessagesReply()
        {
            messages_ = new Google.Protobuf.Collections.RepeatedField<MessageDataProto>();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public getMessagesReply(getMessagesReply other) : this()
        {
            messages_ = other.messages_.Clone();
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public getMessagesReply Clone()
        {
            return new getMessagesReply(this);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other)
        {
            return Equals(other as getMessagesReply);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(getMessagesReply other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if ((ReferenceEquals(other, this)))
            {
                return true;
            }

            if (!messages_.Equals(other.messages_)) return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode()
        {
            int hash = 1;
            hash ^= messages_.GetHashCode();
            if ((object)_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }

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

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
        {
            messages_.WriteTo(ref output, _repeated_messages_codec);
            if ((object)_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            size += messages_.CalculateSize(_repeated_messages_codec);
            if ((object)_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }

            return size;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(getMessagesReply other)
        {
            if (other == null)
            {
                return;
            }

            messages_.Add(other.messages_);
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        {
                            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                            break;
                        }

                    case 10:
                        {
                            messages_.AddEntriesFrom(ref input, _repeated_messages_codec);
                            break;
                        }
                }
            }
        }

        private Google.Protobuf.UnknownFieldSet _unknownFields;

        public const int MessagesFieldNumber = 1;
        private static readonly Google.Protobuf.FieldCodec<MessageDataProto> _repeated_messages_codec;
        private readonly Google.Protobuf.Collections.RepeatedField<MessageDataProto> messages_;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Google.Protobuf.Collections.RepeatedField<MessageDataProto> Messages
        {
            get
            {
                return messages_;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.MessageParser<getMessagesReply> Parser
        {
            get
            {
                return _parser;
            }
        }

        private static readonly Google.Protobuf.MessageParser<getMessagesReply> _parser;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            get
            {
                return LoggerReflection.Descriptor.MessageTypes[7];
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
    }
}
