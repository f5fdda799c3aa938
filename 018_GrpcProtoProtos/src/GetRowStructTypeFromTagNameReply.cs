/*
 * Holds a single 32-bit integer, RowStructType, as a protobuf message and converts it to and from
 * the protobuf wire format. Writing starts at WriteTo, which hands the message to the library's
 * buffer writer, and that calls InternalWriteTo. Reading starts at MergeFrom(CodedInputStream) or
 * Parser, and both end in InternalMergeFrom. Fields read with unrecognised tags are kept in
 * _unknownFields, which copying, merging, equality, hashing, sizing and writing all carry along,
 * so they survive a read-then-write round trip. A value of zero counts as unset: it is not
 * written, adds nothing to the size, and a merged zero does not overwrite.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using Struct = Google.Protobuf.WellKnownTypes.Struct;
using System.CodeDom.Compiler;
using System.Diagnostics;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {
	public sealed class GetRowStructTypeFromTagNameReply : pb::IMessage<GetRowStructTypeFromTagNameReply>, pb::IBufferMessage {
		/// <summary>
		/// The parser builds each message with the parameterless constructor, so a parsed instance
		/// starts with RowStructType 0 and no unknown fields before any input is read.
		/// </summary>
		private static readonly pb::MessageParser<GetRowStructTypeFromTagNameReply> _parser = new pb::MessageParser<GetRowStructTypeFromTagNameReply>(() => new GetRowStructTypeFromTagNameReply());
		/// <summary>
		/// Stays null until an unrecognised field is read or merged in, which is why each method
		/// that uses it checks for null or passes it to an UnknownFieldSet helper.
		/// </summary>
		private pb::UnknownFieldSet _unknownFields;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pb::MessageParser<GetRowStructTypeFromTagNameReply> Parser { get { return _parser; } }

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pbr::MessageDescriptor Descriptor {
			// The descriptor is looked up by its position in the TagsReflection message list, so
			// it depends on the order of messages there.
			get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[208]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		pbr::MessageDescriptor pb::IMessage.Descriptor {
			get { return Descriptor; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public GetRowStructTypeFromTagNameReply() {
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public GetRowStructTypeFromTagNameReply(GetRowStructTypeFromTagNameReply other) : this() {
			// The int copies by value, and the unknown-field set is cloned so the copy and the
			// source share no mutable state.
			rowStructType_ = other.rowStructType_;
			_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public GetRowStructTypeFromTagNameReply Clone() {
			return new GetRowStructTypeFromTagNameReply(this);
		}

		/// <summary>Field number for the "RowStructType" field.</summary>
		public const int RowStructTypeFieldNumber = 1;
		/// <summary>
		/// Defaults to 0, which the wire code treats as absent.
		/// </summary>
		private int rowStructType_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int RowStructType {
			get { return rowStructType_; }
			set {
				rowStructType_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override bool Equals(object other) {
			return Equals(other as GetRowStructTypeFromTagNameReply);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool Equals(GetRowStructTypeFromTagNameReply other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (RowStructType != other.RowStructType) return false;
			// Two messages with the same value still differ if their unread unknown fields differ.
			return Equals(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override int GetHashCode() {
			int hash = 1;
			// The hash starts at 1 and zero is skipped, so an empty message hashes to 1. For
			// example, value 5 with no unknown fields gives 1 ^ 5 = 4.
			if (RowStructType != 0) hash ^= RowStructType.GetHashCode();
			if (_unknownFields != null) {
				hash ^= _unknownFields.GetHashCode();
			}
			return hash;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override string ToString() {
			return pb::JsonFormatter.ToDiagnosticString(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void WriteTo(pb::CodedOutputStream output) {
			output.WriteRawMessage(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
			if (RowStructType != 0) {
				// Tag 8 is field number 1 shifted left by three, combined with wire type 0
				// (varint): (1 << 3) | 0.
				output.WriteRawTag(8);
				output.WriteInt32(RowStructType);
			}
			if (_unknownFields != null) {
				_unknownFields.WriteTo(ref output);
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int CalculateSize() {
			int size = 0;
			if (RowStructType != 0) {
				// The size is one byte for tag 8 plus the varint length. For example, 300 takes
				// two varint bytes, for a total of 3. A negative value takes ten bytes because
				// int32 is sign-extended.
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(RowStructType);
			}
			if (_unknownFields != null) {
				size += _unknownFields.CalculateSize();
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(GetRowStructTypeFromTagNameReply other) {
			if (other == null) {
				return;
			}
			// Only a nonzero value overwrites, so merging in a message whose value is 0 leaves the
			// current value in place.
			if (other.RowStructType != 0) {
				RowStructType = other.RowStructType;
			}
			_unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(pb::CodedInputStream input) {
			input.ReadRawMessage(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
			uint tag;
			// ReadTag returns 0 at the end of input, which ends the loop. If field 1 appears more
			// than once, the last value read wins.
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						// Any tag other than 8, including field 1 sent with a different wire type,
						// is kept in the unknown-field set instead of being dropped.
						_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
						break;
					case 8: {
						RowStructType = input.ReadInt32();
						break;
					}
				}
			}
		}
	}
}
