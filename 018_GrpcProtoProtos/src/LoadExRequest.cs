/*
 * Defines a protobuf message that carries two strings, Recipe as field 1 and Path as field 2, both
 * starting empty and never null. WriteTo hands the message to the output stream, which calls back
 * into InternalWriteTo. CalculateSize must count exactly the bytes that InternalWriteTo emits.
 * Parsing goes through Parser or MergeFrom(CodedInputStream) and ends up in InternalMergeFrom. Any
 * tag this type does not know is kept in _unknownFields, so it is written back out and takes part
 * in equality, hashing and merging.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code
using System.Diagnostics;
namespace GrpcProto.Protos
{
    public sealed class LoadExRequest : Google.Protobuf.IMessage<LoadExRequest>, Google.Protobuf.IBufferMessage
    {
        /// <summary>
        /// Set once by the static constructor and shared by all callers of Parser.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<LoadExRequest> _parser;
        /// <summary>
        /// Stays null until an unrecognised field is parsed or merged in; every user checks for
        /// null first.
        /// </summary>
        private Google.Protobuf.UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.MessageParser<LoadExRequest> Parser
        {
            get { return LoadExRequest._parser; }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            // Relies on this message being at index 3 in the RecipesReflection file descriptor's
            // list of message types.
            get { return RecipesReflection.Descriptor.MessageTypes[3]; }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
        {
            get { return LoadExRequest.Descriptor; }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [DebuggerNonUserCode]
        public LoadExRequest()
        {
            // Empty strings are the proto3 default, so a fresh message writes no bytes for either
            // field.
            recipe_ = "";
            path_ = "";
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [DebuggerNonUserCode]
        public LoadExRequest(LoadExRequest other)
            : this()
        {
            // Strings are immutable, so only the unknown-field set needs its own copy for the
            // clone to be independent.
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
            recipe_ = other.recipe_;
            path_ = other.path_;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [DebuggerNonUserCode]
        public LoadExRequest Clone()
        {
            return new LoadExRequest(this);
        }

        public const int RecipeFieldNumber = 1;
        private string recipe_;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [DebuggerNonUserCode]
        public string Recipe
        {
            get { return recipe_; }
            set
            {
                // Rejects null with an exception; to clear the field, assign an empty string
                // instead.
                recipe_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int PathFieldNumber = 2;
        private string path_;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [DebuggerNonUserCode]
        public string Path
        {
            get { return path_; }
            set
            {
                path_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as LoadExRequest);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [DebuggerNonUserCode]
        public bool Equals(LoadExRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // String != compares ordinally, so strings that differ only in case or normalisation
            // count as different.
            if (Recipe != other.Recipe) return false;
            if (Path != other.Path) return false;
            // The static object.Equals treats two null unknown-field sets as equal.
            return Equals(this._unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // Skipping empty strings matches Equals, because two messages with empty fields
            // compare equal and must hash the same.
            int o = 1;
            if (Recipe.Length != 0) o ^= Recipe.GetHashCode();
            if (Path.Length != 0) o ^= Path.GetHashCode();
            if (this._unknownFields != null)
            {
                o ^= this._unknownFields.GetHashCode();
            }
            return o;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [DebuggerNonUserCode]
        public override string ToString()
        {
            // Produces JSON text for debugging, not a wire-format encoding.
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [DebuggerNonUserCode]
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
        {
            if (Recipe.Length != 0)
            {
                // Tag 10 is field 1 shifted left by three, OR wire type 2 (length-delimited). This
                // is the same constant InternalMergeFrom matches on.
                output.WriteRawTag(10);
                output.WriteString(Recipe);
            }
            if (Path.Length != 0)
            {
                // Tag 18 is field 2 with wire type 2: (2 << 3) | 2.
                output.WriteRawTag(18);
                output.WriteString(Path);
            }
            if (this._unknownFields != null)
            {
                this._unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (Recipe.Length != 0)
            {
                // The 1 is the single tag byte; ComputeStringSize adds the length prefix and the
                // UTF-8 bytes. For Recipe "abc" the total is 1 + 1 + 3 = 5.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Recipe);
            }
            if (Path.Length != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Path);
            }
            if (this._unknownFields != null)
            {
                // Unknown fields are written verbatim, so their size is added unchanged.
                size += this._unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [DebuggerNonUserCode]
        public void MergeFrom(LoadExRequest other)
        {
            // A null source makes the merge a no-op rather than an error.
            if (other == null)
            {
                return;
            }
            // Only non-empty source fields overwrite, so a merge can never clear a value that is
            // already set here.
            if (other.Recipe.Length != 0)
            {
                Recipe = other.Recipe;
            }
            if (other.Path.Length != 0)
            {
                Path = other.Path;
            }
            // Combines both unknown-field sets. The result stays null only if both are null.
            this._unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(this._unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
        {
            uint num;
            // ReadTag returns 0 when the input or the current length limit is used up, which ends
            // the loop.
            while ((num = input.ReadTag()) != 0)
            {
                switch (num)
                {
                    default:
                        // An unmatched tag has its value read and stored, not dropped, so it
                        // survives a re-serialise.
                        this._unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(this._unknownFields, ref input);
                        break;
                    case 10:
                        {
                            // If the same field appears more than once, the last occurrence wins,
                            // because each read replaces the previous value.
                            Recipe = input.ReadString();
                            break;
                        }
                    case 18:
                        {
                            Path = input.ReadString();
                            break;
                        }
                }
            }
        }
        #region Statics
        static LoadExRequest()
        {
            // The factory gives the parser an empty instance to merge input into.
            LoadExRequest._parser = new Google.Protobuf.MessageParser<LoadExRequest>(() => new LoadExRequest());
        }

        #endregion

    }
}
#endregion Designer generated code
