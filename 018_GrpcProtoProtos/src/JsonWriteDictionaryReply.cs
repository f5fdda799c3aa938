namespace GrpcProto.Protos {
    public sealed class JsonWriteDictionaryReply : Google.Protobuf.IMessage<JsonWriteDictionaryReply>, Google.Protobuf.IMessage, System.IEquatable<JsonWriteDictionaryReply>, Google.Protobuf.IDeepCloneable<JsonWriteDictionaryReply>, Google.Protobuf.IBufferMessage {
        private static readonly Google.Protobuf.MessageParser<JsonWriteDictionaryReply> _parser;
        private Google.Protobuf.UnknownFieldSet _unknownFields;
        public const int StatusFieldNumber = 1;
        private bool status_;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.MessageParser<JsonWriteDictionaryReply> Parser { get { return _parser; } }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get { return global::GrpcProto.Protos.FilesReflection.Descriptor.MessageTypes[59]; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public JsonWriteDictionaryReply() {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public JsonWriteDictionaryReply(JsonWriteDictionaryReply other) : this() {
            status_ = other.status_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public JsonWriteDictionaryReply Clone() {
            return new JsonWriteDictionaryReply(this);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Status {
            get { return status_; }
            set {
                status_ = value;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as JsonWriteDictionaryReply);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(JsonWriteDictionaryReply other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (Status != other.Status) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (Status != false) hash ^= Status.GetHashCode();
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

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
            if (Status != false) {
                output.WriteRawTag(8);
                output.WriteBool(Status);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (Status != false) {
                size += 1 + 1;
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(JsonWriteDictionaryReply other) {
            if (other == null) {
                return;
            }
            if (other.Status != false) {
                Status = other.Status;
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
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                    _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 8: {
                    Status = input.ReadBool();
                    break;
                }
              }
            }
        }

        static JsonWriteDictionaryReply() {
            _parser = new Google.Protobuf.MessageParser<JsonWriteDictionaryReply>(() => new JsonWriteDictionaryReply());
        }
    }
}
