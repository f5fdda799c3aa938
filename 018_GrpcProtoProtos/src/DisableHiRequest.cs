namespace GrpcProto.Protos
{
    using Google.Protobuf;
    using Google.Protobuf.Collections;
    using Google.Protobuf.Reflection;
    using Grpc.Core;
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public sealed class DisableHiRequest : IMessage<DisableHiRequest>, IMessage, IEquatable<DisableHiRequest>, IDeepCloneable<DisableHiRequest>, IBufferMessage
    {
        private static readonly MessageParser<DisableHiRequest> _parser = new MessageParser<DisableHiRequest>(()=>new DisableHiRequest());
        private UnknownFieldSet _unknownFields;
        public const int TagFieldNumber = 1;
        private string tag_;

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageParser<DisableHiRequest> Parser =>
            _parser;

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor =>
            TagsReflection.Descriptor.MessageTypes[30];

        [GeneratedCode("protoc", null), DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor =>
            Descriptor;

        [GeneratedCode("protoc", null), DebuggerNonUserCode]
        public DisableHiRequest()
        {
            this.tag_ = "";
        }

        [GeneratedCode("protoc", null), DebuggerNonUserCode]
        public DisableHiRequest(DisableHiRequest other) : this()
        {
            this.tag_ = other.tag_;
            this._unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [GeneratedCode("protoc", null), DebuggerNonUserCode]
        public DisableHiRequest Clone() => 
            new DisableHiRequest(this);

        [GeneratedCode("protoc", null), DebuggerNonUserCode]
        public string Tag
        {
            get => 
                this.tag_;
            set => 
                this.tag_ = ProtoPreconditions.CheckNotNull<string>(value, "value");
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override bool Equals(object other) => 
            this.Equals(other as DisableHiRequest);

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public bool Equals(DisableHiRequest other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (this.Tag != other.Tag)
            {
                return false;
            }
            return object.Equals(this._unknownFields, other._unknownFields);
        }

        [GeneratedCode("protoc", null), DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int num = 1;
            if (this._unknownFields != null)
            {
                num ^= this._unknownFields.GetHashCode();
            }
            if (this.Tag.Length != 0)
            {
                num ^= this.Tag.GetHashCode();
            }
            return num;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override string ToString() => 
            JsonFormatter.ToDiagnosticString(this);

        [GeneratedCode("protoc", null), DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [GeneratedCode("protoc", null), DebuggerNonUserCode]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (this.Tag.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(this.Tag);
            }
            if (this._unknownFields != null)
            {
                this._unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int num = 0;
            if (this.Tag.Length != 0)
            {
                num += 1 + CodedOutputStream.ComputeStringSize(this.Tag);
            }
            if (this._unknownFields != null)
            {
                num += this._unknownFields.CalculateSize();
            }
            return num;
        }

        [GeneratedCode("protoc", null), DebuggerNonUserCode]
        public void MergeFrom(DisableHiRequest other)
        {
            if (other != null)
            {
                if (other.Tag.Length != 0)
                {
                    this.Tag = other.Tag;
                }
                this._unknownFields = UnknownFieldSet.MergeFrom(this._unknownFields, other._unknownFields);
            }
        }

        [GeneratedCode("protoc", null), DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [GeneratedCode("protoc", null), DebuggerNonUserCode]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint num;
            while ((num = input.ReadTag()) != 0)
            {
                if (num == 10)
                {
                    this.Tag = input.ReadString();
                }
                else
                {
                    this._unknownFields = UnknownFieldSet.MergeFieldFrom(this._unknownFields, ref input);
                }
            }
        }
    }
}
