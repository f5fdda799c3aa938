/*
 * Defines a message type whose only field is an ordered list of strings under field number 1, and
 * supplies the copy, equality, hashing, sizing, writing and parsing that the protobuf runtime
 * calls. Writing and reading both go through the runtime, which calls back into InternalWriteTo
 * and InternalMergeFrom. Those two methods share the string list and the unknown-field set.
 * Unrecognized input is kept in the unknown-field set so that it is written out again unchanged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed partial class GetTriggerHeaderReply : pb::IMessage<GetTriggerHeaderReply>
      , pb::IBufferMessage
       {
    /// <summary>
    /// The factory gives Parser an empty instance each time, which parsing then fills through
    /// InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<GetTriggerHeaderReply> _parser = new pb::MessageParser<GetTriggerHeaderReply>(() => new GetTriggerHeaderReply());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in, so every use below checks for
    /// null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetTriggerHeaderReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by its position in the EventsReflection file's list of message
      // types, so the index must match this type's place in that list.
      get { return global::GrpcProto.Protos.EventsReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetTriggerHeaderReply() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetTriggerHeaderReply(GetTriggerHeaderReply other) : this() {
      // Cloning the list gives the copy its own RepeatedField, so adding to one later does not
      // change the other.
      triggerHeader_ = other.triggerHeader_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetTriggerHeaderReply Clone() {
      return new GetTriggerHeaderReply(this);
    }

    /// <summary>Field number for the "triggerHeader" field.</summary>
    public const int TriggerHeaderFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field number 1 shifted left three bits plus wire type 2 for length-delimited data:
    /// 1 * 8 + 2 = 10.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_triggerHeader_codec
        = pb::FieldCodec.ForString(10);
    private readonly pbc::RepeatedField<string> triggerHeader_ = new pbc::RepeatedField<string>();
    /// <summary>
    /// repeated 
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> TriggerHeader {
      get { return triggerHeader_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetTriggerHeaderReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetTriggerHeaderReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares the entries pairwise in order, so ["a","b"] and ["b","a"]
      // are not equal.
      if(!triggerHeader_.Equals(other.triggerHeader_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The XOR starts from 1, so a message with an empty list and no unknown fields still hashes
      // from that fixed start.
      hash ^= triggerHeader_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each entry is written as tag 10, then its length, then its UTF-8 bytes; an empty list
      // writes nothing.
      triggerHeader_.WriteTo(ref output, _repeated_triggerHeader_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Counts the tag, length and bytes of each entry; for example, a single entry "ab" takes 1 +
      // 1 + 2 = 4 bytes.
      size += triggerHeader_.CalculateSize(_repeated_triggerHeader_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetTriggerHeaderReply other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Merging appends rather than replaces: ["a"] merged with ["b"] gives ["a","b"].
      triggerHeader_.Add(other.triggerHeader_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 when the input is used up, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10 is stored with its data so it can be written back out later.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Appends each string read to the list, so repeated occurrences of field 1 add up
            // rather than overwrite one another.
            triggerHeader_.AddEntriesFrom(ref input, _repeated_triggerHeader_codec);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
