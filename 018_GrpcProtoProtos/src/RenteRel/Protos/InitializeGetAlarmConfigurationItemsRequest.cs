/*
 * Implements a protobuf message holding one repeated string field, number 1, with parsing,
 * serialization, cloning, equality and merging. Input enters through Parser or
 * MergeFrom(CodedInputStream), whose ReadRawMessage call drives InternalMergeFrom. Output leaves
 * through WriteTo, which reaches InternalWriteTo, and CalculateSize gives the encoded length. Tags
 * this class does not recognise are stored in _unknownFields and written back out, so they survive
 * a parse-and-write round trip. The string list is created in the constructor and never replaced,
 * so callers change its contents rather than assign a new list.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RenteRel.Protos {

#region Messages
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class InitializeGetAlarmConfigurationItemsRequest : pb::IMessage<InitializeGetAlarmConfigurationItemsRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// The factory yields an empty instance, and the parser then merges bytes into it.
  /// </summary>
  private static readonly pb::MessageParser<InitializeGetAlarmConfigurationItemsRequest> _parser = new pb::MessageParser<InitializeGetAlarmConfigurationItemsRequest>(() => new InitializeGetAlarmConfigurationItemsRequest());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in, which is why hashing, writing and
  /// sizing check it for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<InitializeGetAlarmConfigurationItemsRequest> Parser { get { return _parser; } }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 17 picks this message out of the message types listed in the AlarmsReflection file
    // descriptor.
    get { return global::RenteRel.Protos.AlarmsReflection.Descriptor.MessageTypes[17]; }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public InitializeGetAlarmConfigurationItemsRequest() {
    // Creating the list here means tagsName_ is never null, so the other members use it without
    // checks.
    tagsName_ = new pbc::RepeatedField<string>();
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public InitializeGetAlarmConfigurationItemsRequest(InitializeGetAlarmConfigurationItemsRequest other) : this() {
    // Clone gives the copy its own list, so adding to one message's list does not change the
    // other.
    tagsName_ = other.tagsName_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public InitializeGetAlarmConfigurationItemsRequest Clone() {
    return new InitializeGetAlarmConfigurationItemsRequest(this);
  }

  /// <summary>Field number for the "tags_name" field.</summary>
  public const int TagsNameFieldNumber = 1;
  /// <summary>
  /// Tag 10 is field number 1 shifted left by three bits, OR'd with wire type 2, which marks
  /// length-delimited data: (1 &lt;&lt; 3) | 2 = 10.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_tagsName_codec
      = pb::FieldCodec.ForString(10);
  private readonly pbc::RepeatedField<string> tagsName_;
  /// <summary>
  /// list of specific items in machine tags
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<string> TagsName {
    get { return tagsName_; }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as InitializeGetAlarmConfigurationItemsRequest);
  }
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(InitializeGetAlarmConfigurationItemsRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The lists must hold equal strings in the same order, so ["a","b"] and ["b","a"] are not
    // equal.
    if(!tagsName_.Equals(other.tagsName_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // Each part is XOR'd into a seed of 1, and unknown fields count only when present.
    int hash = 1;
    hash ^= tagsName_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each string is written as tag 10, then its length, then its UTF-8 bytes, and unknown fields
    // follow.
    tagsName_.WriteTo(ref output, _repeated_tagsName_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    // Each element costs one tag byte, a varint length and its UTF-8 bytes, so "abc" takes 1 + 1 +
    // 3 = 5 bytes.
    size += tagsName_.CalculateSize(_repeated_tagsName_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(InitializeGetAlarmConfigurationItemsRequest other) {
    if (other == null) {
      return;
    }
    // Merging appends and does not replace, so merging ["a"] into ["b"] gives ["b","a"].
    tagsName_.Add(other.tagsName_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 when the input or the current length limit ends, which stops the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Tags other than 10 are kept as unknown fields rather than thrown away.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Entries are appended, so several tag-10 records in one stream add up in the list.
          tagsName_.AddEntriesFrom(ref input, _repeated_tagsName_codec);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
