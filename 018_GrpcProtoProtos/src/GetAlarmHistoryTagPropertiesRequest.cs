/*
 * Defines a protobuf request message carrying two strings, an alarm name (field 1) and a tag name
 * (field 2), and keeps any unrecognized wire fields in an unknown-field set. Reading goes through
 * the static parser or MergeFrom, which route into InternalMergeFrom, and writing goes through
 * WriteTo, which routes into InternalWriteTo. CalculateSize must stay in step with
 * InternalWriteTo. Equals, GetHashCode, MergeFrom and both write paths all treat an empty string
 * as an unset field.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos
{
    /// <summary>Message Descriptor</summary>
    public sealed class GetAlarmHistoryTagPropertiesRequest : pb::IMessage<GetAlarmHistoryTagPropertiesRequest>, pb::IBufferMessage
    {

        /// <summary>Constructor with no parameters. Required by proto2/3 serialization.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetAlarmHistoryTagPropertiesRequest()
        {
            // Starting both fields at "" lets every Length check below run without a null test,
            // since the setters also refuse null.
            alarmName_ = "";
            tagName_ = "";
        }

        /// <summary>Constructor that clones an existing instance. Required by proto2/3 serialization.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetAlarmHistoryTagPropertiesRequest(GetAlarmHistoryTagPropertiesRequest other) : this()
        {
            // The strings are immutable, so sharing their references is enough. The unknown fields
            // are cloned so the copy does not alias the source's set.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
            tagName_ = other.tagName_;
            alarmName_ = other.alarmName_; 
        }

        /// <summary>Explicit deep cloning. Required by proto2/3 serialization.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetAlarmHistoryTagPropertiesRequest Clone()
        {
            return new GetAlarmHistoryTagPropertiesRequest(this);
        }


        /// <summary>Field number for the "tagName" field.</summary>
        public const int TagNameFieldNumber = 2;
        /// <summary>
        /// Backing field for field number 2. It is never null once construction finishes.
        /// </summary>
        private string tagName_;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]   
        public string TagName
        {
            get { return tagName_; }
            set
            {
                // CheckNotNull throws ArgumentNullException on null, so clear the field by
                // assigning "" instead.
                tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            // Any argument that is not this message type becomes null through the cast and
            // compares unequal.
            return Equals(other as GetAlarmHistoryTagPropertiesRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(GetAlarmHistoryTagPropertiesRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Ordinal string comparison: a message whose name is "" equals one whose name was
            // never set, because both hold "".
            if (TagName != other.TagName) return false;
            if (AlarmName != other.AlarmName) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            // With no fields set and no unknown fields, the hash stays 1. Skipping empty strings
            // keeps the hash consistent with Equals.
            int hash = 1;
            if (TagName.Length != 0) hash ^= TagName.GetHashCode();
            if (AlarmName.Length != 0) hash ^= AlarmName.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        /// <summary>Field number for the "alarmName" field.</summary>
        public const int AlarmNameFieldNumber = 1;
        private string alarmName_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string AlarmName
        {
            get { return alarmName_; }
            set
            {
                alarmName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            // Produces a JSON-style string for logs and debugging, not a wire encoding.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// The parser's factory makes an empty instance, and parsing then merges the input into it.
        /// </summary>
        private static readonly pb::MessageParser<GetAlarmHistoryTagPropertiesRequest> _parser = new pb::MessageParser<GetAlarmHistoryTagPropertiesRequest>(() => new GetAlarmHistoryTagPropertiesRequest());
        /// <summary>
        /// Stays null until a parse meets an unrecognized tag or a merge brings unknown fields in.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        /// <summary>Gets the parser.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<GetAlarmHistoryTagPropertiesRequest> Parser { get { return _parser; } }

        /// <summary>Gets the reflection descriptor for this type.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // The index picks this message's entry from the generated file descriptor, so it must
            // match the message's position in that file.
            get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[14]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Fields are written in ascending field-number order. Empty strings are omitted, so a
            // default message encodes to zero bytes.
            if (AlarmName.Length != 0) {
                // 10 is (1 << 3) | 2, meaning field 1 with the length-delimited wire type.
                // Likewise 18 below encodes field 2.
                output.WriteRawTag(10);
                output.WriteString(AlarmName);
            }
            if (TagName.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(TagName);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            // Must match the bytes InternalWriteTo emits. Order does not matter here because the
            // sizes are only summed.
            int size = 0;
            if (TagName.Length != 0) {
                // One byte for the tag plus the varint length prefix and the UTF-8 bytes. For
                // example, "ab" takes 1 + 1 + 2 = 4 bytes.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(TagName);
            }
            if (AlarmName.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(AlarmName);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(GetAlarmHistoryTagPropertiesRequest other) {
            // Merging a null message is a no-op rather than an error.
            if (other == null) {
                return;
            }
            // Only non-empty values overwrite, so an empty field in the other message never clears
            // a value already set here.
            if (other.TagName.Length != 0) {
                TagName = other.TagName;
            }
            if (other.AlarmName.Length != 0) {
                AlarmName = other.AlarmName;
            }
            // Unknown fields from both messages are combined rather than replaced.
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
                if(tag == 10) {
                    // If a field appears more than once, the last value read wins.
                    AlarmName = input.ReadString();
                } else if(tag == 18) {
                    TagName = input.ReadString();
                } else {
                    // Unrecognized tags are stored rather than dropped, so they survive a round
                    // trip through WriteTo.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                }
            }
        }
    }
}
