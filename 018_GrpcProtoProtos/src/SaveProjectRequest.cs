/*
 * Defines a protobuf message that carries one byte payload in field 1, and it also keeps any
 * fields the schema does not know. Parsing goes through Parser or MergeFrom(CodedInputStream), and
 * both hand off to InternalMergeFrom. Serialization goes through WriteTo to InternalWriteTo, and
 * CalculateSize must report exactly the bytes that InternalWriteTo emits. An empty payload is the
 * default and is never written, so on the wire it looks the same as an absent field. Unknown
 * fields are stored and written back out, so data from other schema versions survives a round
 * trip.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.Diagnostics;

namespace GrpcProto.Protos
{
    public sealed class SaveProjectRequest : IMessage<SaveProjectRequest>, IMessage, IEquatable<SaveProjectRequest>, IDeepCloneable<SaveProjectRequest>, IBufferMessage
    {
        /// <summary>
        /// The factory creates blank instances that parsing then fills through InternalMergeFrom.
        /// </summary>
        private static readonly MessageParser<SaveProjectRequest> _parser = new MessageParser<SaveProjectRequest>(() => new SaveProjectRequest());
        public const int ProjectBytesFieldNumber = 1;
        private UnknownFieldSet _unknownFields;
        private ByteString _projectBytes;

        public static MessageParser<SaveProjectRequest> Parser => _parser;
        public static MessageDescriptor Descriptor => MasterListenerReflection.Descriptor.MessageTypes[25];
        MessageDescriptor IMessage.Descriptor => Descriptor;

        public SaveProjectRequest()
        {
            // The payload starts as empty rather than null, so every reader of ProjectBytes can
            // take Length without a null check.
            _projectBytes = ByteString.Empty;
        }

        public SaveProjectRequest(SaveProjectRequest other) : this()
        {
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
            // ByteString is immutable, so sharing the reference still gives an independent clone;
            // only the unknown field set needs a copy.
            _projectBytes = other._projectBytes;
        }

        public SaveProjectRequest Clone()
        {
            return new SaveProjectRequest(this);
        }

        public ByteString ProjectBytes
        {
            get
            {
                return _projectBytes;
            }
            set
            {
                // Null is rejected so the non-null rule set by the constructor keeps holding;
                // assign ByteString.Empty to clear the payload instead.
                _projectBytes = ProtoPreconditions.CheckNotNull<ByteString>(value, "value");
            }
        }

        public override bool Equals(object other)
        {
            return Equals(other as SaveProjectRequest);
        }

        public bool Equals(SaveProjectRequest other)
        {
            if (other == null)
            {
                return false;
            }
            if ((other == this))
            {
                return true;
            }

            // ByteString's != compares content, not references.
            if (ProjectBytes != other.ProjectBytes) return false;

            return object.Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // An empty payload adds nothing, so a default message hashes to 1.
            if (ProjectBytes.Length != 0)
            {
                hash ^= ProjectBytes.GetHashCode();
            }

            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }

            return hash;
        }

        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (ProjectBytes.Length != 0)
            {
                // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10.
                output.WriteRawTag(10);
                output.WriteBytes(ProjectBytes);
            }

            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (ProjectBytes.Length != 0)
            {
                // The size is one byte for tag 10, plus the varint length prefix, plus the bytes
                // themselves; for example, a 300-byte payload takes 1 + 2 + 300 = 303.
                size += 1 + CodedOutputStream.ComputeBytesSize(ProjectBytes);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }

            return size;
        }

        public void MergeFrom(SaveProjectRequest other)
        {
            if (other == null)
            {
                return;
            }
            // An empty payload in other leaves the current payload unchanged.
            if (other.ProjectBytes.Length != 0)
            {
                ProjectBytes = other.ProjectBytes;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Any other tag is kept as an unknown field rather than dropped, including
                        // field 1 arriving with a different wire type (for example, tag 8).
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        {
                            // If field 1 appears more than once in the input, each occurrence
                            // overwrites the one before, so the last value wins.
                            ProjectBytes = input.ReadBytes();
                            break;
                        }
                }
            }
        }
    }
}
