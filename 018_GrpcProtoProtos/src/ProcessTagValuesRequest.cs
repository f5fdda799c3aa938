/*
 * Defines a protobuf message whose only state is one map field, TagValues, from string keys to
 * ListKvpStringString messages, plus any unknown fields met while parsing. Writing goes WriteTo to
 * WriteRawMessage to InternalWriteTo, and parsing goes MergeFrom(CodedInputStream) to
 * ReadRawMessage to InternalMergeFrom, so both byte paths run through the explicit IBufferMessage
 * methods. CalculateSize and InternalWriteTo share one map codec, which keeps the computed size
 * matching the bytes written. Equality, hashing, cloning and merging each cover the map and the
 * unknown-field set together.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos
{
    public sealed class ProcessTagValuesRequest : pb::IMessage<ProcessTagValuesRequest>, global::System.IEquatable<ProcessTagValuesRequest>, pb::IDeepCloneable<ProcessTagValuesRequest>, pb::IBufferMessage
    {
        /// <summary>
        /// The shared parser builds each message with the parameterless constructor, so parsing
        /// always starts from an empty map.
        /// </summary>
        private static readonly pb::MessageParser<ProcessTagValuesRequest> _parser = new pb::MessageParser<ProcessTagValuesRequest>(() => new ProcessTagValuesRequest());
        /// <summary>
        /// Stays null until an unrecognised field is read or merged in, and every use below checks
        /// for null first.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<ProcessTagValuesRequest> Parser
        {
            get { return _parser; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            // Index 8 selects this message's descriptor from the file-level reflection descriptor,
            // so it depends on the order of message types there.
            get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[8]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ProcessTagValuesRequest() {
          // The map is created once here and never reassigned outside constructors, so TagValues
          // is never null.
          tagValues_ = new pbc::MapField<string, global::GrpcProto.Protos.ListKvpStringString>();
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ProcessTagValuesRequest(ProcessTagValuesRequest other) : this() {
          // The map is cloned rather than shared, so changing the copy's entries does not touch
          // the source map.
          tagValues_ = other.tagValues_.Clone();
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ProcessTagValuesRequest Clone() {
          return new ProcessTagValuesRequest(this);
      }

      public const int TagValuesFieldNumber = 1;
      /// <summary>
      /// Tags follow (field number &lt;&lt; 3) | wire type 2: key is field 1 giving 10, value is
      /// field 2 giving 18, and each map entry is written under field 1 of this message, also tag
      /// 10.
      /// </summary>
      private static readonly pbc::MapField<string, global::GrpcProto.Protos.ListKvpStringString>.Codec _map_tagValues_codec
          = new pbc::MapField<string, global::GrpcProto.Protos.ListKvpStringString>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForMessage(18, global::GrpcProto.Protos.ListKvpStringString.Parser), 10);
      private readonly pbc::MapField<string, global::GrpcProto.Protos.ListKvpStringString> tagValues_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public pbc::MapField<string, global::GrpcProto.Protos.ListKvpStringString> TagValues {
          get { return tagValues_; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as ProcessTagValuesRequest);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(ProcessTagValuesRequest other) {
          // A null argument, including a failed cast from Equals(object), compares unequal.
          if (ReferenceEquals(other, null)) {
              return false;
          }
          if (ReferenceEquals(other, this)) {
              return true;
          }
          // Map equality compares entries by key and value, not by reference.
          if (!TagValues.Equals(other.TagValues)) return false;
          return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // The hash starts at 1 and XORs in the map hash and, when present, the unknown-field
          // hash, matching the two parts Equals compares.
          hash ^= TagValues.GetHashCode();
          if (_unknownFields != null) {
              hash ^= _unknownFields.GetHashCode();
          }
          return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          // Goes through InternalWriteTo below.
          output.WriteRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        // Each map entry is written as its own length-delimited record tagged 10, and unknown
        // fields follow the known ones.
        tagValues_.WriteTo(ref output, _map_tagValues_codec);
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          // Uses the same codec as InternalWriteTo; if the two differ, the reserved length would
          // not match the bytes written.
          size += tagValues_.CalculateSize(_map_tagValues_codec);
          if (_unknownFields != null) {
              size += _unknownFields.CalculateSize();
          }
          return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(ProcessTagValuesRequest other) {
          if (other == null) {
              return;
          }
          // Entries from other are added by key, and a key already present takes other's value.
          tagValues_.MergeFrom(other.tagValues_);
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
      }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10 is kept in the unknown-field set, so it survives a parse and
            // write round trip.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Reads one map entry for each occurrence of tag 10, so a message with three entries
            // takes this branch three times.
            tagValues_.AddEntriesFrom(ref input, _map_tagValues_codec);
            break;
          }
        }
      }
    }

  }
}

#endregion
