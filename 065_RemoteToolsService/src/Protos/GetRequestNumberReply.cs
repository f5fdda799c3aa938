using Google.Protobuf;
using Google.Protobuf.Reflection;

using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace RemoteToolsService.Protos {
    public sealed class GetRequestNumberReply : IMessage<GetRequestNumberReply>, IMessage, IEquatable<GetRequestNumberReply>, IDeepCloneable<GetRequestNumberReply>, IBufferMessage {
        private static readonly MessageParser<GetRequestNumberReply> parser = new (() => new GetRequestNumberReply());
        private UnknownFieldSet unknownFields;

        public const int RequestNumberFieldNumber = 1;
        private string requestNumber = "";

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public static MessageParser<GetRequestNumberReply> Parser {
            get { return parser; }
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor {
            get { return LicenseReflection.Descriptor.MessageTypes[13]; }
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor {
            get { return Descriptor; }
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public GetRequestNumberReply() {
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public GetRequestNumberReply(GetRequestNumberReply other) : this() {
            requestNumber = other.requestNumber;
            unknownFields = UnknownFieldSet.Clone(other.unknownFields);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public GetRequestNumberReply Clone() {
            return new GetRequestNumberReply(this);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public string RequestNumber {
            get { return requestNumber; }
            set { requestNumber = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public override bool Equals(object other) {
            return Equals(other as GetRequestNumberReply);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public bool Equals(GetRequestNumberReply other) {
            if (other is null)
                return false;
            if (ReferenceEquals(other, this))
                return true;
            if (RequestNumber != other.RequestNumber)
                return false;
            return Equals(unknownFields, other.unknownFields);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public override int GetHashCode() {
            int hash = 1;
            if (RequestNumber.Length != 0)
                hash ^= RequestNumber.GetHashCode();
            if (unknownFields != null)
                hash ^= unknownFields.GetHashCode();
            return hash;
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public override string ToString() {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        void IBufferMessage.InternalWriteTo(ref WriteContext output) {
            if (RequestNumber.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(RequestNumber);
            }
            if (unknownFields != null)
                unknownFields.WriteTo(ref output);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public int CalculateSize() {
            int size = 0;
            if (RequestNumber.Length != 0)
                size += 1 + CodedOutputStream.ComputeStringSize(RequestNumber);
            if (unknownFields != null)
                size += unknownFields.CalculateSize();
            return size;
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public void MergeFrom(GetRequestNumberReply other) {
            if (other == null)
                return;
            if (other.RequestNumber.Length != 0)
                RequestNumber = other.RequestNumber;
            unknownFields = UnknownFieldSet.MergeFrom(unknownFields, other.unknownFields);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    case 10:
                        RequestNumber = input.ReadString();
                        break;
                    default:
                        unknownFields = UnknownFieldSet.MergeFieldFrom(unknownFields, ref input);
                        break;
                }
            }
        }
    }
}
