using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace GrpcProto.Protos
{

    public sealed class InitializeGetPropertiesFromTagsRequest : IMessage<InitializeGetPropertiesFromTagsRequest>, IBufferMessage
    {
        private static readonly MessageParser<InitializeGetPropertiesFromTagsRequest> _parser = new MessageParser<InitializeGetPropertiesFromTagsRequest>(() => new InitializeGetPropertiesFromTagsRequest());

        private UnknownFieldSet _unknownFields;

        public const int TagNamesFieldNumber = 1;

        private static readonly FieldCodec<string> _repeated_tagNames_codec = FieldCodec.ForString(10u);

        private readonly RepeatedField<string> tagNames_ = new RepeatedField<string>();

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public static MessageParser<InitializeGetPropertiesFromTagsRequest> Parser
        {
            get { return _parser; }
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            get { return TagsReflection.Descriptor.MessageTypes[73]; }
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public InitializeGetPropertiesFromTagsRequest()
        {
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public InitializeGetPropertiesFromTagsRequest(InitializeGetPropertiesFromTagsRequest other) : this()
        {
            tagNames_ = other.tagNames_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public InitializeGetPropertiesFromTagsRequest Clone()
        {
            return new InitializeGetPropertiesFromTagsRequest(this);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public RepeatedField<string> TagNames
        {
            get { return tagNames_; }
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as InitializeGetPropertiesFromTagsRequest);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public bool Equals(InitializeGetPropertiesFromTagsRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (!tagNames_.Equals(other.tagNames_))
            {
                return false;
            }
            return Equals(_unknownFields, other._unknownFields);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            hash ^= tagNames_.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            tagNames_.WriteTo(ref output, _repeated_tagNames_codec);
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            size += tagNames_.CalculateSize(_repeated_tagNames_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public void MergeFrom(InitializeGetPropertiesFromTagsRequest other)
        {
            if (other == null)
            {
                return;
            }
            tagNames_.Add(other.tagNames_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (tag)
                {
                    case 10u:
                        tagNames_.AddEntriesFrom(ref input, _repeated_tagNames_codec);
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

}
