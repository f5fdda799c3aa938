/*
 * A protobuf message carrying a single boolean, has_removed (field 1), together with its parsing,
 * serialization, equality, cloning and merging. Reading enters through Parser or
 * MergeFrom(CodedInputStream), which hands off to InternalMergeFrom; writing enters through
 * WriteTo, which hands off to InternalWriteTo, and CalculateSize must count exactly the bytes
 * InternalWriteTo emits. Tags this type does not recognize are kept in _unknownFields, so they
 * survive a parse-and-write round trip and also take part in equality and hashing. False is the
 * default and is not written, so a false value and an absent field read back the same.
 */
using Grpc.Core;
using System;

namespace GrpcProto.Protos
{
    public sealed class RemoveUserReply : global::Google.Protobuf.IMessage<RemoveUserReply>, global::Google.Protobuf.IMessage, IEquatable<RemoveUserReply>, global::Google.Protobuf.IDeepCloneable<RemoveUserReply>, global::Google.Protobuf.IBufferMessage
    {
        /// <summary>
        /// Each parse gets a fresh, empty instance from this factory, which the parsed bytes are
        /// then merged into.
        /// </summary>
        private static readonly global::Google.Protobuf.MessageParser<RemoveUserReply> _parser = new global::Google.Protobuf.MessageParser<RemoveUserReply>(() => new RemoveUserReply());
        /// <summary>
        /// Stays null until an unrecognized tag is read or merged in, which is why every method
        /// below checks it for null first.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        /// <summary>Field number for the "has_removed" field.</summary>
        public const int HasRemovedFieldNumber = 1;
        private bool hasRemoved_;

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Google.Protobuf.MessageParser<RemoveUserReply> Parser { get { return _parser; } }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            // The descriptor is looked up by position in SecurityReflection's message list, so
            // this index depends on where the message is declared in its file descriptor.
            get { return SecurityReflection.Descriptor.MessageTypes[36]; }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        global::Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public RemoveUserReply()
        {
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public RemoveUserReply(RemoveUserReply other) : this()
        {
            hasRemoved_ = other.hasRemoved_;
            // The unknown-field set is cloned rather than sharing the reference, so later changes
            // to the copy's unknown fields do not reach the original.
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public RemoveUserReply Clone()
        {
            return new RemoveUserReply(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool HasRemoved
        {
            get { return hasRemoved_; }
            set
            {
                hasRemoved_ = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as RemoveUserReply);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(RemoveUserReply other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (HasRemoved != other.HasRemoved) return false;
            // The static object.Equals treats two null sets as equal, so two messages without
            // unknown fields compare on HasRemoved alone.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // Starting from 1, a false value adds nothing, so a default message with no unknown
            // fields always hashes to 1.
            if (HasRemoved != false) hash ^= HasRemoved.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override string ToString()
        {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output)
        {
            if (HasRemoved != false)
            {
                // Tag 8 is field number 1 shifted left by three bits with wire type 0 (varint): (1
                // << 3) | 0 = 8.
                output.WriteRawTag(8);
                output.WriteBool(HasRemoved);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (HasRemoved != false)
            {
                // One byte for tag 8 plus one byte for the boolean varint, so a true value costs 2
                // bytes and a false value costs 0.
                size += 1 + 1;
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(RemoveUserReply other)
        {
            if (other == null)
            {
                return;
            }
            // Only a true value is copied, so merging a message holding false never clears a true
            // already set here.
            if (other.HasRemoved != false)
            {
                HasRemoved = other.HasRemoved;
            }
            // Unknown fields from the other message are added to this one's set instead of
            // replacing it.
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Any tag other than 8, including field 1 arriving with an unexpected wire
                        // type, is stored as unknown rather than dropped.
                        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8: {
                        // If field 1 appears more than once in the input, the last value read
                        // wins.
                        HasRemoved = input.ReadBool();
                        break;
                    }
                }
            }
        }
    }
}
