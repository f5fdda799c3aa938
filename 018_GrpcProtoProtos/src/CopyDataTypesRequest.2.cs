/*
 * Holds a protobuf message with two string fields (numbers 1 and 2) and one bool field (number 3),
 * plus any fields it doesn't recognize. Writing goes from WriteTo through WriteRawMessage into
 * InternalWriteTo, which emits only fields that differ from their defaults. Parsing goes from
 * MergeFrom(CodedInputStream) through ReadRawMessage into InternalMergeFrom, which keeps unknown
 * tags in _unknownFields so they are written back out unchanged. CalculateSize must count exactly
 * the bytes that InternalWriteTo writes.
 */
using System;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos
{
    public sealed class CopyDataTypesRequest : pb::IMessage<CopyDataTypesRequest>, global::System.IEquatable<CopyDataTypesRequest>, pb::IDeepCloneable<CopyDataTypesRequest>, pb::IBufferMessage {
        /// <summary>
        /// Each parse builds a fresh instance through this factory and then merges the input into
        /// it.
        /// </summary>
        private static readonly pb::MessageParser<CopyDataTypesRequest> _parser = new pb::MessageParser<CopyDataTypesRequest>(() => new CopyDataTypesRequest());
        /// <summary>
        /// Stays null until an unrecognized field is read or merged in, so every use below checks
        /// for null first.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<CopyDataTypesRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::Reflection.MessageDescriptor Descriptor {
            // The descriptor is picked by position in the TagsReflection message list, so it
            // depends on that list's order.
            get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[139]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pb::Reflection.MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public CopyDataTypesRequest() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public CopyDataTypesRequest(CopyDataTypesRequest other) : this() {
            // Strings are immutable, so sharing the references is enough, but unknown fields are
            // cloned so later merges into the copy leave the source untouched.
            tagToCopy_ = other.tagToCopy_;
            tagToPaste_ = other.tagToPaste_;
            copyAllProperties_ = other.copyAllProperties_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public CopyDataTypesRequest Clone() {
            return new CopyDataTypesRequest(this);
        }

        /// <summary>Field number for the "TagToCopy" field.</summary>
        public const int TagToCopyFieldNumber = 1;
        /// <summary>
        /// Starts as the proto3 default of an empty string. The setter rejects null, so the Length
        /// checks below never meet a null.
        /// </summary>
        private string tagToCopy_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string TagToCopy {
            get { return tagToCopy_; }
            set {
                // A null value throws here instead of being stored, which keeps the field
                // non-null.
                tagToCopy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "TagToPaste" field.</summary>
        public const int TagToPasteFieldNumber = 2;
        private string tagToPaste_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string TagToPaste {
            get { return tagToPaste_; }
            set {
                tagToPaste_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "CopyAllProperties" field.</summary>
        public const int CopyAllPropertiesFieldNumber = 3;
        private bool copyAllProperties_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool CopyAllProperties {
            get { return copyAllProperties_; }
            set {
                copyAllProperties_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as CopyDataTypesRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(CopyDataTypesRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            // Comparing an instance with itself returns true without walking the fields.
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (TagToCopy != other.TagToCopy) return false;
            if (TagToPaste != other.TagToPaste) return false;
            if (CopyAllProperties != other.CopyAllProperties) return false;
            // The static object.Equals treats two null sets as equal, so messages with no unknown
            // fields still match.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            // Each field joins the hash only when it is not at its default. A message that sets a
            // field to "" or false therefore hashes the same as one that leaves it unset, just as
            // Equals treats them alike.
            int hash = 1;
            if (TagToCopy.Length != 0) hash ^= TagToCopy.GetHashCode();
            if (TagToPaste.Length != 0) hash ^= TagToPaste.GetHashCode();
            if (CopyAllProperties != false) hash ^= CopyAllProperties.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            // Hands off to the buffer-based InternalWriteTo below through the library's
            // raw-message path.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (TagToCopy.Length != 0) {
                // 10 is field 1 shifted left by three bits with wire type 2 (length-delimited):
                // 1<<3 | 2.
                output.WriteRawTag(10);
                output.WriteString(TagToCopy);
            }
            if (TagToPaste.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(TagToPaste);
            }
            if (CopyAllProperties != false) {
                // 24 is field 3 with wire type 0 (varint): 3<<3 | 0. An unset or false bool is
                // left out entirely.
                output.WriteRawTag(24);
                output.WriteBool(CopyAllProperties);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (TagToCopy.Length != 0) {
                // Adds one tag byte plus the length prefix and the UTF-8 bytes. For "abc" that is
                // 1 + (1 + 3) = 5 bytes.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(TagToCopy);
            }
            if (TagToPaste.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(TagToPaste);
            }
            if (CopyAllProperties != false) {
                // One tag byte and one varint byte, because true always encodes as the single byte
                // 1.
                size += 1 + 1;
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(CopyDataTypesRequest other) {
            if (other == null) {
                return;
            }
            // Only non-default values overwrite, so a merge can never reset a field back to "" or
            // false.
            if (other.TagToCopy.Length != 0) {
                TagToCopy = other.TagToCopy;
            }
            if (other.TagToPaste.Length != 0) {
                TagToPaste = other.TagToPaste;
            }
            if (other.CopyAllProperties != false) {
                CopyAllProperties = other.CopyAllProperties;
            }
            // Unknown fields from both messages are combined instead of replaced.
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
                        // Keeps tags this message doesn't recognize so they survive a read and
                        // write round trip.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // If field 1 appears more than once in the input, each later value
                        // overwrites the earlier one, so the last value wins.
                        TagToCopy = input.ReadString();
                        break;
                    }
                    case 18: {
                        TagToPaste = input.ReadString();
                        break;
                    }
                    case 24: {
                        // A bool on the wire is a varint, and any nonzero value reads as true.
                        CopyAllProperties = input.ReadBool();
                        break;
                    }
                }
            }
        }
    }
}
