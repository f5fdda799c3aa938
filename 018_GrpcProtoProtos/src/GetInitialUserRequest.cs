/*
 * A protocol buffers message with no declared fields: every field it reads is kept as an unknown
 * field and written back out unchanged. Parsing runs from MergeFrom(CodedInputStream) into
 * InternalMergeFrom, and writing runs from WriteTo into InternalWriteTo. Both paths share the
 * single _unknownFields state, which also drives equality, hashing, size, merging and cloning.
 * _unknownFields stays null until a field is read or merged, and the members here allow for that
 * null.
 */
namespace GrpcProto.Protos
{
    using pb = global::Google.Protobuf;
    using pbr = global::Google.Protobuf.Reflection;

    public sealed class GetInitialUserRequest : pb::IMessage<GetInitialUserRequest>
        , pb::IBufferMessage
    {
        /// <summary>
        /// One parser is shared by all callers; its factory builds a fresh empty instance for each
        /// parse, so parsed messages never share state.
        /// </summary>
        private static readonly pb::MessageParser<GetInitialUserRequest> _parser = new pb::MessageParser<GetInitialUserRequest>(() => new GetInitialUserRequest());
        /// <summary>
        /// Null means no unknown fields have been seen yet, which is the state of a newly
        /// constructed message.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        /// <summary>
        /// Parser for this message type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<GetInitialUserRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // The descriptor is taken by its position in the schema's list of message types. That
            // position must match this message's place in the schema, or reflection reports the
            // wrong type.
            get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[24]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetInitialUserRequest() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetInitialUserRequest(GetInitialUserRequest other) : this() {
            // The unknown fields are cloned rather than shared, so later merges into the copy do
            // not reach the original.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>
        /// Creates a deep clone of this object.
        /// </summary>
        /// <returns>
        /// A deep clone of this object.
        /// </returns>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public GetInitialUserRequest Clone() {
            return new GetInitialUserRequest(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
            // The as-cast yields null for any other type, so the typed Equals returns false for
            // it.
            return Equals(other as GetInitialUserRequest);
        }

        /// <summary>
        /// Returns whether the other GetInitialUserRequest is equal to this instance.
        /// </summary>
        /// <param name="other">The other GetInitialUserRequest to compare this instance to.</param>
        /// <returns>true if the other GetInitialUserRequest is equal to this instance; false otherwise.</returns>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(GetInitialUserRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // object.Equals treats two null sets as equal, so two fresh messages compare equal. A
            // null set against a non-null one compares unequal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
            // Hashing starts at 1, so a message with no unknown fields always hashes to 1.
            int hash = 1;
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
            // Renders the message as JSON for diagnostics.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            // WriteRawMessage calls back into InternalWriteTo through IBufferMessage.
            output.WriteRawMessage(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
            // With no unknown fields the size is 0, so the message serializes to zero bytes.
            int size = 0;
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(GetInitialUserRequest other) {
            if (other == null) {
                return;
            }
            // Merging adds the other message's unknown fields to this one's; a null other is
            // ignored by the check above.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of the input or the current length limit, which ends
            // the loop. No field numbers are declared, so every tag falls through to the
            // unknown-field store.
            while ((tag = input.ReadTag()) != 0) {
            // MergeFieldFrom consumes the value belonging to the tag just read. Without this step
            // the stream would be left mid-field and the next tag read would be wrong.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            }
        }
    }
}
