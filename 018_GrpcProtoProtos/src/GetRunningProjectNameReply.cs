namespace GrpcProto.Protos {
    public sealed class GetRunningProjectNameReply : Google.Protobuf.IMessage<GetRunningProjectNameReply>, Google.Protobuf.IMessage, System.IEquatable<GetRunningProjectNameReply>, Google.Protobuf.IDeepCloneable<GetRunningProjectNameReply>, Google.Protobuf.IBufferMessage {
        private static readonly Google.Protobuf.MessageParser<GetRunningProjectNameReply> _parser;

        private Google.Protobuf.UnknownFieldSet _unknownFields;

        public const int ProjectNameFieldNumber = 1;

        private string projectName_;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.MessageParser<GetRunningProjectNameReply> Parser {
            get { return _parser; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get { return MasterListenerReflection.Descriptor.MessageTypes[57]; }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetRunningProjectNameReply() {
            projectName_ = "";
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetRunningProjectNameReply(GetRunningProjectNameReply other) : this() {
            projectName_ = other.projectName_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetRunningProjectNameReply Clone() {
            return new GetRunningProjectNameReply(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string ProjectName {
            get { return projectName_;}
            set {
                projectName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetRunningProjectNameReply);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(GetRunningProjectNameReply other) {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (ProjectName != other.ProjectName)
            {
                return false;
            }
            return Equals(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            int o = 1;
            if (ProjectName.Length != 0)
            {
                o ^= ProjectName.GetHashCode();
            }
            if (_unknownFields != null)
            {
                o ^= _unknownFields.GetHashCode();
            }
            return o;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
            if (ProjectName.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(ProjectName);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            int o = 0;
            if (ProjectName.Length != 0)
            {
                o += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(ProjectName);
            }
            if (_unknownFields != null)
            {
                o += _unknownFields.CalculateSize();
            }
            return o;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(GetRunningProjectNameReply other) {
            if (other == null)
            {
                return;
            }
            if (other.ProjectName.Length != 0)
            {
                ProjectName = other.ProjectName;
            }
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
            uint o;
            while ((o = input.ReadTag()) != 0u)
            {
                switch (o)
                {
                default:
                {
                    _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                }
                case 10:
                {
                    ProjectName = input.ReadString();
                    break;
                }
                }
            }
        }

        static GetRunningProjectNameReply() {
            _parser = new Google.Protobuf.MessageParser<GetRunningProjectNameReply>(() => new GetRunningProjectNameReply());
        }
    }
}
