/*
 * Holds a message whose only declared content is a list of TagsFilterItemProto entries, plus any
 * fields the parser did not recognise, which are kept so they survive a read and write round trip.
 * Parsing enters through MergeFrom(CodedInputStream) or the static Parser and ends in
 * InternalMergeFrom. Writing enters through WriteTo and ends in InternalWriteTo, and CalculateSize
 * mirrors that write path. Equality, hashing, copying and merging all cover the same two pieces of
 * state: the filters list and the unknown-field set.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos
{
    /// <summary>
    /// message TagsFilterProto {
    /// repeated TagsFilterItemProto filters = 1;
    /// }
    /// 
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public sealed class TagsFilterProto : pb::IMessage<TagsFilterProto>
        , pb::IBufferMessage
    {
        /// <summary>
        /// One shared parser builds a fresh empty instance for each parse and then merges the input
        /// into it.
        /// </summary>
        private static readonly pb::MessageParser<TagsFilterProto> _parser = new pb::MessageParser<TagsFilterProto>(() => new TagsFilterProto());
        /// <summary>
        /// Stays null until an unrecognised field is read or merged in, so every method that uses
        /// it either checks for null or passes it to a static helper.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<TagsFilterProto> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            // Looks up the descriptor by its position in the tags reflection file's list of
            // message types, so that position must match this message's place in that file.
            get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[304]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public TagsFilterProto()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public TagsFilterProto(TagsFilterProto other) : this()
        {
            filters_ = other.filters_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public TagsFilterProto Clone()
        {
            return new TagsFilterProto(this);
        }

        /// <summary>Field number for the "filters" field.</summary>
        public const int FiltersFieldNumber = 1;
        /// <summary>
        /// The tag 10 is field number 1 shifted left three bits with wire type 2 (length-delimited)
        /// in the low bits: (1 &lt;&lt; 3) | 2 = 10.
        /// </summary>
        private static readonly pb::FieldCodec<global::GrpcProto.Protos.TagsFilterItemProto> _repeated_filters_codec
            = pb::FieldCodec.ForMessage(10, global::GrpcProto.Protos.TagsFilterItemProto.Parser);
        /// <summary>
        /// Readonly and never null, which is why Filters has no setter and callers change the list
        /// in place.
        /// </summary>
        private readonly pbc::RepeatedField<global::GrpcProto.Protos.TagsFilterItemProto> filters_ = new pbc::RepeatedField<global::GrpcProto.Protos.TagsFilterItemProto>();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public pbc::RepeatedField<global::GrpcProto.Protos.TagsFilterItemProto> Filters
        {
            get { return filters_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as TagsFilterProto);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(TagsFilterProto other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Compares the two lists element by element.
            if (!filters_.Equals(other.filters_)) return false;
            // The static object.Equals treats two null unknown-field sets as equal, so messages
            // with no unknown fields compare equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode()
        {
            // Starts at 1 and XORs in each part. A null unknown-field set leaves the hash
            // unchanged, which matches Equals treating null and null as equal.
            int hash = 1;
            hash ^= filters_.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString()
        {
            // Produces JSON text meant for logs and debugging, not for exchanging data.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // Routes through IBufferMessage, so the real encoding happens in InternalWriteTo.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            // Each item is written as tag 10, then its length, then its bytes, so an empty list
            // writes nothing.
            filters_.WriteTo(ref output, _repeated_filters_codec);
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            // Must count exactly the bytes InternalWriteTo emits, because an enclosing message
            // writes this size as its length prefix.
            size += filters_.CalculateSize(_repeated_filters_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(TagsFilterProto other)
        {
            // Merging from null is a no-op rather than an error.
            if (other == null)
            {
                return;
            }
            // Appends rather than replaces: merging a message with 2 filters into one with 3
            // leaves 5.
            filters_.Add(other.filters_);
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
          uint tag;
          // ReadTag returns 0 at the end of the input or of the current length limit, which ends
          // the loop.
          while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                default:
                    // Any tag other than 10 is kept as an unknown field so it is written back out
                    // unchanged. This includes field 1 arriving with a different wire type.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10:
                {
                    // Appends the items, so field 1 appearing several times in the input
                    // accumulates into one list.
                    filters_.AddEntriesFrom(ref input, _repeated_filters_codec);
                    break;
                    }
                }
            }
        }

    }
}
