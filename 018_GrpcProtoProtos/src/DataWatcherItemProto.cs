using Google.Protobuf;
using System.Diagnostics;

namespace GrpcProto.Protos {
    public sealed class DataWatcherItemProto
          :
                IMessage<DataWatcherItemProto>
                ,
                IMessage
                ,
                System.IEquatable<DataWatcherItemProto>
                ,
                IDeepCloneable<DataWatcherItemProto>
                ,
                IBufferMessage {
        private static readonly MessageParser<DataWatcherItemProto> _parser;

        private UnknownFieldSet _unknownFields;

        public const int TagNameFieldNumber = 1;
        private string tagName_;

        public const int RowTypeFieldNumber = 2;
        private int rowType_;

        public const int TypeFieldNumber = 3;
        private string type_;

        public const int IndexFieldNumber = 4;
        private string index_;

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static MessageParser<DataWatcherItemProto> Parser { get { return _parser; } }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get { return TagsReflection.Descriptor.MessageTypes[311]; }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public DataWatcherItemProto() {
            tagName_ = "";
            type_ = "";
            index_ = "";
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public DataWatcherItemProto(DataWatcherItemProto other) : this() {
            tagName_ = other.tagName_;
            rowType_ = other.rowType_;
            type_ = other.type_;
            index_ = other.index_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public DataWatcherItemProto Clone() {
            return new DataWatcherItemProto(this);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string TagName {
            get { return tagName_; }
            set {
                tagName_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int RowType {
            get { return rowType_; }
            set {
                rowType_ = value;
            }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Type {
            get { return type_; }
            set {
                type_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Index {
            get { return index_; }
            set {
                index_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as DataWatcherItemProto);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(DataWatcherItemProto other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (TagName != other.TagName) return false;
            if (RowType != other.RowType) return false;
            if (Type != other.Type) return false;
            if (Index != other.Index) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int o = 1;
            if (TagName.Length != 0) o ^= TagName.GetHashCode();
            if (RowType != 0) o ^= RowType.GetHashCode();
            if (Type.Length != 0) o ^= Type.GetHashCode();
            if (Index.Length != 0) o ^= Index.GetHashCode();
            if (_unknownFields != null) o ^= _unknownFields.GetHashCode();
            return o;
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output) {
            if (TagName.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(TagName);
            }
            if (RowType != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(RowType);
            }
            if (Type.Length != 0) {
                output.WriteRawTag(26);
                output.WriteString(Type);
            }
            if (Index.Length != 0) {
                output.WriteRawTag(34);
                output.WriteString(Index);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int o = 0;
            if (TagName.Length != 0) {
                o += 1 + CodedOutputStream.ComputeStringSize(TagName);
            }
            if (RowType != 0) {
                o += 1 + CodedOutputStream.ComputeInt32Size(RowType);
            }
            if (Type.Length != 0) {
                o += 1 + CodedOutputStream.ComputeStringSize(Type);
            }
            if (Index.Length != 0) {
                o += 1 + CodedOutputStream.ComputeStringSize(Index);
            }
            if (_unknownFields != null) {
                o += _unknownFields.CalculateSize();
            }
            return o;
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(DataWatcherItemProto other) {
            if (other == null) {
                return;
            }
            if (other.TagName.Length != 0) {
                TagName = other.TagName;
            }
            if (other.RowType != 0) {
                RowType = other.RowType;
            }
            if (other.Type.Length != 0) {
                Type = other.Type;
            }
            if (other.Index.Length != 0) {
                Index = other.Index;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
            uint u;
            while ((u = input.ReadTag()) != 0) {
            switch (u) {
            default: _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
            case 10: {
                TagName = input.ReadString();
                break;
            }
            case 16: {
                RowType = input.ReadInt32();
                break;
            }
            case 26: {
                Type = input.ReadString();
                break;
            }
            case 34: {
                Index = input.ReadString();
                break;
            }
            }
            }
        }

        static DataWatcherItemProto() {
            _parser = new MessageParser<DataWatcherItemProto>(() => new DataWatcherItemProto());
        }

    }
}
