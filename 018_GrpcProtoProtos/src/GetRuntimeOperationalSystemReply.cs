namespace GrpcProto.Protos {
    public sealed class GetRuntimeOperationalSystemReply : Google.Protobuf.IMessage<GetRuntimeOperationalSystemReply>, System.IEquatable<GetRuntimeOperationalSystemReply>, Google.Protobuf.IDeepCloneable<GetRuntimeOperationalSystemReply>, Google.Protobuf.IBufferMessage {

        private static readonly Google.Protobuf.MessageParser<GetRuntimeOperationalSystemReply> _parser;
        private Google.Protobuf.UnknownFieldSet _unknownFields;
        public const int SoNameFieldNumber = 1;
        private string soName_;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.MessageParser<GetRuntimeOperationalSystemReply> Parser {
            get {
                return _parser;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get {
                return HelpersReflection.Descriptor.MessageTypes[31];
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public GetRuntimeOperationalSystemReply() {
            soName_ = "";
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public GetRuntimeOperationalSystemReply(GetRuntimeOperationalSystemReply other) : this() {
            soName_ = other.soName_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public GetRuntimeOperationalSystemReply Clone() {
            return new GetRuntimeOperationalSystemReply(this);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string SoName {
            get {
                return soName_;
            }
            set {
                soName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, nameof(value));
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetRuntimeOperationalSystemReply);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(GetRuntimeOperationalSystemReply other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (SoName != other.SoName) {
                return false;
            }
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            if (SoName.Length != 0) {
                hash ^= SoName.GetHashCode();
            }
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
            if (SoName.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(SoName);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            if (SoName.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(SoName);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(GetRuntimeOperationalSystemReply other) {
            if (other == null) {
                return;
            }
            if (other.SoName.Length != 0) {
                SoName = other.SoName;
            }
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10u: {
                        SoName = input.ReadString();
                        break;
                    }
                }
            }
        }

        static GetRuntimeOperationalSystemReply() {
            _parser = new Google.Protobuf.MessageParser<GetRuntimeOperationalSystemReply>(() => new GetRuntimeOperationalSystemReply());
        }
    }
}
