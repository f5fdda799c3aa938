/*
 * Defines a protobuf message with one string field, SXml, at field number 1, plus the copy,
 * equality, hashing, sizing, writing and parsing members that the Google.Protobuf runtime calls.
 * WriteTo passes the message to the output stream, which calls back into InternalWriteTo.
 * MergeFrom(CodedInputStream) and the static Parser read input through InternalMergeFrom. Tags it
 * does not recognise are kept in _unknownFields and written back out after SXml. An empty SXml is
 * the default, so it is not written and is left out of the size and the hash.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages

namespace GrpcProto.Protos
{

    /// <summary>
	/// XmlReadStringReply
	/// </summary>
	public sealed class XmlReadStringReply : pb::IMessage<XmlReadStringReply>
		, pb::IBufferMessage
	{
		/// <summary>
		/// Stays null until an unrecognised tag is read or merged in, which is why every use below
		/// checks it for null first.
		/// </summary>
		private pb::UnknownFieldSet _unknownFields;

		/// <summary>Field number for the "SXml" field.</summary>
		public const int SXmlFieldNumber = 1;
		private string sXml_ = "";

		public string SXml
		{
			get { return sXml_; }
			// CheckNotNull rejects null, and the field starts as "", so sXml_ is never null and
			// the Length checks elsewhere need no null test.
			set { sXml_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
		}

        /// <summary>
		/// Constructs a new <see cref="XmlReadStringReply"/>  instance
		/// </summary>
		public XmlReadStringReply()
		{
		}

		/// <summary>
		/// Constructs a new <see cref="XmlReadStringReply"/>  instance
		/// </summary>
		public XmlReadStringReply(XmlReadStringReply other): this()
		{
			sXml_ = other.sXml_;
			// The unknown field set is cloned rather than shared, so changes to the copy's unknown
			// fields do not reach the original.
			_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
		}

        /// <summary>
		/// Creates a deep clone of this object.
		/// </summary>
		/// <returns></returns>
		public XmlReadStringReply Clone()
        {
		    return new XmlReadStringReply(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as XmlReadStringReply);
        }

        public bool Equals(XmlReadStringReply other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (SXml != other.SXml)
            {
                return false;
            }

            // The static object.Equals treats two null sets as equal, so two messages with no
            // unknown fields compare equal here.
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            int hash = 1;

            // An empty SXml leaves the hash unchanged, so a message holding "" hashes to 1, the
            // same as a new one.
            if (SXml.Length != 0)
            {
                hash ^= SXml.GetHashCode();
            }

            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }

            return hash;
        }

	    public override string ToString()
	    {
	        return pb::JsonFormatter.ToDiagnosticString(this);
	    }

        public void WriteTo(pb::CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

		void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
			if (SXml.Length != 0) {
				// Tag 10 is field number 1 shifted left three bits, combined with wire type 2
				// (length-delimited): (1 << 3) | 2 = 10.
				output.WriteRawTag(10);
				output.WriteString(SXml);
			}
			if (_unknownFields != null) {
				_unknownFields.WriteTo(ref output);
			}
		}

        public int CalculateSize()
        {
            int size = 0;
            if (SXml.Length != 0)
            {
                // The 1 counts the single tag byte, and ComputeStringSize adds the length prefix
                // and the UTF-8 bytes, so "<a/>" takes 1 + 1 + 4 = 6 bytes.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(SXml);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        public void MergeFrom(XmlReadStringReply other)
        {
            if (other == null)
            {
                return;
            }
            // An empty SXml in other is treated as unset, so it does not overwrite a non-empty
            // value here.
            if (other.SXml.Length != 0)
            {
                SXml = other.SXml;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(pb::CodedInputStream input)
        {
            input.ReadRawMessage(this);
		}

		void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
			uint tag;
			// ReadTag returns 0 at the end of the input, which ends the loop.
			while ((tag = input.ReadTag()) != 0) {
			switch(tag) {
					default:
						_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
						break;
					case 10: {
						// If tag 10 appears more than once, each later value replaces the earlier
						// one.
						SXml = input.ReadString();
						break;
					}
				}
			}
        }

        #region Static Fields
        private static readonly pb::MessageParser<XmlReadStringReply> _parser = new pb::MessageParser<XmlReadStringReply>(() => new XmlReadStringReply());

        /// <summary>
        /// Parser to use for decoding messages.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<XmlReadStringReply> Parser => _parser;

        /// <summary>
        /// Get the message descriptor
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor => FilesReflection.Descriptor.MessageTypes[50];

        /// <summary>
        /// MessageDescriptor for this message type
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
        #endregion
    }
}
#endregion
