using System;
using System.Diagnostics;

namespace GrpcProto.Protos
{
    public sealed class EnableEnumerationReply : Google.Protobuf.IMessage<EnableEnumerationReply>, Google.Protobuf.IMessage, System.IEquatable<EnableEnumerationReply>, Google.Protobuf.IDeepCloneable<EnableEnumerationReply>, Google.Protobuf.IBufferMessage
    {
        private static readonly Google.Protobuf.MessageParser<EnableEnumerationReply> _parser = new Google.Protobuf.MessageParser<EnableEnumerationReply>(() => new EnableEnumerationReply());
        private Google.Protobuf.UnknownFieldSet _unknownFields;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        public static Google.Protobuf.MessageParser<EnableEnumerationReply> Parser { get { return _parser; } }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[313]; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        public EnableEnumerationReply()
        {
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        public EnableEnumerationReply(EnableEnumerationReply other) : this()
        {
            success_ = other.success_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        public EnableEnumerationReply Clone()
        {
            return new EnableEnumerationReply(this);
        }

        /// <summary>Field number for the "success" field.</summary>
        public const int SuccessFieldNumber = 1;
        private bool success_;
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        public bool Success
        {
            get { return success_; }
            set
            {
                success_ = value;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        public override bool Equals(object other)
        {
            return Equals(other as EnableEnumerationReply);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        public bool Equals(EnableEnumerationReply other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (Success != other.Success) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Success != false) hash ^= Success.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        public override string ToString()
        {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
        {
            if (Success != false)
            {
                output.WriteRawTag(8);
                output.WriteBool(Success);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        public int CalculateSize()
        {
            int size = 0;
            if (Success != false)
            {
                size += 1 + 1;
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        public void MergeFrom(EnableEnumerationReply other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Success != false)
            {
                Success = other.Success;
            }
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.11.4")]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
            switch(tag)
                {
                    default:
                        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8: {
                        Success = input.ReadBool();
                        break;
                    }
                }
            }
        }
    }
}
