using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace GrpcProto.Protos {
    public sealed class GetTagsFromGroupReply : IMessage<GetTagsFromGroupReply>, System.IEquatable<GetTagsFromGroupReply>, IDeepCloneable<GetTagsFromGroupReply>, IBufferMessage {
        private static readonly MessageParser<GetTagsFromGroupReply> parser = new MessageParser<GetTagsFromGroupReply>(() => new GetTagsFromGroupReply());
        private UnknownFieldSet fields;
        public const int TagsFieldNumber = 1;
        private static readonly FieldCodec<string> _repeated_Tags_codec = FieldCodec.ForString(10);
        private readonly RepeatedField<string> Tags_ = new RepeatedField<string>();

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<GetTagsFromGroupReply> Parser {
            get {
				return parser;
			}
		}
		[GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor {
            get {
				return TagsReflection.Descriptor.MessageTypes[290];
			}
		}
		[GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor {
            get {
				return Descriptor;
			}
		}
		[DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetTagsFromGroupReply() {
        }
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetTagsFromGroupReply(GetTagsFromGroupReply other) : this() {
            Tags_ = other.Tags_.Clone();
            fields = UnknownFieldSet.Clone(other.fields);
        }
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetTagsFromGroupReply Clone() {
			return new GetTagsFromGroupReply(this);
		}
		[DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<string> Tags {
            get {
				return Tags_;
			}
		}
		[DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetTagsFromGroupReply);
        }
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(GetTagsFromGroupReply other) {
            if (other == null) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (!Tags_.Equals(other.Tags_)) {
                return false;
            }
            return object.Equals(fields, other.fields);
        }
        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public override int GetHashCode() {
			int hash = 1;
            hash ^= Tags_.GetHashCode();
            if (fields != null) {
                hash ^= fields.GetHashCode();
            }
            return hash;
        }
        [GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public override string ToString() {
			return JsonFormatter.ToDiagnosticString(this);
		}
		[GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output) {
            output.WriteRawMessage(this);
        }
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output) {
            Tags_.WriteTo(ref output, _repeated_Tags_codec);
            if (fields != null) {
                fields.WriteTo(ref output);
            }
		}
		[DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize() {
			int size = 0;
            size += Tags_.CalculateSize(_repeated_Tags_codec);
            if (fields != null) {
                size += fields.CalculateSize();
            }
            return size;
		}
		[DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(GetTagsFromGroupReply other) {
            if (other == null) {
                return;
            }
            Tags_.Add(other.Tags_);
            fields = UnknownFieldSet.MergeFrom(fields, other.fields);
		}
		[DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input) {
            input.ReadRawMessage(this);
        }
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        fields = UnknownFieldSet.MergeFieldFrom(fields, ref input);
                        break;
                    case 10:
                        Tags_.AddEntriesFrom(ref input, _repeated_Tags_codec);
                        break;
                }
            }
        }
	}
}
