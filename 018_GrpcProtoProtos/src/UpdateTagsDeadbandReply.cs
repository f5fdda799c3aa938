/*
 * Defines a protobuf message that carries a single boolean reply field, HasUpdated, along with the
 * Google.Protobuf plumbing to parse, write, copy and compare it. Reading goes through Parser or
 * MergeFrom(CodedInputStream), which hands off to InternalMergeFrom. Writing goes through WriteTo,
 * which hands off to InternalWriteTo, and CalculateSize must report exactly the bytes
 * InternalWriteTo emits. Tags the message does not recognise are kept in _unknownFields and
 * written back out, so they survive a parse-then-write round trip. Equality, hashing, cloning and
 * merging all cover both the boolean and those unknown fields.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace GrpcProto.Protos {
	public sealed class UpdateTagsDeadbandReply : global::Google.Protobuf.IMessage<UpdateTagsDeadbandReply>, global::Google.Protobuf.IMessage, global::System.IEquatable<UpdateTagsDeadbandReply>, global::Google.Protobuf.IDeepCloneable<UpdateTagsDeadbandReply>, global::Google.Protobuf.IBufferMessage {
		/// <summary>
		/// Shared parser that builds each message through the parameterless constructor and then
		/// fills it by merging input.
		/// </summary>
		private static readonly global::Google.Protobuf.MessageParser<UpdateTagsDeadbandReply> _parser = new global::Google.Protobuf.MessageParser<UpdateTagsDeadbandReply>(() => new UpdateTagsDeadbandReply());
		/// <summary>
		/// Stays null until an unrecognised tag is read or merged in, which is why every member
		/// checks for null before using it.
		/// </summary>
		private Google.Protobuf.UnknownFieldSet _unknownFields;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static global::Google.Protobuf.MessageParser<UpdateTagsDeadbandReply> Parser {
			get { return _parser; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
			// Picks this message's descriptor by its position, 32, in the message list of
			// HistoryReflection.Descriptor.
			get { return HistoryReflection.Descriptor.MessageTypes[32]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
			get { return Descriptor; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public UpdateTagsDeadbandReply() {
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public UpdateTagsDeadbandReply(UpdateTagsDeadbandReply other) : this() {
			hasUpdated_ = other.hasUpdated_;
			// Clones the unknown fields rather than sharing the set, so changing the copy never
			// alters the source.
			_unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public UpdateTagsDeadbandReply Clone() {
			return new UpdateTagsDeadbandReply(this);
		}

		/// <summary>Field number for the "HasUpdated" field.</summary>
		public const int HasUpdatedFieldNumber = 1;
		private bool hasUpdated_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool HasUpdated {
			get { return hasUpdated_; }
			set {
				hasUpdated_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override bool Equals(object other) {
			return Equals(other as UpdateTagsDeadbandReply);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool Equals(UpdateTagsDeadbandReply other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (HasUpdated != other.HasUpdated) return false;
			if (!object.Equals(_unknownFields, other._unknownFields)) return false;
			return true;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override int GetHashCode() {
			int hash = 1;
			// False is skipped, so a default message hashes to exactly 1, and the hash agrees with
			// Equals for equal values.
			if (HasUpdated != false) hash ^= HasUpdated.GetHashCode();
			if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
			return hash;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override string ToString() {
			return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			output.WriteRawMessage(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
			// False is the default and is not written at all, so a message with HasUpdated false
			// and no unknown fields serialises to zero bytes.
			if (HasUpdated != false) {
				// Tag 8 is field number 1 shifted left by 3, combined with wire type 0 (varint):
				// (1 << 3) | 0 = 8.
				output.WriteRawTag(8);
				output.WriteBool(HasUpdated);
			}
			if (_unknownFields != null) {
				_unknownFields.WriteTo(ref output);
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int CalculateSize() {
			int size = 0;
			if (HasUpdated != false) {
				// One byte for the tag 8 plus one byte for the bool varint, giving 2, which
				// matches what InternalWriteTo writes.
				size += 1 + 1;
			}
			if (_unknownFields != null) {
				size += _unknownFields.CalculateSize();
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(UpdateTagsDeadbandReply other) {
			if (other == null) {
				return;
			}
			// Only a true value is copied, so merging a message whose flag is false can never
			// reset a true flag to false.
			if (other.HasUpdated != false) {
				HasUpdated = other.HasUpdated;
			}
			_unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(Google.Protobuf.CodedInputStream input) {
			input.ReadRawMessage(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
			uint tag;
			// ReadTag returns 0 once the input is used up, which ends the loop.
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default: {
						// Any tag other than 8 is stored in the unknown field set instead of being
						// dropped.
						_unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
						break;
					}
					case 8: {
						// Case 8 matches only field 1 sent as a varint; field 1 sent with any
						// other wire type falls through to the default branch and is kept as an
						// unknown field.
						HasUpdated = input.ReadBool();
						break;
					}
				}
			}
		}
	}
}
