/*
 * A protobuf message that carries a rule-set name (field 1, a string) and a list of assertion
 * strings (field 2), with the generated cloning, equality, serialization and parsing code. Writing
 * goes from WriteTo through the library's WriteRawMessage into InternalWriteTo, and reading goes
 * from MergeFrom(CodedInputStream) through ReadRawMessage into InternalMergeFrom. Parser builds
 * empty instances for that read path to fill. CalculateSize must count exactly the bytes that
 * InternalWriteTo emits. Fields with tags this type does not handle are kept in _unknownFields and
 * written back out unchanged.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {
  public sealed class InsertAssertionsRequest : pb::IMessage<InsertAssertionsRequest>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<InsertAssertionsRequest> _parser = new pb::MessageParser<InsertAssertionsRequest>(() => new InsertAssertionsRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<InsertAssertionsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The index 5 must match this message's position among the message types in the generated
      // file descriptor.
      get { return global::GrpcProto.Protos.RulebasedsystemReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InsertAssertionsRequest() {
      // Defaults are an empty string and an empty list, so neither field is ever null; the Length
      // checks elsewhere rely on this.
      ruleSetName_ = "";
      assertions_ = new pbc::RepeatedField<string>();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InsertAssertionsRequest(InsertAssertionsRequest other) : this() {
      ruleSetName_ = other.ruleSetName_;
      // Cloning the repeated field gives the copy its own list, so adding or removing assertions
      // on one instance does not affect the other.
      assertions_ = other.assertions_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InsertAssertionsRequest Clone() {
      return new InsertAssertionsRequest(this);
    }

    /// <summary>Field number for the "ruleSetName" field.</summary>
    public const int RuleSetNameFieldNumber = 1;
    private string ruleSetName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string RuleSetName {
      get { return ruleSetName_; }
      set {
        // A null assignment throws ArgumentNullException, which keeps the never-null invariant on
        // the name.
        ruleSetName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "assertions" field.</summary>
    public const int AssertionsFieldNumber = 2;
    private static readonly pb::FieldCodec<string> _repeated_assertions_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// The list is readonly, so callers change its contents through Assertions but cannot replace
    /// it.
    /// </summary>
    private readonly pbc::RepeatedField<string> assertions_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> Assertions {
      get { return assertions_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as InsertAssertionsRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(InsertAssertionsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RuleSetName != other.RuleSetName) return false;
      // RepeatedField equality compares the elements in order, so the same strings in a different
      // order are not equal.
      if(!assertions_.Equals(other.assertions_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // An empty name adds nothing to the hash, matching how an unset field is treated; the hash
      // starts at 1.
      if (RuleSetName.Length != 0) hash ^= RuleSetName.GetHashCode();
      hash ^= assertions_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces JSON text for debugging, not for the wire format.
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
      // In proto3 an empty string is not written. Tag 10 is (1 << 3) | 2, which is field 1 as
      // length-delimited.
      if (RuleSetName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(RuleSetName);
      }
      // Each element is written with tag 18 and a length prefix. An empty list writes no bytes.
      assertions_.WriteTo(ref output, _repeated_assertions_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (RuleSetName.Length != 0) {
        // The 1 counts the single-byte tag 10, and ComputeStringSize includes the length prefix.
        // For "abc" the size is 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RuleSetName);
      }
      size += assertions_.CalculateSize(_repeated_assertions_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(InsertAssertionsRequest other) {
      if (other == null) {
        return;
      }
      // An empty name in the other message does not overwrite this one. Assertions are appended,
      // not replaced, so merging twice duplicates them.
      if (other.RuleSetName.Length != 0) {
        RuleSetName = other.RuleSetName;
      }
      assertions_.Add(other.assertions_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of this message's input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // An unrecognized tag, including field 1 or 2 sent with an unexpected wire type, is
            // stored so that it survives a write back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, the last value read wins.
            RuleSetName = input.ReadString();
            break;
          }
          case 18: {
            // Each occurrence of tag 18 appends one string to the list.
            assertions_.AddEntriesFrom(ref input, _repeated_assertions_codec);
            break;
          }
        }
      }
    }
  }
}
