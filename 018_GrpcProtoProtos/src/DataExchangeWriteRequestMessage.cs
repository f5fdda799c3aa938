/*
 * Holds one write request as eight string fields and carries it over the Protocol Buffers wire
 * format. Values come in through the null-checked property setters, through MergeFrom from another
 * instance, or through the static Parser, which builds an empty instance and fills it tag by tag
 * in InternalMergeFrom. Output goes from WriteTo into InternalWriteTo, and CalculateSize predicts
 * the same byte count. The empty string is every field's default, so empty fields are skipped on
 * write, ignored by merge and left out of the hash. Tags the class does not recognise are kept in
 * _unknownFields and written back out.
 */
#region Designer generated code

using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Google.Protobuf;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos
{
  /// <summary>
  /// Implements IBufferMessage as well as IMessage, so the library can parse and write through the
  /// ref ParseContext and WriteContext methods further down.
  /// </summary>
  public sealed class DataExchangeWriteRequestMessage : pb::IMessage<DataExchangeWriteRequestMessage>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A single parser serves the type, and its factory gives each parse a new empty instance, so
    /// parsed messages never share field values or unknown data.
    /// </summary>
    private static readonly pb::MessageParser<DataExchangeWriteRequestMessage> _parser = new pb::MessageParser<DataExchangeWriteRequestMessage>(() => new DataExchangeWriteRequestMessage());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in. Every method that touches it
    /// checks for null first, so a message with no unknown data carries no set at all.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<DataExchangeWriteRequestMessage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the message type at position 14 in the DataExchangeReflection file descriptor.
      // The lookup is positional, so it depends on the order of the message types registered
      // there.
      get { return global::GrpcProto.Protos.DataExchangeReflection.Descriptor.MessageTypes[14]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DataExchangeWriteRequestMessage() {
      requestId_ = "";
      namespacePath_ = "";
      requestedValue_ = "";
      requestedByApplicationName_ = "";
      requestedByMachineName_ = "";
      requestedAtUtc_ = "";
      sourceAddress_ = "";
      requesterConnectionName_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DataExchangeWriteRequestMessage(DataExchangeWriteRequestMessage other) : this() {
      requestId_ = other.requestId_;
      namespacePath_ = other.namespacePath_;
      requestedValue_ = other.requestedValue_;
      requestedByApplicationName_ = other.requestedByApplicationName_;
      requestedByMachineName_ = other.requestedByMachineName_;
      requestedAtUtc_ = other.requestedAtUtc_;
      sourceAddress_ = other.sourceAddress_;
      requesterConnectionName_ = other.requesterConnectionName_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DataExchangeWriteRequestMessage Clone() {
      return new DataExchangeWriteRequestMessage(this);
    }

    /// <summary>Field number for the "RequestId" field.</summary>
    public const int RequestIdFieldNumber = 1;
    private string requestId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string RequestId {
      get { return requestId_; }
      set {
        requestId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NamespacePath" field.</summary>
    public const int NamespacePathFieldNumber = 2;
    private string namespacePath_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string NamespacePath {
      get { return namespacePath_; }
      set {
        namespacePath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RequestedValue" field.</summary>
    public const int RequestedValueFieldNumber = 3;
    private string requestedValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string RequestedValue {
      get { return requestedValue_; }
      set {
        requestedValue_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RequestedByApplicationName" field.</summary>
    public const int RequestedByApplicationNameFieldNumber = 4;
    private string requestedByApplicationName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string RequestedByApplicationName {
      get { return requestedByApplicationName_; }
      set {
        requestedByApplicationName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RequestedByMachineName" field.</summary>
    public const int RequestedByMachineNameFieldNumber = 5;
    private string requestedByMachineName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string RequestedByMachineName {
      get { return requestedByMachineName_; }
      set {
        requestedByMachineName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RequestedAtUtc" field.</summary>
    public const int RequestedAtUtcFieldNumber = 6;
    private string requestedAtUtc_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string RequestedAtUtc {
      get { return requestedAtUtc_; }
      set {
        requestedAtUtc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "SourceAddress" field.</summary>
    public const int SourceAddressFieldNumber = 7;
    private string sourceAddress_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string SourceAddress {
      get { return sourceAddress_; }
      set {
        sourceAddress_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RequesterConnectionName" field.</summary>
    public const int RequesterConnectionNameFieldNumber = 8;
    private string requesterConnectionName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string RequesterConnectionName {
      get { return requesterConnectionName_; }
      set {
        requesterConnectionName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DataExchangeWriteRequestMessage);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(DataExchangeWriteRequestMessage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RequestId != other.RequestId) return false;
      if (NamespacePath != other.NamespacePath) return false;
      if (RequestedValue != other.RequestedValue) return false;
      if (RequestedByApplicationName != other.RequestedByApplicationName) return false;
      if (RequestedByMachineName != other.RequestedByMachineName) return false;
      if (RequestedAtUtc != other.RequestedAtUtc) return false;
      if (SourceAddress != other.SourceAddress) return false;
      if (RequesterConnectionName != other.RequesterConnectionName) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-empty field, so equal messages hash equally.
      // Because XOR ignores order, swapping the values of two fields gives the same hash; that
      // only adds collisions.
      int hash = 1;
      if (RequestId.Length != 0) hash ^= RequestId.GetHashCode();
      if (NamespacePath.Length != 0) hash ^= NamespacePath.GetHashCode();
      if (RequestedValue.Length != 0) hash ^= RequestedValue.GetHashCode();
      if (RequestedByApplicationName.Length != 0) hash ^= RequestedByApplicationName.GetHashCode();
      if (RequestedByMachineName.Length != 0) hash ^= RequestedByMachineName.GetHashCode();
      if (RequestedAtUtc.Length != 0) hash ^= RequestedAtUtc.GetHashCode();
      if (SourceAddress.Length != 0) hash ^= SourceAddress.GetHashCode();
      if (RequesterConnectionName.Length != 0) hash ^= RequesterConnectionName.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces JSON through the library's diagnostic formatter, which suits logs and debugging
      // rather than use as a wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands this message to the stream, which writes it through InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (RequestId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(RequestId);
      }
      if (NamespacePath.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(NamespacePath);
      }
      if (RequestedValue.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(RequestedValue);
      }
      if (RequestedByApplicationName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(RequestedByApplicationName);
      }
      if (RequestedByMachineName.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(RequestedByMachineName);
      }
      if (RequestedAtUtc.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(RequestedAtUtc);
      }
      if (SourceAddress.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(SourceAddress);
      }
      if (RequesterConnectionName.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(RequesterConnectionName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (RequestId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RequestId);
      }
      if (NamespacePath.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(NamespacePath);
      }
      if (RequestedValue.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RequestedValue);
      }
      if (RequestedByApplicationName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RequestedByApplicationName);
      }
      if (RequestedByMachineName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RequestedByMachineName);
      }
      if (RequestedAtUtc.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RequestedAtUtc);
      }
      if (SourceAddress.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceAddress);
      }
      if (RequesterConnectionName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RequesterConnectionName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(DataExchangeWriteRequestMessage other) {
      if (other == null) {
        return;
      }
      if (other.RequestId.Length != 0) {
        RequestId = other.RequestId;
      }
      if (other.NamespacePath.Length != 0) {
        NamespacePath = other.NamespacePath;
      }
      if (other.RequestedValue.Length != 0) {
        RequestedValue = other.RequestedValue;
      }
      if (other.RequestedByApplicationName.Length != 0) {
        RequestedByApplicationName = other.RequestedByApplicationName;
      }
      if (other.RequestedByMachineName.Length != 0) {
        RequestedByMachineName = other.RequestedByMachineName;
      }
      if (other.RequestedAtUtc.Length != 0) {
        RequestedAtUtc = other.RequestedAtUtc;
      }
      if (other.SourceAddress.Length != 0) {
        SourceAddress = other.SourceAddress;
      }
      if (other.RequesterConnectionName.Length != 0) {
        RequesterConnectionName = other.RequesterConnectionName;
      }
      // Adds other's unknown fields to this message's set, so unrecognised data from both sources
      // is carried forward.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads from the stream into this instance through InternalMergeFrom. Existing values change
      // only for fields that appear in the input.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      // Reads tags until ReadTag returns 0, which marks the end of input. If a field appears
      // twice, it keeps its last value, because each case simply assigns through the property
      // setter.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any other tag is stored in _unknownFields rather than rejected, including a known
          // field number that arrives with a different wire type and so yields a different tag.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            RequestId = input.ReadString();
            break;
          }
          case 18: {
            NamespacePath = input.ReadString();
            break;
          }
          case 26: {
            RequestedValue = input.ReadString();
            break;
          }
          case 34: {
            RequestedByApplicationName = input.ReadString();
            break;
          }
          case 42: {
            RequestedByMachineName = input.ReadString();
            break;
          }
          case 50: {
            RequestedAtUtc = input.ReadString();
            break;
          }
          case 58: {
            SourceAddress = input.ReadString();
            break;
          }
          case 66: {
            RequesterConnectionName = input.ReadString();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
