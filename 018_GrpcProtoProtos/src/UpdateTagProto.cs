/*
 * Holds a protocol buffers message with one string (field 1) and a list of 32-bit integers (field
 * 2), and converts it to and from the binary wire format. Callers get instances from the shared
 * Parser or the constructors, fill TagName and AlarmTypes, then serialize. WriteTo and
 * MergeFrom(CodedInputStream) hand off to the library, which calls back into InternalWriteTo and
 * InternalMergeFrom for the field-by-field work. Fields the parser does not recognise are kept in
 * _unknownFields, so they count in equality, size and output.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos
{
    public sealed class UpdateTagProto : pb::IMessage<UpdateTagProto>, pb::IMessage, global::System.IEquatable<UpdateTagProto>, pb::IDeepCloneable<UpdateTagProto>, pb::IBufferMessage
    {
        /// <summary>
        /// Built once in the static constructor; each parse gets a fresh empty instance from its
        /// factory.
        /// </summary>
        private static readonly pb::MessageParser<UpdateTagProto> _parser;
        /// <summary>
        /// Stays null until an unrecognised field is read or merged, so every use checks for null
        /// first.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        public const int TagNameFieldNumber = 1;
        private string tagName_;

        public const int AlarmTypesFieldNumber = 2;
        /// <summary>
        /// Created with tag 18, which is field 2 in length-delimited form, so the list is written
        /// packed.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_alarmTypes_codec;
        /// <summary>
        /// Readonly and exposed only through a getter, so callers change the contents but can never
        /// swap the list.
        /// </summary>
        private readonly pbc::RepeatedField<int> alarmTypes_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<UpdateTagProto> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            get { return AlarmsReflection.Descriptor.MessageTypes[51]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public UpdateTagProto()
        {
            // Starts as empty rather than null; the serializer treats an empty name as absent.
            tagName_ = "";
            alarmTypes_ = new pbc::RepeatedField<int>();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public UpdateTagProto(UpdateTagProto other) : this()
        {
            tagName_ = other.tagName_;
            // Cloning the list gives the copy its own contents, so adding to one message's list
            // leaves the other unchanged; the string is shared because strings are immutable.
            alarmTypes_ = other.alarmTypes_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public UpdateTagProto Clone()
        {
            return new UpdateTagProto(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string TagName
        {
            get { return tagName_; }
            set
            {
                // A null assignment throws instead of being stored, which keeps the Length checks
                // elsewhere from failing.
                tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> AlarmTypes
        {
            get { return alarmTypes_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as UpdateTagProto);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(UpdateTagProto other)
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
            if(!alarmTypes_.Equals(other.alarmTypes_)) return false;
            // Unknown fields count too, so two messages with identical known fields but different
            // unrecognised data are unequal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // An empty name is skipped; this agrees with Equals, since all empty names are equal
            // anyway.
            if (TagName.Length != 0) hash ^= TagName.GetHashCode();
            hash ^= alarmTypes_.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Empty strings are left out of the output, which is the default-value rule for proto3
            // scalars.
            if (TagName.Length != 0) {
                // Tag 10 is field 1 shifted left three bits with wire type 2 (length-delimited).
                output.WriteRawTag(10);
                output.WriteString(TagName);
            }
            alarmTypes_.WriteTo(ref output, _repeated_alarmTypes_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            if (TagName.Length != 0) {
                // One byte for tag 10 plus the length prefix and the UTF-8 bytes; for "ab" that is
                // 1 + 1 + 2 = 4.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(TagName);
            }
            size += alarmTypes_.CalculateSize(_repeated_alarmTypes_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(UpdateTagProto other) {
            if (other == null) {
                return;
            }
            // Only a non-empty name overwrites, so merging a message with an empty name keeps the
            // current one.
            if (other.TagName.Length != 0) {
                TagName = other.TagName;
            }
            // Lists are appended, not replaced: merging [2, 3] into [1] gives [1, 2, 3].
            alarmTypes_.Add(other.alarmTypes_);
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // A zero tag means the input or the current length limit is used up, which ends the
            // loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag) {
                    default:
                        // Unrecognised tags are kept rather than dropped, so they come back out
                        // when the message is written again.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        TagName = input.ReadString();
                        break;
                    case 18:
                    // Tag 18 is the packed form and tag 16 is a single varint value; both are
                    // accepted so data written either way parses into the same list.
                    case 16: {
                        alarmTypes_.AddEntriesFrom(ref input, _repeated_alarmTypes_codec);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Both static fields must be set here before Parser or any serialization method is used.
        /// </summary>
        static UpdateTagProto()
        {
            _parser = new pb::MessageParser<UpdateTagProto>(() => new UpdateTagProto());
            _repeated_alarmTypes_codec = pb::FieldCodec.ForInt32(18);
        }
    }
}
