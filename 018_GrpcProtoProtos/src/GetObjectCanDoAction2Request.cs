/*
 * Holds two strings, tagged as protobuf fields 1 and 2, and converts them to and from the protobuf
 * wire format. Writing goes from WriteTo through the stream's WriteRawMessage into
 * InternalWriteTo. Reading goes from MergeFrom(CodedInputStream), or from Parser, through
 * ReadRawMessage into InternalMergeFrom. Only non-empty strings are written. Unrecognized tags are
 * kept in _unknownFields and written back out, so fields this type does not know about survive a
 * round trip. CalculateSize has to match InternalWriteTo byte for byte, because the stream uses it
 * to size the output.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos
{
    public sealed class GetObjectCanDoAction2Request : pb::IMessage<GetObjectCanDoAction2Request>, global::System.IEquatable<GetObjectCanDoAction2Request>, pb::IDeepCloneable<GetObjectCanDoAction2Request>, pb::IBufferMessage
    {
        /// <summary>
        /// The parser builds an empty instance with the default constructor and then merges the
        /// input into it.
        /// </summary>
        private static readonly pb::MessageParser<GetObjectCanDoAction2Request> _parser = new pb::MessageParser<GetObjectCanDoAction2Request>(() => new GetObjectCanDoAction2Request());
        /// <summary>
        /// Stays null until an unrecognized tag is read or merged in, and null means there are no
        /// unknown fields. Equals, GetHashCode, CalculateSize and InternalWriteTo all handle the
        /// null case.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        public const int DocNameFieldNumber =   1;
        /// <summary>
        /// Defaults to the empty string and is never null, because the setter rejects null. An
        /// empty value counts as absent: it is not written, and MergeFrom does not copy it.
        /// </summary>
        private string docName_ = "";
        public const int ObjectNameFieldNumber =  2;
        private string objectName_ = "";


        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<GetObjectCanDoAction2Request> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Looks up this message's descriptor by its position in the SecurityReflection file
            // descriptor's list of message types.
            get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[17]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetObjectCanDoAction2Request() {
            docName_ = "";
            objectName_ = "";
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetObjectCanDoAction2Request(GetObjectCanDoAction2Request other) : this() {
            docName_ = other.docName_;
            objectName_ = other.objectName_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetObjectCanDoAction2Request Clone() {
            return new GetObjectCanDoAction2Request(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string DocName {
            get { return docName_; }
            set {
                // CheckNotNull throws on null. This keeps the invariant that the Length checks
                // elsewhere never see a null string.
                docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string ObjectName {
            get { return objectName_; }
            set {
                objectName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetObjectCanDoAction2Request);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(GetObjectCanDoAction2Request other) {
            if (other == null) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (DocName != other.DocName) return false;
            if (ObjectName != other.ObjectName) return false;
            // The static object.Equals treats two null sets as equal, so two messages with no
            // unknown fields compare equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // Empty strings are skipped, so a default instance hashes to 1. The values are
            // combined with XOR, so if both fields hold the same non-empty string, their hashes
            // cancel and the result is also 1.
            if (DocName.Length != 0) hash ^= DocName.GetHashCode();
            if (ObjectName.Length != 0) hash ^= ObjectName.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            // Returns the message as JSON text for diagnostics, not a wire encoding.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (DocName.Length != 0) {
                // Tag 10 is field number 1 shifted left by 3 (8), ORed with wire type 2, which
                // marks a length-delimited value. An empty DocName writes nothing at all.
                output.WriteRawTag(10);
                output.WriteString(DocName);
            }
            if (ObjectName.Length != 0) {
                // Tag 18 is field 2 shifted left by 3 (16), ORed with wire type 2.
                output.WriteRawTag(18);
                output.WriteString(ObjectName);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (DocName.Length != 0) {
                // The 1 counts the single tag byte. ComputeStringSize adds the varint length
                // prefix and the UTF-8 bytes. For example, "abc" costs 1 + 1 + 3 = 5 bytes.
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

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(GetObjectCanDoAction2Request other) {
            if (other == null) {
                return;
            }
            // Only non-empty values are copied, so merging a message with empty fields cannot
            // clear a value already set here. The unknown fields of both messages are combined.
            if (other.DocName.Length != 0) {
                DocName = other.DocName;
            }
            if (other.ObjectName.Length != 0) {
                ObjectName = other.ObjectName;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        // Any tag other than 10 or 18 is stored rather than dropped. This includes
                        // field 1 or 2 arriving with a different wire type, such as tag 8.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // If the field appears more than once in the input, the last value read is
                        // the one kept.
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
