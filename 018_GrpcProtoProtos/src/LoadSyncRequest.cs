/*
 * Defines a message with one string field, Recipe, that can be parsed, compared, copied, merged
 * and serialized in the protobuf wire format. Reading and writing go through the buffer hooks:
 * WriteTo ends up in InternalWriteTo and MergeFrom(CodedInputStream) ends up in InternalMergeFrom.
 * CalculateSize must report exactly the bytes that InternalWriteTo emits. Any field the reader
 * does not recognise is kept in _unknownFields, so it survives a round trip.
 */
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;

namespace GrpcProto.Protos
{

    public sealed class LoadSyncRequest : global::Google.Protobuf.IMessage<LoadSyncRequest>, global::Google.Protobuf.IMessage, global::System.IEquatable<LoadSyncRequest>, global::Google.Protobuf.IDeepCloneable<LoadSyncRequest>, global::Google.Protobuf.IBufferMessage
    {
        /// <summary>
        /// The factory lambda gives each parse a fresh empty instance, which the parser then fills
        /// through MergeFrom.
        /// </summary>
        private static readonly global::Google.Protobuf.MessageParser<LoadSyncRequest> _parser = new global::Google.Protobuf.MessageParser<LoadSyncRequest>(() => new LoadSyncRequest());
        /// <summary>
        /// Holds fields read from the wire with tags this type does not handle. It stays null until
        /// such a field appears, and every reader of it checks for null first.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        public const int RecipeFieldNumber = 1;
        /// <summary>
        /// Starts as an empty string rather than null. The setter also rejects null, so
        /// Recipe.Length can be read anywhere without a null check.
        /// </summary>
        private string recipe_ = "";

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.MessageParser<LoadSyncRequest> Parser
        {
            get { return _parser; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            // Picks the entry at index 6 of the file descriptor's message list, so this index has
            // to line up with where the message is declared in its file.
            get { return RecipesReflection.Descriptor.MessageTypes[6]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public LoadSyncRequest()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public LoadSyncRequest(LoadSyncRequest other) : this()
        {
            // Strings are immutable, so the copy can share the same reference. The unknown fields
            // are cloned so that the two instances do not share a mutable set.
            recipe_ = other.recipe_;
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public LoadSyncRequest Clone()
        {
            return new LoadSyncRequest(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Recipe
        {
            get { return recipe_; }
            set
            {
                // A null value throws here and leaves the field unchanged. This is what keeps
                // recipe_ non-null.
                recipe_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as LoadSyncRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(LoadSyncRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // String != compares the values ordinally, not the references.
            if (Recipe != other.Recipe)
            {
                return false;
            }
            // Once the recipes match, any difference in unrecognised wire data still makes the
            // messages unequal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            // An empty Recipe adds nothing to the hash. A default message with no unknown fields
            // therefore hashes to 1, which stays consistent with Equals.
            if (Recipe.Length != 0)
            {
                hash ^= Recipe.GetHashCode();
            }
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output)
        {
            if (Recipe.Length != 0)
            {
                // Tag 10 is field number 1 shifted left by three, OR'd with wire type 2
                // (length-delimited). An empty Recipe is skipped entirely, which is the proto3
                // rule for default values.
                output.WriteRawTag(10);
                output.WriteString(Recipe);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (Recipe.Length != 0)
            {
                // The 1 counts the single tag byte, and ComputeStringSize adds the length prefix
                // plus the UTF-8 bytes. For "abc" that is 1 + 1 + 3 = 5.
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(Recipe);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(LoadSyncRequest other)
        {
            if (other == null)
            {
                return;
            }
            // An empty Recipe in the source counts as unset, so it never overwrites a non-empty
            // value already held here.
            if (other.Recipe.Length != 0)
            {
                Recipe = other.Recipe;
            }
            // Unknown fields from the source are added to this instance's own set rather than
            // replacing it.
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 when the input runs out, and that ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Any tag other than 10 is stored rather than dropped, so fields this type
                        // does not handle are written back out unchanged.
                        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        // If tag 10 appears more than once, each read overwrites the previous one,
                        // so the last value wins.
                        Recipe = input.ReadString();
                        break;
                }
            }
        }
    }

}
