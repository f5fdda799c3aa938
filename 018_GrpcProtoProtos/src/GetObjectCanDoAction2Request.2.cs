using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using pb = global::Google.Protobuf;

namespace GrpcProto.Protos
{
    /// <summary>Request naming a document and an object to check an action against.</summary>
    [DebuggerNonUserCode]
    public sealed class GetObjectCanDoAction2Request : IMessage<GetObjectCanDoAction2Request>, pb::IBufferMessage
    {
        private UnknownFieldSet _unknownFields;
        private string _docName = "";
        private string _objectName = "";

        /// <summary>Parser describing serialize / deserialize operation of the message</summary>
        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        public static MessageParser<GetObjectCanDoAction2Request> Parser { get; } = new MessageParser<GetObjectCanDoAction2Request>(()=>new GetObjectCanDoAction2Request());

        /// <summary>Descriptor of the message</summary>
        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor { get { return SecurityReflection.Descriptor.MessageTypes[17]; } }

        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor { get { return Descriptor; } }

        /// <summary>Default constructor</summary>
        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        public GetObjectCanDoAction2Request() {
            
            DocName = "";
            ObjectName = "";
        }

        /// <summary>Copy constructor used for cloning messages</summary>
        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        public GetObjectCanDoAction2Request(GetObjectCanDoAction2Request other) : this() {
            
            DocName = other.DocName;
            ObjectName = other.ObjectName;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        public GetObjectCanDoAction2Request Clone()  {
            return new GetObjectCanDoAction2Request(this);
        }

        /// <summary>Field number of the "DocName" field.</summary>
        public const int DocNameFieldNumber = 1;
        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        public string DocName {
            get { return _docName; }
            set {
                _docName = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number of the "ObjectName" field.</summary>
        public const int ObjectNameFieldNumber = 2;
        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        public string ObjectName {
            get { return _objectName; }
            set {
                _objectName = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        public override bool Equals(object other) {
            return Equals(other as GetObjectCanDoAction2Request);
        }

        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        public bool Equals(GetObjectCanDoAction2Request other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }

            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (DocName != other.DocName) return false;
            if (ObjectName != other.ObjectName) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        public override int GetHashCode() {
            int hash = 1;
            if (DocName.Length != 0) hash ^= DocName.GetHashCode();
            if (ObjectName.Length != 0) hash ^= ObjectName.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        public override string ToString() {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        public void WriteTo(pb::CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (DocName.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(DocName);
            }
            if (ObjectName.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(ObjectName);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        public int CalculateSize() {
            int size = 0;
            if (DocName.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
            }
            if (ObjectName.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(ObjectName);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        public void MergeFrom(GetObjectCanDoAction2Request other) {
            if (other == null) {
                return;
            }
            if (other.DocName.Length != 0) {
                DocName = other.DocName;
            }
            if (other.ObjectName.Length != 0) {
                ObjectName = other.ObjectName;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [GeneratedCode("protoc", null)][DebuggerNonUserCode]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    DocName = input.ReadString();
                    break;
                }
                case 18: {
                    ObjectName = input.ReadString();
                    break;
                }
                }
            }
        }

    }
}
