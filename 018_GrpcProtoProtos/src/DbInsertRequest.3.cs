using System;
using Google.Protobuf;

namespace GrpcProto.Protos
{
	public sealed class DbInsertRequest : IMessage<DbInsertRequest>, IMessage, IEquatable<DbInsertRequest>, IDeepCloneable<DbInsertRequest>, IBufferMessage
	{
		private static readonly MessageParser<DbInsertRequest> _parser = new MessageParser<DbInsertRequest>(() => new DbInsertRequest());

		private UnknownFieldSet _unknownFields;

		public const int ConnParameterFieldNumber = 1;

		private string connParameter_;

		public const int InsStringFieldNumber = 2;

		private string insString_;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public static MessageParser<DbInsertRequest> Parser => _parser;

		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		[System.Diagnostics.DebuggerNonUserCode]
		public static Google.Protobuf.Reflection.MessageDescriptor Descriptor => DbconnectionReflection.Descriptor.MessageTypes[10];

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor => Descriptor;

		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		[System.Diagnostics.DebuggerNonUserCode]
		public DbInsertRequest()
		{
			connParameter_ = "";
			insString_ = "";
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public DbInsertRequest(DbInsertRequest other)
			: this()
		{
			connParameter_ = other.connParameter_;
			insString_ = other.insString_;
			_unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public DbInsertRequest Clone()
		{
			return new DbInsertRequest(this);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public string ConnParameter
		{
			get
			{
				return connParameter_;
			}
			set
			{
				connParameter_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public string InsString
		{
			get
			{
				return insString_;
			}
			set
			{
				insString_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public override bool Equals(object other)
		{
			return Equals(other as DbInsertRequest);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public bool Equals(DbInsertRequest other)
		{
			if (other == null)
			{
				return false;
			}
			if (other == this)
			{
				return true;
			}
			if (ConnParameter != other.ConnParameter)
			{
				return false;
			}
			if (InsString != other.InsString)
			{
				return false;
			}
			return object.Equals(_unknownFields, other._unknownFields);
		}

		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		[System.Diagnostics.DebuggerNonUserCode]
		public override int GetHashCode()
		{
			int num = 1;
			if (ConnParameter.Length != 0)
			{
				num ^= ConnParameter.GetHashCode();
			}
			if (InsString.Length != 0)
			{
				num ^= InsString.GetHashCode();
			}
			if (_unknownFields != null)
			{
				num ^= _unknownFields.GetHashCode();
			}
			return num;
		}

		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		[System.Diagnostics.DebuggerNonUserCode]
		public override string ToString()
		{
			return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			output.WriteRawMessage(this);
		}

		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		[System.Diagnostics.DebuggerNonUserCode]
		void IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
		{
			if (ConnParameter.Length != 0)
			{
				output.WriteRawTag(10);
				output.WriteString(ConnParameter);
			}
			if (InsString.Length != 0)
			{
				output.WriteRawTag(18);
				output.WriteString(InsString);
			}
			if (_unknownFields != null)
			{
				_unknownFields.WriteTo(ref output);
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public int CalculateSize()
		{
			int num = 0;
			if (ConnParameter.Length != 0)
			{
				num += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(ConnParameter);
			}
			if (InsString.Length != 0)
			{
				num += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(InsString);
			}
			if (_unknownFields != null)
			{
				num += _unknownFields.CalculateSize();
			}
			return num;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public void MergeFrom(DbInsertRequest other)
		{
			if (other == null)
			{
				return;
			}
			if (other.ConnParameter.Length != 0)
			{
				ConnParameter = other.ConnParameter;
			}
			if (other.InsString.Length != 0)
			{
				InsString = other.InsString;
			}
			_unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			input.ReadRawMessage(this);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		void IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
		{
			uint num;
			while ((num = input.ReadTag()) != 0)
			{
				switch (num)
				{
				case 10:
					ConnParameter = input.ReadString();
					break;
				case 18:
					InsString = input.ReadString();
					break;
				default:
					_unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
					break;
				}
			}
		}
	}
}
