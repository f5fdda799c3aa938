/*
 * Holds a session string and a list of value messages, and converts them to and from the
 * protocol-buffer binary form. Writing, size calculation and parsing all use the same field tags.
 * Field 1, the session string with tag 10, is emitted only when it is non-empty. Field 2, with tag
 * 18, is emitted once for each value message. The static parser starts from an empty instance and
 * merges input into it, so reading always layers data onto defaults. Unrecognised fields met while
 * parsing are kept and written back out, so they survive a round trip.
 */
namespace GrpcProto.Protos {
    public sealed class PublishValuesRequest : Google.Protobuf.IMessage<PublishValuesRequest>, Google.Protobuf.IMessage, System.IEquatable<PublishValuesRequest>, Google.Protobuf.IDeepCloneable<PublishValuesRequest>, Google.Protobuf.IBufferMessage {
        /// <summary>
        /// The factory gives each parse a fresh empty instance, so parsed results never share
        /// state.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<PublishValuesRequest> _parser = new Google.Protobuf.MessageParser<PublishValuesRequest>(() => new PublishValuesRequest());
        /// <summary>
        /// Stays null until an unrecognised field is read or merged in, which is why every use
        /// checks for null first.
        /// </summary>
        private Google.Protobuf.UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.MessageParser<PublishValuesRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            // Picks this message's descriptor by its position in the reflection descriptor's
            // message list.
            get { return DataExchangeReflection.Descriptor.MessageTypes[6]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public PublishValuesRequest() {
            // Starts as an empty string rather than null, so the length checks elsewhere need no
            // null test.
            sessionId_ = "";
            values_ = new Google.Protobuf.Collections.RepeatedField<DataExchangeValueMessage>();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public PublishValuesRequest(PublishValuesRequest other) : this() {
            // Strings are immutable, so sharing the reference is enough. The list and the unknown
            // fields are cloned so the copy and the original can change independently.
            sessionId_ = other.sessionId_;
            values_ = other.values_.Clone();
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public PublishValuesRequest Clone() {
            return new PublishValuesRequest(this);
        }

        /// <summary>Field number for the "SessionId" field.</summary>
        public const int SessionIdFieldNumber = 1;
        private string sessionId_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string SessionId {
            get { return sessionId_; }
            set {
                // Rejects null, which keeps SessionId from ever being null.
                sessionId_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "Values" field.</summary>
        public const int ValuesFieldNumber = 2;
        /// <summary>
        /// 18 is the wire tag for field 2 with the length-delimited wire type: (2 &lt;&lt; 3) | 2.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<DataExchangeValueMessage> _repeated_values_codec
            = Google.Protobuf.FieldCodec.ForMessage(18, DataExchangeValueMessage.Parser);
        /// <summary>
        /// The list reference is never replaced. Callers change its contents through Values, and
        /// merging appends to it.
        /// </summary>
        private readonly Google.Protobuf.Collections.RepeatedField<DataExchangeValueMessage> values_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Google.Protobuf.Collections.RepeatedField<DataExchangeValueMessage> Values {
            get { return values_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as PublishValuesRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(PublishValuesRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Equality compares the session string, the lists element by element, and the unknown
            // fields.
            if (SessionId != other.SessionId) return false;
            if (!values_.Equals(other.values_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // An empty session adds nothing to the hash, so a default instance hashes to 1 XOR the
            // empty list's hash.
            if (SessionId.Length != 0) hash ^= SessionId.GetHashCode();
            hash ^= values_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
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
            // Hands off to the buffer-based InternalWriteTo below.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
            // Skipped when empty, because proto3 does not encode default scalar values. A reader
            // then sees the default empty string.
            if (SessionId.Length != 0) {
                // 10 is (1 << 3) | 2, meaning field 1 with the length-delimited wire type.
                output.WriteRawTag(10);
                output.WriteString(SessionId);
            }
            values_.WriteTo(ref output, _repeated_values_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (SessionId.Length != 0) {
                // The 1 counts the single tag byte, and ComputeStringSize adds the length prefix
                // and the UTF-8 bytes. For "abc" that gives 1 + 1 + 3 = 5 bytes.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(SessionId);
            }
            // Must count exactly the bytes that InternalWriteTo emits for the same fields.
            size += values_.CalculateSize(_repeated_values_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(PublishValuesRequest other) {
            // A null source is ignored rather than raising an error.
            if (other == null) {
                return;
            }
            // An empty incoming session does not overwrite an existing one, because only
            // non-default scalars replace values.
            if (other.SessionId.Length != 0) {
                SessionId = other.SessionId;
            }
            // Values are appended, not replaced. Merging a request with 2 values into one with 3
            // values gives 5.
            values_.Add(other.values_);
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            // Hands off to InternalMergeFrom below.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
            uint tag;
            // A tag of 0 marks the end of input, and reading stops there.
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        // Unrecognised tags are kept in the unknown-field set. This includes a
                        // known field number that arrives with a different wire type.
                        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                            // If field 1 appears more than once, each occurrence overwrites the
                            // last, so the last session string read wins.
                            SessionId = input.ReadString();
                            break;
                        }
                    case 18: {
                            // Each occurrence of tag 18 adds one parsed value message to the end
                            // of the list, preserving wire order.
                            values_.AddEntriesFrom(ref input, _repeated_values_codec);
                            break;
                        }
                }
            }
        }
    }
}
