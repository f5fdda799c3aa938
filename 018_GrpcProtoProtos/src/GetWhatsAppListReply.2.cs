/*
 * Defines a protocol buffer reply message with one repeated string field, WhatsApps, and its
 * parsing, writing, cloning, equality and merging. Reading goes through
 * MergeFrom(CodedInputStream), which hands the input to InternalMergeFrom. Writing goes through
 * WriteTo, which reaches InternalWriteTo, and CalculateSize adds up the same parts that
 * InternalWriteTo writes. The string list and the set of unrecognized fields are the only state,
 * and the copy, equality, hashing, size, write and merge paths all handle both, so unknown data
 * read in is kept and written back out.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

    #region Messages
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed class GetWhatsAppListReply : pb::IMessage<GetWhatsAppListReply>
    , pb::IBufferMessage
    {
      /// <summary>
      /// Each parse starts from a fresh empty instance and merges the input into it.
      /// </summary>
      private static readonly pb::MessageParser<GetWhatsAppListReply> _parser = new pb::MessageParser<GetWhatsAppListReply>(() => new GetWhatsAppListReply());
      /// <summary>
      /// Stays null until an unrecognized field is read or merged in; the null checks below treat
      /// null as no extra data.
      /// </summary>
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      public static pb::MessageParser<GetWhatsAppListReply> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      public static pbr::MessageDescriptor Descriptor {
        // The descriptor is looked up by position 39 in the file's message list, so it depends on
        // the order of messages in that reflection data.
        get { return global::GrpcProto.Protos.HelpersReflection.Descriptor.MessageTypes[39]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      public GetWhatsAppListReply() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      public GetWhatsAppListReply(GetWhatsAppListReply other) : this() {
        // The list is cloned rather than shared, so later edits to either message leave the other
        // unchanged.
        whatsApps_ = other.whatsApps_.Clone();
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      public GetWhatsAppListReply Clone() {
        return new GetWhatsAppListReply(this);
      }

      /// <summary>Field number for the "WhatsApps" field.</summary>
      public const int WhatsAppsFieldNumber = 1;
      /// <summary>
      /// Tag 10 is field number 1 shifted left by three with wire type 2 (length-delimited), so
      /// each string is written as a tag byte, a length and its UTF-8 bytes.
      /// </summary>
      private static readonly pb::FieldCodec<string> _repeated_whatsApps_codec
          = pb::FieldCodec.ForString(10);
      /// <summary>
      /// Read-only and never null; callers change the contents through WhatsApps instead of
      /// replacing the list.
      /// </summary>
      private readonly pbc::RepeatedField<string> whatsApps_ = new pbc::RepeatedField<string>();
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      public pbc::RepeatedField<string> WhatsApps {
        get { return whatsApps_; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      public override bool Equals(object other) {
        return Equals(other as GetWhatsAppListReply);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      public bool Equals(GetWhatsAppListReply other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // The lists must have the same count and equal elements in the same order, so ["a","b"]
        // and ["b","a"] are unequal.
        if(!whatsApps_.Equals(other.whatsApps_)) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      public override int GetHashCode() {
        int hash = 1;
        // Starts from 1 and XORs in the list hash, so the hash follows the same fields that Equals
        // compares.
        hash ^= whatsApps_.GetHashCode();
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      public void WriteTo(pb::CodedOutputStream output) {
        // WriteRawMessage calls back into InternalWriteTo below.
        output.WriteRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        // An empty list writes no bytes at all.
        whatsApps_.WriteTo(ref output, _repeated_whatsApps_codec);
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      public int CalculateSize() {
        int size = 0;
        // For the single string "abc" this adds 5: one tag byte, one length byte and three data
        // bytes.
        size += whatsApps_.CalculateSize(_repeated_whatsApps_codec);
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      public void MergeFrom(GetWhatsAppListReply other) {
        // Merging from null leaves this message unchanged.
        if (other == null) {
          return;
        }
        // Appends instead of replacing, so merging ["a"] into ["b"] gives ["b","a"].
        whatsApps_.Add(other.whatsApps_);
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.21.7")]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        // ReadTag returns 0 at the end of the input, which ends the loop.
        while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
            default:
              // Tags this message does not know are kept, so they survive being written back out.
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 10: {
              // Each occurrence of tag 10 appends one string in the order read.
              whatsApps_.AddEntriesFrom(ref input, _repeated_whatsApps_codec);
              break;
            }
          }
        }
      }

    }

    #endregion

}
