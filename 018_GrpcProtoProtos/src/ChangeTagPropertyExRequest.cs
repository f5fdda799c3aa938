/*
 * Defines a protobuf message whose only declared field is a string-to-string map, with copying,
 * equality, hashing, sizing, serialization and parsing. The stream-based WriteTo and
 * MergeFrom(CodedInputStream) hand off to the buffer-based InternalWriteTo and InternalMergeFrom,
 * which process the map and then any unknown fields. Fields the parser does not recognize are kept
 * in _unknownFields, so they are written back out on serialization instead of being lost. The
 * shared Parser creates an empty instance and merges input into it.
 */
using Grpc.Core;
using System;

namespace GrpcProto.Protos
{
    public sealed class ChangeTagPropertyExRequest : global::Google.Protobuf.IMessage<ChangeTagPropertyExRequest>, global::Google.Protobuf.IBufferMessage
    {
        /// <summary>
        /// The factory yields a fresh empty message each time, which the parser then fills through
        /// InternalMergeFrom.
        /// </summary>
        private static readonly global::Google.Protobuf.MessageParser<ChangeTagPropertyExRequest> _parser = new global::Google.Protobuf.MessageParser<ChangeTagPropertyExRequest>(() => new ChangeTagPropertyExRequest());
        /// <summary>
        /// Stays null until an unrecognized field is parsed or merged in; every reader below checks
        /// for null before use.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ChangeTagPropertyExRequest()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ChangeTagPropertyExRequest(ChangeTagPropertyExRequest other) : this()
        {
            // Both the unknown fields and the map are cloned, so editing the copy's map does not
            // change the original's map.
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
            properties_ = other.properties_.Clone();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ChangeTagPropertyExRequest Clone()
        {
            return new ChangeTagPropertyExRequest(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static global::Google.Protobuf.MessageParser<ChangeTagPropertyExRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            // Looks the descriptor up by position in the generated file descriptor's message list.
            get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[70]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        public const int PropertiesFieldNumber = 1;
        /// <summary>
        /// The numbers are protobuf tags of the form (field number &lt;&lt; 3) | wire type: key
        /// field 1 as a length-delimited string gives 10, value field 2 gives 18, and the map
        /// itself is field 1, also length-delimited, giving 10.
        /// </summary>
        private static readonly global::Google.Protobuf.Collections.MapField<string, string>.Codec _map_properties_codec
            = new global::Google.Protobuf.Collections.MapField<string, string>.Codec(global::Google.Protobuf.FieldCodec.ForString(10), global::Google.Protobuf.FieldCodec.ForString(18), 10);
        /// <summary>
        /// Readonly with no setter, so callers change the map's contents through Properties but
        /// cannot replace it.
        /// </summary>
        private readonly global::Google.Protobuf.Collections.MapField<string, string> properties_ = new global::Google.Protobuf.Collections.MapField<string, string>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Google.Protobuf.Collections.MapField<string, string> Properties
        {
            get { return properties_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as ChangeTagPropertyExRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(ChangeTagPropertyExRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Map equality compares the entries by key and value, not the insertion order.
            if (!Properties.Equals(other.Properties)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode()
        {
            // Hashing XORs the same parts that Equals compares, so equal messages produce equal
            // hashes.
            int hash = 1;
            hash ^= Properties.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString()
        {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output)
        {
            // Every map entry is written as its own length-delimited record under tag 10, followed
            // by any preserved unknown fields.
            properties_.WriteTo(ref output, _map_properties_codec);
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            // Uses the same codec as InternalWriteTo, so the computed size matches the bytes
            // actually written.
            size += properties_.CalculateSize(_map_properties_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(ChangeTagPropertyExRequest other)
        {
            if (other == null)
            {
                return;
            }
            // Keys from other overwrite matching keys here and keys found only here remain; {a:1,
            // b:2} merged with {b:3} gives {a:1, b:3}.
            foreach (var entry in other.properties_)
            {
                properties_[entry.Key] = entry.Value;
            }
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                // Tag 10 is one map entry; repeated entries with the same key overwrite, so the
                // last occurrence wins.
                if (tag == 10)
                {
                    properties_.AddEntriesFrom(ref input, _map_properties_codec);
                    continue;
                }
                // Any other tag is stored as an unknown field rather than discarded, keeping it
                // for re-serialization.
                _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                continue;
            }
        }
    }
}
