namespace GrpcProto.Protos {
public sealed class LoadAllTagsDataWatcherReply : Google.Protobuf.IMessage<LoadAllTagsDataWatcherReply>, Google.Protobuf.IMessage, System.IEquatable<LoadAllTagsDataWatcherReply>, Google.Protobuf.IDeepCloneable<LoadAllTagsDataWatcherReply>, Google.Protobuf.IBufferMessage
    {
        private static readonly Google.Protobuf.MessageParser<LoadAllTagsDataWatcherReply> _parser = new Google.Protobuf.MessageParser<LoadAllTagsDataWatcherReply>(() => new LoadAllTagsDataWatcherReply());
        private Google.Protobuf.UnknownFieldSet _unknownFields;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static Google.Protobuf.MessageParser<LoadAllTagsDataWatcherReply> Parser { get { return _parser; } }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
          get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[164]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
          get { return Descriptor; }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public LoadAllTagsDataWatcherReply() {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public LoadAllTagsDataWatcherReply(LoadAllTagsDataWatcherReply other) : this() {
          items_ = other.items_.Clone();
          _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public LoadAllTagsDataWatcherReply Clone() {
          return new LoadAllTagsDataWatcherReply(this);
        }

        /// <summary>Field number for the "items" field.</summary>
        public const int ItemsFieldNumber = 1;
        private static readonly Google.Protobuf.FieldCodec<global::GrpcProto.Protos.DataWatcherItemProto> _repeated_items_codec
            = Google.Protobuf.FieldCodec.ForMessage(10, global::GrpcProto.Protos.DataWatcherItemProto.Parser);
        private readonly Google.Protobuf.Collections.RepeatedField<global::GrpcProto.Protos.DataWatcherItemProto> items_ = new Google.Protobuf.Collections.RepeatedField<global::GrpcProto.Protos.DataWatcherItemProto>();
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Google.Protobuf.Collections.RepeatedField<global::GrpcProto.Protos.DataWatcherItemProto> Items {
          get { return items_; }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as LoadAllTagsDataWatcherReply);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(LoadAllTagsDataWatcherReply other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if(!items_.Equals(other.items_)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          hash ^= items_.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
          items_.WriteTo(ref output, _repeated_items_codec);
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          size += items_.CalculateSize(_repeated_items_codec);
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(LoadAllTagsDataWatcherReply other) {
          if (other == null) {
            return;
          }
          items_.Add(other.items_);
          _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            if (tag == 10) {
              items_.AddEntriesFrom(ref input, _repeated_items_codec);
            } else {
              _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            }
          }
        }

    }
}
