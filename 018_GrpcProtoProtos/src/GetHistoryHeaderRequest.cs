/*
 * Defines a protobuf message that carries a single string, HistoryName, as field 1. Parsing enters
 * through MergeFrom(CodedInputStream), which hands off to InternalMergeFrom. Writing enters
 * through WriteTo, which hands off to InternalWriteTo. CalculateSize must count exactly the bytes
 * InternalWriteTo emits. Fields the parser does not recognise are kept in _unknownFields, and
 * clone, merge, equality, hashing and writing all carry them along. The static constructor builds
 * the shared parser before any use of Parser.
 */
namespace GrpcProto.Protos
{
    /// <summary>
    ///     获取历史连接头请求
    /// </summary>
    public sealed class GetHistoryHeaderRequest : global::Google.Protobuf.IMessage<GetHistoryHeaderRequest>,
        global::Google.Protobuf.IMessage, global::System.IEquatable<GetHistoryHeaderRequest>,
        global::Google.Protobuf.IDeepCloneable<GetHistoryHeaderRequest>, global::Google.Protobuf.IBufferMessage
    {
        /// <summary>
        /// Assigned once in the static constructor; its factory yields empty instances for parsing
        /// into.
        /// </summary>
        private static readonly global::Google.Protobuf.MessageParser<GetHistoryHeaderRequest> _parser;
        /// <summary>
        /// Stays null until an unrecognised tag is read or a merge or copy brings fields in, so
        /// every use checks for null first.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;
        /// <summary>
        /// Never null, because the constructor sets it to an empty string and the setter rejects
        /// null. An empty value counts as unset and is not serialized.
        /// </summary>
        private string historyName_;

        /// <summary>Field number for the "HistoryName" field.</summary>
        public const int HistoryNameFieldNumber = 1;


        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.MessageParser<GetHistoryHeaderRequest> Parser => _parser;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            // Position 19 in the message types of HistoryReflection; it must match where this
            // message is declared in the proto schema.
            get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[19]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        global::Google.Protobuf.Reflection.MessageDescriptor
            global::Google.Protobuf.IMessage.Descriptor => Descriptor;


        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetHistoryHeaderRequest()
        {
            // The proto3 default for a string, which lets Length checks elsewhere run without null
            // guards.
            historyName_ = "";
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetHistoryHeaderRequest(GetHistoryHeaderRequest other) : this()
        {
            // Strings are immutable, so sharing the reference is enough; the unknown fields are
            // cloned instead so the two instances do not share one set.
            historyName_ = other.historyName_;
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetHistoryHeaderRequest Clone()
        {
            return new GetHistoryHeaderRequest(this);
        }

        /// <summary>
        ///     历史连接名称
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string HistoryName
        {
            get { return historyName_; }
            // CheckNotNull throws ArgumentNullException on null, keeping the non-null rule for
            // historyName_.
            set { historyName_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value"); }
        }


        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as GetHistoryHeaderRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(GetHistoryHeaderRequest other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(other, this))
                return true;
            // String == is an ordinal comparison. The later Equals call is the static
            // object.Equals, which treats two null unknown-field sets as equal.
            if (HistoryName != other.HistoryName)
                return false;
            return Equals(_unknownFields, other._unknownFields);
        }


        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            var hash = 1;
            // An empty name adds nothing, so a message with no name and no unknown fields hashes
            // to 1, which matches Equals treating such messages as equal.
            if (HistoryName.Length != 0)
                hash ^= HistoryName.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }


        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }


        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output)
        {
            // Routes through the buffer-based writer, which ends in InternalWriteTo.
            output.WriteRawMessage(this);
        }


        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output)
        {
            if (HistoryName.Length != 0)
            {
                // Tag 10 is (field 1 << 3) | wire type 2, the length-delimited type, and must
                // match case 10u in InternalMergeFrom.
                output.WriteRawTag(10);
                output.WriteString(HistoryName);
            }

            if (_unknownFields != null)
                _unknownFields.WriteTo(ref output);
        }


        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            var size = 0;
            if (HistoryName.Length != 0)
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(HistoryName);
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();
            return size;
        }


        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(GetHistoryHeaderRequest other)
        {
            if (other == null)
                return;
            // An empty source name does not overwrite the current value, following proto3 merge
            // rules. Unknown fields from the source are combined into this instance.
            if (other.HistoryName.Length != 0)
                HistoryName = other.HistoryName;
            _unknownFields =
                global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }


        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }


        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0u)
                switch (tag)
                {
                    case 10u:
                        // If the field appears more than once, each read overwrites the last, so
                        // the final occurrence wins.
                        HistoryName = input.ReadString();
                        break;
                    default:
                        // Unrecognised tags are stored instead of dropped, so writing the message
                        // out again keeps them.
                        _unknownFields =
                            global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
        }


        static GetHistoryHeaderRequest()
        {
            // The factory gives the parser a new empty instance for each parse.
            _parser = new global::Google.Protobuf.MessageParser<GetHistoryHeaderRequest>(() =>
                new GetHistoryHeaderRequest());
        }
    }
}
