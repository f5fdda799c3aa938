using System;

namespace GrpcProto.Protos
{
    public sealed class GetFilesRequest : Google.Protobuf.IMessage<GetFilesRequest>, Google.Protobuf.IMessage, System.IEquatable<GetFilesRequest>, Google.Protobuf.IDeepCloneable<GetFilesRequest>, Google.Protobuf.IBufferMessage
    {
        private static readonly Google.Protobuf.MessageParser<GetFilesRequest> _parser = new Google.Protobuf.MessageParser<GetFilesRequest>(() => new GetFilesRequest());
        private Google.Protobuf.UnknownFieldSet _unknownFields;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.MessageParser<GetFilesRequest> Parser { get { return _parser; } }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            get { return global::GrpcProto.Protos.FilesReflection.Descriptor.MessageTypes[5]; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetFilesRequest()
        {
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetFilesRequest(GetFilesRequest other) : this()
        {
            path_ = other.path_;
            extension_ = other.extension_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetFilesRequest Clone()
        {
            return new GetFilesRequest(this);
        }

        /// <summary>Field number for the "path" field.</summary>
        public const int PathFieldNumber = 1;
        private string path_ = "";
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Path
        {
            get { return path_; }
            set
            {
                path_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "extension" field.</summary>
        public const int ExtensionFieldNumber = 2;
        private string extension_ = "";
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Extension
        {
            get { return extension_; }
            set
            {
                extension_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as GetFilesRequest);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(GetFilesRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (Path != other.Path) return false;
            if (Extension != other.Extension) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Path.Length != 0) hash ^= Path.GetHashCode();
            if (Extension.Length != 0) hash ^= Extension.GetHashCode();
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
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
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
            if (Path.Length != 0) {
              output.WriteRawTag(10);
              output.WriteString(Path);
            }
            if (Extension.Length != 0) {
              output.WriteRawTag(18);
              output.WriteString(Extension);
            }
            if (_unknownFields != null) {
              _unknownFields.WriteTo(ref output);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (Path.Length != 0) {
              size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Path);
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
        public void MergeFrom(GetFilesRequest other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Path.Length != 0) {
              Path = other.Path;
            }
            if (other.Extension.Length != 0) {
              Extension = other.Extension;
            }
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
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
            switch(tag) {
                default:
                  _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                  break;
                case 10: {
                  Path = input.ReadString();
                  break;
                }
                case 18: {
                  Extension = input.ReadString();
                  break;
                }
              }
            }
        }
    }
}
