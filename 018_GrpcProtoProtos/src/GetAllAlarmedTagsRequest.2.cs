namespace GrpcProto.Protos {
    public sealed class GetAllAlarmedTagsRequest : Google.Protobuf.IMessage<GetAllAlarmedTagsRequest>, Google.Protobuf.IMessage, System.IEquatable<GetAllAlarmedTagsRequest>, Google.Protobuf.IDeepCloneable<GetAllAlarmedTagsRequest>, Google.Protobuf.IBufferMessage {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetAllAlarmedTagsRequest() {
            alarmTypes_ = new Google.Protobuf.Collections.RepeatedField<string>();
        }

        static GetAllAlarmedTagsRequest() {
            _parser = new Google.Protobuf.MessageParser<GetAllAlarmedTagsRequest>(() => new GetAllAlarmedTagsRequest());
            _repeated_alarmTypes_codec = Google.Protobuf.FieldCodec.ForString(18u);
        }

        private static readonly Google.Protobuf.MessageParser<GetAllAlarmedTagsRequest> _parser;
        private Google.Protobuf.UnknownFieldSet _unknownFields;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.MessageParser<GetAllAlarmedTagsRequest> Parser {
            get {
                return _parser;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get {
                return TagsReflection.Descriptor.MessageTypes[46];
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get {
                return Descriptor;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetAllAlarmedTagsRequest(GetAllAlarmedTagsRequest other) : this() {
            startDate_ = other.startDate_ != null ? other.startDate_.Clone() : null;
            alarmTypes_ = other.alarmTypes_.Clone();
            state_ = other.state_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetAllAlarmedTagsRequest Clone() {
            return new GetAllAlarmedTagsRequest(this);
        }

        public const int StartDateFieldNumber = 1;

        private Google.Protobuf.WellKnownTypes.Timestamp startDate_;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Google.Protobuf.WellKnownTypes.Timestamp StartDate {
            get {
                return startDate_;
            }
            set {
                startDate_ = value;
            }
        }

        public const int AlarmTypesFieldNumber = 2;

        private static readonly Google.Protobuf.FieldCodec<string> _repeated_alarmTypes_codec;
        private readonly Google.Protobuf.Collections.RepeatedField<string> alarmTypes_;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Google.Protobuf.Collections.RepeatedField<string> AlarmTypes {
            get {
                return alarmTypes_;
            }
        }

        public const int StateFieldNumber = 3;

        private int state_;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int State {
            get {
                return state_;
            }
            set {
                state_ = value;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetAllAlarmedTagsRequest);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(GetAllAlarmedTagsRequest other) {
            if (other == null) {
                return false;
            }
            if ((object) other == (object) this) {
                return true;
            }
            if (!object.Equals(StartDate, other.StartDate)) {
                return false;
            }
            if (!alarmTypes_.Equals(other.alarmTypes_)) {
                return false;
            }
            if (State != other.State) {
                return false;
            }
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (startDate_ != null) {
                hash ^= StartDate.GetHashCode();
            }
            hash ^= alarmTypes_.GetHashCode();
            if (State != 0) {
                hash ^= State.GetHashCode();
            }
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
            if (startDate_ != null) {
                output.WriteRawTag(10);
                output.WriteMessage(StartDate);
            }
            alarmTypes_.WriteTo(ref output, _repeated_alarmTypes_codec);
            if (State != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(State);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (startDate_ != null) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(StartDate);
            }
            size += alarmTypes_.CalculateSize(_repeated_alarmTypes_codec);
            if (State != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(State);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(GetAllAlarmedTagsRequest other) {
            if (other == null) {
                return;
            }
            if (other.startDate_ != null) {
                if (startDate_ == null) {
                    StartDate = new Google.Protobuf.WellKnownTypes.Timestamp();
                }
                StartDate.MergeFrom(other.StartDate);
            }
            alarmTypes_.Add((System.Collections.Generic.IEnumerable<string>)other.alarmTypes_);
            if (other.State != 0) {
                State = other.State;
            }
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0u) {
                switch (tag) {
                    default:
                        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10u:
                        if (startDate_ == null) {
                            StartDate = new Google.Protobuf.WellKnownTypes.Timestamp();
                        }
                        input.ReadMessage(StartDate);
                        break;
                    case 18u:
                        alarmTypes_.AddEntriesFrom(ref input, _repeated_alarmTypes_codec);
                        break;
                    case 24u:
                        State = input.ReadInt32();
                        break;
                }
            }
        }
    }
}
