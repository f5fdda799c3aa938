/*
 * Holds a protobuf message that declares no fields of its own, so every field read from the wire
 * is kept in an unknown-field set. That set is what gets cloned, compared, hashed, sized, merged
 * and written back out. Parsing starts at the static parser, which builds an empty instance and
 * lets the library drive InternalMergeFrom. Writing goes from WriteTo into InternalWriteTo.
 */
using System;

namespace GrpcProto.Protos
{
	public sealed class SynchronizeTagValueReply : Google.Protobuf.IMessage<SynchronizeTagValueReply>, Google.Protobuf.IMessage, System.IEquatable<SynchronizeTagValueReply>, Google.Protobuf.IDeepCloneable<SynchronizeTagValueReply>, Google.Protobuf.IBufferMessage
	{
		private static readonly Google.Protobuf.MessageParser<SynchronizeTagValueReply> _parser;

		/// <summary>
		/// Only state of the message; stays null until a field is read or merged, and each method
		/// below handles that null case.
		/// </summary>
		private Google.Protobuf.UnknownFieldSet _unknownFields;

		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		[global::System.Diagnostics.DebuggerNonUserCode]
		public static Google.Protobuf.MessageParser<SynchronizeTagValueReply> Parser => _parser;

		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		[global::System.Diagnostics.DebuggerNonUserCode]
		public static Google.Protobuf.Reflection.MessageDescriptor Descriptor => MasterListenerReflection.Descriptor.MessageTypes[40];

		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor => Descriptor;

		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		[global::System.Diagnostics.DebuggerNonUserCode]
		public SynchronizeTagValueReply()
		{
		}

		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		[global::System.Diagnostics.DebuggerNonUserCode]
		public SynchronizeTagValueReply(SynchronizeTagValueReply other)
			: this()
		{
			// The unknown fields are the only state there is to carry over into the new instance.
			_unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public SynchronizeTagValueReply Clone()
		{
			return new SynchronizeTagValueReply(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public override bool Equals(object other)
		{
			return Equals(other as SynchronizeTagValueReply);
		}

		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public bool Equals(SynchronizeTagValueReply other)
		{
			// A null argument is unequal and the same reference is equal; otherwise equality rests
			// on the unknown-field sets alone, so two empty messages compare equal.
			if (other == null)
			{
				return false;
			}
			if (other == this)
			{
				return true;
			}
			return object.Equals(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public override int GetHashCode()
		{
			// Starting at 1 gives every empty message the hash 1; the unknown set is XORed in only
			// when present.
			int num = 1;
			if (_unknownFields != null)
			{
				num ^= _unknownFields.GetHashCode();
			}
			return num;
		}

		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public override string ToString()
		{
			return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
		}

		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		[global::System.Diagnostics.DebuggerNonUserCode]
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// WriteRawMessage hands control back to InternalWriteTo below.
			output.WriteRawMessage(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
		{
			// An empty message writes zero bytes, which agrees with CalculateSize returning 0.
			if (_unknownFields != null)
			{
				_unknownFields.WriteTo(ref output);
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public int CalculateSize()
		{
			// The serialized size is just the byte count of the preserved unknown fields.
			int num = 0;
			if (_unknownFields != null)
			{
				num += _unknownFields.CalculateSize();
			}
			return num;
		}

		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public void MergeFrom(SynchronizeTagValueReply other)
		{
			// A null argument leaves this message unchanged.
			if (other != null)
			{
				_unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			input.ReadRawMessage(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
		{
			uint num;
			// ReadTag returns 0 at end of input, ending the loop; each nonzero tag belongs to a
			// field not declared here, so MergeFieldFrom stores it with its value for later
			// re-serialization.
			while ((num = input.ReadTag()) != 0)
			{
				_unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
			}
		}

		static SynchronizeTagValueReply()
		{
			// The factory gives the parser a fresh empty message to merge each input into.
			_parser = new Google.Protobuf.MessageParser<SynchronizeTagValueReply>(() => new SynchronizeTagValueReply());
		}
	}
}
