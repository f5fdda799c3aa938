/*
 * Holds a protobuf message with two string fields, DocName (field 1) and ObjectName (field 2), and
 * lets it be cloned, compared, hashed, sized, written and parsed. Writing emits each non-empty
 * string after its tag and then any unknown fields kept from parsing, and CalculateSize applies
 * the same rules so its count matches the written bytes. Parsing reads tags until the input ends,
 * sets the known fields and keeps every other field in _unknownFields so it survives a round trip.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos 
{
    public sealed class GetObjectCanESign2Request : pb::IMessage<GetObjectCanESign2Request>
        , pb::IBufferMessage
    {
        /// <summary>
        /// The factory gives each parse a fresh instance to fill in.
        /// </summary>
        static readonly pb::MessageParser<GetObjectCanESign2Request> _parser = new pb::MessageParser<GetObjectCanESign2Request>(() => new GetObjectCanESign2Request());
        private pb::UnknownFieldSet _unknownFields;

        public static pb::MessageParser<GetObjectCanESign2Request> Parser { get { return _parser; } }

        public static pbr::MessageDescriptor Descriptor {
            // The index must match this message's position among the message types of the
            // descriptor.
            get { return SecurityReflection.Descriptor.MessageTypes[21]; }
        }

        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        /// <summary>
        /// Empty strings stand in for unset values, so the getters and the Length checks below
        /// never see null.
        /// </summary>
        public GetObjectCanESign2Request() {
            docName_ = "";
            objectName_ = "";
        }

        public GetObjectCanESign2Request(GetObjectCanESign2Request other) : this() {
            docName_ = other.docName_;
            objectName_ = other.objectName_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        public GetObjectCanESign2Request Clone() {
            return new GetObjectCanESign2Request(this);
        }

        /// <summary>Field number for the "DocName" field.</summary>
        public const int DocNameFieldNumber = 1;
        private string docName_;
        public string DocName {
            get { return docName_; }
            set {
                // A null value throws here, which keeps the non-null rule that the rest of the
                // class relies on.
                docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "ObjectName" field.</summary>
        public const int ObjectNameFieldNumber = 2;
        private string objectName_;
        public string ObjectName {
            get { return objectName_; }
            set {
                objectName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public override bool Equals(object other) {
            return Equals(other as GetObjectCanESign2Request);
        }

        public bool Equals(GetObjectCanESign2Request other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (DocName != other.DocName) return false;
            if (ObjectName != other.ObjectName) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode() {
            int hash = 1;
            // Empty strings add nothing, so a message with both fields empty and no unknown fields
            // hashes to 1.
            if (DocName.Length != 0) hash ^= DocName.GetHashCode();
            if (ObjectName.Length != 0) hash ^= ObjectName.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(pb::CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (DocName.Length != 0) {
                // Tag 10 is field 1 shifted left by three bits, combined with wire type 2 for
                // length-delimited data, so (1 << 3) | 2 = 10. By the same rule, field 2 gives the
                // tag 18 used below.
                output.WriteRawTag(10);
                output.WriteString(DocName);
            }
            if (ObjectName.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(ObjectName);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        public int CalculateSize() {
            int size = 0;
            if (DocName.Length != 0) {
                // The size is one tag byte plus the length prefix plus the UTF-8 bytes. For
                // example, "abc" gives 1 + 1 + 3 = 5.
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

        public void MergeFrom(GetObjectCanESign2Request other) {
            if (other == null) {
                return;
            }
            // Only non-empty source values are copied, so merging never clears a field that is
            // already set.
            if (other.DocName.Length != 0) {
                DocName = other.DocName;
            }
            if (other.ObjectName.Length != 0) {
                ObjectName = other.ObjectName;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                    // Unrecognized tags, including known field numbers with an unexpected wire
                    // type, are kept rather than dropped.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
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
