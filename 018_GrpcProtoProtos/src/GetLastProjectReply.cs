using System.CodeDom.Compiler;

namespace GrpcProto.Protos {
    [GeneratedCode("protoc", null)]
    public sealed class GetLastProjectReply : Google.Protobuf.IMessage<GetLastProjectReply>, Google.Protobuf.IMessage, System.IEquatable<GetLastProjectReply>, Google.Protobuf.IDeepCloneable<GetLastProjectReply>, Google.Protobuf.IBufferMessage {
        private static readonly Google.Protobuf.MessageParser<GetLastProjectReply> _parser = new Google.Protobuf.MessageParser<GetLastProjectReply>(() => new GetLastProjectReply());

        private Google.Protobuf.UnknownFieldSet _unknownFields;

        public const int ProjectNameFieldNumber = 1;

        private string projectName_ = "";

        [GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public static Google.Protobuf.MessageParser<GetLastProjectReply> Parser => _parser;

        [System.Diagnostics.DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor => MasterListenerReflection.Descriptor.MessageTypes[64];

        [System.Diagnostics.DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor => Descriptor;

        [System.Diagnostics.DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetLastProjectReply() {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetLastProjectReply(GetLastProjectReply other) : this() {
            projectName_ = other.projectName_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetLastProjectReply Clone() {
            return new GetLastProjectReply(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string ProjectName {
            get { return projectName_; }
            set { projectName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(System.Object other) {
            return Equals(other as GetLastProjectReply);
        }

        [GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(GetLastProjectReply other) {
            if (other == null) {
                return false;
            }

            if (ReferenceEquals(other, this)) {
                return true;
            }

            if (ProjectName != other.ProjectName) return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int o = 1;
            if (ProjectName.Length != 0) {
                o ^= ProjectName.GetHashCode();
            }

            if (_unknownFields != null) {
                o ^= _unknownFields.GetHashCode();
            }

            return o;
        }

        [GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public override string ToString() {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
            if (ProjectName.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(ProjectName);
            }

            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int o = 0;
            if (ProjectName.Length != 0) {
                o += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(ProjectName);
            }

            if (_unknownFields != null) {
                o += _unknownFields.CalculateSize();
            }

            return o;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(GetLastProjectReply other) {
            if (other == null) {
                return;
            }

            if (other.ProjectName.Length != 0) {
                ProjectName = other.ProjectName;
            }

            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
            uint o;
            while ((o = input.ReadTag()) != 0) {
                switch (o) {
                    default:
                        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        ProjectName = input.ReadString();
                        break;
                }
            }
        }
    }
}
