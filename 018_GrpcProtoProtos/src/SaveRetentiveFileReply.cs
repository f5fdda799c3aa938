namespace GrpcProto.Protos;

public sealed class SaveRetentiveFileReply : Google.Protobuf.IMessage<SaveRetentiveFileReply>, Google.Protobuf.IMessage, System.IEquatable<SaveRetentiveFileReply>, Google.Protobuf.IDeepCloneable<SaveRetentiveFileReply>, Google.Protobuf.IBufferMessage
{
    private static readonly Google.Protobuf.MessageParser<SaveRetentiveFileReply> _parser;
    private Google.Protobuf.UnknownFieldSet _unknownFields;
    public const int SavedFieldNumber = 1;
    private bool saved_;

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public static Google.Protobuf.MessageParser<SaveRetentiveFileReply> Parser
    {
        get
        {
            return SaveRetentiveFileReply._parser;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
    {
        get
        {
            return HelpersReflection.Descriptor.MessageTypes[43];
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
    {
        get
        {
            return SaveRetentiveFileReply.Descriptor;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public SaveRetentiveFileReply()
    {
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public SaveRetentiveFileReply(SaveRetentiveFileReply other)
        : this()
    {
        this._unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        this.saved_ = other.saved_;
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public SaveRetentiveFileReply Clone()
    {
        return new SaveRetentiveFileReply(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Saved
    {
        get
        {
            return this.saved_;
        }
        set
        {
            this.saved_ = value;
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return this.Equals(other as SaveRetentiveFileReply);
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(SaveRetentiveFileReply other)
    {
        if (other == null)
        {
            return false;
        }
        if ((object)other == this)
        {
            return true;
        }
        if (this.Saved != other.Saved)
        {
            return false;
        }
        return object.Equals(this._unknownFields, other._unknownFields);
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode()
    {
        int num = 1;
        if (this.Saved)
        {
            num ^= this.Saved.GetHashCode();
        }
        if (this._unknownFields != null)
        {
            num ^= ((object)this._unknownFields).GetHashCode();
        }
        return num;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(Google.Protobuf.CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
    {
        if (this.Saved)
        {
            output.WriteRawTag(8);
            output.WriteBool(this.Saved);
        }
        if (this._unknownFields != null)
        {
            this._unknownFields.WriteTo(ref output);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize()
    {
        int num = 0;
        if (this.Saved)
        {
            num += 2;
        }
        if (this._unknownFields != null)
        {
            num += this._unknownFields.CalculateSize();
        }
        return num;
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(SaveRetentiveFileReply other)
    {
        if (other == null)
        {
            return;
        }
        if (other.Saved)
        {
            this.Saved = other.Saved;
        }
        this._unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(this._unknownFields, other._unknownFields);
    }

    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(Google.Protobuf.CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
    {
        uint num;
        while ((num = input.ReadTag()) != 0)
        {
            if (num == 8u)
            {
                this.Saved = input.ReadBool();
            }
            else
            {
                this._unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(this._unknownFields, ref input);
            }
        }
    }

    static SaveRetentiveFileReply()
    {
        SaveRetentiveFileReply._parser = new Google.Protobuf.MessageParser<SaveRetentiveFileReply>(SaveRetentiveFileReply.Factory.Instance.Create);
    }

    [System.Serializable]
    private sealed class Factory
    {
        public static readonly SaveRetentiveFileReply.Factory Instance;

        static Factory()
        {
            SaveRetentiveFileReply.Factory.Instance = new SaveRetentiveFileReply.Factory();
        }

        internal SaveRetentiveFileReply Create()
        {
            return new SaveRetentiveFileReply();
        }
    }
}
