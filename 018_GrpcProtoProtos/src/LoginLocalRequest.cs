/*
 * Defines a protobuf message that carries a user name, a password and a domain-user flag, along
 * with the parse, copy, compare, size and serialize members that the Google.Protobuf runtime
 * calls. WriteTo and MergeFrom(CodedInputStream) hand the work to the runtime, which calls back
 * into the explicit IBufferMessage methods that write or read each field by its tag. A field equal
 * to its proto3 default (an empty string or false) is skipped when writing, sizing, hashing and
 * merging, so CalculateSize must stay in step with InternalWriteTo. Tags not recognised while
 * reading are kept in _unknownFields, then written back, compared and hashed along with the known
 * fields.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Grpc.Core;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace GrpcProto.Protos
{
	/// <summary>
	/// 正式用户登录请求
	/// </summary>
	public sealed class LoginLocalRequest : pb::IMessage<LoginLocalRequest>, pb::IBufferMessage
    {
		/// <summary>
		/// The parser builds each instance through the default constructor, so a parsed message
		/// starts with empty strings and false before any tags are read.
		/// </summary>
		private static readonly pb::MessageParser<LoginLocalRequest> _parser = new pb::MessageParser<LoginLocalRequest>(() => new LoginLocalRequest());
		/// <summary>
		/// Holds fields whose tags this class does not recognise. It stays null until such a field
		/// is read or merged, which is why every use of it checks for null or goes through a static
		/// UnknownFieldSet helper.
		/// </summary>
		private pb::UnknownFieldSet _unknownFields;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pb::MessageParser<LoginLocalRequest> Parser { get { return _parser; } }

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pbr::MessageDescriptor Descriptor
        {
            get 
            {
                // Index 6 selects this message's entry in the SecurityReflection file descriptor,
                // so it must match the order in which that descriptor lists its messages.
                return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[6];
            }
        }

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		pbr::MessageDescriptor pb::IMessage.Descriptor
        {
			get { return Descriptor; }
        }

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public LoginLocalRequest()
        {
			// The strings start empty rather than null, so the Length checks in GetHashCode,
			// InternalWriteTo, CalculateSize and MergeFrom never meet a null.
			userName_ = "";
			sPassword_ = "";
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public LoginLocalRequest(LoginLocalRequest other) : this() // 拷贝构造
        {
			userName_ = other.userName_;
			sPassword_ = other.sPassword_;
			bIsDomainUser_ = other.bIsDomainUser_;
			_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields); // 对protobuf框架消息进行拷贝
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public LoginLocalRequest Clone()
        {
			return new LoginLocalRequest(this);
		}

		/// <summary>Field number for the "userName" field.</summary>
		public const int UserNameFieldNumber = 1;
		private string userName_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string UserName
        {
			get { return userName_; }
            set
            {
                // A null value throws ArgumentNullException here. Assign an empty string to clear
                // the field, which also stops it from being serialized.
                userName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		/// <summary>Field number for the "sPassword" field.</summary>
		public const int SPasswordFieldNumber = 2;
		private string sPassword_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string SPassword
        {
			get { return sPassword_; }
			set
            {
                sPassword_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		/// <summary>Field number for the "bIsDomainUser" field.</summary>
		public const int BIsDomainUserFieldNumber = 3;
		private bool bIsDomainUser_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool BIsDomainUser
        {
			get { return bIsDomainUser_; }
			set
            {
				bIsDomainUser_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other)
        {
			return Equals(other as LoginLocalRequest);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool Equals(LoginLocalRequest other)
        {
            if (ReferenceEquals(other, null)) 
            {
				return false;
			}

            if (ReferenceEquals(other, this)) 
            {
				return true;
			}

            if (UserName != other.UserName) 
            {
				return false;
			}
			if (SPassword != other.SPassword) 
            {
				return false;
			}
			if (BIsDomainUser != other.BIsDomainUser) 
            {
				return false;
			}
			// Unknown fields take part in equality. Two messages with the same known fields but
			// different unrecognised tags therefore compare unequal. The static Equals treats two
			// nulls as equal.
			return Equals(_unknownFields, other._unknownFields);
		}

		// hash 代码 或者哈希 码
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override int GetHashCode()
        {
			// A field at its default value is left out of the hash, matching how it is skipped on
			// the wire.
			int hash = 1;
			if (UserName.Length != 0) hash ^= UserName.GetHashCode();
			if (SPassword.Length != 0) hash ^= SPassword.GetHashCode();
			if (BIsDomainUser != false) hash ^= BIsDomainUser.GetHashCode();
			if (_unknownFields != null) 
            {
				hash ^= _unknownFields.GetHashCode();
			}
			return hash;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override string ToString()
        {
			return pb::JsonFormatter.ToDiagnosticString(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void WriteTo(pb::CodedOutputStream output)  // 将 protobuf 消息序列化进入 output（流对象）
        {
            output.WriteRawMessage(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            if (UserName.Length != 0)  // 如果用户名字符串为空，则不进行赋值（写入）
            {
				// Tag 10 is field 1 shifted left by 3, combined with wire type 2
				// (length-delimited): 1<<3|2 = 10.
				output.WriteRawTag(10);
				output.WriteString(UserName);
			}

            if (SPassword.Length != 0)  // 如果用户密码字符串为空，则不进行赋值（写入）
            {
				// Tag 18 = 2<<3|2, so field 2 is length-delimited.
				output.WriteRawTag(18);
				output.WriteString(SPassword);
			}

            if (BIsDomainUser != false)
            {
				// Tag 24 = 3<<3|0, so field 3 is a varint.
				output.WriteRawTag(24);
				output.WriteBool(BIsDomainUser);
			}

            if (_unknownFields != null)
            {
				_unknownFields.WriteTo(ref output);
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int CalculateSize()
        {
			int size = 0;
            if (UserName.Length != 0)
            {
				// One byte covers the tag, and ComputeStringSize adds the length prefix and the
				// UTF-8 bytes. For "alice" that gives 1 + 1 + 5 = 7.
				size += 1 + pb::CodedOutputStream.ComputeStringSize(UserName);
			}

            if (SPassword.Length != 0)
            {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(SPassword);
			}

            if (BIsDomainUser != false)
            {
				// One byte for tag 24 and one byte for the varint-encoded true.
				size += 1 + 1;
			}
			if (_unknownFields != null)
            {
				size += _unknownFields.CalculateSize();
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(LoginLocalRequest other)  // 消息的合并
		{
			if (other == null)
            {
				return;
			}
			// Only non-default values overwrite, so a merge can never reset a field to empty or
			// false. For example, merging a message that sets only BIsDomainUser keeps this
			// message's UserName and SPassword.
			if (other.UserName.Length != 0)
            {
				UserName = other.UserName;
			}
			if (other.SPassword.Length != 0)
            {
				SPassword = other.SPassword;
			}

            if (other.BIsDomainUser != false)
            {
				BIsDomainUser = other.BIsDomainUser;
			}
			_unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(pb::CodedInputStream input)
        {
            input.ReadRawMessage(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
			uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
				switch(tag)
                {
					default:
						// Any tag without a case is kept rather than dropped. This includes a
						// known field number sent with an unexpected wire type, such as tag 11 for
						// field 1.
						_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
						break;
					case 10:
						{
							// If field 1 appears more than once in the input, each read overwrites
							// the previous one, so the last value wins.
							UserName = input.ReadString();
							break;
						}
					case 18:
						{
							SPassword = input.ReadString();
							break;
						}
					case 24:
					{
						BIsDomainUser = input.ReadBool();
						break;
					}
				}
			}
		}

	}
}

#endregion
