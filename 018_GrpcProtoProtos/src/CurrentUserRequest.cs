/*
 * Defines a message with no declared fields whose only state is a set of unknown fields, so bytes
 * it does not recognise survive a read and a later write. Reading goes through
 * MergeFrom(CodedInputStream), which hands the buffer to InternalMergeFrom, and that loop stores
 * every tag in _unknownFields until it reaches the end tag. Writing goes the other way, from
 * WriteTo to InternalWriteTo, and CalculateSize reports the bytes those same unknown fields will
 * take. Copying, merging, equality and hashing all reduce to that one unknown-field set.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos
{
        public sealed class CurrentUserRequest : pb::IMessage<CurrentUserRequest>
            , pb::IBufferMessage
        {
            /// <summary>
            /// The shared parser builds a fresh empty instance for each parse, so parsed messages
            /// never share state.
            /// </summary>
            private static readonly pb::MessageParser<CurrentUserRequest> _parser = new pb::MessageParser<CurrentUserRequest>(() => new CurrentUserRequest());
            /// <summary>
            /// Stays null until a parse or merge meets an unrecognised field, and every member
            /// below treats null as no extra data.
            /// </summary>
            private pb::UnknownFieldSet _unknownFields;

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pb::MessageParser<CurrentUserRequest> Parser { get { return _parser; } }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pbr::MessageDescriptor Descriptor {
                // Index 0 picks the first message type in the SecurityReflection descriptor.
                get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[0]; }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            pbr::MessageDescriptor pb::IMessage.Descriptor {
                get { return Descriptor; }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public CurrentUserRequest() {
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public CurrentUserRequest(CurrentUserRequest other) : this() {
                // Cloning the set rather than copying the reference keeps later merges into the
                // copy from changing the original.
                _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public CurrentUserRequest Clone() {
              return new CurrentUserRequest(this);
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override bool Equals(object other) {
              // A non-null object of another type casts to null here and so compares unequal.
              return Equals(other as CurrentUserRequest);
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool Equals(CurrentUserRequest other) {
              if (ReferenceEquals(other, null)) {
                return false;
              }
              if (ReferenceEquals(other, this)) {
                return true;
              }
              // Two messages without unknown fields both hold null here and compare equal through
              // object.Equals(null, null).
              return Equals(_unknownFields, other._unknownFields);
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override int GetHashCode() {
              // Starting at 1 gives an empty message a fixed hash, and XOR with the set's hash
              // keeps equal messages hashing alike.
              int hash = 1;
              if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
              }
              return hash;
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override string ToString() {
              return pb::JsonFormatter.ToDiagnosticString(this);
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void WriteTo(pb::CodedOutputStream output) {
              // Routes through the buffer-based writer, which ends up in InternalWriteTo.
              output.WriteRawMessage(this);
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
              // An empty message writes no bytes at all, which matches CalculateSize returning 0.
              if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
              }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public int CalculateSize() {
              // With one unknown varint field of number 1 and value 5, the set reports 2 bytes:
              // one for the tag and one for the value.
              int size = 0;
              if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
              }
              return size;
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void MergeFrom(CurrentUserRequest other) {
              // A null source is ignored and does not raise an error.
              if (other == null) {
                return;
              }
              // Unknown fields from other are added to this set, which is created first if it is
              // still null.
              _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void MergeFrom(pb::CodedInputStream input) {
              // Reading runs until the input or the enclosing length-limited message ends, through
              // InternalMergeFrom.
              input.ReadRawMessage(this);
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      #pragma warning disable CS0162
              while (true) {
                uint tag;
                // ReadTag returns 0 at the end of input or of the current length-limited message,
                // and that ends the loop.
                tag = input.ReadTag();
                if (tag == 0) {
                  return;
                }
                switch(tag) {
                  // With no known fields, every tag lands here and is kept as it arrived, so
                  // merging the same bytes twice stores the field twice.
                  default:
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                }
              }
      #pragma warning restore CS0162
            }

        }
}
