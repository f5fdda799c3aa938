using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace GrpcProto.Protos
{
    public sealed class CreateDatabaseRequest : IMessage<CreateDatabaseRequest>, IMessage, System.IEquatable<CreateDatabaseRequest>, IDeepCloneable<CreateDatabaseRequest>, IBufferMessage
    {
        private static readonly MessageParser<CreateDatabaseRequest> _parser = new MessageParser<CreateDatabaseRequest>(() => new CreateDatabaseRequest());
        private UnknownFieldSet _unknownFields;

        public const int ChannelNameFieldNumber = 1;
        private string channelName_ = "";

        public const int DocNameFieldNumber = 2;
        private string docName_ = "";

        public const int ConnectionItemFieldNumber = 3;
        private string connectionItem_ = "";

        public const int ActionFieldNumber = 4;
        private int action_;

        public const int RetryIntervalFieldNumber = 5;
        private int retryInterval_;

        public const int TimeoutFieldNumber = 6;
        private int timeout_;

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public static MessageParser<CreateDatabaseRequest> Parser
        {
            get { return _parser; }
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            get { return DbconnectionReflection.Descriptor.MessageTypes[0]; }
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public CreateDatabaseRequest()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public CreateDatabaseRequest(CreateDatabaseRequest other) : this()
        {
            channelName_ = other.channelName_;
            docName_ = other.docName_;
            connectionItem_ = other.connectionItem_;
            action_ = other.action_;
            retryInterval_ = other.retryInterval_;
            timeout_ = other.timeout_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public CreateDatabaseRequest Clone()
        {
            return new CreateDatabaseRequest(this);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public string ChannelName
        {
            get { return channelName_; }
            set { channelName_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public string DocName
        {
            get { return docName_; }
            set { docName_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public string ConnectionItem
        {
            get { return connectionItem_; }
            set { connectionItem_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public int Action
        {
            get { return action_; }
            set { action_ = value; }
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public int RetryInterval
        {
            get { return retryInterval_; }
            set { retryInterval_ = value; }
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public int Timeout
        {
            get { return timeout_; }
            set { timeout_ = value; }
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as CreateDatabaseRequest);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(CreateDatabaseRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (ChannelName != other.ChannelName) return false;
            if (DocName != other.DocName) return false;
            if (ConnectionItem != other.ConnectionItem) return false;
            if (Action != other.Action) return false;
            if (RetryInterval != other.RetryInterval) return false;
            if (Timeout != other.Timeout) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            if (ChannelName.Length != 0) hash ^= ChannelName.GetHashCode();
            if (DocName.Length != 0) hash ^= DocName.GetHashCode();
            if (ConnectionItem.Length != 0) hash ^= ConnectionItem.GetHashCode();
            if (Action != 0) hash ^= Action.GetHashCode();
            if (RetryInterval != 0) hash ^= RetryInterval.GetHashCode();
            if (Timeout != 0) hash ^= Timeout.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (ChannelName.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(ChannelName);
            }
            if (DocName.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(DocName);
            }
            if (ConnectionItem.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(ConnectionItem);
            }
            if (Action != 0)
            {
                output.WriteRawTag(32);
                output.WriteInt32(Action);
            }
            if (RetryInterval != 0)
            {
                output.WriteRawTag(40);
                output.WriteInt32(RetryInterval);
            }
            if (Timeout != 0)
            {
                output.WriteRawTag(48);
                output.WriteInt32(Timeout);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (ChannelName.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(ChannelName);
            }
            if (DocName.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(DocName);
            }
            if (ConnectionItem.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(ConnectionItem);
            }
            if (Action != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(Action);
            }
            if (RetryInterval != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(RetryInterval);
            }
            if (Timeout != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(Timeout);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(CreateDatabaseRequest other)
        {
            if (other == null)
            {
                return;
            }
            if (other.ChannelName.Length != 0)
            {
                ChannelName = other.ChannelName;
            }
            if (other.DocName.Length != 0)
            {
                DocName = other.DocName;
            }
            if (other.ConnectionItem.Length != 0)
            {
                ConnectionItem = other.ConnectionItem;
            }
            if (other.Action != 0)
            {
                Action = other.Action;
            }
            if (other.RetryInterval != 0)
            {
                RetryInterval = other.RetryInterval;
            }
            if (other.Timeout != 0)
            {
                Timeout = other.Timeout;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [System.Diagnostics.DebuggerNonUserCode]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        ChannelName = input.ReadString();
                        break;
                    case 18:
                        DocName = input.ReadString();
                        break;
                    case 26:
                        ConnectionItem = input.ReadString();
                        break;
                    case 32:
                        Action = input.ReadInt32();
                        break;
                    case 40:
                        RetryInterval = input.ReadInt32();
                        break;
                    case 48:
                        Timeout = input.ReadInt32();
                        break;
                }
            }
        }
    }
}
