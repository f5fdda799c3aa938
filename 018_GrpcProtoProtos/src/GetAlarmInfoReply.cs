using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace GrpcProto.Protos
{
    public sealed class GetAlarmInfoReply : Google.Protobuf.IMessage<GetAlarmInfoReply>, IEquatable<GetAlarmInfoReply>, Google.Protobuf.IDeepCloneable<GetAlarmInfoReply>, Google.Protobuf.IBufferMessage
    {
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetAlarmInfoReply()
        {

        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetAlarmInfoReply(GetAlarmInfoReply other) : this()
        {
            info_ = other.info_.Clone();
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>Field number for the "info" field.</summary>
        public const int InfoFieldNumber = 1;
        private static readonly Google.Protobuf.FieldCodec<string> InfoCodec = Google.Protobuf.FieldCodec.ForString(10);
        private readonly Google.Protobuf.Collections.RepeatedField<string> info_ = new Google.Protobuf.Collections.RepeatedField<string>();

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Google.Protobuf.Collections.RepeatedField<string> Info
        {
            get
            {
                return info_;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as GetAlarmInfoReply);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(GetAlarmInfoReply other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (!info_.Equals(other.info_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            hash ^= info_.GetHashCode();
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
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
        {
            info_.WriteTo(ref output, InfoCodec);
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
            size += info_.CalculateSize(InfoCodec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(GetAlarmInfoReply other)
        {
            if (other == null)
            {
                return;
            }
            info_.Add(other.info_);
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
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
                        {
                            info_.AddEntriesFrom(ref input, InfoCodec);
                            break;
                        }
                }
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetAlarmInfoReply Clone()
        {
            return new GetAlarmInfoReply(this);
        }

        private static readonly Google.Protobuf.MessageParser<GetAlarmInfoReply> _parser = new Google.Protobuf.MessageParser<GetAlarmInfoReply>(() => new GetAlarmInfoReply());
        private Google.Protobuf.UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static Google.Protobuf.MessageParser<GetAlarmInfoReply> Parser { get { return _parser; } }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor { get { return TagsReflection.Descriptor.MessageTypes[281]; } }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor { get { return Descriptor; } }
    }
}
