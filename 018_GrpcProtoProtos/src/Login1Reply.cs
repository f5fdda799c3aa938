/*
 * A protobuf message that carries one int32 field, field number 1, alongside any fields the parser
 * did not recognize. Writing goes from WriteTo through the library into InternalWriteTo, and
 * parsing goes from MergeFrom(CodedInputStream) into InternalMergeFrom. Zero is the field's
 * default, so it is never written, never copied by a merge and never mixed into the hash, which
 * makes a zero value look the same as an absent one. Unknown fields are kept as read and written
 * back out, and they count toward equality, hashing and size.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public sealed partial class Login1Reply : pb::IMessage<Login1Reply>
        , pb::IBufferMessage
    {
        /// <summary>
        /// The shared parser creates each instance through the parameterless constructor, so
        /// OnConstruction also runs for parsed messages.
        /// </summary>
        private static readonly pb::MessageParser<Login1Reply> _parser = new pb::MessageParser<Login1Reply>(() => new Login1Reply());
        /// <summary>
        /// Stays null until parsing or merging meets an unrecognized field, so every user of it
        /// checks for null first.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<Login1Reply> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Looks up position 29 in the message list of the reflection descriptor, so that index
            // must stay aligned with where this message sits in that list.
            get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[29]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Login1Reply() {
            OnConstruction();
        }

        partial void OnConstruction();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Login1Reply(Login1Reply other) : this() {
            hasLogged_ = other.hasLogged_;
            // The unknown fields are cloned rather than shared, so changing the copy's unknown
            // fields leaves the original unchanged.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Login1Reply Clone() {
            return new Login1Reply(this);
        }

        /// <summary>Field number for the "hasLogged" field.</summary>
        public const int HasLoggedFieldNumber = 1;
        private int hasLogged_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int HasLogged {
            get { return hasLogged_; }
            set {
                hasLogged_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as Login1Reply);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(Login1Reply other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Two messages whose field values match are still unequal if their unknown fields
            // differ.
            if (HasLogged != other.HasLogged) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // Skipping zero gives a default message the same hash whether or not the field was
            // ever set.
            if (HasLogged != 0) hash ^= HasLogged.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (HasLogged != 0) {
                // Tag 8 is built as (field number 1 << 3) | wire type 0, where wire type 0 means
                // varint, and the value follows it.
                output.WriteRawTag(8);
                output.WriteInt32(HasLogged);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (HasLogged != 0) {
                // One byte for the tag plus the varint length of the value. For example, 5 takes 1
                // + 1 = 2 bytes. A negative int32 is sign-extended to a 10-byte varint, so -1
                // takes 11 bytes.
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(HasLogged);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Login1Reply other) {
            if (other == null) {
                return;
            }
            // Because only nonzero values are copied, merging from a message whose field is 0
            // keeps this message's current value.
            if (other.HasLogged != 0) {
                HasLogged = other.HasLogged;
            }
            // Unknown fields from the other message are added to this message's set instead of
            // replacing it.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                    default:
                        // Any tag other than 8, including field 1 sent with an unexpected wire
                        // type, is kept as an unknown field rather than being dropped.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8: {
                        // If field 1 appears more than once, each read overwrites the previous
                        // one, so the last value wins.
                        HasLogged = input.ReadInt32();
                        break;
                    }
                }
            }
        }

    }

}

#endregion Designer generated code
