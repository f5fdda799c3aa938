using Google.Protobuf.Collections;
namespace GrpcProto.Protos {
    public sealed class AlarmHistFilterProto : Google.Protobuf.IMessage<AlarmHistFilterProto>, Google.Protobuf.IMessage, System.IEquatable<AlarmHistFilterProto>, Google.Protobuf.IDeepCloneable<AlarmHistFilterProto>, Google.Protobuf.IBufferMessage {
        private static readonly Google.Protobuf.MessageParser<AlarmHistFilterProto> _parser = new Google.Protobuf.MessageParser<AlarmHistFilterProto>(() => new AlarmHistFilterProto());
        private Google.Protobuf.UnknownFieldSet _unknownFields;

        public const int LimitFieldNumber = 1;

        private int limit_;

        public const int OffsetFieldNumber = 2;

        private int offset_;

        public const int SortPropertyFieldNumber = 3;

        private string sortProperty_;

        public const int SortDirectionFieldNumber = 4;

        private string sortDirection_;

        public const int FiltersFieldNumber = 5;

        private static readonly Google.Protobuf.FieldCodec<FilterProto> _repeated_filters_codec = Google.Protobuf.FieldCodec.ForMessage(42, FilterProto.Parser);

        private readonly Google.Protobuf.Collections.RepeatedField<FilterProto> filters_;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.MessageParser<AlarmHistFilterProto> Parser {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            get {
                return _parser;
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            get {
                return AlarmsReflection.Descriptor.MessageTypes[54];
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            get {
                return Descriptor;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public AlarmHistFilterProto() {
            sortProperty_ = "";
            sortDirection_ = "";
            filters_ = new Google.Protobuf.Collections.RepeatedField<FilterProto>();
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public AlarmHistFilterProto(AlarmHistFilterProto other)
            : this() {
            limit_ = other.limit_;
            offset_ = other.offset_;
            sortProperty_ = other.sortProperty_;
            sortDirection_ = other.sortDirection_;
            filters_ = other.filters_.Clone();
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public AlarmHistFilterProto Clone() {
            return new AlarmHistFilterProto(this);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Limit {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            get {
                return limit_;
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            set {
                limit_ = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Offset {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            get {
                return offset_;
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            set {
                offset_ = value;
            }
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string SortProperty {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            get {
                return sortProperty_;
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            set {
                sortProperty_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string SortDirection {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            get {
                return sortDirection_;
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            set {
                sortDirection_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Google.Protobuf.Collections.RepeatedField<FilterProto> Filters {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            get {
                return filters_;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as AlarmHistFilterProto);
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(AlarmHistFilterProto other) {
            if (other == null)  return false;
            if (object.ReferenceEquals(other, this)) return true;
            if (Limit != other.Limit)  return false;
            if (Offset != other.Offset)  return false;
            if (SortProperty != other.SortProperty)  return false;
            if (SortDirection != other.SortDirection)  return false;
            if (!filters_.Equals(other.filters_))  return false;
            return Equals(_unknownFields, other._unknownFields);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            if (Limit != 0)
                hash ^= Limit.GetHashCode();
            if (Offset != 0)
                hash ^= Offset.GetHashCode();
            if (SortProperty.Length != 0)
                hash ^= SortProperty.GetHashCode();
            if (SortDirection.Length != 0)
                hash ^= SortDirection.GetHashCode();
            hash ^= filters_.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            output.WriteRawMessage(this);
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
            if (Limit != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Limit);
            }
            if (Offset != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(Offset);
            }
            if (SortProperty.Length != 0) {
                output.WriteRawTag(26);
                output.WriteString(SortProperty);
            }
            if (SortDirection.Length != 0) {
                output.WriteRawTag(34);
                output.WriteString(SortDirection);
            }
            filters_.WriteTo(ref output, _repeated_filters_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (Limit != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Limit);
            }
            if (Offset != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Offset);
            }
            if (SortProperty.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(SortProperty);
            }
            if (SortDirection.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(SortDirection);
            }
            size += filters_.CalculateSize(_repeated_filters_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(AlarmHistFilterProto other) {
            if (other == null) {
                return;
            }
            if (other.Limit != 0) {
                Limit = other.Limit;
            }
            if (other.Offset != 0) {
                Offset = other.Offset;
            }
            if (other.SortProperty.Length != 0) {
                SortProperty = other.SortProperty;
            }
            if (other.SortDirection.Length != 0) {
                SortDirection = other.SortDirection;
            }
            filters_.Add(other.filters_);
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            input.ReadRawMessage(this);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8: {
                        Limit = input.ReadInt32();
                        break;
                    }
                    case 16: {
                        Offset = input.ReadInt32();
                        break;
                    }
                    case 26: {
                        SortProperty = input.ReadString();
                        break;
                    }
                    case 34: {
                        SortDirection = input.ReadString();
                        break;
                    }
                    case 42: {
                        filters_.AddEntriesFrom(ref input, _repeated_filters_codec);
                        break;
                    }
                }
            }
        }
    }
}
