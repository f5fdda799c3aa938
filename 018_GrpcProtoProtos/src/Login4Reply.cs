using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace GrpcProto.Protos
{
    public sealed class Login4Reply : IMessage<Login4Reply>, IMessage, IEquatable<Login4Reply>, IDeepCloneable<Login4Reply>, IBufferMessage
    {
        private static readonly MessageParser<Login4Reply> _parser = new MessageParser<Login4Reply>(() => new Login4Reply());
        private UnknownFieldSet _unknownFields;
        public const int HasLoggedFieldNumber = 1;
        private int hasLogged_;

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public static MessageParser<Login4Reply> Parser
        {
            get { return _parser; }
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            get { return SecurityReflection.Descriptor.MessageTypes[32]; }
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public Login4Reply()
        {
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public Login4Reply(Login4Reply other) : this()
        {
            hasLogged_ = other.hasLogged_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public Login4Reply Clone()
        {
            return new Login4Reply(this);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public int HasLogged
        {
            get { return hasLogged_; }
            set { hasLogged_ = value; }
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as Login4Reply);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public bool Equals(Login4Reply other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (HasLogged != other.HasLogged)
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
            if (HasLogged != 0)
            {
                hash ^= HasLogged.GetHashCode();
            }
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
            if (HasLogged != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(HasLogged);
            }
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
            if (HasLogged != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(HasLogged);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public void MergeFrom(Login4Reply other)
        {
            if (other == null)
            {
                return;
            }
            if (other.HasLogged != 0)
            {
                HasLogged = other.HasLogged;
            }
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
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8:
                        HasLogged = input.ReadInt32();
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }
}
