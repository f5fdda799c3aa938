/*
 * Defines a protobuf reply message that carries a single boolean, along with any fields it does
 * not recognise. Google.Protobuf drives it through the IBufferMessage hooks. WriteTo and
 * MergeFrom(CodedInputStream) pass the stream to the raw message calls, which then call
 * InternalWriteTo and InternalMergeFrom. Unrecognised fields are kept in an UnknownFieldSet and
 * carried through cloning, merging, equality, hashing and re-serialisation.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Grpc.Core;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace GrpcProto.Protos {
    public sealed class DirectoryExistsReply : IMessage<DirectoryExistsReply>, IMessage, IEquatable<DirectoryExistsReply>, IDeepCloneable<DirectoryExistsReply>, IBufferMessage {
        /// <summary>
        /// The factory gives the parser an empty instance, which parsing then fills through
        /// MergeFrom.
        /// </summary>
        private static readonly MessageParser<DirectoryExistsReply> _parser = new MessageParser<DirectoryExistsReply>(() => new DirectoryExistsReply());
        /// <summary>
        /// Stays null until an unrecognised field is read or merged in, so every user of it checks
        /// for null first.
        /// </summary>
        private UnknownFieldSet _unknownFields;

        /// <summary>Field number for the "exists" field.</summary>
        public const int ExistsFieldNumber = 1;
        private bool exists_;

        /// <summary>Gets the parser.</summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageParser<DirectoryExistsReply> Parser { get => _parser; }
        /// <summary>Gets the reflection descriptor for this type.</summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor { get { return FilesReflection.Descriptor.MessageTypes[34]; } }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor { get { return Descriptor; } }

        /// <summary>Constructs a new instance.</summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public DirectoryExistsReply() {
        }

        /// <summary>Creates a deep clone of this object.</summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public DirectoryExistsReply(DirectoryExistsReply other) : this() {
            exists_ = other.exists_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>Creates a deep clone of this object.</summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public DirectoryExistsReply Clone() {
            return new DirectoryExistsReply(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public bool Exists { get => exists_; set => exists_ = value; }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as DirectoryExistsReply);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public bool Equals(DirectoryExistsReply other) {
            // A null argument, including a non-matching type passed in from Equals(object),
            // compares unequal.
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (Exists != other.Exists) return false;
            // Two replies with the same Exists value are still unequal if their unknown fields
            // differ.
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // False is skipped, so a default instance with no unknown fields hashes to 1.
            if (Exists != false) hash ^= Exists.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override string ToString() {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output) {
            // Under proto3 rules false is the default and is not written, so a false reply with no
            // unknown fields serialises to zero bytes.
            if (Exists != false) {
                // Tag 8 is field number 1 shifted left by three, combined with wire type 0
                // (varint): (1 << 3) | 0 = 8.
                output.WriteRawTag(8);
                output.WriteBool(Exists);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (Exists != false) {
                // One byte holds tag 8 and one byte holds the varint-encoded bool; this must match
                // what InternalWriteTo emits.
                size += 1 + 1;
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(DirectoryExistsReply other) {
            if (other == null) {
                return;
            }
            // False cannot be told apart from an unset field, so merging never turns true back
            // into false.
            if (other.Exists != false) {
                Exists = other.Exists;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                case 8: {
                        // A repeated field 1 overwrites the earlier value, so the last one read
                        // wins.
                        Exists = input.ReadBool();
                        break;
                    }
                default:
                    // Any other tag is stored rather than dropped, so it is written back out by
                    // InternalWriteTo.
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                }
            }
        }
    }
}
