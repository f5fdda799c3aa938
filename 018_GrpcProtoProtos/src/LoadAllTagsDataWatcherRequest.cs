/*
 * Holds a protobuf request with two boolean flags and a list of strings, and handles its cloning,
 * equality, hashing, sizing, serializing and parsing through the Google.Protobuf buffer APIs.
 * WriteTo hands the stream to WriteRawMessage, which calls back into InternalWriteTo, and
 * MergeFrom(CodedInputStream) hands it to ReadRawMessage, which calls InternalMergeFrom.
 * CalculateSize must count exactly the bytes InternalWriteTo emits, so the two change together.
 * Flags left false and an empty list are not written, and tags the parser does not recognize are
 * kept in the unknown-field set so they survive a re-serialization.
 */
namespace GrpcProto.Protos {
    public sealed class LoadAllTagsDataWatcherRequest : global::Google.Protobuf.IMessage<LoadAllTagsDataWatcherRequest>, global::Google.Protobuf.IBufferMessage {
        /// <summary>
        /// Each parse starts from a fresh empty instance made by this factory and then merges the
        /// input into it.
        /// </summary>
        private static readonly global::Google.Protobuf.MessageParser<LoadAllTagsDataWatcherRequest> _parser = new global::Google.Protobuf.MessageParser<LoadAllTagsDataWatcherRequest>(() => new LoadAllTagsDataWatcherRequest());
        /// <summary>
        /// Stays null until a parsed or merged message brings in an unrecognized field, so each use
        /// below checks for null first.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.MessageParser<LoadAllTagsDataWatcherRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            // The message is looked up by its position in the generated file descriptor, so this
            // index is tied to that descriptor's ordering of message types.
            get { return TagsReflection.Descriptor.MessageTypes[15]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public LoadAllTagsDataWatcherRequest() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public LoadAllTagsDataWatcherRequest(LoadAllTagsDataWatcherRequest other) : this() {
            // The flags are value copies, and the list and unknown fields are cloned, so later
            // edits to the copy leave the source unchanged.
            loadSystemTags_ = other.loadSystemTags_;
            loadAll_ = other.loadAll_;
            tagsToImport_ = other.tagsToImport_.Clone();
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public LoadAllTagsDataWatcherRequest Clone() {
            return new LoadAllTagsDataWatcherRequest(this);
        }

        public const int LoadSystemTagsFieldNumber = 1;
        private bool loadSystemTags_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LoadSystemTags {
            get { return loadSystemTags_; }
            set {
                loadSystemTags_ = value;
            }
        }

        public const int LoadAllFieldNumber = 2;
        private bool loadAll_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LoadAll {
            get { return loadAll_; }
            set {
                loadAll_ = value;
            }
        }

        public const int TagsToImportFieldNumber = 3;
        /// <summary>
        /// The tag 26 is (3 &lt;&lt; 3) | 2: field number 3 with the length-delimited wire type
        /// that strings use.
        /// </summary>
        private static readonly global::Google.Protobuf.FieldCodec<string> _repeated_tagsToImport_codec
            = global::Google.Protobuf.FieldCodec.ForString(26);
        /// <summary>
        /// Readonly and never null, and the property has no setter, so callers change this list in
        /// place rather than replacing it.
        /// </summary>
        private readonly global::Google.Protobuf.Collections.RepeatedField<string> tagsToImport_ = new global::Google.Protobuf.Collections.RepeatedField<string>();
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.Collections.RepeatedField<string> TagsToImport {
            get { return tagsToImport_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as LoadAllTagsDataWatcherRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(LoadAllTagsDataWatcherRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // The flags are compared first, then the lists element by element, then the preserved
            // unknown fields.
            if (LoadSystemTags != other.LoadSystemTags) return false;
            if (LoadAll != other.LoadAll) return false;
            if (!tagsToImport_.Equals(other.tagsToImport_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // A false flag adds nothing to the hash, so an unset flag and an explicit false hash
            // the same, which matches Equals.
            if (LoadSystemTags != false) hash ^= LoadSystemTags.GetHashCode();
            if (LoadAll != false) hash ^= LoadAll.GetHashCode();
            hash ^= tagsToImport_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output) {
            // Tag 8 is field 1 with the varint wire type. A false value is skipped as the default,
            // so an all-false message with an empty list writes zero bytes.
            if (LoadSystemTags != false) {
                output.WriteRawTag(8);
                output.WriteBool(LoadSystemTags);
            }
            if (LoadAll != false) {
                output.WriteRawTag(16);
                output.WriteBool(LoadAll);
            }
            // Each string is written with tag 26 and a length prefix, and an empty list writes
            // nothing.
            tagsToImport_.WriteTo(ref output, _repeated_tagsToImport_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (LoadSystemTags != false) {
                // One byte for tag 8 plus one byte for the bool varint, the same two bytes
                // InternalWriteTo writes.
                size += 1 + 1;
            }
            if (LoadAll != false) {
                size += 1 + 1;
            }
            // Each entry costs one tag byte, a length varint and its UTF-8 bytes. For example,
            // "ab" takes 1 + 1 + 2 = 4 bytes.
            size += tagsToImport_.CalculateSize(_repeated_tagsToImport_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(LoadAllTagsDataWatcherRequest other) {
            // Merging from null leaves this message unchanged.
            if (other == null) {
                return;
            }
            // Only true is copied, so a false in other never clears a true already set here.
            if (other.LoadSystemTags != false) {
                LoadSystemTags = other.LoadSystemTags;
            }
            if (other.LoadAll != false) {
                LoadAll = other.LoadAll;
            }
            // Entries are appended rather than replaced. Merging ["b"] into ["a"] gives ["a",
            // "b"].
            tagsToImport_.Add(other.tagsToImport_);
            // Unknown fields from both messages are combined, and the result may still be null if
            // neither had any.
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        // Any tag other than 8, 16 or 26 lands here, including a known field
                        // number sent with a different wire type, and is kept rather than dropped.
                        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8: {
                        // A repeated occurrence of the field overwrites the earlier value, so the
                        // last one read wins.
                        LoadSystemTags = input.ReadBool();
                        break;
                    }
                    case 16: {
                        LoadAll = input.ReadBool();
                        break;
                    }
                    case 26: {
                        // Each occurrence of tag 26 appends its string, so entries split across
                        // the input accumulate in the order they were read.
                        tagsToImport_.AddEntriesFrom(ref input, _repeated_tagsToImport_codec);
                        break;
                    }
                }
            }
        }
    }
}
