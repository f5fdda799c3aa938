/*
 * Defines a protobuf message with three string fields: a history name (field 1), a connection item
 * (field 2) and a repeated list of tags (field 3). Parsing runs through InternalMergeFrom, which
 * reads wire tags and routes each one to a field. Serializing runs through InternalWriteTo and
 * CalculateSize, which emit only non-empty singular strings plus each tag entry. Fields with
 * unrecognized tags are kept in an unknown-field set so they survive a parse-and-write round trip.
 * Equality, hashing, cloning and merging all cover the three fields plus that set.
 */
#pragma warning disable 1591, 1573, 612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos
{
    #region Messages
    public sealed class CreateRequest : pb::IMessage<CreateRequest>
        , pb::IDeepCloneable<CreateRequest>, pb::IBufferMessage {
        /// <summary>
        /// Holds fields read from input whose tags this type does not recognize. It stays null
        /// until the first such field arrives, so each use either null-checks it or hands it to an
        /// UnknownFieldSet helper.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pb::MessageParser<CreateRequest> Parser { 
        get {
            return _parser;
        }
        }

        /// <summary>
        /// The factory gives the parser an empty instance, which the parser then fills through
        /// MergeFrom.
        /// </summary>
        private static readonly pb::MessageParser<CreateRequest> _parser = new pb::MessageParser<CreateRequest>(() => new CreateRequest());
        private string _historyName_;
        /// <summary>
        /// Field number for the "historyName" field.
        /// </summary>
        public const int HistoryNameFieldNumber = 1;
        /// <summary>
        /// Field number for the "connectionItem" field.
        /// </summary>
        public const int ConnectionItemFieldNumber = 2;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Finds this message's descriptor by its position, 8, in HistoryReflection's list of
            // message types.
            get { return HistoryReflection.Descriptor.MessageTypes[8]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public CreateRequest() {
            // Fields start as empty strings and an empty list, not null, so the Length checks in
            // hashing, sizing and writing can read them without a null test.
            _historyName_ = "";
            _connectionItem_ = "";
            _tags_ = new pbc::RepeatedField<string>();
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public CreateRequest(CreateRequest other) : this() {
            _historyName_ = other._historyName_;
            _connectionItem_ = other._connectionItem_;
            // The tag list is cloned so the copy and the source do not share one mutable list,
            // while the strings can be assigned directly.
            _tags_ = other._tags_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public CreateRequest Clone() {
            return new CreateRequest(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string HistoryName {
            get { return _historyName_; }
            set {
                // CheckNotNull rejects null, which keeps the non-null rule that the Length checks
                // depend on. An empty string is the default and is left out when the message is
                // written.
                _historyName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ConnectionItem {
            get { return _connectionItem_; }
            set {
                _connectionItem_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<string> Tags {
            // The property has no setter, so callers change the tags by editing the returned list
            // in place, and the readonly field keeps the same list object.
            get { return _tags_; }
        }

        private static readonly pb::FieldCodec<string> _repeated_tags_codec
            = pb::FieldCodec.ForString(26);
        private readonly pbc::RepeatedField<string> _tags_;
        /// <summary>
        /// Field number for the "tags" field.
        /// </summary>
        public const int TagsFieldNumber = 3;
        private string _connectionItem_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as CreateRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(CreateRequest other) {
            if (ReferenceEquals(other, null)) {
              return false;
            }
            if (ReferenceEquals(other, this)) {
              return true;
            }
            // Strings are compared by value. The tag lists are then compared element by element,
            // in order.
            if (HistoryName != other.HistoryName) return false;
            if (ConnectionItem != other.ConnectionItem) return false;
            if(!_tags_.Equals(other._tags_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // Empty strings are skipped, so fields left at their default do not change the hash,
            // just as they are not serialized.
            if (HistoryName.Length != 0) hash ^= HistoryName.GetHashCode();
            if (ConnectionItem.Length != 0) hash ^= ConnectionItem.GetHashCode();
            hash ^= _tags_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            // WriteRawMessage hands control back to InternalWriteTo below.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (HistoryName.Length != 0) {
                // Tag 10 is (1 << 3) | 2, field 1 length-delimited; tag 18 below is (2 << 3) | 2
                // for field 2.
                output.WriteRawTag(10);
                output.WriteString(HistoryName);
            }
            if (ConnectionItem.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(ConnectionItem);
            }
            _tags_.WriteTo(ref output, _repeated_tags_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize() {
            int size = 0;
            if (HistoryName.Length != 0) {
                // Each non-empty string costs 1 byte for its tag plus the length prefix and UTF-8
                // bytes counted by ComputeStringSize. These checks must match InternalWriteTo, or
                // the computed size will differ from the bytes written.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(HistoryName);
            }
            if (ConnectionItem.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnectionItem);
            }
            size += _tags_.CalculateSize(_repeated_tags_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(CreateRequest other) {
            if (other == null) {
                return;
            }
            // Non-empty values from the other message overwrite the current ones, while empty
            // values leave the current ones alone. Tags are appended, so merging the same message
            // twice adds its tags twice.
            if (other.HistoryName.Length != 0) {
                HistoryName = other.HistoryName;
            }
            if (other.ConnectionItem.Length != 0) {
                ConnectionItem = other.ConnectionItem;
            }
            _tags_.Add(other._tags_);
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            // ReadRawMessage calls InternalMergeFrom, so parsed values are merged into the current
            // ones instead of replacing the whole message.
            input.ReadRawMessage(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                    // Tags outside 10, 18 and 26 are saved in the unknown-field set, not dropped.
                    // For example, field 1 sent with varint wire type arrives as tag 8 and lands
                    // here.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    // If field 1 appears more than once, each read overwrites the last, so the
                    // final occurrence wins.
                    HistoryName = input.ReadString();
                    break;
                }
                case 18: {
                    ConnectionItem = input.ReadString();
                    break;
                }
                case 26: {
                    // Each occurrence of tag 26 appends one string, so the tags keep the order in
                    // which they were read.
                    _tags_.AddEntriesFrom(ref input, _repeated_tags_codec);
                    break;
                }
            }
            }
        }
    }

    #endregion

}

#endregion Designer generated code
