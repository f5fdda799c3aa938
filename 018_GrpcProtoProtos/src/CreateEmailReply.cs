using System;

namespace GrpcProto.Protos
{
    public sealed class CreateEmailReply : Google.Protobuf.IMessage<CreateEmailReply>, Google.Protobuf.IMessage, System.IEquatable<CreateEmailReply>, Google.Protobuf.IDeepCloneable<CreateEmailReply>, Google.Protobuf.IBufferMessage
    {
        private static readonly Google.Protobuf.MessageParser<CreateEmailReply> _parser = new Google.Protobuf.MessageParser<CreateEmailReply>(() => new CreateEmailReply());

        private Google.Protobuf.UnknownFieldSet _unknownFields;

        public const int ErrorFieldNumber = 1;
        private int error_;

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.MessageParser<CreateEmailReply> Parser
        {
            get { return CreateEmailReply._parser; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            get { return global::GrpcProto.Protos.HelpersReflection.Descriptor.MessageTypes[37]; }
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public CreateEmailReply()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public CreateEmailReply(CreateEmailReply other) : this()
        {
            this.error_ = other.error_;
            this._unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public CreateEmailReply Clone()
        {
            return new CreateEmailReply(this);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public int Error
        {
            get { return this.error_; }
            set { this.error_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return this.Equals(other as CreateEmailReply);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(CreateEmailReply other)
        {
            if (other == null)
            {
                return false;
            }
            if (other == this)
            {
                return true;
            }
            if (this.Error != other.Error)
            {
                return false;
            }
            return object.Equals(this._unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hashCode = 1;
            if (this.Error != 0)
            {
                hashCode ^= this.Error.GetHashCode();
            }
            if (this._unknownFields != null)
            {
                hashCode ^= this._unknownFields.GetHashCode();
            }
            return hashCode;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
        {
            if (this.Error != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(this.Error);
            }
            if (this._unknownFields != null)
            {
                this._unknownFields.WriteTo(ref output);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int num = 0;
            if (this.Error != 0)
            {
                num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.Error);
            }
            if (this._unknownFields != null)
            {
                num += this._unknownFields.CalculateSize();
            }
            return num;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(CreateEmailReply other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Error != 0)
            {
                this.Error = other.Error;
            }
            this._unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(this._unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (tag)
                {
                    case 8u:
                        this.Error = input.ReadInt32();
                        break;
                    default:
                        this._unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(this._unknownFields, ref input);
                        break;
                }
            }
        }
    }
}
