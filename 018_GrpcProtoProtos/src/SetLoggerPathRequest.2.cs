namespace GrpcProto.Protos;

public sealed class SetLoggerPathRequest : Google.Protobuf.IMessage<SetLoggerPathRequest>
        , Google.Protobuf.IMessage
        , System.IEquatable<SetLoggerPathRequest>
        , Google.Protobuf.IDeepCloneable<SetLoggerPathRequest>
        , Google.Protobuf.IBufferMessage {
    private static readonly Google.Protobuf.MessageParser<SetLoggerPathRequest> _parser;

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static Google.Protobuf.MessageParser<SetLoggerPathRequest> Parser {
        get { return _parser; }
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
        get { return MasterListenerReflection.Descriptor.MessageTypes[32]; }
    }


    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
        get { return Descriptor; }
    }

    private Google.Protobuf.UnknownFieldSet _unknownFields;

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetLoggerPathRequest() {
        loggerPath_ = "";
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetLoggerPathRequest(SetLoggerPathRequest other) : this() {
        loggerPath_ = other.loggerPath_;
        _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetLoggerPathRequest Clone() {
        return new SetLoggerPathRequest(this);
    }

    public const int LoggerPathFieldNumber = 1;
    private string loggerPath_;

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string LoggerPath {
        get { return loggerPath_; }
        set {
            loggerPath_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
        }
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
        return Equals(other as SetLoggerPathRequest);
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SetLoggerPathRequest other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        if (LoggerPath != other.LoggerPath) return false;
        return object.Equals(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
        int hash = 1;
        if (LoggerPath.Length != 0) hash ^= LoggerPath.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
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
        if (LoggerPath.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(LoggerPath);
        }
        if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
        }
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
        int size = 0;
        if (LoggerPath.Length != 0) {
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(LoggerPath);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SetLoggerPathRequest other) {
        if (other == null) {
            return;
        }
        if (other.LoggerPath.Length != 0) {
            LoggerPath = other.LoggerPath;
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
        while ((tag = input.ReadTag()) != 0) {
            if (tag == 10) {
                LoggerPath = input.ReadString();
                continue;
            }

            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        }
    }

    static SetLoggerPathRequest() {
        _parser = new Google.Protobuf.MessageParser<SetLoggerPathRequest>(() => new SetLoggerPathRequest());
    }
}
