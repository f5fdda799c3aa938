using Google.Protobuf;
using Google.Protobuf.Collections;
using System;

namespace GrpcProto.Protos
{
	public sealed class DownloadEventFilesRequest : IMessage<DownloadEventFilesRequest>, IMessage, IEquatable<DownloadEventFilesRequest>, IDeepCloneable<DownloadEventFilesRequest>, IBufferMessage
	{
		private static readonly MessageParser<DownloadEventFilesRequest> _parser;

		private UnknownFieldSet _unknownFields;

		public const int EventFilesNamesFieldNumber = 1;

		private static readonly MapField<string, long>.Codec _map_eventFilesNames_codec;

		private readonly MapField<string, long> eventFilesNames_;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public static MessageParser<DownloadEventFilesRequest> Parser
		{
			get
			{
				return DownloadEventFilesRequest._parser;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
		{
			get
			{
				return MasterListenerReflection.Descriptor.MessageTypes[20];
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor
		{
			get
			{
				return Descriptor;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public DownloadEventFilesRequest()
		{
			this.eventFilesNames_ = new MapField<string, long>();
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public DownloadEventFilesRequest(DownloadEventFilesRequest other) : this()
		{
			this.eventFilesNames_ = other.eventFilesNames_.Clone();
			this._unknownFields = UnknownFieldSet.Clone(other._unknownFields);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public DownloadEventFilesRequest Clone()
		{
			return new DownloadEventFilesRequest(this);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public MapField<string, long> EventFilesNames
		{
			get
			{
				return this.eventFilesNames_;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public override bool Equals(object other)
		{
			return this.Equals(other as DownloadEventFilesRequest);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public bool Equals(DownloadEventFilesRequest other)
		{
			if (other == null)
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			if (!this.EventFilesNames.Equals(other.EventFilesNames))
			{
				return false;
			}
			return object.Equals(this._unknownFields, other._unknownFields);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public override int GetHashCode()
		{
			int num = 1;
			num ^= this.EventFilesNames.GetHashCode();
			if (this._unknownFields != null)
			{
				num ^= this._unknownFields.GetHashCode();
			}
			return num;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public override string ToString()
		{
			return JsonFormatter.ToDiagnosticString(this);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public void WriteTo(CodedOutputStream output)
		{
			output.WriteRawMessage(this);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		void IBufferMessage.InternalWriteTo(ref WriteContext output)
		{
			this.eventFilesNames_.WriteTo(ref output, DownloadEventFilesRequest._map_eventFilesNames_codec);
			if (this._unknownFields != null)
			{
				this._unknownFields.WriteTo(ref output);
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public int CalculateSize()
		{
			int result = 0;
			result += this.eventFilesNames_.CalculateSize(DownloadEventFilesRequest._map_eventFilesNames_codec);
			if (this._unknownFields != null)
			{
				result += this._unknownFields.CalculateSize();
			}
			return result;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public void MergeFrom(DownloadEventFilesRequest other)
		{
			if (other == null)
			{
				return;
			}
			this.eventFilesNames_.Add(other.eventFilesNames_);
			this._unknownFields = UnknownFieldSet.MergeFrom(this._unknownFields, other._unknownFields);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		public void MergeFrom(CodedInputStream input)
		{
			input.ReadRawMessage(this);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
		void IBufferMessage.InternalMergeFrom(ref ParseContext input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0u)
			{
				switch (tag)
				{
				case 10u:
					this.eventFilesNames_.AddEntriesFrom(ref input, DownloadEventFilesRequest._map_eventFilesNames_codec);
					break;
				default:
					this._unknownFields = UnknownFieldSet.MergeFieldFrom(this._unknownFields, ref input);
					break;
				}
			}
		}

		static DownloadEventFilesRequest()
		{
			DownloadEventFilesRequest._parser = new MessageParser<DownloadEventFilesRequest>(() => new DownloadEventFilesRequest());
			DownloadEventFilesRequest._map_eventFilesNames_codec = new MapField<string, long>.Codec(FieldCodec.ForString(10u, ""), FieldCodec.ForInt64(16u, 0L), 10u);
		}
	}
}
