/*
 * Holds a protobuf request message with three string fields and converts it to and from the
 * protobuf wire format through the Google.Protobuf buffer APIs. WriteTo and the stream-based
 * MergeFrom hand off to the library, which calls back into InternalWriteTo and InternalMergeFrom.
 * Each field defaults to the empty string, and empty fields are left out when writing, when sizing
 * and when hashing. Tags this class does not recognise are kept in _unknownFields, so they are
 * written back out and count towards equality.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
  public sealed class GetIObjectSecurityRequest : pb::IMessage<GetIObjectSecurityRequest>
      , pb::IBufferMessage
       {
    /// <summary>
    /// The factory builds an empty instance for each parse, and the parser then fills it through
    /// the merge path.
    /// </summary>
    private static readonly pb::MessageParser<GetIObjectSecurityRequest> _parser = new pb::MessageParser<GetIObjectSecurityRequest>(() => new GetIObjectSecurityRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, so each null check below skips
    /// the work for messages that have no unknown fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<GetIObjectSecurityRequest> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // The index picks this message by its declaration position among the file's message types,
      // so it follows the order of messages in the schema.
      get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[26]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GetIObjectSecurityRequest() {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GetIObjectSecurityRequest(GetIObjectSecurityRequest other) : this() {
      // Strings are immutable, so sharing their references is enough; the unknown-field set goes
      // through Clone so that the copy gets its own set.
      docName_ = other.docName_;
      objName_ = other.objName_;
      functioNameLog_ = other.functioNameLog_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GetIObjectSecurityRequest Clone() {
      return new GetIObjectSecurityRequest(this);
    }

    /// <summary>Field number for the "DocName" field.</summary>
    public const int DocNameFieldNumber = 1;
    private string docName_ = "";
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string DocName {
      get { return docName_; }
      set {
        // CheckNotNull throws on null, so the field is never null and the Length checks elsewhere
        // can rely on that.
        docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ObjName" field.</summary>
    public const int ObjNameFieldNumber = 2;
    private string objName_ = "";
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ObjName {
      get { return objName_; }
      set {
        objName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FunctioNameLog" field.</summary>
    public const int FunctioNameLogFieldNumber = 3;
    private string functioNameLog_ = "";
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string FunctioNameLog {
      get { return functioNameLog_; }
      set {
        functioNameLog_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as GetIObjectSecurityRequest);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(GetIObjectSecurityRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The string != operator compares by ordinal value, not by reference.
      if (DocName != other.DocName) return false;
      if (ObjName != other.ObjName) return false;
      if (FunctioNameLog != other.FunctioNameLog) return false;
      // The static object.Equals treats two null sets as equal, so two messages that both lack
      // unknown fields still compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Empty fields are skipped, so a message with every field at its default hashes to 1, which
      // keeps the hash consistent with Equals.
      int hash = 1;
      if (DocName.Length != 0) hash ^= DocName.GetHashCode();
      if (ObjName.Length != 0) hash ^= ObjName.GetHashCode();
      if (FunctioNameLog.Length != 0) hash ^= FunctioNameLog.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (DocName.Length != 0) {
        // A tag is (field number << 3) | wire type, and wire type 2 marks length-delimited data,
        // so field 1 gives 10, field 2 gives 18 and field 3 gives 26.
        output.WriteRawTag(10);
        output.WriteString(DocName);
      }
      if (ObjName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ObjName);
      }
      if (FunctioNameLog.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(FunctioNameLog);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (DocName.Length != 0) {
        // Field numbers below 16 fit in a one-byte tag, and ComputeStringSize counts the length
        // prefix plus the UTF-8 bytes; for "abc" that is 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
      }
      if (ObjName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ObjName);
      }
      if (FunctioNameLog.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FunctioNameLog);
      }
      if (_unknownFields != null) {
        // The preserved unknown fields count towards the total because InternalWriteTo emits them
        // as well.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(GetIObjectSecurityRequest other) {
      if (other == null) {
        return;
      }
      // Only non-empty values overwrite, so merging a default message leaves this one unchanged,
      // and an empty value can never clear a field here.
      if (other.DocName.Length != 0) {
        DocName = other.DocName;
      }
      if (other.ObjName.Length != 0) {
        ObjName = other.ObjName;
      }
      if (other.FunctioNameLog.Length != 0) {
        FunctioNameLog = other.FunctioNameLog;
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag that does not match the three cases is stored rather than dropped, including
            // a known field number that arrives with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // The assignment goes through the property setter, and if the same field appears more
            // than once, the last value read wins.
            DocName = input.ReadString();
            break;
          }
          case 18: {
            ObjName = input.ReadString();
            break;
          }
          case 26: {
            FunctioNameLog = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
