using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace GrpcProto.Protos
{
    public sealed class GetObjectCanESign1Reply : IMessage<GetObjectCanESign1Reply>, IMessage, IEquatable<GetObjectCanESign1Reply>, IDeepCloneable<GetObjectCanESign1Reply>, IBufferMessage
	{
		private static readonly MessageParser<GetObjectCanESign1Reply> _parser;

		private UnknownFieldSet _unknownFields;

		public const int CanESignFieldNumber = 1;

		private bool canESign_;

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public static MessageParser<GetObjectCanESign1Reply> Parser
		{
			get
			{
				return _parser;
			}
		}

		[GeneratedCode("protoc", null)]
		[DebuggerNonUserCode]
		public static MessageDescriptor Descriptor
		{
			get
			{
				return SecurityReflection.Descriptor.MessageTypes[47];
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		MessageDescriptor IMessage.Descriptor
		{
			get
			{
				return Descriptor;
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public GetObjectCanESign1Reply()
		{
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public GetObjectCanESign1Reply(GetObjectCanESign1Reply other)
			: this()
		{
			canESign_ = other.canESign_;
			_unknownFields = UnknownFieldSet.Clone(other._unknownFields);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public GetObjectCanESign1Reply Clone()
		{
			return new GetObjectCanESign1Reply(this);
		}

		[GeneratedCode("protoc", null)]
		[DebuggerNonUserCode]
		public bool CanESign
		{
			get
			{
				return canESign_;
			}
			set
			{
				canESign_ = value;
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public override bool Equals(object other)
		{
			return Equals(other as GetObjectCanESign1Reply);
		}

		[GeneratedCode("protoc", null)]
		[DebuggerNonUserCode]
		public bool Equals(GetObjectCanESign1Reply other)
		{
			if (other == null)
			{
				return false;
			}
			if ((object)other == this)
			{
				return true;
			}
			if (CanESign != other.CanESign)
			{
				return false;
			}
			return object.Equals(_unknownFields, other._unknownFields);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public override int GetHashCode()
		{
			int hash = 1;
			if (CanESign)
			{
				hash ^= CanESign.GetHashCode();
			}
			if (_unknownFields != null)
			{
				hash ^= ((object)_unknownFields).GetHashCode();
			}
			return hash;
		}

		[GeneratedCode("protoc", null)]
		[DebuggerNonUserCode]
		public override string ToString()
		{
			return JsonFormatter.ToDiagnosticString((IMessage)this);
		}

		[GeneratedCode("protoc", null)]
		[DebuggerNonUserCode]
		public void WriteTo(CodedOutputStream output)
		{
			output.WriteRawMessage((IMessage)this);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		void IBufferMessage.InternalWriteTo(ref WriteContext output)
		{
			if (CanESign)
			{
				output.WriteRawTag(8);
				output.WriteBool(CanESign);
			}
			if (_unknownFields != null)
			{
				_unknownFields.WriteTo(ref output);
			}
		}

		[GeneratedCode("protoc", null)]
		[DebuggerNonUserCode]
		public int CalculateSize()
		{
			int size = 0;
			if (CanESign)
			{
				size += 2;
			}
			if (_unknownFields != null)
			{
				size += _unknownFields.CalculateSize();
			}
			return size;
		}

		[GeneratedCode("protoc", null)]
		[DebuggerNonUserCode]
		public void MergeFrom(GetObjectCanESign1Reply other)
		{
			if (other == null)
			{
				return;
			}
			if (other.CanESign)
			{
				CanESign = other.CanESign;
			}
			_unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public void MergeFrom(CodedInputStream input)
		{
			input.ReadRawMessage((IMessage)this);
		}

		[GeneratedCode("protoc", null)]
		[DebuggerNonUserCode]
		void IBufferMessage.InternalMergeFrom(ref ParseContext input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
				case 8:
					CanESign = input.ReadBool();
					break;
				default:
					_unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
					break;
				}
			}
		}

		static GetObjectCanESign1Reply()
        {
			_parser = new MessageParser<GetObjectCanESign1Reply>(() => new GetObjectCanESign1Reply());
		}
	}
}
