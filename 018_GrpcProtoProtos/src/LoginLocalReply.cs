/*
 * Wraps one int32 value, HasLogged, as a protobuf message that supports copying, equality, hashing
 * and binary serialization. Writing goes from WriteTo through WriteRawMessage into
 * InternalWriteTo. Reading goes from MergeFrom(CodedInputStream) through ReadRawMessage into
 * InternalMergeFrom. Fields with tags this type doesn't recognise are kept in _unknownFields, so
 * they survive a read-then-write round trip and count toward equality, hashing and size. A
 * HasLogged of zero is treated as unset, so it is never written, hashed or merged.
 */
using System;
using pb = global::Google.Protobuf;

namespace GrpcProto.Protos
{
	public sealed class LoginLocalReply :
		global::Google.Protobuf.IMessage<LoginLocalReply>,
		global::Google.Protobuf.IMessage,
		global::System.IEquatable<LoginLocalReply>,
		global::Google.Protobuf.IDeepCloneable<LoginLocalReply>,
		global::Google.Protobuf.IBufferMessage
	{
		/// <summary>
		/// The shared parser creates an empty instance through the lambda and then merges the
		/// incoming bytes into it.
		/// </summary>
		private static readonly global::Google.Protobuf.MessageParser<LoginLocalReply> _parser =
			new global::Google.Protobuf.MessageParser<LoginLocalReply>(
				() => new LoginLocalReply()
				);

		/// <summary>
		/// Stays null until an unrecognised field is read or merged in, which is why every use
		/// checks it for null first.
		/// </summary>
		private global::Google.Protobuf.UnknownFieldSet _unknownFields;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static global::Google.Protobuf.MessageParser<LoginLocalReply> Parser => _parser;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor
		{
			get
			{
				// Looks up the descriptor by its position in the reflection file's message list,
				// so the index must follow the message order there.
				return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[33];
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor => Descriptor;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public LoginLocalReply()
		{

		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public LoginLocalReply(LoginLocalReply other) : this()
		{
			hasLogged_ = other.hasLogged_;
			// Cloning the unknown-field set keeps the copy from sharing that mutable state with
			// the original.
			_unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public LoginLocalReply Clone()
		{
			return new LoginLocalReply(this);
		}

		/// <summary>
		/// Field number 1 with the varint wire type gives the tag (1 &lt;&lt; 3) | 0 = 8, which the
		/// write and read code below use.
		/// </summary>
		public const int HasLoggedFieldNumber = 1;
		private int hasLogged_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int HasLogged
		{
			get { return hasLogged_; }
			set
			{
				hasLogged_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override bool Equals(object other)
		{
			return Equals(other as LoginLocalReply);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool Equals(LoginLocalReply other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			if (HasLogged != other.HasLogged) return false;
			// The static object.Equals call also handles the case where both sets are null, which
			// counts as equal.
			return Equals(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override int GetHashCode()
		{
			// Starting at 1 and skipping a zero value means a default message hashes to 1, which
			// matches its empty encoding.
			int hash = 1;
			if (HasLogged != 0) hash ^= HasLogged.GetHashCode();
			if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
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
		public void WriteTo(pb::CodedOutputStream output)
		{
			output.WriteRawMessage(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
		{
			// A zero value is omitted, so a decoder sees the field as absent and reads it as the
			// default 0.
			if (HasLogged != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(HasLogged);
			}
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
			if (HasLogged != 0)
			{
				// One byte covers tag 8, plus the varint length of the value. For example, 5 takes
				// 1 + 1 = 2 bytes, while a negative value is sign-extended to 10 varint bytes,
				// giving 11.
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(HasLogged);
			}
			if (_unknownFields != null)
			{
				size += _unknownFields.CalculateSize();
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(LoginLocalReply other)
		{
			if (other == null)
			{
				return;
			}
			// A zero in other cannot be told apart from unset, so it leaves this instance's
			// current value in place.
			if (other.HasLogged != 0)
			{
				HasLogged = other.HasLogged;
			}
			_unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(pb::CodedInputStream input)
		{
			input.ReadRawMessage(this);

		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
		{
			uint tag;
			// ReadTag returns 0 at the end of the input, which ends the loop.
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						// Any tag other than 8 is stored rather than dropped, so that WriteTo can
						// emit it again.
						_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
						break;
					case 8:
						{
							// If field 1 appears more than once, each read overwrites the previous
							// one, so the last value wins.
							HasLogged = input.ReadInt32();
							break;
						}
				}
			}
		}

	}

}
