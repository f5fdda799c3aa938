/*
 * Defines a protocol-buffer message with eight string fields, numbered 1 to 8, that is copied,
 * compared, serialized and parsed through the Google.Protobuf runtime. Callers fill the public
 * properties, or parse bytes through Parser or MergeFrom. WriteTo and MergeFrom(CodedInputStream)
 * hand off to the runtime, which calls back into the IBufferMessage methods, so the real encoding
 * and decoding happen in InternalWriteTo and InternalMergeFrom. CalculateSize must count exactly
 * the bytes that InternalWriteTo emits. Any field data that the class does not recognise is kept
 * in _unknownFields and carried through copies, merges and re-serialization.
 */
using System.Diagnostics;
using System.CodeDom.Compiler;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {
  #region Messages
  public sealed class RequestWriteRequest : pb::IMessage<RequestWriteRequest>
      , pb::IBufferMessage
    {
      /// <summary>
      /// One parser is shared by all callers; its factory lambda builds a fresh, empty instance for
      /// each parse, so parsed messages never share state.
      /// </summary>
      private static readonly pb::MessageParser<RequestWriteRequest> _parser = new pb::MessageParser<RequestWriteRequest>(() => new RequestWriteRequest());
      /// <summary>
      /// Stays null until a parse or merge meets a tag this class does not handle. Equals,
      /// GetHashCode, InternalWriteTo and CalculateSize all check for that null case before using
      /// it.
      /// </summary>
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public static pb::MessageParser<RequestWriteRequest> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        // Looked up by position in the message list of DataExchangeReflection's file descriptor.
        // That list follows the declaration order in the schema, so this index and the schema must
        // agree.
        get { return global::GrpcProto.Protos.DataExchangeReflection.Descriptor.MessageTypes[12]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public RequestWriteRequest() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public RequestWriteRequest(RequestWriteRequest other) : this() {
        // Copying the string references directly is enough because .NET strings are immutable.
        // Only the unknown-field set needs a real clone, so that later changes to either message
        // stay separate.
        sessionId_ = other.sessionId_;
        namespacePath_ = other.namespacePath_;
        requestedValue_ = other.requestedValue_;
        requestedByApplicationName_ = other.requestedByApplicationName_;
        requestedByMachineName_ = other.requestedByMachineName_;
        sourceAddress_ = other.sourceAddress_;
        requestId_ = other.requestId_;
        requesterConnectionName_ = other.requesterConnectionName_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public RequestWriteRequest Clone() {
        // Produces an independent copy through the copy constructor. The result is equal to this
        // message under Equals.
        return new RequestWriteRequest(this);
      }

      /// <summary>Field number for the "session_id" field.</summary>
      public const int SessionIdFieldNumber = 1;
      /// <summary>
      /// Each backing field starts as "", and every setter rejects null, so the fields are never
      /// null. The Length checks elsewhere in the class rely on this.
      /// </summary>
      private string sessionId_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public string SessionId {
        get { return sessionId_; }
        set {
          // ProtoPreconditions.CheckNotNull throws ArgumentNullException when given null. Clear a
          // field by assigning "", not null.
          sessionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "namespace_path" field.</summary>
      public const int NamespacePathFieldNumber = 2;
      private string namespacePath_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public string NamespacePath {
        get { return namespacePath_; }
        set {
          namespacePath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "requested_value" field.</summary>
      public const int RequestedValueFieldNumber = 3;
      private string requestedValue_ = "";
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
      private string requestedByApplicationName_ = "";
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
      private string requestedByMachineName_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public string RequestedByMachineName {
        get { return requestedByMachineName_; }
        set {
          requestedByMachineName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "source_address" field.</summary>
      public const int SourceAddressFieldNumber = 6;
      private string sourceAddress_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public string SourceAddress {
        get { return sourceAddress_; }
        set {
          sourceAddress_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "request_id" field.</summary>
      public const int RequestIdFieldNumber = 7;
      private string requestId_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public string RequestId {
        get { return requestId_; }
        set {
          requestId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "requester_connection_name" field.</summary>
      public const int RequesterConnectionNameFieldNumber = 8;
      private string requesterConnectionName_ = "";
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
        // Any object that is not a RequestWriteRequest, including null, becomes null after the
        // "as" cast, so the typed overload returns false for it.
        return Equals(other as RequestWriteRequest);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public bool Equals(RequestWriteRequest other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // The string != operator compares by ordinal value. Two separately built messages with the
        // same text in every field are therefore equal.
        if (SessionId != other.SessionId) return false;
        if (NamespacePath != other.NamespacePath) return false;
        if (RequestedValue != other.RequestedValue) return false;
        if (RequestedByApplicationName != other.RequestedByApplicationName) return false;
        if (RequestedByMachineName != other.RequestedByMachineName) return false;
        if (SourceAddress != other.SourceAddress) return false;
        if (RequestId != other.RequestId) return false;
        if (RequesterConnectionName != other.RequesterConnectionName) return false;
        // The static object.Equals returns true when both unknown-field sets are null. A message
        // that kept unrecognised data never equals one that did not.
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override int GetHashCode() {
        // The hash starts at 1 and XORs in each non-empty field. Empty fields are skipped, which
        // matches Equals because every empty string is equal to every other.
        int hash = 1;
        if (SessionId.Length != 0) hash ^= SessionId.GetHashCode();
        if (NamespacePath.Length != 0) hash ^= NamespacePath.GetHashCode();
        if (RequestedValue.Length != 0) hash ^= RequestedValue.GetHashCode();
        if (RequestedByApplicationName.Length != 0) hash ^= RequestedByApplicationName.GetHashCode();
        if (RequestedByMachineName.Length != 0) hash ^= RequestedByMachineName.GetHashCode();
        if (SourceAddress.Length != 0) hash ^= SourceAddress.GetHashCode();
        if (RequestId.Length != 0) hash ^= RequestId.GetHashCode();
        if (RequesterConnectionName.Length != 0) hash ^= RequesterConnectionName.GetHashCode();
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override string ToString() {
        // Renders the message as JSON for logs and the debugger. This text is not meant to be
        // parsed back into a message.
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public void WriteTo(pb::CodedOutputStream output) {
        // The runtime sets up a WriteContext over the stream and then calls InternalWriteTo below.
        output.WriteRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        // A field is written only when it is non-empty, so a default value takes no bytes on the
        // wire. Each tag is (field number << 3) | 2, with 2 meaning length-delimited. For field 1
        // that gives 8 | 2 = 10, and for field 8 it gives 64 | 2 = 66.
        if (SessionId.Length != 0) {
          output.WriteRawTag(10);
          output.WriteString(SessionId);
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
        if (SourceAddress.Length != 0) {
          output.WriteRawTag(50);
          output.WriteString(SourceAddress);
        }
        if (RequestId.Length != 0) {
          output.WriteRawTag(58);
          output.WriteString(RequestId);
        }
        if (RequesterConnectionName.Length != 0) {
          output.WriteRawTag(66);
          output.WriteString(RequesterConnectionName);
        }
        // Unrecognised fields are written last and byte for byte, so a message parsed and written
        // again keeps data from newer schemas.
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public int CalculateSize() {
        // Every tag from 10 to 66 is below 128, so it fits in one varint byte; that single byte is
        // the "1 +" in each branch. ComputeStringSize counts the length prefix plus the UTF-8
        // bytes. For example, SessionId "abc" adds 1 + (1 + 3) = 5 bytes.
        int size = 0;
        if (SessionId.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(SessionId);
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
        if (SourceAddress.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceAddress);
        }
        if (RequestId.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(RequestId);
        }
        if (RequesterConnectionName.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(RequesterConnectionName);
        }
        if (_unknownFields != null) {
          // Adds the bytes of any unrecognised fields. This keeps the total equal to what
          // InternalWriteTo writes.
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public void MergeFrom(RequestWriteRequest other) {
        // Merging from null leaves this message unchanged and does not throw.
        if (other == null) {
          return;
        }
        // Only non-empty source fields overwrite, so an empty string in other never clears a value
        // here. If SessionId here is "x" and other's is "", the result keeps "x".
        if (other.SessionId.Length != 0) {
          SessionId = other.SessionId;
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
        if (other.SourceAddress.Length != 0) {
          SourceAddress = other.SourceAddress;
        }
        if (other.RequestId.Length != 0) {
          RequestId = other.RequestId;
        }
        if (other.RequesterConnectionName.Length != 0) {
          RequesterConnectionName = other.RequesterConnectionName;
        }
        // The runtime helper combines both unknown-field sets and may create a new set when this
        // one is null. Fields already in place are kept.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public void MergeFrom(pb::CodedInputStream input) {
        // Parses into this instance rather than a new one. Fields that appear in the input replace
        // current values, and fields absent from the input keep theirs.
        input.ReadRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        // ReadTag returns 0 once the input is used up, which ends the loop. A field that appears
        // more than once is simply assigned again, so its last value wins.
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              // Handles every tag not matched below, including a known field number sent with a
              // different wire type. For example, tag 8 (field 1 as a varint) is stored here
              // rather than in SessionId. Placing the default case first does not change how C#
              // matches the cases.
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 10: {
              // Assigning through the property rather than the backing field keeps the not-null
              // check. ReadString decodes the length-prefixed bytes as UTF-8.
              SessionId = input.ReadString();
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
              SourceAddress = input.ReadString();
              break;
            }
            case 58: {
              RequestId = input.ReadString();
              break;
            }
            case 66: {
              // Field 8 is the highest number this class knows. Any higher field number falls
              // through to the default case and is kept in _unknownFields.
              RequesterConnectionName = input.ReadString();
              break;
            }
          }
        }
      }
    }

  #endregion

}
