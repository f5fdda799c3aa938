/*
 * Defines a Protocol Buffers message whose only declared field is a byte string (field 1), plus
 * copying, equality, hashing and wire serialization. Parsing goes through the static parser into
 * InternalMergeFrom, which reads tags until end of input, stores field 1 and keeps any other
 * fields in _unknownFields. Writing goes through InternalWriteTo, which emits field 1 only when it
 * is non-empty and then re-emits the kept unknown fields. CalculateSize must count exactly the
 * bytes InternalWriteTo writes. The descriptor is looked up by position in HistoryReflection.
 */
using System;
using pb = global::Google.Protobuf;

namespace GrpcProto.Protos
{
    public sealed class ReadGetTagsHistoryReply : global::Google.Protobuf.IMessage<ReadGetTagsHistoryReply>, global::Google.Protobuf.IMessage, global::System.IEquatable<ReadGetTagsHistoryReply>, global::Google.Protobuf.IDeepCloneable<ReadGetTagsHistoryReply>, global::Google.Protobuf.IBufferMessage
    {
        /// <summary>
        /// Each parse starts from a fresh empty instance built by this factory and then merges the
        /// input into it.
        /// </summary>
        private static readonly global::Google.Protobuf.MessageParser<ReadGetTagsHistoryReply> _parser = new global::Google.Protobuf.MessageParser<ReadGetTagsHistoryReply>(() => new ReadGetTagsHistoryReply());
        /// <summary>
        /// Stays null until a field with an unrecognized tag is read or merged in. Those fields are
        /// then written back out, so they survive a parse-and-write round trip.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;
        public const int FileBytesFieldNumber = 1;
        private global::Google.Protobuf.ByteString _fileBytes;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static global::Google.Protobuf.MessageParser<ReadGetTagsHistoryReply> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            // Index 24 must match this message's position among HistoryReflection's message types,
            // or reflection and JSON formatting will use the wrong schema.
            get { return HistoryReflection.Descriptor.MessageTypes[24]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ReadGetTagsHistoryReply() {
            // Starting from the empty string means FileBytes is never null, which matches the null
            // check in its setter.
            _fileBytes = global::Google.Protobuf.ByteString.Empty;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ReadGetTagsHistoryReply(ReadGetTagsHistoryReply other) : this() {
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
            // ByteString is immutable, so sharing the reference gives the copy the same effect as
            // a deep clone.
            _fileBytes = other._fileBytes;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ReadGetTagsHistoryReply Clone() {
            return new ReadGetTagsHistoryReply(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Google.Protobuf.ByteString FileBytes {
            get { return _fileBytes; }
            set {
                // A null value is rejected with an exception. Assign ByteString.Empty to clear the
                // field instead.
                _fileBytes = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as ReadGetTagsHistoryReply);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(ReadGetTagsHistoryReply other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // The ByteString operator compares contents, so two separate instances holding equal
            // bytes count as equal.
            if (FileBytes != other.FileBytes) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // Empty bytes add nothing, so a default message hashes to 1 plus any unknown-field
            // hash.
            if (FileBytes.Length != 0) hash ^= FileBytes.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (FileBytes.Length != 0) {
                // Tag 10 is field number 1 shifted left by 3, combined with wire type 2
                // (length-delimited).
                output.WriteRawTag(10);
                output.WriteBytes(FileBytes);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (FileBytes.Length != 0) {
                // One byte for the tag, plus the varint length, plus the data. For 200 bytes that
                // is 1 + 2 + 200 = 203.
                size += 1 + pb::CodedOutputStream.ComputeBytesSize(FileBytes);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(ReadGetTagsHistoryReply other) {
            if (other == null) {
                return;
            }
            // An empty source value never overwrites a non-empty one, so merging a default message
            // leaves FileBytes unchanged.
            if (other.FileBytes.Length != 0) {
                FileBytes = other.FileBytes;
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
                        // Any tag other than 10, including field 1 sent with an unexpected wire
                        // type, is kept as an unknown field rather than dropped.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // A later occurrence of field 1 in the same input replaces an earlier one.
                        FileBytes = input.ReadBytes();
                        break;
                    }
                }
            }
        }

    }
}
