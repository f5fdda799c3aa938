using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using GrpcProto.Protos;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos
{
	public sealed class IsValidTagRequest : pb::IMessage<IsValidTagRequest>, pb::IMessage, IEquatable<IsValidTagRequest>, pb::IDeepCloneable<IsValidTagRequest>, pb::IBufferMessage
	{
		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public static pb::MessageParser<IsValidTagRequest> Parser
		{
			get
			{
				return IsValidTagRequest._parser;
			}
		}

		[GeneratedCode("protoc", null)]
		[DebuggerNonUserCode]
		public static pbr::MessageDescriptor Descriptor
		{
			get
			{
				return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[60];
			}
		}

		[GeneratedCode("protoc", null)]
		[DebuggerNonUserCode]
		pbr::MessageDescriptor pb::IMessage.Descriptor
		{
			get
			{
				return IsValidTagRequest.Descriptor;
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public IsValidTagRequest()
		{
			this.tagName_ = "";
			this.type_ = "";
		}

		[GeneratedCode("protoc", null)]
		[DebuggerNonUserCode]
		public IsValidTagRequest(IsValidTagRequest other) : this()
		{
			this.tagName_ = other.tagName_;
			this.type_ = other.type_;
			this.adressesITag_ = other.adressesITag_;
			this.acceptTagIndex_ = other.acceptTagIndex_;
			this.acceptsScreenTag_ = other.acceptsScreenTag_;
			this.acceptsDynamicVector_ = other.acceptsDynamicVector_;
			this._unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public IsValidTagRequest Clone()
		{
			return new IsValidTagRequest(this);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public string TagName
		{
			get
			{
				return this.tagName_;
			}
			set
			{
				this.tagName_ = pb::ProtoPreconditions.CheckNotNull<string>(value, "value");
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public string Type
		{
			get
			{
				return this.type_;
			}
			set
			{
				this.type_ = pb::ProtoPreconditions.CheckNotNull<string>(value, "value");
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public bool AdressesITag
		{
			get
			{
				return this.adressesITag_;
			}
			set
			{
				this.adressesITag_ = value;
			}
		}

		[GeneratedCode("protoc", null)]
		[DebuggerNonUserCode]
		public bool AcceptTagIndex
		{
			get
			{
				return this.acceptTagIndex_;
			}
			set
			{
				this.acceptTagIndex_ = value;
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public bool AcceptsScreenTag
		{
			get
			{
				return this.acceptsScreenTag_;
			}
			set
			{
				this.acceptsScreenTag_ = value;
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public bool AcceptsDynamicVector
		{
			get
			{
				return this.acceptsDynamicVector_;
			}
			set
			{
				this.acceptsDynamicVector_ = value;
			}
		}

		[GeneratedCode("protoc", null)]
		[DebuggerNonUserCode]
		public override bool Equals(object other)
		{
			return this.Equals(other as IsValidTagRequest);
		}

		[GeneratedCode("protoc", null)]
		[DebuggerNonUserCode]
		public bool Equals(IsValidTagRequest other)
		{
			bool result;
			if (other != null)
			{
				if (!(other == this))
				{
					if (!(this.TagName != other.TagName))
					{
						if (!(this.Type != other.Type))
						{
							if (this.AdressesITag == other.AdressesITag)
							{
								if (this.AcceptTagIndex == other.AcceptTagIndex)
								{
									if (this.AcceptsScreenTag == other.AcceptsScreenTag)
									{
										if (this.AcceptsDynamicVector == other.AcceptsDynamicVector)
										{
											result = object.Equals(this._unknownFields, other._unknownFields);
										}
										else
										{
											result = false;
										}
									}
									else
									{
										result = false;
									}
								}
								else
								{
									result = false;
								}
							}
							else
							{
								result = false;
							}
						}
						else
						{
							result = false;
						}
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = true;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public override int GetHashCode()
		{
			int num = 1;
			if (this.TagName.Length != 0)
			{
				num ^= this.TagName.GetHashCode();
			}
			if (this.Type.Length != 0)
			{
				num ^= this.Type.GetHashCode();
			}
			if (this.AdressesITag)
			{
				num ^= this.AdressesITag.GetHashCode();
			}
			if (this.AcceptTagIndex)
			{
				num ^= this.AcceptTagIndex.GetHashCode();
			}
			if (this.AcceptsScreenTag)
			{
				num ^= this.AcceptsScreenTag.GetHashCode();
			}
			if (this.AcceptsDynamicVector)
			{
				num ^= this.AcceptsDynamicVector.GetHashCode();
			}
			if (this._unknownFields != null)
			{
				num ^= this._unknownFields.GetHashCode();
			}
			return num;
		}

		[GeneratedCode("protoc", null)]
		[DebuggerNonUserCode]
		public override string ToString()
		{
			return pb::JsonFormatter.ToDiagnosticString(this);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public void WriteTo(pb::CodedOutputStream output)
		{
			output.WriteRawMessage(this);
		}

		[GeneratedCode("protoc", null)]
		[DebuggerNonUserCode]
		void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
		{
			if (this.TagName.Length != 0)
			{
				output.WriteRawTag(10);
				output.WriteString(this.TagName);
			}
			if (this.Type.Length != 0)
			{
				output.WriteRawTag(18);
				output.WriteString(this.Type);
			}
			if (this.AdressesITag)
			{
				output.WriteRawTag(24);
				output.WriteBool(this.AdressesITag);
			}
			if (this.AcceptTagIndex)
			{
				output.WriteRawTag(32);
				output.WriteBool(this.AcceptTagIndex);
			}
			if (this.AcceptsScreenTag)
			{
				output.WriteRawTag(40);
				output.WriteBool(this.AcceptsScreenTag);
			}
			if (this.AcceptsDynamicVector)
			{
				output.WriteRawTag(48);
				output.WriteBool(this.AcceptsDynamicVector);
			}
			if (this._unknownFields != null)
			{
				this._unknownFields.WriteTo(ref output);
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public int CalculateSize()
		{
			int num = 0;
			if (this.TagName.Length != 0)
			{
				num += 1 + pb::CodedOutputStream.ComputeStringSize(this.TagName);
			}
			if (this.Type.Length != 0)
			{
				num += 1 + pb::CodedOutputStream.ComputeStringSize(this.Type);
			}
			if (this.AdressesITag)
			{
				num += 2;
			}
			if (this.AcceptTagIndex)
			{
				num += 2;
			}
			if (this.AcceptsScreenTag)
			{
				num += 2;
			}
			if (this.AcceptsDynamicVector)
			{
				num += 2;
			}
			if (this._unknownFields != null)
			{
				num += this._unknownFields.CalculateSize();
			}
			return num;
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public void MergeFrom(IsValidTagRequest other)
		{
			if (other != null)
			{
				if (other.TagName.Length != 0)
				{
					this.TagName = other.TagName;
				}
				if (other.Type.Length != 0)
				{
					this.Type = other.Type;
				}
				if (other.AdressesITag)
				{
					this.AdressesITag = other.AdressesITag;
				}
				if (other.AcceptTagIndex)
				{
					this.AcceptTagIndex = other.AcceptTagIndex;
				}
				if (other.AcceptsScreenTag)
				{
					this.AcceptsScreenTag = other.AcceptsScreenTag;
				}
				if (other.AcceptsDynamicVector)
				{
					this.AcceptsDynamicVector = other.AcceptsDynamicVector;
				}
				this._unknownFields = pb::UnknownFieldSet.MergeFrom(this._unknownFields, other._unknownFields);
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		public void MergeFrom(pb::CodedInputStream input)
		{
			input.ReadRawMessage(this);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("protoc", null)]
		void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
		{
			uint num;
			while ((num = input.ReadTag()) != 0U)
			{
				if (num != 10U)
				{
					if (num != 18U)
					{
						if (num != 24U)
						{
							if (num != 32U)
							{
								if (num != 40U)
								{
									if (num != 48U)
									{
										this._unknownFields = pb::UnknownFieldSet.MergeFieldFrom(this._unknownFields, ref input);
									}
									else
									{
										this.AcceptsDynamicVector = input.ReadBool();
									}
								}
								else
								{
									this.AcceptsScreenTag = input.ReadBool();
								}
							}
							else
							{
								this.AcceptTagIndex = input.ReadBool();
							}
						}
						else
						{
							this.AdressesITag = input.ReadBool();
						}
					}
					else
					{
						this.Type = input.ReadString();
					}
				}
				else
				{
					this.TagName = input.ReadString();
				}
			}
		}

		private static readonly pb::MessageParser<IsValidTagRequest> _parser = new pb::MessageParser<IsValidTagRequest>(() => new IsValidTagRequest());

		private pb::UnknownFieldSet _unknownFields;

		public const int TagNameFieldNumber = 1;

		private string tagName_;

		public const int TypeFieldNumber = 2;

		private string type_;

		public const int AdressesITagFieldNumber = 3;

		private bool adressesITag_;

		public const int AcceptTagIndexFieldNumber = 4;

		private bool acceptTagIndex_;

		public const int AcceptsScreenTagFieldNumber = 5;

		private bool acceptsScreenTag_;

		public const int AcceptsDynamicVectorFieldNumber = 6;

		private bool acceptsDynamicVector_;
	}
}
