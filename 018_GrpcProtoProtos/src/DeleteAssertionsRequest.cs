/*
 * Defines a protocol buffers message that carries a rule set name and an ordered list of assertion
 * strings. Parsing enters through Parser or MergeFrom(CodedInputStream) and ends in
 * InternalMergeFrom, which dispatches on each wire tag. Writing enters through WriteTo and ends in
 * InternalWriteTo, and CalculateSize has to count exactly the bytes that method writes. Fields
 * with unrecognized tags are kept in _unknownFields so they survive a parse and re-serialize, and
 * they also take part in Equals and GetHashCode.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed class DeleteAssertionsRequest : pb::IMessage<DeleteAssertionsRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory builds an empty instance, which parsing then fills through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<DeleteAssertionsRequest> _parser = new pb::MessageParser<DeleteAssertionsRequest>(() => new DeleteAssertionsRequest());
    /// <summary>
    /// Stays null until an unknown field is read or merged in, so every use checks it for null
    /// first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<DeleteAssertionsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is found by its position in the file's message list, so the index has to
      // match this message's place in that list.
      get { return global::GrpcProto.Protos.RulebasedsystemReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DeleteAssertionsRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DeleteAssertionsRequest(DeleteAssertionsRequest other) : this() {
      ruleSetName_ = other.ruleSetName_;
      // The list is cloned so that changing the copy's assertions does not change the original,
      // while the immutable name string can be shared.
      assertions_ = other.assertions_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DeleteAssertionsRequest Clone() {
      return new DeleteAssertionsRequest(this);
    }

    /// <summary>Field number for the "rule_set_name" field.</summary>
    public const int RuleSetNameFieldNumber = 1;
    private string ruleSetName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string RuleSetName {
      get { return ruleSetName_; }
      set {
        // Null is rejected, and the default is the empty string, which stands for an unset proto3
        // string.
        ruleSetName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "assertions" field.</summary>
    public const int AssertionsFieldNumber = 2;
    private static readonly pb::FieldCodec<string> _repeated_assertions_codec
        = pb::FieldCodec.ForString(18);
    private readonly pbc::RepeatedField<string> assertions_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> Assertions {
      get { return assertions_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DeleteAssertionsRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(DeleteAssertionsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RuleSetName != other.RuleSetName) return false;
      // RepeatedField equality compares the elements in order, so ["a","b"] does not equal
      // ["b","a"].
      if(!assertions_.Equals(other.assertions_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // An empty name adds nothing to the hash, which matches it being left out on the wire.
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
      // Tag 10 is (1 << 3) | 2, field 1 length-delimited, and an empty name is not written at all.
      if (RuleSetName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(RuleSetName);
      }
      // Each string becomes a separate tag-18 record, and an empty list writes nothing.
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
        // The 1 counts the tag byte, and the rest is the length prefix plus the UTF-8 bytes, so
        // "abc" adds 1 + 1 + 3 = 5.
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
    public void MergeFrom(DeleteAssertionsRequest other) {
      if (other == null) {
        return;
      }
      // An empty name cannot be told apart from an unset one, so it never overwrites the current
      // name.
      if (other.RuleSetName.Length != 0) {
        RuleSetName = other.RuleSetName;
      }
      // Assertions are appended rather than replaced, so merging ["b"] into ["a"] gives ["a","b"].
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
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags not handled below are kept rather than dropped, so writing the message again
            // reproduces them.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, the last value read wins.
            RuleSetName = input.ReadString();
            break;
          }
          case 18: {
            // Each occurrence of tag 18 appends one more string, keeping the wire order.
            assertions_.AddEntriesFrom(ref input, _repeated_assertions_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
