namespace GrpcProto.Protos {
    public sealed class GetFilesWithOptionsRequest : Google.Protobuf.IMessage<GetFilesWithOptionsRequest>, Google.Protobuf.IMessage, System.IEquatable<GetFilesWithOptionsRequest>, Google.Protobuf.IDeepCloneable<GetFilesWithOptionsRequest>, Google.Protobuf.IBufferMessage {
        private static readonly Google.Protobuf.MessageParser<GetFilesWithOptionsRequest> _parser;
        private Google.Protobuf.UnknownFieldSet _unknownFields;
        public const int PathFieldNumber = 1;
        private string path_;
        public const int SearchOptionFieldNumber = 2;
        private int searchOption_;
        public const int ExtensionFieldNumber = 3;
        private string extension_;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.MessageParser<GetFilesWithOptionsRequest> Parser {
            get { return _parser; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get { return FilesReflection.Descriptor.MessageTypes[6]; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public GetFilesWithOptionsRequest() {
            path_ = "";
            extension_ = "";
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public GetFilesWithOptionsRequest(GetFilesWithOptionsRequest other) : this() {
            path_ = other.path_;
            searchOption_ = other.searchOption_;
            extension_ = other.extension_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public GetFilesWithOptionsRequest Clone() {
            return new GetFilesWithOptionsRequest(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Path {
            get { return path_; }
            set {
                path_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int SearchOption {
            get { return searchOption_; }
            set {
                searchOption_ = value;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Extension {
            get { return extension_; }
            set {
                extension_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetFilesWithOptionsRequest);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(GetFilesWithOptionsRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (Path != other.Path) return false;
            if (SearchOption != other.SearchOption) return false;
            if (Extension != other.Extension) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (Path.Length != 0) hash ^= Path.GetHashCode();
            if (SearchOption != 0) hash ^= SearchOption.GetHashCode();
            if (Extension.Length != 0) hash ^= Extension.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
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

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
            if (Path.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(Path);
            }
            if (SearchOption != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(SearchOption);
            }
            if (Extension.Length != 0) {
                output.WriteRawTag(26);
                output.WriteString(Extension);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (Path.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Path);
            }
            if (SearchOption != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(SearchOption);
            }
            if (Extension.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Extension);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(GetFilesWithOptionsRequest other) {
            if (other == null) {
                return;
            }
            if (other.Path.Length != 0) {
                Path = other.Path;
            }
            if (other.SearchOption != 0) {
                SearchOption = other.SearchOption;
            }
            if (other.Extension.Length != 0) {
                Extension = other.Extension;
            }
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                            Path = input.ReadString();
                            break;
                        }
                    case 16: {
                            SearchOption = input.ReadInt32();
                            break;
                        }
                    case 26: {
                            Extension = input.ReadString();
                            break;
                        }
                }
            }
        }

        static GetFilesWithOptionsRequest() {
            _parser = new Google.Protobuf.MessageParser<GetFilesWithOptionsRequest>(() => new GetFilesWithOptionsRequest());
        }
    }
}
