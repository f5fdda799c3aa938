/*
 * Defines a protobuf reply message with one boolean field, plus its binary and JSON-diagnostic
 * handling, equality, hashing and copying. Parsing enters through Parser or
 * MergeFrom(CodedInputStream), which hands control to InternalMergeFrom. Writing enters through
 * WriteTo, which reaches InternalWriteTo. CalculateSize must predict exactly the bytes
 * InternalWriteTo emits. Fields this type does not recognise are kept in _unknownFields and travel
 * through cloning, merging, equality and output, so a round trip does not drop them.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

#line hidden

namespace GrpcProto.Protos
{

    public sealed class AddUserReply : pb::IMessage<AddUserReply>, pb::IMessage, global::System.IEquatable<AddUserReply>, pb::IDeepCloneable<AddUserReply>, pb::IBufferMessage
    {
        /// <summary>
        /// One shared parser builds each message through the parameterless constructor and then
        /// merges the input bytes into it.
        /// </summary>
        private static readonly pb::MessageParser<AddUserReply> _parser = new pb::MessageParser<AddUserReply>(() => new AddUserReply());
        /// <summary>
        /// Stays null until an unrecognised field is read or merged in, so every method using it
        /// checks for null first.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<AddUserReply> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            // The descriptor is found by its position in the generated reflection data's message
            // list, so that list's order must match this index.
            get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[35]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public AddUserReply()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public AddUserReply(AddUserReply other) : this()
        {
            hasAdded_ = other.hasAdded_;
            // The unknown-field set is cloned rather than shared, so later merges into the copy
            // leave the source untouched.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public AddUserReply Clone()
        {
            return new AddUserReply(this);
        }

        /// <summary>Field number for the "HasAdded" field.</summary>
        public const int HasAddedFieldNumber = 1;
        private bool hasAdded_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool HasAdded
        {
            get { return hasAdded_; }
            set
            {
                hasAdded_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as AddUserReply);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(AddUserReply other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Instances are equal only when the flag and any preserved unknown fields both match.
            if (HasAdded != other.HasAdded) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            // A false flag leaves the hash unchanged, so a default message hashes to 1. A true
            // flag with no unknown fields gives 1 ^ 1 = 0.
            if (HasAdded != false) hash ^= HasAdded.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // WriteRawMessage routes back into InternalWriteTo below.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            // Under proto3 defaults, false is never written, so an all-default message serialises
            // to zero bytes apart from unknown fields.
            if (HasAdded != false)
            {
                // Tag 8 is field number 1 shifted left by three, with wire type 0 (varint): (1 <<
                // 3) | 0.
                output.WriteRawTag(8);
                output.WriteBool(HasAdded);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (HasAdded != false)
            {
                // One byte for tag 8 and one byte for the bool varint. This must stay in step with
                // InternalWriteTo.
                size += 1 + 1;
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(AddUserReply other)
        {
            // Merging null is a no-op rather than an error.
            if (other == null)
            {
                return;
            }
            // A false value in the source is treated as unset, so it never clears a true value
            // already held here.
            if (other.HasAdded != false)
            {
                HasAdded = other.HasAdded;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
            switch(tag) {
                default:
                    // Any other tag, including field 1 sent with an unexpected wire type, is
                    // stored as an unknown field so it can be written back out unchanged.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 8: {
                  // If field 1 appears more than once, each read overwrites the last, so the final
                  // occurrence wins.
                  HasAdded = input.ReadBool();
                  break;
                }
              }
            }
        }
    }
}
