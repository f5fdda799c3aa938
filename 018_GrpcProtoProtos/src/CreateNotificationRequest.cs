/*
 * Defines a protobuf message that carries a group name, an alias and a string-to-string property
 * map, and converts it to and from the protobuf wire format. Serialization goes through
 * CalculateSize and InternalWriteTo. Parsing goes through InternalMergeFrom, which routes each
 * field by its wire tag. Both string fields default to empty text rather than null, and empty
 * values are neither written nor merged. Wire fields this type does not know are kept in an
 * unknown-field set, so they are written back out on re-serialization.
 */
namespace GrpcProto.Protos {
    public sealed class CreateNotificationRequest : Google.Protobuf.IMessage<CreateNotificationRequest>, Google.Protobuf.IMessage, System.IEquatable<CreateNotificationRequest>, Google.Protobuf.IDeepCloneable<CreateNotificationRequest>, Google.Protobuf.IBufferMessage {
        /// <summary>
        /// Shared by all callers; its factory builds a fresh empty instance for each parse, so
        /// parsed messages never share state.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<CreateNotificationRequest> _parser = new Google.Protobuf.MessageParser<CreateNotificationRequest>(() => new CreateNotificationRequest());
        /// <summary>
        /// Stays null until an unrecognised tag is read or merged in, so every use checks for null
        /// first.
        /// </summary>
        private Google.Protobuf.UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.MessageParser<CreateNotificationRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[148]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public CreateNotificationRequest() {
            // Empty strings and an empty map make a new message equal to one parsed from zero
            // bytes.
            groupName_ = "";
            alias_ = "";
            properties_ = new Google.Protobuf.Collections.MapField<string, string>();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public CreateNotificationRequest(CreateNotificationRequest other) : this() {
            groupName_ = other.groupName_;
            alias_ = other.alias_;
            // The map is cloned so that changing the copy's properties does not affect the source.
            // Strings are immutable and can be shared.
            properties_ = other.properties_.Clone();
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public CreateNotificationRequest Clone() {
            return new CreateNotificationRequest(this);
        }
        private string groupName_;
        public const int GroupNameFieldNumber = 1;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string GroupName {
            get { return groupName_; }
            set {
                // Null is rejected here, which keeps the Length checks in hashing, sizing and
                // writing from failing. Use empty text to clear the field.
                groupName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }
        private string alias_;
        public const int AliasFieldNumber = 2;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Alias {
            get { return alias_; }
            set {
                alias_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }
        public const int PropertiesFieldNumber = 3;
        /// <summary>
        /// Each map entry is encoded as a nested message. Tag 10 is the key (entry field 1), tag 18
        /// is the value (entry field 2), and 26 is this message's field 3 with a length prefix.
        /// </summary>
        private static readonly Google.Protobuf.Collections.MapField<string, string>.Codec _map_properties_codec
            = new Google.Protobuf.Collections.MapField<string, string>.Codec(Google.Protobuf.FieldCodec.ForString(10, ""), Google.Protobuf.FieldCodec.ForString(18, ""), 26);
        private readonly Google.Protobuf.Collections.MapField<string, string> properties_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Google.Protobuf.Collections.MapField<string, string> Properties {
            // Get-only: the map instance never changes, but callers edit its contents directly.
            get { return properties_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as CreateNotificationRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(CreateNotificationRequest other) {
            if ((object)other == null) {
                return false;
            }
            if ((object)other == (object)this) {
                return true;
            }
            if (GroupName != other.GroupName) {
                return false;
            }
            if (Alias != other.Alias) {
                return false;
            }
            // Map equality compares entries, not references, so two separately built maps with the
            // same pairs are equal.
            if (!Properties.Equals(other.Properties)) {
                return false;
            }
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            // Hashing XORs the parts together starting from 1. Empty strings are skipped, in line
            // with Equals treating them as plain values.
            int hash = 1;
            if (GroupName.Length != 0) {
                hash ^= GroupName.GetHashCode();
            }
            if (Alias.Length != 0) {
                hash ^= Alias.GetHashCode();
            }
            hash ^= Properties.GetHashCode();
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
            // The stream calls back into InternalWriteTo because this type implements
            // IBufferMessage.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
            // Tag 10 is field 1 with wire type 2 (1<<3 | 2). An empty name is omitted, and a
            // reader falls back to the default empty string.
            if (GroupName.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(GroupName);
            }
            if (Alias.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(Alias);
            }
            // An empty map writes nothing; otherwise each pair is written as its own tag-26 entry.
            properties_.WriteTo(ref output, _map_properties_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (GroupName.Length != 0) {
                // One byte for the tag plus the length prefix and UTF-8 bytes. For example, "ops"
                // costs 1 + 1 + 3 = 5 bytes. This must match what InternalWriteTo emits.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(GroupName);
            }
            if (Alias.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Alias);
            }
            size += properties_.CalculateSize(_map_properties_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(CreateNotificationRequest other) {
            // A null source is a no-op, not an error.
            if (other == null) {
                return;
            }
            // An empty string in the source does not overwrite a value already set here.
            if (other.GroupName.Length != 0) {
                GroupName = other.GroupName;
            }
            if (other.Alias.Length != 0) {
                Alias = other.Alias;
            }
            // Adds the other message's entries to this map. The source map itself is not shared.
            properties_.Add(other.properties_);
            // Combines both unknown-field sets so that fields kept from either message survive the
            // merge.
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            // Parsing adds to the current contents rather than replacing them, so reuse a fresh
            // instance for a clean read.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears
            // twice takes the last value read.
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        // Unrecognised tags are stored rather than dropped, so WriteTo emits them
                        // again unchanged.
                        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        GroupName = input.ReadString();
                        break;
                    }
                    case 18: {
                        Alias = input.ReadString();
                        break;
                    }
                    case 26: {
                        // Each tag-26 occurrence holds one key/value entry, decoded with the same
                        // codec used for writing.
                        properties_.AddEntriesFrom(ref input, _map_properties_codec);
                        break;
                    }
                }
            }
        }
    }
}
