using Google.Protobuf;

namespace GrpcProto.Protos
{
    public sealed class UploadRecipeFileRequest : Google.Protobuf.IMessage<UploadRecipeFileRequest>, Google.Protobuf.IMessage, System.IEquatable<UploadRecipeFileRequest>, Google.Protobuf.IDeepCloneable<UploadRecipeFileRequest>, Google.Protobuf.IBufferMessage
    {
        private static readonly MessageParser<UploadRecipeFileRequest> _parser = new MessageParser<UploadRecipeFileRequest>(() => new UploadRecipeFileRequest());
        private UnknownFieldSet _unknownFields;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            get { return MasterListenerReflection.Descriptor.MessageTypes[33]; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public UploadRecipeFileRequest()
        {
            projectName_ = "";
            filePath_ = "";
            fileContent_ = Google.Protobuf.ByteString.Empty;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public UploadRecipeFileRequest(UploadRecipeFileRequest other) : this()
        {
            projectName_ = other.projectName_;
            filePath_ = other.filePath_;
            isRelativePath_ = other.isRelativePath_;
            fileContent_ = other.fileContent_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public UploadRecipeFileRequest Clone()
        {
            return new UploadRecipeFileRequest(this);
        }

        public const int ProjectNameFieldNumber = 1;
        private string projectName_;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string ProjectName
        {
            get
            {
                return projectName_;
            }
            set
            {
                projectName_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int FilePathFieldNumber = 2;
        private string filePath_;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string FilePath
        {
            get
            {
                return filePath_;
            }
            set
            {
                filePath_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int IsRelativePathFieldNumber = 3;
        private bool isRelativePath_;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool IsRelativePath
        {
            get
            {
                return isRelativePath_;
            }
            set
            {
                isRelativePath_ = value;
            }
        }

        public const int FileContentFieldNumber = 4;
        private Google.Protobuf.ByteString fileContent_;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Google.Protobuf.ByteString FileContent
        {
            get
            {
                return fileContent_;
            }
            set
            {
                fileContent_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as UploadRecipeFileRequest);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(UploadRecipeFileRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (ProjectName != other.ProjectName) return false;
            if (FilePath != other.FilePath) return false;
            if (IsRelativePath != other.IsRelativePath) return false;
            if (FileContent != other.FileContent) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (ProjectName.Length != 0) hash ^= ProjectName.GetHashCode();
            if (FilePath.Length != 0) hash ^= FilePath.GetHashCode();
            if (IsRelativePath != false) hash ^= IsRelativePath.GetHashCode();
            if (FileContent.Length != 0) hash ^= FileContent.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }

            return hash;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
        {
            if (ProjectName.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(ProjectName);
            }
            if (FilePath.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(FilePath);
            }
            if (IsRelativePath != false)
            {
                output.WriteRawTag(24);
                output.WriteBool(IsRelativePath);
            }
            if (FileContent.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteBytes(FileContent);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (ProjectName.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(ProjectName);
            }
            if (FilePath.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(FilePath);
            }
            if (IsRelativePath != false)
            {
                size += 1 + 1;
            }
            if (FileContent.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeBytesSize(FileContent);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }

            return size;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(UploadRecipeFileRequest other)
        {
            if (other == null)
            {
                return;
            }

            if (other.ProjectName.Length != 0)
            {
                ProjectName = other.ProjectName;
            }
            if (other.FilePath.Length != 0)
            {
                FilePath = other.FilePath;
            }
            if (other.IsRelativePath != false)
            {
                IsRelativePath = other.IsRelativePath;
            }
            if (other.FileContent.Length != 0)
            {
                FileContent = other.FileContent;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        {
                            ProjectName = input.ReadString();
                            break;
                        }

                    case 18:
                        {
                            FilePath = input.ReadString();
                            break;
                        }

                    case 24:
                        {
                            IsRelativePath = input.ReadBool();
                            break;
                        }

                    case 34:
                        {
                            FileContent = input.ReadBytes();
                            break;
                        }
                }
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static MessageParser<UploadRecipeFileRequest> Parser
        {
            get
            {
                return _parser;
            }
        }
    }
}
