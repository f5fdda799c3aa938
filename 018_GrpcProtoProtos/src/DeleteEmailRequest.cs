/*
 * Defines a protobuf message with a single string field, alias, as field 1, plus the code to copy,
 * compare, hash, size, serialize and parse it through Google.Protobuf. Parsing reads tags in a
 * loop, stores field 1 in Alias and puts any other field into an unknown-field set. Writing,
 * sizing, equality, hashing, cloning and merging all carry that set along, so unrecognized data
 * survives a round trip. An empty alias is the default: it is not written, sized, hashed or
 * merged. Alias is never null, because the constructor sets it to an empty string and the setter
 * rejects null.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
    public sealed class DeleteEmailRequest : pb::IMessage<DeleteEmailRequest>
        , pb::IBufferMessage
    {
        /// <summary>
        /// The static constructor builds this parser once, with a factory that creates empty
        /// instances for parsing.
        /// </summary>
        private static readonly pb::MessageParser<DeleteEmailRequest> _parser;
        /// <summary>
        /// Stays null until an unrecognized field is parsed or merged in, which is why every use
        /// checks for null first.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        public const int AliasFieldNumber = 1;
        private string alias_;

        static DeleteEmailRequest() {
            _parser=new pb::MessageParser<DeleteEmailRequest>(()=>new DeleteEmailRequest());
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pb::MessageParser<DeleteEmailRequest> Parser => _parser;

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pbr::MessageDescriptor Descriptor => global::GrpcProto.Protos.HelpersReflection.Descriptor.MessageTypes[16];

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public DeleteEmailRequest() {
            // Starts at an empty string rather than null, so Length checks elsewhere never fail.
            alias_ = "";
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public DeleteEmailRequest(DeleteEmailRequest other) : this() {
            alias_ = other.alias_;
            // Deep-copies the unknown fields so the clone and the original can be changed
            // independently; the string can be shared because strings are immutable.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public DeleteEmailRequest Clone()=>new DeleteEmailRequest(this);

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Alias {
            get { return alias_; }
            set {
                // Throws on null, which keeps the never-null rule that the Length checks depend
                // on.
                alias_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other) {
            return Equals(other as DeleteEmailRequest);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(DeleteEmailRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Uses ordinal string comparison, so values that differ only in letter case are not
            // equal.
            if (Alias != other.Alias) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode() {
            int hash = 1;
            // An empty alias leaves the hash at 1, matching the fact that an empty alias is
            // treated as unset.
            if (Alias.Length != 0) hash ^= Alias.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(pb::CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (Alias.Length != 0) {
                // Tag 10 is field number 1 shifted left by three, combined with wire type 2
                // (length-delimited): (1 << 3) | 2 = 10.
                output.WriteRawTag(10);
                output.WriteString(Alias);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize() {
            int size = 0;
            if (Alias.Length != 0) {
                // One byte for the tag plus the length prefix and UTF-8 bytes; for example, "abc"
                // gives 1 + 1 + 3 = 5.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Alias);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(DeleteEmailRequest other) {
            if (other == null) {
                return;
            }
            // An empty alias in other is treated as unset, so merging can never clear a non-empty
            // alias here.
            if (other.Alias.Length != 0) {
                Alias = other.Alias;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop.
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        // Unrecognized fields are kept rather than dropped, so a later write
                        // reproduces them.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // If field 1 appears more than once, each read overwrites the previous
                        // one, so the last value wins.
                        Alias = input.ReadString();
                        break;
                    }
                }
            }
        }
    }
}

#endregion
