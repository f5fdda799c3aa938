/*
 * Holds a protobuf request message with two string fields and two int32 fields, and implements its
 * copying, equality, hashing, binary writing, size calculation and parsing against the
 * Google.Protobuf runtime. The public WriteTo and MergeFrom(CodedInputStream) hand off to the
 * stream, which calls back into the explicit IBufferMessage methods that do the field-by-field
 * work. CalculateSize must agree byte for byte with InternalWriteTo, since callers use it to size
 * or length-prefix the output. Fields at their default value (empty string or zero) are skipped
 * when writing, sizing, hashing and merging from another message.
 */
using pb = global::Google.Protobuf;
using System.Diagnostics;

namespace GrpcProto.Protos
{
    /// <summary>
    /// 修改报警设置请求
    /// </summary>
    [DebuggerNonUserCode()]
    public sealed class SetAlarmConfigRequest : pb::IMessage<SetAlarmConfigRequest>, pb::IBufferMessage
    {
        /// <summary>
        /// Stays null until an unrecognised tag is parsed or merged in; it keeps those fields so
        /// they are written back out unchanged.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        private string DocName_;
        private int SaveType_;
        private string ConnItem_;
        private int FormattedTs_;

        public static pb::MessageParser<SetAlarmConfigRequest> Parser { get; } = new pb::MessageParser<SetAlarmConfigRequest>(() => new SetAlarmConfigRequest());

        /// <summary>
        /// Index 56 picks this message out of the file descriptor's message list; reflection and
        /// the JSON formatter used by ToString rely on it.
        /// </summary>
        public static pb::Reflection.MessageDescriptor Descriptor => TagsReflection.Descriptor.MessageTypes[56];

        pb::Reflection.MessageDescriptor pb::IMessage.Descriptor => Descriptor;

        /// <summary>
        /// Strings start empty rather than null because the setters reject null and the other
        /// methods call Length without null checks.
        /// </summary>
        public SetAlarmConfigRequest()
        {
            DocName = "";
            ConnItem = "";
        }

        public SetAlarmConfigRequest(SetAlarmConfigRequest other) : this()
        {
            DocName = other.DocName;
            SaveType = other.SaveType;
            ConnItem = other.ConnItem;
            FormattedTs = other.FormattedTs;
            // The unknown-field set is mutable, so it is cloned rather than shared; the strings
            // are immutable and can be shared.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        public SetAlarmConfigRequest Clone()
        {
            return new SetAlarmConfigRequest(this);
        }

        public const int DocNameFieldNumber = 1;

        public string DocName
        {
            get { return DocName_; }
            set
            {
                // CheckNotNull throws ArgumentNullException, which keeps the empty-string
                // invariant the rest of the class depends on.
                DocName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int SaveTypeFieldNumber = 2;

        public int SaveType
        {
            get { return SaveType_; }
            set
            {
                SaveType_ = value;
            }
        }

        public const int ConnItemFieldNumber = 3;

        public string ConnItem
        {
            get { return ConnItem_; }
            set
            {
                ConnItem_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int FormattedTsFieldNumber = 4;

        public int FormattedTs
        {
            get { return FormattedTs_; }
            set
            {
                FormattedTs_ = value;
            }
        }

        public override bool Equals(object other)
        {
            return Equals(other as SetAlarmConfigRequest);
        }

        public bool Equals(SetAlarmConfigRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (DocName != other.DocName) return false;
            if (SaveType != other.SaveType) return false;
            if (ConnItem != other.ConnItem) return false;
            if (FormattedTs != other.FormattedTs) return false;
            // Unknown fields take part in equality, so two messages with the same known values but
            // different extra fields are not equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            // Default-valued fields are left out of the hash, matching Equals: two messages that
            // are equal always produce the same hash.
            var hash = 1;
            if (DocName.Length != 0) hash ^= DocName.GetHashCode();
            if (SaveType != 0) hash ^= SaveType.GetHashCode();
            if (ConnItem.Length != 0) hash ^= ConnItem.GetHashCode();
            if (FormattedTs != 0) hash ^= FormattedTs.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(pb::CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            // Each tag is the field number shifted left by three, OR the wire type: field 1 as
            // length-delimited (2) gives 10, field 2 as varint (0) gives 16, field 3 gives 26 and
            // field 4 gives 32.
            if (DocName.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(DocName);
            }
            if (SaveType != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(SaveType);
            }
            if (ConnItem.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(ConnItem);
            }
            if (FormattedTs != 0)
            {
                output.WriteRawTag(32);
                output.WriteInt32(FormattedTs);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        public int CalculateSize()
        {
            var size = 0;
            // Every tag fits in one byte because the field numbers are below 16, hence the
            // constant 1. For example, SaveType = 5 adds 1 + 1 = 2 bytes, while a negative value
            // is a ten-byte varint and adds 11.
            if (DocName.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
            }
            if (SaveType != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(SaveType);
            }
            if (ConnItem.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnItem);
            }
            if (FormattedTs != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(FormattedTs);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// Only non-default values overwrite, so merging cannot reset a field back to empty or
        /// zero.
        /// </summary>
        public void MergeFrom(SetAlarmConfigRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return;
            }
            if (other.DocName.Length != 0)
            {
                DocName = other.DocName;
            }
            if (other.SaveType != 0)
            {
                SaveType = other.SaveType;
            }
            if (other.ConnItem.Length != 0)
            {
                ConnItem = other.ConnItem;
            }
            if (other.FormattedTs != 0)
            {
                FormattedTs = other.FormattedTs;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(pb::CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop. A repeated field
            // number overwrites the earlier value.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // A known field number sent with a different wire type, such as 18 for field
                    // 2, lands here and is kept as an unknown field.
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        {
                            DocName = input.ReadString();
                            break;
                        }
                    case 16:
                        {
                            SaveType = input.ReadInt32();
                            break;
                        }
                    case 26:
                        {
                            ConnItem = input.ReadString();
                            break;
                        }
                    case 32:
                        {
                            FormattedTs = input.ReadInt32();
                            break;
                        }
                }
            }
        }
    }
}
