/*
 * Defines a request message with no declared fields, whose only state is the set of unknown fields
 * kept from parsing or merging. Reading goes through MergeFrom(CodedInputStream), which passes
 * control to InternalMergeFrom. Writing goes through WriteTo, which passes control to
 * InternalWriteTo. Both of these carry only the unknown fields. Equality, hashing, sizing and
 * cloning also depend only on that set, so two instances built without input compare equal and
 * serialise to zero bytes.
 */
using System;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos
{
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class GetRTTimeZoneInfoRequest : pb::IMessage<GetRTTimeZoneInfoRequest>
        , pb::IMessage
        , IEquatable<GetRTTimeZoneInfoRequest>
        , pb::IDeepCloneable<GetRTTimeZoneInfoRequest>
        , pb::IBufferMessage
    {
        /// <summary>
        /// One shared parser for all callers; its factory gives each parse a new empty instance to
        /// merge into.
        /// </summary>
        private static readonly pb::MessageParser<GetRTTimeZoneInfoRequest> _parser = new pb::MessageParser<GetRTTimeZoneInfoRequest>(() => new GetRTTimeZoneInfoRequest());
        /// <summary>
        /// Stays null until a merge or parse meets a field; every member below treats null as
        /// empty.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<GetRTTimeZoneInfoRequest> Parser { get { return _parser; } }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          // Looks this message up by its position in the generated file descriptor's list of
          // message types.
          get { return global::GrpcProto.Protos.HelpersReflection.Descriptor.MessageTypes[6]; }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public GetRTTimeZoneInfoRequest() {
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public GetRTTimeZoneInfoRequest(GetRTTimeZoneInfoRequest other) : this() {
          // Clones rather than shares the other instance's unknown fields, so later merges into
          // either copy do not reach the other.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public GetRTTimeZoneInfoRequest Clone() {
          return new GetRTTimeZoneInfoRequest(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as GetRTTimeZoneInfoRequest);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(GetRTTimeZoneInfoRequest other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // The static object.Equals counts two null sets as equal, so two unparsed instances are
          // equal.
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          // With no unknown fields the hash stays 1, matching the Equals rule that all such
          // instances are equal.
          int hash = 1;
          if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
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
          // Hands the message to the stream, which calls InternalWriteTo below.
          output.WriteRawMessage(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          // An instance with no unknown fields has size 0 and writes no bytes.
          int size = 0;
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(GetRTTimeZoneInfoRequest other) {
          // A null source is ignored, leaving this instance unchanged.
          if (other == null) {
            return;
          }
          // Unknown fields from the other instance are merged into this instance's set.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          // Hands the message to the stream, which calls InternalMergeFrom below.
          input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          // ReadTag returns 0 at the end of input, which ends the loop.
          while ((tag = input.ReadTag()) != 0) {
                // Since the message declares no fields, every tag read is kept as an unknown
                // field, so the data is written out again unchanged.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          }
        }
    }
}
