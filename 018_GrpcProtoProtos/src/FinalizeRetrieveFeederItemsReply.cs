using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
namespace GrpcProto.Protos
{
    public sealed class FinalizeRetrieveFeederItemsReply : IMessage<FinalizeRetrieveFeederItemsReply>, IMessage, IEquatable<FinalizeRetrieveFeederItemsReply>, IDeepCloneable<FinalizeRetrieveFeederItemsReply>, IBufferMessage
    {
        private static readonly MessageParser<FinalizeRetrieveFeederItemsReply> _parser = new MessageParser<FinalizeRetrieveFeederItemsReply>(() => new FinalizeRetrieveFeederItemsReply());
        private UnknownFieldSet _unknownFields;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageParser<FinalizeRetrieveFeederItemsReply> Parser
        {
            get
            {
                return _parser;
            }
        }

        

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            get
            {
                return TagsReflection.Descriptor.MessageTypes[169];
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor
        {
            get
            {
                return FinalizeRetrieveFeederItemsReply.Descriptor;
            }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public FinalizeRetrieveFeederItemsReply()
        {
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public FinalizeRetrieveFeederItemsReply(FinalizeRetrieveFeederItemsReply other) : this()
        {
            this._unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public FinalizeRetrieveFeederItemsReply Clone()
        {
            return new FinalizeRetrieveFeederItemsReply(this);
        }
        [GeneratedCode("protoc", null), DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return this.Equals(other as FinalizeRetrieveFeederItemsReply);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public bool Equals(FinalizeRetrieveFeederItemsReply other)
        {
            if (other == null)
            {
                return false;
            }
            if (other == this)
            {
                return true;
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
            return num;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [GeneratedCode("protoc", null), DebuggerNonUserCode]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (this._unknownFields != null)
            {
                this._unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int num = 0;
            if (this._unknownFields != null)
            {
                num += this._unknownFields.CalculateSize();
            }
            return num;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(FinalizeRetrieveFeederItemsReply other)
        {
            if (other == null)
            {
                return;
            }
            this._unknownFields = UnknownFieldSet.MergeFrom(this._unknownFields, other._unknownFields);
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
            while ((num = input.ReadTag()) != 0u)
            {
                this._unknownFields = UnknownFieldSet.MergeFieldFrom(this._unknownFields, ref input);
            }
        }
    }
}
