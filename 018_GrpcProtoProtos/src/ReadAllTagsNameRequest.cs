/*
 * A protobuf message with no declared fields: every tag found while parsing is kept in an
 * unknown-field set. That set alone drives equality, hashing, size, cloning, merging and writing.
 * Instances are parsed through the static Parser. MergeFrom(CodedInputStream) and WriteTo hand off
 * to the buffer-based InternalMergeFrom and InternalWriteTo through the input and output contexts.
 */
namespace GrpcProto.Protos {
    public sealed class ReadAllTagsNameRequest : Google.Protobuf.IMessage<ReadAllTagsNameRequest>, Google.Protobuf.IMessage, System.IEquatable<ReadAllTagsNameRequest>, Google.Protobuf.IDeepCloneable<ReadAllTagsNameRequest>, Google.Protobuf.IBufferMessage {
        /// <summary>
        /// Set once in the static constructor, with a factory that makes empty instances for the
        /// parser to fill.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<ReadAllTagsNameRequest> _parser;
        /// <summary>
        /// Stays null until an unknown field is read or merged in; each member below either checks
        /// for null or passes it to UnknownFieldSet helpers.
        /// </summary>
        private Google.Protobuf.UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.MessageParser<ReadAllTagsNameRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            // Looks the descriptor up by its position in TagsReflection's message types, so this
            // position has to match that list.
            get { return TagsReflection.Descriptor.MessageTypes[106]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ReadAllTagsNameRequest() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ReadAllTagsNameRequest(ReadAllTagsNameRequest other) : this() {
            // The new instance's only state is the cloned unknown-field set; a null set in other
            // gives a null set here.
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ReadAllTagsNameRequest Clone() {
            return new ReadAllTagsNameRequest(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as ReadAllTagsNameRequest);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(ReadAllTagsNameRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // With no declared fields, equality rests on the unknown fields alone, so two
            // instances that both hold null sets compare equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            // An instance with no unknown fields hashes to the starting value 1.
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            // WriteRawMessage calls back into InternalWriteTo below.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            // Stays 0 with no unknown fields, so an empty instance encodes to zero bytes.
            int size = 0;
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(ReadAllTagsNameRequest other) {
            // A null source leaves this instance unchanged.
            if (other == null) {
                return;
            }
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            // ReadRawMessage calls back into InternalMergeFrom below, so parsing logic lives in
            // one place.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop; because no field is
            // declared, every tag, whatever its number, is routed into the unknown-field set.
            while ((tag = input.ReadTag()) != 0) {
                // MergeFieldFrom reads the value belonging to the tag just read and adds it,
                // creating the set on first use.
                _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            }
        }

        static ReadAllTagsNameRequest() {
            // The factory gives the parser a fresh empty instance to merge each input into.
            _parser = new Google.Protobuf.MessageParser<ReadAllTagsNameRequest>(() => new ReadAllTagsNameRequest());
        }
    }
}
