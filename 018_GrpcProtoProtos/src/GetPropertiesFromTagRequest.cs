namespace GrpcProto.Protos {
    public sealed class GetPropertiesFromTagRequest : Google.Protobuf.IMessage<GetPropertiesFromTagRequest>, Google.Protobuf.IMessage, System.IEquatable<GetPropertiesFromTagRequest>, Google.Protobuf.IDeepCloneable<GetPropertiesFromTagRequest>, Google.Protobuf.IBufferMessage {
        private static readonly Google.Protobuf.MessageParser<GetPropertiesFromTagRequest> _parser;
        private Google.Protobuf.UnknownFieldSet _unknownFields;
        public const int TagNameFieldNumber = 1;
        private string tagName_;
        public const int PropertiesFieldNumber = 2;
        private Google.Protobuf.ByteString properties_;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.MessageParser<GetPropertiesFromTagRequest> Parser { get { return _parser; } }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get { return TagsReflection.Descriptor.MessageTypes[68]; }
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetPropertiesFromTagRequest() {
            tagName_ = "";
            properties_ = Google.Protobuf.ByteString.Empty;
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetPropertiesFromTagRequest(GetPropertiesFromTagRequest other) : this() {
            tagName_ = other.tagName_;
            properties_ = other.properties_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetPropertiesFromTagRequest Clone() {
            return new GetPropertiesFromTagRequest(this);
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string TagName {
            get { return tagName_; }
            set { tagName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value"); }
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Google.Protobuf.ByteString Properties {
            get { return properties_; }
            set { properties_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value"); }
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetPropertiesFromTagRequest);
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(GetPropertiesFromTagRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (TagName != other.TagName) return false;
            if (Properties != other.Properties) return false;
            return Equals(_unknownFields, other._unknownFields);
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (TagName.Length != 0) hash ^= ((object)TagName).GetHashCode();
            if (Properties.Length != 0) hash ^= ((object)Properties).GetHashCode();
            if (_unknownFields != null) {
                hash ^= ((object)_unknownFields).GetHashCode();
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
            if (TagName.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(TagName);
            }
            if (Properties.Length != 0) {
                output.WriteRawTag(18);
                output.WriteBytes(Properties);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (TagName.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(TagName);
            }
            if (Properties.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeBytesSize(Properties);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(GetPropertiesFromTagRequest other) {
            if (other == null) {
                return;
            }
            if (other.TagName.Length != 0) {
                TagName = other.TagName;
            }
            if (other.Properties.Length != 0) {
                Properties = other.Properties;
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
                switch (tag) {
                default:
                    _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    TagName = input.ReadString();
                    break;
                }
                case 18: {
                    Properties = input.ReadBytes();
                    break;
                }
                }
            }
        }
        static GetPropertiesFromTagRequest() {
            _parser = new Google.Protobuf.MessageParser<GetPropertiesFromTagRequest>(() => new GetPropertiesFromTagRequest());
        }
    }
}
