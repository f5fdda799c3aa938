/*
 * Implements a protobuf message that declares no fields, so its only state is the unknown-field
 * set that collects whatever fields arrive on the wire. Equality, hashing, size calculation,
 * serialization and merging all act on that set alone. The static constructor builds the shared
 * parser, which creates empty instances to read into. WriteTo and MergeFrom(CodedInputStream) pass
 * control to the buffer-based InternalWriteTo and InternalMergeFrom. The descriptor is entry 48 in
 * the AlarmsReflection file's message types.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Reflection;
namespace GrpcProto.Protos
{
	public sealed class EvleVelentaryReply : IMessage<EvleVelentaryReply>, IMessage, IEquatable<EvleVelentaryReply>, IDeepCloneable<EvleVelentaryReply>, IBufferMessage
	{
		private static readonly MessageParser<EvleVelentaryReply> _parser;

		/// <summary>
		/// Stays null until a field is read or merged in, which is why every member checks for null
		/// before using it.
		/// </summary>
		private UnknownFieldSet _unknownFields;

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public static MessageParser<EvleVelentaryReply> Parser
		{
			get
			{
				return EvleVelentaryReply._parser;
			}
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public static MessageDescriptor Descriptor
		{
			get
			{
				// The index must match this message's position in the file descriptor's message
				// list, or the wrong message's descriptor is returned.
				return AlarmsReflection.Descriptor.MessageTypes[48];
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		MessageDescriptor Google.Protobuf.IMessage.Descriptor
		{
			get
			{
				return EvleVelentaryReply.Descriptor;
			}
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public EvleVelentaryReply()
		{
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public EvleVelentaryReply(EvleVelentaryReply other) : this()
		{
			// Cloning the unknown fields keeps the copy from sharing a mutable set with the
			// original, so later merges into one do not change the other.
			this._unknownFields = UnknownFieldSet.Clone(other._unknownFields);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public EvleVelentaryReply Clone()
		{
			return new EvleVelentaryReply(this);
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override bool Equals(object other)
		{
			return this.Equals(other as EvleVelentaryReply);
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool Equals(EvleVelentaryReply other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			// Two instances that never received fields both hold null here, and
			// object.Equals(null, null) is true, so they compare equal.
			return object.Equals(this._unknownFields, other._unknownFields);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public override int GetHashCode()
		{
			// An empty message hashes to 1, which agrees with Equals treating any two empty
			// messages as equal.
			int hash = 1;
			if (this._unknownFields != null)
			{
				hash ^= this._unknownFields.GetHashCode();
			}
			return hash;
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override string ToString()
		{
			return JsonFormatter.ToDiagnosticString(this);
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void WriteTo(CodedOutputStream output)
		{
			// WriteRawMessage calls back into InternalWriteTo below.
			output.WriteRawMessage(this);
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void IBufferMessage.InternalWriteTo(ref WriteContext output)
		{
			if (this._unknownFields != null)
			{
				this._unknownFields.WriteTo(ref output);
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int CalculateSize()
		{
			// With no unknown fields the size is 0 and nothing is written.
			int size = 0;
			if (this._unknownFields != null)
			{
				size += this._unknownFields.CalculateSize();
			}
			return size;
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void MergeFrom(EvleVelentaryReply other)
		{
			// A null source is ignored rather than raising an error.
			if (other == null)
			{
				return;
			}
			// The other message's unknown fields are merged into this one's set, and the result is
			// stored back in the field.
			this._unknownFields = UnknownFieldSet.MergeFrom(this._unknownFields, other._unknownFields);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void MergeFrom(CodedInputStream input)
		{
			// ReadRawMessage calls back into InternalMergeFrom below.
			input.ReadRawMessage(this);
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void IBufferMessage.InternalMergeFrom(ref ParseContext input)
		{
			// ReadTag returns 0 at the end of the input, which ends the loop. Each nonzero tag's
			// field is stored as unknown, so re-serializing keeps data this type does not declare.
			while (input.ReadTag() != 0u)
			{
				this._unknownFields = UnknownFieldSet.MergeFieldFrom(this._unknownFields, ref input);
			}
		}
		static EvleVelentaryReply()
		{
			// The parser's factory supplies a fresh empty instance for each parse.
			EvleVelentaryReply._parser = new MessageParser<EvleVelentaryReply>(() => new EvleVelentaryReply());
		}
	}
}
