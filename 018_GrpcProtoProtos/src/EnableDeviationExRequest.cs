using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace GrpcProto.Protos;

public sealed class EnableDeviationExRequest : IMessage<EnableDeviationExRequest>, IMessage, System.IEquatable<EnableDeviationExRequest>, IDeepCloneable<EnableDeviationExRequest>, IBufferMessage
{
    private static readonly MessageParser<EnableDeviationExRequest> _parser = new MessageParser<EnableDeviationExRequest>(() => new EnableDeviationExRequest());
    private UnknownFieldSet _unknownFields;

    public const int TagFieldNumber = 1;
    private string tag_ = "";

    public const int VarianceFieldNumber = 2;
    private double variance_;

    public const int TimeToLevelUpFieldNumber = 3;
    private int timeToLevelUp_;

    public const int MessageFieldNumber = 4;
    private string message_ = "";

    public const int PriorityFieldNumber = 5;
    private int priority_;

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public static MessageParser<EnableDeviationExRequest> Parser
    {
        get { return _parser; }
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public static MessageDescriptor Descriptor
    {
        get { return TagsReflection.Descriptor.MessageTypes[32]; }
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    MessageDescriptor IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public EnableDeviationExRequest()
    {
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public EnableDeviationExRequest(EnableDeviationExRequest other) : this()
    {
        tag_ = other.tag_;
        variance_ = other.variance_;
        timeToLevelUp_ = other.timeToLevelUp_;
        message_ = other.message_;
        priority_ = other.priority_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public EnableDeviationExRequest Clone()
    {
        return new EnableDeviationExRequest(this);
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public string Tag
    {
        get { return tag_; }
        set { tag_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public double Variance
    {
        get { return variance_; }
        set { variance_ = value; }
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public int TimeToLevelUp
    {
        get { return timeToLevelUp_; }
        set { timeToLevelUp_ = value; }
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public string Message
    {
        get { return message_; }
        set { message_ = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public int Priority
    {
        get { return priority_; }
        set { priority_ = value; }
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other)
    {
        return Equals(other as EnableDeviationExRequest);
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(EnableDeviationExRequest other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (Tag != other.Tag) return false;
        if (!Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Variance, other.Variance)) return false;
        if (TimeToLevelUp != other.TimeToLevelUp) return false;
        if (Message != other.Message) return false;
        if (Priority != other.Priority) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode()
    {
        int hash = 1;
        if (Tag.Length != 0) hash ^= Tag.GetHashCode();
        if (Variance != 0D) hash ^= Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Variance);
        if (TimeToLevelUp != 0) hash ^= TimeToLevelUp.GetHashCode();
        if (Message.Length != 0) hash ^= Message.GetHashCode();
        if (Priority != 0) hash ^= Priority.GetHashCode();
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
        if (Tag.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(Tag);
        }
        if (Variance != 0D)
        {
            output.WriteRawTag(17);
            output.WriteDouble(Variance);
        }
        if (TimeToLevelUp != 0)
        {
            output.WriteRawTag(24);
            output.WriteInt32(TimeToLevelUp);
        }
        if (Message.Length != 0)
        {
            output.WriteRawTag(34);
            output.WriteString(Message);
        }
        if (Priority != 0)
        {
            output.WriteRawTag(40);
            output.WriteInt32(Priority);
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
        if (Tag.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(Tag);
        }
        if (Variance != 0D)
        {
            size += 1 + 8;
        }
        if (TimeToLevelUp != 0)
        {
            size += 1 + CodedOutputStream.ComputeInt32Size(TimeToLevelUp);
        }
        if (Message.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(Message);
        }
        if (Priority != 0)
        {
            size += 1 + CodedOutputStream.ComputeInt32Size(Priority);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(EnableDeviationExRequest other)
    {
        if (other == null)
        {
            return;
        }
        if (other.Tag.Length != 0)
        {
            Tag = other.Tag;
        }
        if (other.Variance != 0D)
        {
            Variance = other.Variance;
        }
        if (other.TimeToLevelUp != 0)
        {
            TimeToLevelUp = other.TimeToLevelUp;
        }
        if (other.Message.Length != 0)
        {
            Message = other.Message;
        }
        if (other.Priority != 0)
        {
            Priority = other.Priority;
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
                    Tag = input.ReadString();
                    break;
                case 17:
                    Variance = input.ReadDouble();
                    break;
                case 24:
                    TimeToLevelUp = input.ReadInt32();
                    break;
                case 34:
                    Message = input.ReadString();
                    break;
                case 40:
                    Priority = input.ReadInt32();
                    break;
            }
        }
    }
}
