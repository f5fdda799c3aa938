using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace GrpcProto.Protos
{
    public sealed class GetEmailListReply : IMessage<GetEmailListReply>, IMessage, IEquatable<GetEmailListReply>, IDeepCloneable<GetEmailListReply>, IBufferMessage
    {
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<GetEmailListReply> Parser
        {
            get
            {
                return _parser;
            }
        }
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            get
            {
                return HelpersReflection.Descriptor.MessageTypes[35];
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor Google.Protobuf.IMessage.Descriptor
        {
            get
            {
                return Descriptor;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetEmailListReply()
        {
            emails_ = new Google.Protobuf.Collections.RepeatedField<string>();
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetEmailListReply(GetEmailListReply other) : this()
        {
            emails_ = other.emails_.Clone();
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetEmailListReply Clone()
        {
            return new GetEmailListReply(this);
        }

        /// <summary>
        /// 电子邮箱列表数组
        /// </summary>
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<string> Emails
        {
            get
            {
                return emails_;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as GetEmailListReply);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(GetEmailListReply other)
        {
            if (other == null)
            {
                return false;
            }
            if (other == this)
            {
                return true;
            }
            if (!emails_.Equals(other.emails_))
            {
                return false;
            }
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            hash ^= emails_.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
        {
            emails_.WriteTo(ref output, _repeated_emails_codec);
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            size += emails_.CalculateSize(_repeated_emails_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(GetEmailListReply other)
        {
            if (other == null)
            {
                return;
            }
            emails_.Add(other.emails_);
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0u)
            {
                if (tag != 10u)
                {
                    _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                }
                else
                {
                    emails_.AddEntriesFrom(ref input, _repeated_emails_codec);
                }
            }
        }

        private static readonly MessageParser<GetEmailListReply> _parser = new MessageParser<GetEmailListReply>(() => new GetEmailListReply());

        private UnknownFieldSet _unknownFields;

        /// <summary>
        /// Field number for the "emails" field.
        /// </summary>
        public const int EmailsFieldNumber = 1;

        private static readonly Google.Protobuf.FieldCodec<string> _repeated_emails_codec = Google.Protobuf.FieldCodec.ForString(10u);

        private readonly Google.Protobuf.Collections.RepeatedField<string> emails_;
    }
}
