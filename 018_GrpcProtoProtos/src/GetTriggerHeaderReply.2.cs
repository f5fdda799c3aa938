/*
 * Holds a protobuf reply whose only field is a repeated list of strings, and provides copying,
 * equality, hashing, sizing, serialization and parsing for it. Public WriteTo and MergeFrom hand
 * the stream work to the IBufferMessage methods InternalWriteTo and InternalMergeFrom. Tags the
 * message does not recognize are kept in an unknown-field set, so they are written back out after
 * the known field.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
namespace GrpcProto.Protos {
    public sealed class GetTriggerHeaderReply : IMessage<GetTriggerHeaderReply>
        , IBufferMessage
    {
        /// <summary>
        /// Each parse starts from a fresh empty instance made by this factory and then merges the
        /// input into it.
        /// </summary>
        private static readonly MessageParser<GetTriggerHeaderReply> _parser = new MessageParser<GetTriggerHeaderReply>(() => new GetTriggerHeaderReply());
        /// <summary>
        /// Stays null until an unrecognized tag is read, or until unknown fields are merged or
        /// cloned in from another message, so every use checks for null first.
        /// </summary>
        private UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static MessageParser<GetTriggerHeaderReply> Parser { get { return _parser; } }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            // The index is this message's position among the message types of the generated file
            // descriptor and must stay in step with it.
            get { return EventsReflection.Descriptor.MessageTypes[8]; }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetTriggerHeaderReply()
        {
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetTriggerHeaderReply(GetTriggerHeaderReply other) : this()
        {
            // Cloning copies the list itself, and strings are immutable, so later changes to
            // either message's list do not affect the other.
            triggerHeader_ = other.triggerHeader_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public GetTriggerHeaderReply Clone()
        {
            return new GetTriggerHeaderReply(this);
        }

        /// <summary>Field number for the "TriggerHeader" field.</summary>
        public const int TriggerHeaderFieldNumber = 1;
        /// <summary>
        /// Tag 10 is field number 1 with wire type 2 (length-delimited), computed as (1 &lt;&lt; 3)
        /// | 2.
        /// </summary>
        private static readonly FieldCodec<string> _repeated_triggerHeader_codec
            = FieldCodec.ForString(10);
        private readonly RepeatedField<string> triggerHeader_ = new RepeatedField<string>();
        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public RepeatedField<string> TriggerHeader
        {
            get { return triggerHeader_; }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as GetTriggerHeaderReply);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(GetTriggerHeaderReply other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // The list comparison is element by element and in order, so ["a","b"] does not equal
            // ["b","a"].
            if(!triggerHeader_.Equals(other.triggerHeader_)) return false;
            // The static Equals also returns true when both unknown-field sets are null.
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            // Unknown fields are mixed in only when present, so equal messages give equal hashes.
            hash ^= triggerHeader_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            // The stream calls back into InternalWriteTo below through IBufferMessage.
            output.WriteRawMessage(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            // Each string is written as its own tag-10 record, and an empty list writes no bytes.
            triggerHeader_.WriteTo(ref output, _repeated_triggerHeader_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            // For ["ab"], the size is 1 tag byte + 1 length byte + 2 UTF-8 bytes = 4.
            size += triggerHeader_.CalculateSize(_repeated_triggerHeader_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(GetTriggerHeaderReply other)
        {
            if (other == null)
            {
                return;
            }
            // Entries are appended, not replaced, so merging ["b"] into ["a"] gives ["a","b"].
            triggerHeader_.Add(other.triggerHeader_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            // The stream calls back into InternalMergeFrom below, so parsing into an existing
            // instance also appends.
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch(tag) {
                    default:
                    {
                        // Any tag other than 10 is kept rather than dropped, so it can be written
                        // back out by InternalWriteTo.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    }
                    case 10: {
                        // Adds the decoded strings after any entries already present.
                        triggerHeader_.AddEntriesFrom(ref input, _repeated_triggerHeader_codec);
                        break;
                    }
                }
            }
        }
    }
}
