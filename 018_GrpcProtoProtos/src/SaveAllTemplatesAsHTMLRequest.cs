/*
 * Holds one string field, Tag, as a protobuf message and moves it to and from the binary wire
 * format. Parsing through Parser or MergeFrom(CodedInputStream) ends in InternalMergeFrom, which
 * reads field 1 into Tag and keeps every other field in _unknownFields. WriteTo and CalculateSize
 * mirror that path, emitting Tag only when non-empty and then the kept unknown fields. The copy
 * constructor, Equals and GetHashCode all cover these same two pieces of state, so a clone
 * compares equal to its source.
 */
using System;
using System.Diagnostics;
using pb = global::Google.Protobuf;

namespace GrpcProto.Protos
{
    public sealed class SaveAllTemplatesAsHTMLRequest : global::Google.Protobuf.IMessage<SaveAllTemplatesAsHTMLRequest>, global::Google.Protobuf.IBufferMessage
    {
        /// <summary>
        /// Built once in the static constructor, with a factory that yields empty instances for the
        /// parser to fill.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<SaveAllTemplatesAsHTMLRequest> _parser;

        /// <summary>
        /// Stays null until an unrecognised field is read or merged in; every member that uses it
        /// checks for null first.
        /// </summary>
        private Google.Protobuf.UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.MessageParser<SaveAllTemplatesAsHTMLRequest> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor => GraphicsReflection.Descriptor.MessageTypes[3];

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor => Descriptor;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public SaveAllTemplatesAsHTMLRequest()
        {
            // Starting empty means Tag is never null, and an empty Tag counts as absent when
            // writing, sizing, hashing and merging.
            tag_ = "";
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public SaveAllTemplatesAsHTMLRequest(SaveAllTemplatesAsHTMLRequest other)
            : this()
        {
            tag_ = other.tag_;
            // Clones the unknown fields so the copy and the source never share that set.
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public SaveAllTemplatesAsHTMLRequest Clone()
        {
            return new SaveAllTemplatesAsHTMLRequest(this);
        }

        public const int TagFieldNumber = 1;

        private string tag_;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Tag
        {
            get { return tag_; }
            // Rejects null through CheckNotNull, which keeps the never-null rule that the Length
            // checks elsewhere depend on.
            set { tag_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as SaveAllTemplatesAsHTMLRequest);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(SaveAllTemplatesAsHTMLRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // String inequality here is an ordinal comparison, so the match is case-sensitive.
            if (Tag != other.Tag)
            {
                return false;
            }

            return global::System.Object.Equals(_unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // Seeding with 1 and skipping an empty Tag keeps the hash consistent with Equals,
            // since an empty Tag is the default value.
            int o = 1;
            if ((Tag.Length) != (0))
            {
                o ^= Tag.GetHashCode();
            }

            if ((_unknownFields) != (null))
            {
                o ^= _unknownFields.GetHashCode();
            }

            return o;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public override string ToString()
        {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // WriteRawMessage goes through IBufferMessage, so the actual encoding happens in
            // InternalWriteTo below.
            output.WriteRawMessage(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            if ((Tag.Length) != (0))
            {
                // 10 is field number 1 shifted left by three bits, OR'd with wire type 2
                // (length-delimited): (1 << 3) | 2.
                output.WriteRawTag(10);
                output.WriteString(Tag);
            }

            if ((_unknownFields) != (null))
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int o = 0;
            if ((Tag.Length) != (0))
            {
                // One byte covers the tag, and ComputeStringSize adds the length prefix and the
                // UTF-8 bytes, so "abc" gives 1 + 1 + 3 = 5.
                o += 1 + pb::CodedOutputStream.ComputeStringSize(Tag);
            }

            if ((_unknownFields) != (null))
            {
                o += _unknownFields.CalculateSize();
            }

            return o;
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(SaveAllTemplatesAsHTMLRequest other)
        {
            if ((other) == (null))
            {
                return;
            }

            // An empty Tag in other leaves this one unchanged, so merging never clears a set
            // value.
            if ((other.Tag.Length) != (0))
            {
                Tag = other.Tag;
            }

            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [DebuggerNonUserCode]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint o;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((o = input.ReadTag()) != 0)
            {
                switch (o)
                {
                    case 10:
                        // If field 1 appears more than once, each read overwrites the last, so the
                        // final value wins.
                        Tag = input.ReadString();
                        break;
                    default:
                        // Any other tag, including field 1 sent with a different wire type, is
                        // kept here so that it is written back out unchanged.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }

        static SaveAllTemplatesAsHTMLRequest()
        {
            _parser = new pb::MessageParser<SaveAllTemplatesAsHTMLRequest>(
                () => new SaveAllTemplatesAsHTMLRequest());
        }
    }
}
