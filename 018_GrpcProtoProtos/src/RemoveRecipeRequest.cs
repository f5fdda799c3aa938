/*
 * Holds one recipe name as a Protocol Buffers message and converts it to and from the binary wire
 * format. Reading goes through Parser or MergeFrom(CodedInputStream), which both end in
 * InternalMergeFrom. Writing goes through WriteTo, which ends in InternalWriteTo, and
 * CalculateSize predicts how many bytes that write produces. All of these treat an empty name as
 * absent, so it is not written and it does not overwrite an existing value during a merge. Fields
 * the reader does not recognize are kept in _unknownFields and written back out, so they survive a
 * read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos
{
    #region Messages
    /// <summary>
    /// Request to delete recipe.
    /// </summary>
    public sealed class RemoveRecipeRequest : pb::IMessage<RemoveRecipeRequest>
        , pb::IBufferMessage
    {
        /// <summary>
        /// The factory builds a new empty message for each parse, so parsed messages never share
        /// state.
        /// </summary>
        private static readonly pb::MessageParser<RemoveRecipeRequest> _parser = new pb::MessageParser<RemoveRecipeRequest>(() => new RemoveRecipeRequest());
        /// <summary>
        /// Stays null until an unrecognized field is read or merged in, so every use either checks
        /// for null or passes it to an UnknownFieldSet helper that accepts null.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<RemoveRecipeRequest> Parser { get { return _parser; } }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          // The descriptor is looked up by its position in the reflection class's message list, so
          // this index must match this message's place in that list.
          get { return global::GrpcProto.Protos.RecipesReflection.Descriptor.MessageTypes[9]; }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public RemoveRecipeRequest() {
          // Starts as an empty string rather than null, so the Length checks in hashing, sizing,
          // writing and merging never see null.
          recipeName_ = "";
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public RemoveRecipeRequest(RemoveRecipeRequest other) : this() {
          recipeName_ = other.recipeName_;
          // The unknown-field set is cloned so the copy does not share it with the original; the
          // string is assigned directly because strings are immutable.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public RemoveRecipeRequest Clone() {
          return new RemoveRecipeRequest(this);
        }

        /// <summary>Field number for the "recipeName" field.</summary>
        public const int RecipeNameFieldNumber = 1;
        private string recipeName_;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string RecipeName {
          get { return recipeName_; }
          set {
            // Null is rejected here, so to clear the name assign an empty string, which the wire
            // format treats as not set.
            recipeName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as RemoveRecipeRequest);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(RemoveRecipeRequest other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (RecipeName != other.RecipeName) return false;
          // The static object.Equals treats two null sets as equal, so two messages with the same
          // name and no unknown fields compare equal.
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          // An empty name is left out of the hash, so a message with an empty name and no unknown
          // fields hashes to 1.
          if (RecipeName.Length != 0) hash ^= RecipeName.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (RecipeName.Length != 0) {
            // Tag 10 is field number 1 shifted left three bits, combined with wire type 2
            // (length-delimited): (1 << 3) | 2 = 10.
            output.WriteRawTag(10);
            output.WriteString(RecipeName);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          if (RecipeName.Length != 0) {
            // The 1 is that single tag byte, and ComputeStringSize adds the length prefix and the
            // UTF-8 bytes; for example, "Soup" gives 1 + 1 + 4 = 6.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(RecipeName);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(RemoveRecipeRequest other) {
          if (other == null) {
            return;
          }
          // Only a non-empty name overwrites this one, so merging in a message with an empty name
          // keeps the current value.
          if (other.RecipeName.Length != 0) {
            RecipeName = other.RecipeName;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          // ReadTag returns 0 at the end of the input, which ends the loop.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                // Any tag other than 10 is kept as an unknown field rather than dropped, including
                // field 1 sent with a different wire type.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                // If field 1 appears more than once in the input, each read overwrites the
                // previous one, so the last value wins.
                RecipeName = input.ReadString();
                break;
              }
            }
          }
        }
    }

    #endregion
}

#endregion Designer generated code
