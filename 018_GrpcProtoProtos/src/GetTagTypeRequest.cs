/*
 * Holds a single tag-name string as a protobuf message and converts it to and from the binary wire
 * format. Reading enters through Parser or MergeFrom(CodedInputStream), both of which reach
 * InternalMergeFrom; writing goes from WriteTo to InternalWriteTo, and CalculateSize predicts the
 * byte count for that path. Fields not recognised while reading are kept in _unknownFields, then
 * written back, compared, hashed, cloned and merged alongside TagName. TagName is never null: the
 * constructor sets it empty and the setter rejects null.
 */
using System;
using System.Diagnostics;
using Google.Protobuf.Reflection;

namespace GrpcProto.Protos
{
    // 定义用于获取标签类型的请求消息类型
    public sealed class GetTagTypeRequest : global::Google.Protobuf.IMessage<GetTagTypeRequest>
        , global::Google.Protobuf.IMessage
        , global::System.IEquatable<GetTagTypeRequest>
        , global::Google.Protobuf.IDeepCloneable<GetTagTypeRequest>
        , global::Google.Protobuf.IBufferMessage
    {
        /// <summary>
        /// One shared parser per type, whose factory creates a fresh empty instance for each parse
        /// before merging input into it.
        /// </summary>
        private static readonly global::Google.Protobuf.MessageParser<GetTagTypeRequest> _parser = new global::Google.Protobuf.MessageParser<GetTagTypeRequest>(() => new GetTagTypeRequest());

        /// <summary>
        /// Stays null until an unrecognised field is read or merged, so every use below checks for
        /// null or relies on UnknownFieldSet helpers that accept null.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        /// <summary>
        /// 标签名字段编号
        /// </summary>
        public const int TagNameFieldNumber = 1;

        private string tagName_;

        /// <summary>
        /// 获取消息解析器
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static global::Google.Protobuf.MessageParser<GetTagTypeRequest> Parser
        {
            get { return _parser; }
        }

        /// <summary>
        /// 获取消息描述符
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            // Picks the tenth message type of the TagsReflection file descriptor, so this index
            // must stay aligned with that descriptor's message order.
            get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[9]; }
        }

        /// <summary>
        /// 获取消息描述符
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        /// <summary>
        /// 初始化实例
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetTagTypeRequest()
        {
            // The empty string is the proto3 default for a string field, which keeps TagName
            // non-null and lets the size and write code treat length zero as "not set".
            tagName_ = "";
        }

        /// <summary>
        /// 复制构造函数
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetTagTypeRequest(GetTagTypeRequest other) : this()
        {
            // Strings are immutable, so sharing the reference is enough, while the unknown-field
            // set is cloned so the two instances do not share it.
            tagName_ = other.tagName_;
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>
        /// 获取或设置标签名
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string TagName
        {
            get { return tagName_; }
            set
            {
                // Null is rejected with an exception, which preserves the non-null rule that the
                // Length checks elsewhere depend on.
                tagName_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// 克隆当前实例
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetTagTypeRequest Clone()
        {
            return new GetTagTypeRequest(this);
        }

        /// <summary>
        /// 比较此实例是否与另一个对象相等
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as GetTagTypeRequest);
        }

        /// <summary>
        /// 比较此实例是否与另一个对象相等
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(GetTagTypeRequest other)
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
            // The static object.Equals handles the case where one or both unknown-field sets are
            // null.
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// 计算哈希码
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            // An empty name leaves the hash unchanged, matching the write path that omits an empty
            // name.
            if (TagName.Length != 0) hash ^= TagName.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        /// <summary>
        /// 返回此实例的字符串表示形式
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString()
        {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// 将此实例写入到指定的输出流
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output)
        {
            // Delegates to the ref-struct path in InternalWriteTo, so both writing entry points
            // share one encoding.
            output.WriteRawMessage(this);
        }

        /// <summary>
        /// 内部方法：将此实例写入到指定的输出流
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output)
        {
            if (TagName.Length != 0)
            {
                // Tag byte 10 is field number 1 shifted left by three bits, ORed with wire type 2
                // (length-delimited): (1 << 3) | 2 = 10.
                output.WriteRawTag(10);
                output.WriteString(TagName);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        /// <summary>
        /// 计算大小
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (TagName.Length != 0)
            {
                // One byte for the tag plus the length prefix and UTF-8 bytes; for example "abc"
                // gives 1 + (1 + 3) = 5 bytes.
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(TagName);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// 从另一个实例合并
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(GetTagTypeRequest other)
        {
            if (other == null)
            {
                return;
            }
            // An empty incoming name does not overwrite the current one, so a merge can set
            // TagName but can never clear it.
            if (other.TagName.Length != 0)
            {
                TagName = other.TagName;
            }
            // Combines both unknown-field sets, yielding a new or extended set even when this
            // instance had none yet.
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }
        /// <summary>
        /// Parses bytes from the stream and merges them over current values rather than replacing
        /// the whole message.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        /// <summary>
        /// 内部方法：从输入流合并
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input or the current length limit, which ends
            // the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Any tag other than 10, including field 1 sent with the wrong wire type,
                        // is stored as an unknown field so it survives re-serialisation.
                        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        {
                            // If field 1 appears more than once, each later value overwrites the
                            // earlier one, so the last occurrence wins.
                            TagName = input.ReadString();
                            break;
                        }
                }
            }
        }
    }
}
