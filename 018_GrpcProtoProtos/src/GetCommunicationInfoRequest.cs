/*
 * Represents a protobuf message with one string field, numbered 1, and converts it to and from the
 * binary wire format. The shared parser creates empty instances and fills them through
 * InternalMergeFrom; WriteTo and MergeFrom(CodedInputStream) hand off to the buffer-based
 * InternalWriteTo and InternalMergeFrom. Any field this type does not know is kept in an
 * unknown-field set, so it survives a read and a later write. TagName is never null, and an empty
 * TagName counts as unset: it is not written, not merged and not hashed.
 */
using Grpc.Core;
using System;
using System.Collections.Concurrent;

namespace GrpcProto.Protos
{
    public sealed class GetCommunicationInfoRequest : global::Google.Protobuf.IMessage<GetCommunicationInfoRequest>, global::Google.Protobuf.IMessage, global::System.IEquatable<GetCommunicationInfoRequest>, global::Google.Protobuf.IDeepCloneable<GetCommunicationInfoRequest>, global::Google.Protobuf.IBufferMessage
    {
        /// <summary>
        /// Every message parsed through Parser starts as a new instance from the parameterless
        /// constructor, so TagName begins as an empty string.
        /// </summary>
        private static readonly global::Google.Protobuf.MessageParser<GetCommunicationInfoRequest> _parser = new global::Google.Protobuf.MessageParser<GetCommunicationInfoRequest>(() => new GetCommunicationInfoRequest());
        /// <summary>
        /// Stays null until a tag this type does not handle is read or merged in.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;
        public const int TagNameFieldNumber = 1;
        private string _tagName;
        /// <summary>
        /// Parser for this message.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static global::Google.Protobuf.MessageParser<GetCommunicationInfoRequest> Parser
        {
            get
            {
                return _parser;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            get
            {
                // The message type is looked up by its position in the TagsReflection file
                // descriptor's list.
                return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[128];
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor
        {
            get
            {
                return Descriptor;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetCommunicationInfoRequest()
        {
            // Setting an empty string here lets every Length check below skip null tests.
            _tagName = "";
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetCommunicationInfoRequest(GetCommunicationInfoRequest other) : this()
        {
            _tagName = other._tagName;
            // The unknown fields are cloned, so the copy does not share a mutable set with the
            // source.
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetCommunicationInfoRequest Clone()
        {
            return new GetCommunicationInfoRequest(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string TagName
        {
            get { return _tagName; }
            set
            {
                // CheckNotNull throws on null, which keeps TagName non-null for serialization,
                // equality and hashing.
                _tagName = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as GetCommunicationInfoRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(GetCommunicationInfoRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (TagName != other.TagName) return false;
            // The static object Equals also counts two null unknown-field sets as equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            // The hash starts at 1 and XORs in the string's hash only when it is non-empty, so an
            // empty TagName hashes the same as a fresh instance, matching Equals.
            if (TagName.Length != 0) hash ^= TagName.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString()
        {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output)
        {
            // WriteRawMessage reaches InternalWriteTo through the IBufferMessage interface.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output)
        {
            if (TagName.Length != 0)
            {
                // Tag 10 is field number 1 shifted left three bits, with wire type 2
                // (length-delimited) in the low bits.
                output.WriteRawTag(10);
                output.WriteString(TagName);
            }
            if (_unknownFields != null)
            {
                // Unknown fields are written after the known field, in the order they were read.
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (TagName.Length != 0)
            {
                // For TagName "abc" this adds 1 tag byte, plus 1 length byte and 3 UTF-8 bytes
                // from ComputeStringSize, giving 5, which must match what InternalWriteTo writes.
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(TagName);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(GetCommunicationInfoRequest other)
        {
            // A null source leaves this instance unchanged.
            if (other == null)
            {
                return;
            }
            // An empty TagName in the source counts as unset, so it does not overwrite a value
            // already here.
            if (other.TagName.Length != 0)
            {
                TagName = other.TagName;
            }
            // The merged unknown-field set is assigned back, because a null set may be replaced by
            // a new one.
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Unrecognised tags, including field 1 sent with another wire type, are
                        // stored rather than dropped.
                        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        {
                            // If field 1 appears more than once, each read overwrites the last, so
                            // the final value wins.
                            TagName = input.ReadString();
                            break;
                        }
                }
            }
        }
    }
}
