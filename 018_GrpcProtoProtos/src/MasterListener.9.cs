#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from MasterListener.proto</summary>
  public static partial class MasterListenerReflection {
    #region Descriptor
    /// <summary>File descriptor for MasterListener.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // C# runs the static constructor before this getter is first used, so the value returned is
      // the one assigned there. If that constructor threw, any use of the type throws
      // TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, in the static constructor. Every message class in the file reaches it
    /// through its own Descriptor property, so all eight types share this one FileDescriptor
    /// instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Builds the descriptor lazily on first touch of the class, whether from a Descriptor
    /// property, reflection or JSON formatting. The per-process cost is paid only once.
    /// </summary>
    static MasterListenerReflection() {
      // The pieces are concatenated into a single base64 string before decoding. Splitting it
      // across lines only keeps the source readable and does not change the resulting bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChVNYXN0ZXJMaXN0ZW5lci5wcm90bxIGcHJvdG9zIkEKHEdldFJ1bm5pbmdQ",
            "cm9qZWN0SW5mb1JlcXVlc3QSEQoJcHJvZ3JhbUlEGAEgASgJEgkKAWkYAiAB",
            "KAkiwAEKGkdldFJ1bm5pbmdQcm9qZWN0SW5mb1JlcGx5EhYKDklzQXBwUmVk",
            "dW5kYW50GAEgASgIEhUKDVByb2plY3ROYW1lGAIgASgJEhMKC1NlcnZlcklQ",
            "MRgDIAEoCRITCghTZXJ2ZXJJUDIYBCABKAkSDAoEUG9ydBgFIAEoBRIaChJP",
            "dGhlclNlcnZlclN0YXR1cxgGIAEoBSJCChtSZXNldFR5cGVSZXNwb25zZURl",
            "Z3JlZVJlcXVlc3QSEQoJcHJvZ3JhbUlEGAEgASgJEgsKA3ZJZBgCIAEoCSI8",
            "ChhSZXNldFR5cGVSZXNwb25zZURlZ3JlZRIQCghSZXNldElEMhgBIAMoCRIQ",
            "CghSZXNldElEMxgCIAMoCSI9ChhTaWduYWxJbnRlcnZhbFNlY29uZFJlcXVl",
            "c3QSEQoJcHJvZ3JhbUlEGAEgASgJEg0KBUlzVW5kbxgCIAEoBSJAChpTaWdu",
            "YWxJbnRlcnZhbFNlY29uZFJlc3BvbnNlEhIKCklzVm9sdW1uZUQYASABKAUS",
            "DQoFTG9nSUQYAiABKAUiOAoaU2lnbmFsSGlnaEZyZXF1ZW5jeVJlcXVlc3QS",
            "EQoJcHJvZ3JhbUlEGAEgASgJEgqCnxEBMSJeChtTaWduYWxIaWdoRnJlcXVl",
            "bmN5UmVzcG9uc2USEAoITWlzc2lvbklEGAEgAygJEgsKA3ZJZBgCIAMoCRIQ",
            "CghQYXR0ZXJuSUQYAyADKAkSBwoFTG9nSUQYBCABKAU=",
            ""));
      // The type list here is positional. Its first entry corresponds to MessageTypes[0], its
      // second to MessageTypes[1], and so on up to index 7, and each property-name array must
      // follow the field order of its message. Reordering entries, or the index in any Descriptor
      // getter, would pair a class with the wrong descriptor. The empty dependency array means the
      // descriptor imports no other files, and the two leading nulls register no file-level enums
      // or extensions.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRunningProjectInfoRequest), global::GrpcProto.Protos.GetRunningProjectInfoRequest.Parser, new[]{ "ProgramID", "I" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRunningProjectInfoReply), global::GrpcProto.Protos.GetRunningProjectInfoReply.Parser, new[]{ "IsAppRedundant", "ProjectName", "ServerIP1", "ServerIP2", "Port", "OtherServerStatus" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ResetTypeResponseDegreeRequest), global::GrpcProto.Protos.ResetTypeResponseDegreeRequest.Parser, new[]{ "ProgramID", "VId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ResetTypeResponseDegree), global::GrpcProto.Protos.ResetTypeResponseDegree.Parser, new[]{ "ResetID2", "ResetID3" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SignalIntervalSecondRequest), global::GrpcProto.Protos.SignalIntervalSecondRequest.Parser, new[]{ "ProgramID", "IsUndo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SignalIntervalSecondResponse), global::GrpcProto.Protos.SignalIntervalSecondResponse.Parser, new[]{ "IsVolumneD", "LogID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SignalHighFrequencyRequest), global::GrpcProto.Protos.SignalHighFrequencyRequest.Parser, new[]{ "ProgramID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SignalHighFrequencyResponse), global::GrpcProto.Protos.SignalHighFrequencyResponse.Parser, new[]{ "MissionID", "VId", "PatternID", "LogID" }, null, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed partial class GetRunningProjectInfoRequest : pb::IMessage<GetRunningProjectInfoRequest>, pb::IBufferMessage {
    /// <summary>
    /// One parser is shared by all callers of this type. Its factory lambda creates a fresh empty
    /// message for each parse, so parsed instances never share field state with each other or with
    /// the parser.
    /// </summary>
    private static readonly pb::MessageParser<GetRunningProjectInfoRequest> _parser = new pb::MessageParser<GetRunningProjectInfoRequest>(() => new GetRunningProjectInfoRequest());
    /// <summary>
    /// Stays null until parsing meets a tag this type does not recognise, or until a merge or copy
    /// brings unknown data in. Every method that touches it either checks for null or passes it to
    /// an UnknownFieldSet helper.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetRunningProjectInfoRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this class to the first message type in the decoded descriptor, matching the
      // first entry registered in the reflection holder's static constructor.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The explicit interface member forwards to the static property, so code holding only an
      // IMessage sees the same descriptor as code using the class directly.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetRunningProjectInfoRequest() {
      // OnConstruction is a partial hook. If no other part of this partial class supplies a body,
      // C# drops the call entirely and construction just leaves the field initialisers' defaults.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetRunningProjectInfoRequest(GetRunningProjectInfoRequest other) : this() {
      // Strings are immutable, so sharing the references gives an independent copy. Unknown fields
      // are cloned, so a copy made this way owns its own set.
      programID_ = other.programID_;
      i_ = other.i_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetRunningProjectInfoRequest Clone() {
      // Delegates to the copy constructor. Changing the clone's fields or unknown fields
      // afterwards leaves the source message as it was.
      return new GetRunningProjectInfoRequest(this);
    }

    /// <summary>Field number for the "programID" field.</summary>
    public const int ProgramIDFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string rather than null. Together with the null-rejecting setter, this
    /// lets every Length check in the class run without a null test.
    /// </summary>
    private string programID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ProgramID {
      get { return programID_; }
      set {
        // Passing null throws ArgumentNullException, so an unset value must be written as the
        // empty string. That empty string is what the wire format treats as "absent".
        programID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "i" field.</summary>
    public const int IFieldNumber = 2;
    /// <summary>
    /// Same empty-string default and non-null rule as programID_, applied to field number 2.
    /// </summary>
    private string i_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string I {
      get { return i_; }
      set {
        // Rejects null for the same reason as ProgramID's setter: sizing, writing and hashing read
        // I.Length directly.
        i_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // A non-matching type makes the 'as' cast yield null, which the typed overload turns into
      // false rather than throwing.
      return Equals(other as GetRunningProjectInfoRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetRunningProjectInfoRequest other) {
      // Comparing with null is false, never an exception, so callers may compare against a
      // possibly missing message.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same-reference shortcut, which skips the field-by-field and unknown-field comparison.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // C# string != compares by character content, so two separately parsed messages with equal
      // text count as equal.
      if (ProgramID != other.ProgramID) return false;
      if (I != other.I) return false;
      // The static object.Equals treats two null sets as equal, so messages with no unknown data
      // compare equal. If only one side carries unknown fields, the result is false even when
      // every known field matches.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (ProgramID.Length != 0) hash ^= ProgramID.GetHashCode();
      if (I.Length != 0) hash ^= I.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces a JSON-like diagnostic text using the descriptor's field names. It is intended
      // for logs and debugging, not as the wire representation.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into the IBufferMessage.InternalWriteTo below, which holds the
      // actual field-by-field encoding.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is (field 1 << 3) | wire type 2, the length-delimited type used for strings. An
      // empty ProgramID writes nothing at all, and a reader then sees the default empty string.
      if (ProgramID.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ProgramID);
      }
      if (I.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(I);
      }
      // Unknown fields are appended after the known ones, so data this type did not recognise on
      // input is emitted again on output.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must count exactly what InternalWriteTo emits, because the result becomes the length
      // prefix when this message is nested or framed. A mismatch would corrupt whatever follows it
      // on the wire.
      int size = 0;
      if (ProgramID.Length != 0) {
        // The 1 is the single tag byte, since field numbers below 16 fit in one varint byte.
        // ComputeStringSize adds the length prefix plus the UTF-8 byte count, so ProgramID "abc"
        // adds 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProgramID);
      }
      if (I.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(I);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetRunningProjectInfoRequest other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-empty strings in other overwrite this message's values, so a merge can set a
      // field but cannot clear it. For example, if this.ProgramID is "a" and other.ProgramID is
      // "", the value stays "a".
      if (other.ProgramID.Length != 0) {
        ProgramID = other.ProgramID;
      }
      if (other.I.Length != 0) {
        I = other.I;
      }
      // Combines both unknown-field sets rather than replacing this one, so unrecognised data from
      // each side is kept.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage feeds InternalMergeFrom. Fields already set on this instance are kept
      // unless the incoming data carries a replacement.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 once the input, or the current message's length limit, is exhausted, and
      // that ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are its wire type, and 4 marks the end of a group. Returning
      // here hands that tag back to whoever is parsing the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not matched below lands here, including a known field number sent with an
            // unexpected wire type. For instance, field 1 sent as a varint arrives as tag 8, not
            // 10, and is kept as unknown data.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If tag 10 appears more than once, each read overwrites the last, so the final
            // occurrence wins.
            ProgramID = input.ReadString();
            break;
          }
          case 18: {
            I = input.ReadString();
            break;
          }
        }
      }
    }

  }

  public sealed partial class GetRunningProjectInfoReply : pb::IMessage<GetRunningProjectInfoReply>, pb::IBufferMessage {
    /// <summary>
    /// Shared static parser whose factory yields a new empty reply for each parse.
    /// </summary>
    private static readonly pb::MessageParser<GetRunningProjectInfoReply> _parser = new pb::MessageParser<GetRunningProjectInfoReply>(() => new GetRunningProjectInfoReply());
    /// <summary>
    /// Null until unknown data is parsed, merged or copied in. Every reader of this field checks
    /// for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetRunningProjectInfoReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 matches the second entry registered in the reflection holder's type list.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetRunningProjectInfoReply() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetRunningProjectInfoReply(GetRunningProjectInfoReply other) : this() {
      // Every copied field is a bool, an int or an immutable string, so plain assignment yields a
      // copy that cannot be changed through the source.
      isAppRedundant_ = other.isAppRedundant_;
      projectName_ = other.projectName_;
      serverIP1_ = other.serverIP1_;
      serverIP2_ = other.serverIP2_;
      port_ = other.port_;
      otherServerStatus_ = other.otherServerStatus_;
      // The unknown-field set goes through UnknownFieldSet.Clone rather than being shared by
      // reference.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetRunningProjectInfoReply Clone() {
      return new GetRunningProjectInfoReply(this);
    }

    /// <summary>Field number for the "IsAppRedundant" field.</summary>
    public const int IsAppRedundantFieldNumber = 1;
    /// <summary>
    /// Defaults to false, which is also the value left off the wire and out of the hash.
    /// </summary>
    private bool isAppRedundant_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsAppRedundant {
      get { return isAppRedundant_; }
      set {
        isAppRedundant_ = value;
      }
    }

    /// <summary>Field number for the "ProjectName" field.</summary>
    public const int ProjectNameFieldNumber = 2;
    /// <summary>
    /// Empty-string default, and the setter below refuses null, so Length checks elsewhere need no
    /// null guard.
    /// </summary>
    private string projectName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ProjectName {
      get { return projectName_; }
      set {
        // Throws ArgumentNullException for null. An empty string is the way to leave ProjectName
        // unset.
        projectName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ServerIP1" field.</summary>
    public const int ServerIP1FieldNumber = 3;
    /// <summary>
    /// Holds field number 3. It has the same empty default and non-null rule as ProjectName.
    /// </summary>
    private string serverIP1_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ServerIP1 {
      get { return serverIP1_; }
      set {
        // Null is rejected here because CalculateSize, InternalWriteTo and GetHashCode all read
        // ServerIP1.Length directly.
        serverIP1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ServerIP2" field.</summary>
    public const int ServerIP2FieldNumber = 4;
    /// <summary>
    /// Holds field number 4, with the same empty default and non-null rule as ServerIP1.
    /// </summary>
    private string serverIP2_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ServerIP2 {
      get { return serverIP2_; }
      set {
        // Null is rejected for the same reason as ServerIP1's setter.
        serverIP2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Port" field.</summary>
    public const int PortFieldNumber = 5;
    /// <summary>
    /// Plain int with default 0. A value of 0 is never written to the wire, so a receiver cannot
    /// tell an explicit 0 from an absent field.
    /// </summary>
    private int port_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Port {
      get { return port_; }
      set {
        port_ = value;
      }
    }

    /// <summary>Field number for the "OtherServerStatus" field.</summary>
    public const int OtherServerStatusFieldNumber = 6;
    /// <summary>
    /// Holds field number 6 as a plain int. As with Port, 0 is its default and is left off the
    /// wire.
    /// </summary>
    private int otherServerStatus_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int OtherServerStatus {
      get { return otherServerStatus_; }
      set {
        otherServerStatus_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // A non-matching type becomes null through the 'as' cast and so compares unequal.
      return Equals(other as GetRunningProjectInfoReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetRunningProjectInfoReply other) {
      // Null input yields false rather than an exception.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Reference identity short-circuits the per-field checks.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in declaration order and the method exits at the first difference.
      // Unknown fields are compared last.
      if (IsAppRedundant != other.IsAppRedundant) return false;
      if (ProjectName != other.ProjectName) return false;
      if (ServerIP1 != other.ServerIP1) return false;
      if (ServerIP2 != other.ServerIP2) return false;
      if (Port != other.Port) return false;
      if (OtherServerStatus != other.OtherServerStatus) return false;
      // If only one message carries unknown fields, the two are unequal even when all six known
      // fields match.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starting at 1, each non-default field is XORed in, so equal messages produce equal hashes.
      // A reply with every field at its default and no unknown data hashes to 1.
      int hash = 1;
      // A false bool is skipped, matching how false is omitted when writing.
      if (IsAppRedundant != false) hash ^= IsAppRedundant.GetHashCode();
      if (ProjectName.Length != 0) hash ^= ProjectName.GetHashCode();
      if (ServerIP1.Length != 0) hash ^= ServerIP1.GetHashCode();
      if (ServerIP2.Length != 0) hash ^= ServerIP2.GetHashCode();
      if (Port != 0) hash ^= Port.GetHashCode();
      if (OtherServerStatus != 0) hash ^= OtherServerStatus.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to WriteRawMessage, which calls the InternalWriteTo implementation below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 8 is (field 1 << 3) | wire type 0, the varint type. Only true is written, as a single
      // byte.
      if (IsAppRedundant != false) {
        output.WriteRawTag(8);
        output.WriteBool(IsAppRedundant);
      }
      if (ProjectName.Length != 0) {
        // Tag 18 is (field 2 << 3) | 2, so ProjectName is a length-delimited string.
        output.WriteRawTag(18);
        output.WriteString(ProjectName);
      }
      if (ServerIP1.Length != 0) {
        // Tag 26 is (field 3 << 3) | 2, a length-delimited string.
        output.WriteRawTag(26);
        output.WriteString(ServerIP1);
      }
      if (ServerIP2.Length != 0) {
        // Tag 34 is (field 4 << 3) | 2, a length-delimited string.
        output.WriteRawTag(34);
        output.WriteString(ServerIP2);
      }
      if (Port != 0) {
        // Tag 40 is (field 5 << 3) | 0, so Port goes out as a varint.
        output.WriteRawTag(40);
        output.WriteInt32(Port);
      }
      if (OtherServerStatus != 0) {
        // Tag 48 is (field 6 << 3) | 0, a varint like Port.
        output.WriteRawTag(48);
        output.WriteInt32(OtherServerStatus);
      }
      // Unknown data is written after the six known fields so a round trip keeps it.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Mirrors InternalWriteTo condition for condition. If the two disagree, length prefixes
      // computed from this size would not match the bytes written.
      int size = 0;
      if (IsAppRedundant != false) {
        // One tag byte plus one byte for the bool varint, so a true IsAppRedundant adds exactly 2.
        size += 1 + 1;
      }
      if (ProjectName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProjectName);
      }
      if (ServerIP1.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ServerIP1);
      }
      if (ServerIP2.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ServerIP2);
      }
      if (Port != 0) {
        // ComputeInt32Size gives the varint length. Port 8080 is below 16384 and needs 2 bytes, so
        // it adds 1 + 2 = 3. A negative int32 is sign-extended on the wire and always takes 10
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Port);
      }
      if (OtherServerStatus != 0) {
        // Same varint sizing as Port: OtherServerStatus 1 adds 2, and any negative value adds 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OtherServerStatus);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetRunningProjectInfoReply other) {
      // A null source leaves this reply unchanged.
      if (other == null) {
        return;
      }
      // Only true is copied, so a merge can switch IsAppRedundant on but never back to false.
      if (other.IsAppRedundant != false) {
        IsAppRedundant = other.IsAppRedundant;
      }
      // Empty strings in the source are treated as unset and do not overwrite existing values
      // here.
      if (other.ProjectName.Length != 0) {
        ProjectName = other.ProjectName;
      }
      if (other.ServerIP1.Length != 0) {
        ServerIP1 = other.ServerIP1;
      }
      if (other.ServerIP2.Length != 0) {
        ServerIP2 = other.ServerIP2;
      }
      // A zero Port in the source counts as unset, so the current Port is kept.
      if (other.Port != 0) {
        Port = other.Port;
      }
      // Zero is skipped for OtherServerStatus too, so a merge cannot reset it to 0.
      if (other.OtherServerStatus != 0) {
        OtherServerStatus = other.OtherServerStatus;
      }
      // Both sides' unknown fields are combined, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses into this instance through ReadRawMessage, keeping any field the input does not
      // set.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Loops until ReadTag returns 0 at the end of the input or the current length limit.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags other than the six below are stored as unknown data instead of being discarded.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // Tag 8 carries field 1 as a varint, and ReadBool treats any non-zero value as true.
            IsAppRedundant = input.ReadBool();
            break;
          }
          case 18: {
            // Tag 18 carries field 2. A repeated occurrence overwrites the earlier value, so the
            // last one wins.
            ProjectName = input.ReadString();
            break;
          }
          case 26: {
            ServerIP1 = input.ReadString();
            break;
          }
          case 34: {
            ServerIP2 = input.ReadString();
            break;
          }
          case 40: {
            // Tag 40 carries field 5, read as a varint and stored as an int.
            Port = input.ReadInt32();
            break;
          }
          case 48: {
            // Tag 48 carries field 6, read the same way as Port.
            OtherServerStatus = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  public sealed partial class ResetTypeResponseDegreeRequest : pb::IMessage<ResetTypeResponseDegreeRequest>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory gives each parse its own empty request.
    /// </summary>
    private static readonly pb::MessageParser<ResetTypeResponseDegreeRequest> _parser = new pb::MessageParser<ResetTypeResponseDegreeRequest>(() => new ResetTypeResponseDegreeRequest());
    /// <summary>
    /// Null until unrecognised tags are parsed, or until a merge or copy supplies unknown data.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ResetTypeResponseDegreeRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 ties this class to the third message type registered in the reflection holder.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ResetTypeResponseDegreeRequest() {
      // Calls the optional OnConstruction hook, which compiles away when no other part of the
      // partial class implements it.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ResetTypeResponseDegreeRequest(ResetTypeResponseDegreeRequest other) : this() {
      // Both fields are immutable strings, so assignment is enough for an independent copy.
      programID_ = other.programID_;
      vId_ = other.vId_;
      // The unknown-field set is cloned so the copy and the source do not share it.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ResetTypeResponseDegreeRequest Clone() {
      // Returns a new instance built by the copy constructor above.
      return new ResetTypeResponseDegreeRequest(this);
    }

    /// <summary>Field number for the "programID" field.</summary>
    public const int ProgramIDFieldNumber = 1;
    /// <summary>
    /// Field number 1. It is never null: it starts empty and the setter rejects null.
    /// </summary>
    private string programID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ProgramID {
      get { return programID_; }
      set {
        // Throws ArgumentNullException on null. Use the empty string to mean unset.
        programID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "vId" field.</summary>
    public const int VIdFieldNumber = 2;
    /// <summary>
    /// Field number 2, with the same empty-string default and non-null rule.
    /// </summary>
    private string vId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string VId {
      get { return vId_; }
      set {
        // Null is refused here because VId.Length is read unguarded when sizing, writing and
        // hashing.
        vId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // Any object that is not this type compares unequal through the null result of 'as'.
      return Equals(other as ResetTypeResponseDegreeRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ResetTypeResponseDegreeRequest other) {
      // Returns false for null instead of throwing.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Content comparison of both strings, followed by the unknown-field comparison.
      if (ProgramID != other.ProgramID) return false;
      if (VId != other.VId) return false;
      // Static object.Equals lets two null unknown-field sets match each other.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // XOR of non-empty field hashes over a seed of 1. Empty fields contribute nothing, mirroring
      // how they are omitted on the wire.
      int hash = 1;
      if (ProgramID.Length != 0) hash ^= ProgramID.GetHashCode();
      if (VId.Length != 0) hash ^= VId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders a JSON-style diagnostic string. It does not use the binary wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage dispatches to InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1 as a length-delimited string, written only when non-empty.
      if (ProgramID.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ProgramID);
      }
      // Tag 18 is field 2 as a length-delimited string, written only when non-empty.
      if (VId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(VId);
      }
      // Unknown fields are re-emitted after the known ones.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Each non-empty string costs one tag byte plus its length prefix and UTF-8 bytes. For
      // example, VId "x1" adds 1 + 1 + 2 = 4.
      int size = 0;
      if (ProgramID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProgramID);
      }
      if (VId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(VId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ResetTypeResponseDegreeRequest other) {
      // A null source makes the merge a no-op.
      if (other == null) {
        return;
      }
      // Empty source values count as unset and leave the current ones in place, so merging cannot
      // clear a field.
      if (other.ProgramID.Length != 0) {
        ProgramID = other.ProgramID;
      }
      if (other.VId.Length != 0) {
        VId = other.VId;
      }
      // Combines unknown data from both messages.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads wire data into this instance through ReadRawMessage, keeping values the input does
      // not overwrite.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag yields 0 at the end of the input or the message limit, which stops the loop.
      while ((tag = input.ReadTag()) != 0) {
      // A wire type of 4 in the low three bits is an end-group marker, so parsing of this message
      // stops there.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags, or known field numbers with an unexpected wire type, are kept as
            // unknown fields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Tag 10 is field 1. Duplicate occurrences overwrite each other, and the last one
            // wins.
            ProgramID = input.ReadString();
            break;
          }
          case 18: {
            // Tag 18 is field 2, with the same last-one-wins behaviour.
            VId = input.ReadString();
            break;
          }
        }
      }
    }

  }

  public sealed partial class ResetTypeResponseDegree : pb::IMessage<ResetTypeResponseDegree>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser that builds a new empty message for each parse.
    /// </summary>
    private static readonly pb::MessageParser<ResetTypeResponseDegree> _parser = new pb::MessageParser<ResetTypeResponseDegree>(() => new ResetTypeResponseDegree());
    /// <summary>
    /// Null until unknown data arrives through parsing, merging or copying.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ResetTypeResponseDegree> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 matches the fourth type registered in the reflection holder.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ResetTypeResponseDegree() {
      // Invokes the optional partial OnConstruction hook.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ResetTypeResponseDegree(ResetTypeResponseDegree other) : this() {
      // RepeatedField.Clone returns a new list, so adding to or removing from the copy's list does
      // not change the source's. The string elements are shared, but strings are immutable.
      resetID2_ = other.resetID2_.Clone();
      resetID3_ = other.resetID3_.Clone();
      // Unknown fields are cloned as well, so no mutable state is shared with the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ResetTypeResponseDegree Clone() {
      // Produces an independent copy through the copy constructor.
      return new ResetTypeResponseDegree(this);
    }

    /// <summary>Field number for the "ResetID2" field.</summary>
    public const int ResetID2FieldNumber = 1;
    /// <summary>
    /// The codec carries tag 10, which is field 1 with the length-delimited wire type. Each element
    /// is written with its own copy of that tag rather than packed together.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_resetID2_codec
        = pb::FieldCodec.ForString(10);
    /// <summary>
    /// Readonly and exposed without a setter. Callers change the contents through the list itself,
    /// so the reference never changes and is never null.
    /// </summary>
    private readonly pbc::RepeatedField<string> resetID2_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> ResetID2 {
      // Returns the live list, not a copy. Edits made through it change this message directly.
      get { return resetID2_; }
    }

    /// <summary>Field number for the "ResetID3" field.</summary>
    public const int ResetID3FieldNumber = 2;
    /// <summary>
    /// The codec carries tag 18, field 2 length-delimited, used for every element of ResetID3.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_resetID3_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// Readonly list, like resetID2_. It starts empty and is mutated in place.
    /// </summary>
    private readonly pbc::RepeatedField<string> resetID3_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> ResetID3 {
      get { return resetID3_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // A non-matching type yields null from the cast and therefore false.
      return Equals(other as ResetTypeResponseDegree);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ResetTypeResponseDegree other) {
      // Null compares unequal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Identical references are equal without comparing the lists.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares counts and then elements in order, so ["a","b"] and
      // ["b","a"] are unequal.
      if(!resetID2_.Equals(other.resetID2_)) return false;
      if(!resetID3_.Equals(other.resetID3_)) return false;
      // Unknown fields take part in equality too, so extra unrecognised data makes two otherwise
      // matching messages differ.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // The lists are hashed unconditionally, since an empty list still has a defined hash. Only
      // the unknown-field set needs a null check.
      int hash = 1;
      hash ^= resetID2_.GetHashCode();
      hash ^= resetID3_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes one tag plus length-prefixed string per element, in list order. An empty list
      // writes nothing.
      resetID2_.WriteTo(ref output, _repeated_resetID2_codec);
      // ResetID3 elements follow all ResetID2 elements, each with tag 18.
      resetID3_.WriteTo(ref output, _repeated_resetID3_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Sums tag, length prefix and bytes for every element. For example, ["ab","c"] gives (1 + 1
      // + 2) + (1 + 1 + 1) = 7.
      size += resetID2_.CalculateSize(_repeated_resetID2_codec);
      // Same per-element sizing for ResetID3, using its own codec.
      size += resetID3_.CalculateSize(_repeated_resetID3_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ResetTypeResponseDegree other) {
      // A null source leaves both lists untouched.
      if (other == null) {
        return;
      }
      // Add with a list appends its elements, so merging concatenates rather than replaces. For
      // example, ["a"] merged with ["b"] becomes ["a","b"].
      resetID2_.Add(other.resetID2_);
      // Same append behaviour for ResetID3, with duplicates kept.
      resetID3_.Add(other.resetID3_);
      // Unknown data from both messages is combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses through ReadRawMessage. Existing list entries stay and parsed ones are appended
      // after them.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // The loop ends when ReadTag returns 0 at the end of the input or the message limit.
      while ((tag = input.ReadTag()) != 0) {
      // Stops at an end-group tag, identified by wire type 4 in the low three bits.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags not matching either list's tag become unknown data.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each occurrence of tag 10 appends one string, so element order follows the order in
            // which they appear on the wire.
            resetID2_.AddEntriesFrom(ref input, _repeated_resetID2_codec);
            break;
          }
          case 18: {
            // Each tag 18 appends one element to ResetID3, keeping wire order.
            resetID3_.AddEntriesFrom(ref input, _repeated_resetID3_codec);
            break;
          }
        }
      }
    }

  }

  public sealed partial class SignalIntervalSecondRequest : pb::IMessage<SignalIntervalSecondRequest>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser producing a fresh empty request for each parse.
    /// </summary>
    private static readonly pb::MessageParser<SignalIntervalSecondRequest> _parser = new pb::MessageParser<SignalIntervalSecondRequest>(() => new SignalIntervalSecondRequest());
    /// <summary>
    /// Null until unknown fields appear from parsing, merging or copying.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SignalIntervalSecondRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 4 links this class to the fifth registered message type.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SignalIntervalSecondRequest() {
      // Runs the optional partial OnConstruction hook.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SignalIntervalSecondRequest(SignalIntervalSecondRequest other) : this() {
      // A string and an int: both are copied by plain assignment without sharing mutable state.
      programID_ = other.programID_;
      isUndo_ = other.isUndo_;
      // The unknown-field set is cloned rather than shared.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SignalIntervalSecondRequest Clone() {
      // Returns an independent copy through the copy constructor.
      return new SignalIntervalSecondRequest(this);
    }

    /// <summary>Field number for the "programID" field.</summary>
    public const int ProgramIDFieldNumber = 1;
    /// <summary>
    /// Non-null empty default, with the setter enforcing non-null afterwards.
    /// </summary>
    private string programID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ProgramID {
      get { return programID_; }
      set {
        // Null throws ArgumentNullException. The empty string stands for unset.
        programID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IsUndo" field.</summary>
    public const int IsUndoFieldNumber = 2;
    /// <summary>
    /// Although named like a flag, this is an int. It defaults to 0, and 0 is what is omitted from
    /// the wire.
    /// </summary>
    private int isUndo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int IsUndo {
      get { return isUndo_; }
      set {
        isUndo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // Non-matching types and null both end up as false.
      return Equals(other as SignalIntervalSecondRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SignalIntervalSecondRequest other) {
      // Null yields false.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same reference is equal without further checks.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the string content and the int value, then the unknown fields.
      if (ProgramID != other.ProgramID) return false;
      if (IsUndo != other.IsUndo) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Seed 1, XORed with each non-default field's hash. An all-default request with no unknown
      // data hashes to 1.
      int hash = 1;
      if (ProgramID.Length != 0) hash ^= ProgramID.GetHashCode();
      if (IsUndo != 0) hash ^= IsUndo.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Diagnostic JSON-style text for logs.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Delegates to InternalWriteTo through WriteRawMessage.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1 length-delimited, written only when ProgramID is non-empty.
      if (ProgramID.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ProgramID);
      }
      // Tag 16 is (field 2 << 3) | wire type 0, so IsUndo is a varint. Zero is not written.
      if (IsUndo != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(IsUndo);
      }
      // Unknown data is appended after the known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must match InternalWriteTo exactly so that length prefixes computed from it are correct.
      int size = 0;
      if (ProgramID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProgramID);
      }
      if (IsUndo != 0) {
        // For example, IsUndo 1 adds 1 + 1 = 2, while a negative value adds 1 + 10 = 11 because
        // negative int32 varints are sign-extended.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(IsUndo);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SignalIntervalSecondRequest other) {
      // Merging null does nothing.
      if (other == null) {
        return;
      }
      // An empty ProgramID in the source does not overwrite the current value.
      if (other.ProgramID.Length != 0) {
        ProgramID = other.ProgramID;
      }
      // A zero IsUndo in the source is treated as unset, so merging cannot set this field back to
      // 0.
      if (other.IsUndo != 0) {
        IsUndo = other.IsUndo;
      }
      // Both unknown-field sets are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses into this instance, keeping fields that the input leaves out.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Runs until ReadTag returns 0 at the end of the input or the limit.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group, so this message's parse returns there.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unknown tags are kept for re-emission rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Tag 10 is field 1. The last occurrence wins.
            ProgramID = input.ReadString();
            break;
          }
          case 16: {
            // Tag 16 is field 2 as a varint, read into an int.
            IsUndo = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  public sealed partial class SignalIntervalSecondResponse : pb::IMessage<SignalIntervalSecondResponse>, pb::IBufferMessage {
    /// <summary>
    /// Single shared parser that creates a new empty response for each parse.
    /// </summary>
    private static readonly pb::MessageParser<SignalIntervalSecondResponse> _parser = new pb::MessageParser<SignalIntervalSecondResponse>(() => new SignalIntervalSecondResponse());
    /// <summary>
    /// Null until parsing, merging or copying supplies unknown fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SignalIntervalSecondResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 5 matches the sixth entry in the reflection holder's type list.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SignalIntervalSecondResponse() {
      // Invokes the optional partial OnConstruction hook.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SignalIntervalSecondResponse(SignalIntervalSecondResponse other) : this() {
      // Both fields are ints, so assignment copies them outright.
      isVolumneD_ = other.isVolumneD_;
      logID_ = other.logID_;
      // The unknown-field set is cloned, not shared.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SignalIntervalSecondResponse Clone() {
      // Independent copy built by the copy constructor.
      return new SignalIntervalSecondResponse(this);
    }

    /// <summary>Field number for the "IsVolumneD" field.</summary>
    public const int IsVolumneDFieldNumber = 1;
    /// <summary>
    /// Int field number 1. Despite its name it is not a bool, and 0 is its omitted default.
    /// </summary>
    private int isVolumneD_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int IsVolumneD {
      get { return isVolumneD_; }
      set {
        isVolumneD_ = value;
      }
    }

    /// <summary>Field number for the "LogID" field.</summary>
    public const int LogIDFieldNumber = 2;
    /// <summary>
    /// Int field number 2, with default 0, which is omitted on the wire.
    /// </summary>
    private int logID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int LogID {
      get { return logID_; }
      set {
        logID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // A failed 'as' cast gives null and so false.
      return Equals(other as SignalIntervalSecondResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SignalIntervalSecondResponse other) {
      // Null compares unequal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same instance is trivially equal.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both ints are compared, then the unknown fields.
      if (IsVolumneD != other.IsVolumneD) return false;
      if (LogID != other.LogID) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Seeded with 1. Zero-valued fields are skipped so the hash agrees with Equals and with what
      // goes on the wire.
      int hash = 1;
      if (IsVolumneD != 0) hash ^= IsVolumneD.GetHashCode();
      if (LogID != 0) hash ^= LogID.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Diagnostic JSON-style rendering.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Forwards to InternalWriteTo through WriteRawMessage.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 8 is (field 1 << 3) | 0, so IsVolumneD is a varint, written only when non-zero.
      if (IsVolumneD != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(IsVolumneD);
      }
      // Tag 16 is (field 2 << 3) | 0, the varint for LogID.
      if (LogID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(LogID);
      }
      // Unknown data is re-emitted last.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // For example, IsVolumneD 1 and LogID 300 give (1 + 1) + (1 + 2) = 5, since 300 needs a
      // two-byte varint.
      int size = 0;
      if (IsVolumneD != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(IsVolumneD);
      }
      if (LogID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LogID);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SignalIntervalSecondResponse other) {
      // A null source is ignored.
      if (other == null) {
        return;
      }
      // Zero counts as unset, so only non-zero source values replace this message's values.
      if (other.IsVolumneD != 0) {
        IsVolumneD = other.IsVolumneD;
      }
      if (other.LogID != 0) {
        LogID = other.LogID;
      }
      // Unknown fields from both sides are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses through ReadRawMessage into this instance.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Stops when ReadTag returns 0.
      while ((tag = input.ReadTag()) != 0) {
      // An end-group wire type (4) ends parsing of this message.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Anything other than tags 8 and 16 is kept as unknown data.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // Tag 8 is field 1 as a varint.
            IsVolumneD = input.ReadInt32();
            break;
          }
          case 16: {
            // Tag 16 is field 2 as a varint. A later occurrence replaces an earlier one.
            LogID = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  public sealed partial class SignalHighFrequencyRequest : pb::IMessage<SignalHighFrequencyRequest>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser giving each parse a fresh empty request.
    /// </summary>
    private static readonly pb::MessageParser<SignalHighFrequencyRequest> _parser = new pb::MessageParser<SignalHighFrequencyRequest>(() => new SignalHighFrequencyRequest());
    /// <summary>
    /// Null until unknown fields are parsed, merged or copied in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SignalHighFrequencyRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 6 corresponds to the seventh registered message type.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SignalHighFrequencyRequest() {
      // Runs the optional partial OnConstruction hook.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SignalHighFrequencyRequest(SignalHighFrequencyRequest other) : this() {
      // The single string field is copied by assignment, and strings cannot be mutated.
      programID_ = other.programID_;
      // The unknown-field set is cloned, which keeps the copy independent.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SignalHighFrequencyRequest Clone() {
      // Clones through the copy constructor.
      return new SignalHighFrequencyRequest(this);
    }

    /// <summary>Field number for the "programID" field.</summary>
    public const int ProgramIDFieldNumber = 1;
    /// <summary>
    /// The only declared field here, non-null and empty by default.
    /// </summary>
    private string programID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ProgramID {
      get { return programID_; }
      set {
        // Rejects null with ArgumentNullException. Empty means unset.
        programID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // Non-matching types compare unequal.
      return Equals(other as SignalHighFrequencyRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SignalHighFrequencyRequest other) {
      // Null compares unequal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same reference is equal.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // With one known field, equality comes down to ProgramID and the unknown fields.
      if (ProgramID != other.ProgramID) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Seed 1, plus ProgramID's hash when it is non-empty, plus the unknown fields when present.
      int hash = 1;
      if (ProgramID.Length != 0) hash ^= ProgramID.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // JSON-style diagnostic text.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Delegates to InternalWriteTo.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1 length-delimited. An empty ProgramID produces zero bytes for this field.
      if (ProgramID.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ProgramID);
      }
      // Unknown fields are written after ProgramID.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // For example, ProgramID "p7" with no unknown fields sizes to 1 + 1 + 2 = 4. An empty
      // request sizes to 0.
      int size = 0;
      if (ProgramID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProgramID);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SignalHighFrequencyRequest other) {
      // Null merges are no-ops.
      if (other == null) {
        return;
      }
      // Only a non-empty source ProgramID replaces the current one.
      if (other.ProgramID.Length != 0) {
        ProgramID = other.ProgramID;
      }
      // Unknown fields from both are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses wire data into this instance.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Ends when ReadTag returns 0 at the end of the input or the limit.
      while ((tag = input.ReadTag()) != 0) {
      // Returns on an end-group tag (wire type 4).
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Everything but tag 10 is preserved as unknown data.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Tag 10 is field 1. The last occurrence wins.
            ProgramID = input.ReadString();
            break;
          }
        }
      }
    }

  }

  public sealed partial class SignalHighFrequencyResponse : pb::IMessage<SignalHighFrequencyResponse>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser that constructs a new empty response for each parse.
    /// </summary>
    private static readonly pb::MessageParser<SignalHighFrequencyResponse> _parser = new pb::MessageParser<SignalHighFrequencyResponse>(() => new SignalHighFrequencyResponse());
    /// <summary>
    /// Null until unknown data is parsed, merged or copied in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SignalHighFrequencyResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 7 is the eighth and last type in the reflection holder's list.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SignalHighFrequencyResponse() {
      // Runs the optional partial OnConstruction hook.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SignalHighFrequencyResponse(SignalHighFrequencyResponse other) : this() {
      // Each repeated field gets its own cloned list, so later edits to either message's lists
      // stay separate. The immutable string elements themselves are shared.
      missionID_ = other.missionID_.Clone();
      vId_ = other.vId_.Clone();
      patternID_ = other.patternID_.Clone();
      // LogID is an int, so plain assignment copies it.
      logID_ = other.logID_;
      // Unknown fields are cloned as well.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SignalHighFrequencyResponse Clone() {
      // Independent copy made by the copy constructor.
      return new SignalHighFrequencyResponse(this);
    }

    /// <summary>Field number for the "MissionID" field.</summary>
    public const int MissionIDFieldNumber = 1;
    /// <summary>
    /// Codec with tag 10, field 1 length-delimited. Each MissionID element is written under its own
    /// tag.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_missionID_codec
        = pb::FieldCodec.ForString(10);
    /// <summary>
    /// Readonly list that is never reassigned. Callers fill it through the MissionID property.
    /// </summary>
    private readonly pbc::RepeatedField<string> missionID_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> MissionID {
      // Returns the live list, so changes through it modify this message.
      get { return missionID_; }
    }

    /// <summary>Field number for the "vId" field.</summary>
    public const int VIdFieldNumber = 2;
    /// <summary>
    /// Codec with tag 18, field 2 length-delimited, for each VId element.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_vId_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// Readonly, initially empty list for VId entries.
    /// </summary>
    private readonly pbc::RepeatedField<string> vId_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> VId {
      get { return vId_; }
    }

    /// <summary>Field number for the "PatternID" field.</summary>
    public const int PatternIDFieldNumber = 3;
    /// <summary>
    /// Codec with tag 26, field 3 length-delimited, for each PatternID element.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_patternID_codec
        = pb::FieldCodec.ForString(26);
    /// <summary>
    /// Readonly, initially empty list for PatternID entries.
    /// </summary>
    private readonly pbc::RepeatedField<string> patternID_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> PatternID {
      get { return patternID_; }
    }

    /// <summary>Field number for the "LogID" field.</summary>
    public const int LogIDFieldNumber = 4;
    /// <summary>
    /// Int field number 4. Zero is its default and is omitted on the wire.
    /// </summary>
    private int logID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int LogID {
      get { return logID_; }
      set {
        logID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // A non-matching type gives null and so false.
      return Equals(other as SignalHighFrequencyResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SignalHighFrequencyResponse other) {
      // Null is unequal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same reference is equal without comparing lists.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Each list comparison is order-sensitive and element by element, so the same strings in a
      // different order make the messages unequal.
      if(!missionID_.Equals(other.missionID_)) return false;
      if(!vId_.Equals(other.vId_)) return false;
      if(!patternID_.Equals(other.patternID_)) return false;
      if (LogID != other.LogID) return false;
      // Unknown fields are compared last and must match too.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // The three lists are hashed unconditionally, while LogID is included only when non-zero.
      // This keeps equal messages hashing alike.
      int hash = 1;
      hash ^= missionID_.GetHashCode();
      hash ^= vId_.GetHashCode();
      hash ^= patternID_.GetHashCode();
      if (LogID != 0) hash ^= LogID.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // JSON-style diagnostic output.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Forwards to InternalWriteTo.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // The lists are written in field order: MissionID elements, then VId, then PatternID, each
      // element under its own tag. Empty lists write nothing.
      missionID_.WriteTo(ref output, _repeated_missionID_codec);
      vId_.WriteTo(ref output, _repeated_vId_codec);
      patternID_.WriteTo(ref output, _repeated_patternID_codec);
      if (LogID != 0) {
        // Tag 32 is (field 4 << 3) | 0, so LogID is a varint written only when non-zero.
        output.WriteRawTag(32);
        output.WriteInt32(LogID);
      }
      // Unknown fields are re-emitted after the known ones.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Adds each list's per-element cost, then LogID's varint cost. For example, MissionID ["m"],
      // empty VId and PatternID, and LogID 5 give (1 + 1 + 1) + 0 + 0 + (1 + 1) = 5.
      int size = 0;
      size += missionID_.CalculateSize(_repeated_missionID_codec);
      size += vId_.CalculateSize(_repeated_vId_codec);
      size += patternID_.CalculateSize(_repeated_patternID_codec);
      if (LogID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LogID);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SignalHighFrequencyResponse other) {
      // A null source changes nothing.
      if (other == null) {
        return;
      }
      // The lists are appended, not replaced, so merging two responses concatenates their
      // MissionID, VId and PatternID entries, duplicates included.
      missionID_.Add(other.missionID_);
      vId_.Add(other.vId_);
      patternID_.Add(other.patternID_);
      // A zero LogID in the source is treated as unset and keeps the current value.
      if (other.LogID != 0) {
        LogID = other.LogID;
      }
      // Unknown data from both messages is combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses into this instance. Parsed list elements are appended after any existing ones.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Runs until ReadTag returns 0.
      while ((tag = input.ReadTag()) != 0) {
      // An end-group tag (wire type 4) stops this message's parse.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags other than 10, 18, 26 and 32 are stored as unknown fields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each tag 10 appends one MissionID string, in wire order.
            missionID_.AddEntriesFrom(ref input, _repeated_missionID_codec);
            break;
          }
          case 18: {
            // Each tag 18 appends one VId string.
            vId_.AddEntriesFrom(ref input, _repeated_vId_codec);
            break;
          }
          case 26: {
            // Each tag 26 appends one PatternID string.
            patternID_.AddEntriesFrom(ref input, _repeated_patternID_codec);
            break;
          }
          case 32: {
            // Tag 32 is field 4 as a varint. A later occurrence overwrites an earlier one.
            LogID = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
