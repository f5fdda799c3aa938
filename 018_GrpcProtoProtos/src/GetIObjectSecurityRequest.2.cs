/*
 * Holds a request message of three string fields, DocName, ObjName and FunctioNameLog, and moves
 * it to and from the protobuf binary wire format. Reading goes through
 * MergeFrom(CodedInputStream), which hands off to InternalMergeFrom to loop over tags, while
 * WriteTo hands off to InternalWriteTo. CalculateSize must count the same bytes that
 * InternalWriteTo emits. Fields left at the empty string are neither written nor hashed, so an
 * empty string and an absent field look the same. Tags the class does not recognise are kept in an
 * unknown-field set and written back out, so they survive a read-then-write round trip.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos
{
    public sealed class GetIObjectSecurityRequest : pb::IMessage<GetIObjectSecurityRequest>, pb::IBufferMessage
    {
        /// <summary>
        /// Shared parser whose factory builds a fresh empty instance for each parse, which the
        /// parse then fills through MergeFrom.
        /// </summary>
        private static readonly pb::MessageParser<GetIObjectSecurityRequest> _parser = new pb::MessageParser<GetIObjectSecurityRequest>(() => new GetIObjectSecurityRequest());
        /// <summary>
        /// Stays null until an unrecognised tag is read or another message's unknown fields are
        /// merged in; every use below either checks for null or goes through UnknownFieldSet
        /// helpers that take it as an argument.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<GetIObjectSecurityRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            get
            {
                // Picks this message's descriptor by position 26 in the MessageTypes list of
                // SecurityReflection's file descriptor, so the index has to match where this
                // message sits in that list.
                return SecurityReflection.Descriptor.MessageTypes[26];
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetIObjectSecurityRequest()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetIObjectSecurityRequest(GetIObjectSecurityRequest other) : this()
        {
            // Strings are immutable, so sharing the references is enough for the three fields; the
            // unknown fields go through UnknownFieldSet.Clone instead of being shared.
            docName_ = other.docName_;
            objName_ = other.objName_;
            functioNameLog_ = other.functioNameLog_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetIObjectSecurityRequest Clone()
        {
            return new GetIObjectSecurityRequest(this);
        }

        /// <summary>
        /// Field number 1; on the wire it combines with wire type 2 (length-delimited) into the tag
        /// 1 &lt;&lt; 3 | 2 = 10, the value written in InternalWriteTo and matched in
        /// InternalMergeFrom.
        /// </summary>
        public const int DocNameFieldNumber = 1;
        private string docName_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string DocName
        {
            get { return docName_; }
            set
            {

#pragma warning disable 612, 618, 414, 3016, 0612
                // CheckNotNull throws ArgumentNullException for null, so the field is never null
                // and the Length checks elsewhere can rely on it; an empty string is the field's
                // default.
                docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
#pragma warning restore 612, 618, 414, 3016, 0612
            }
        }

        public const int ObjNameFieldNumber = 2;
        private string objName_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string ObjName
        {
            get { return objName_; }
            set
            {
                objName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Field number 3, giving the tag 3 &lt;&lt; 3 | 2 = 26 for a length-delimited string.
        /// </summary>
        public const int FunctioNameLogFieldNumber = 3;
        private string functioNameLog_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string FunctioNameLog
        {
            get { return functioNameLog_; }
            set
            {

#pragma warning disable 612, 618, 414, 3016, 0612
                functioNameLog_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
#pragma warning restore 612, 618, 414, 3016, 0612
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as GetIObjectSecurityRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(GetIObjectSecurityRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // String != compares by ordinal value, not by reference, so two separately parsed
            // messages carrying the same text compare equal.
            if (DocName != other.DocName) return false;
            if (ObjName != other.ObjName) return false;
            if (FunctioNameLog != other.FunctioNameLog) return false;
            // The static object.Equals treats two null sets as equal and otherwise calls the set's
            // own Equals, so unknown fields take part in equality.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            // Empty fields are skipped, matching how they are left off the wire; equal messages
            // still get equal hashes because Equals compares the same values. Starting from 1
            // means a message with all fields empty and no unknown fields hashes to 1.
            if (DocName.Length != 0) hash ^= DocName.GetHashCode();
            if (ObjName.Length != 0) hash ^= ObjName.GetHashCode();
            if (FunctioNameLog.Length != 0) hash ^= FunctioNameLog.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString()
        {
            // Renders the message as JSON text for logs and debugging rather than as a wire
            // format.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // WriteRawMessage routes back into InternalWriteTo below.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            // Fields are written in field-number order and only when non-empty, each as its
            // one-byte tag followed by a length-prefixed UTF-8 string; unknown fields come last.
            if (DocName.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(DocName);
            }
            if (ObjName.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(ObjName);
            }
            if (FunctioNameLog.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(FunctioNameLog);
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
            if (DocName.Length != 0)
            {
                // Each field costs one tag byte plus ComputeStringSize, which counts the length
                // prefix and the UTF-8 bytes; for DocName "abc" that is 1 + (1 + 3) = 5 bytes.
                // These conditions must mirror InternalWriteTo, or the size will disagree with the
                // bytes written.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
            }
            if (ObjName.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(ObjName);
            }
            if (FunctioNameLog.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(FunctioNameLog);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(GetIObjectSecurityRequest other)
        {
            // A null source is ignored and leaves this message unchanged.
            if (other == null)
            {
                return;
            }
            // Only non-empty values overwrite, so merging cannot clear a field back to empty;
            // merging {DocName = "b"} into {DocName = "a", ObjName = "x"} gives DocName "b" and
            // keeps ObjName "x".
            if (other.DocName.Length != 0)
            {
                DocName = other.DocName;
            }
            if (other.ObjName.Length != 0)
            {
                ObjName = other.ObjName;
            }
            if (other.FunctioNameLog.Length != 0)
            {
                FunctioNameLog = other.FunctioNameLog;
            }
            // Unknown fields of both messages are combined rather than replaced.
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
            // ReadTag returns 0 at the end of the input, which ends the loop; a field that appears
            // more than once keeps the last value read.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Any tag other than the three handled ones, including a known field
                        // number sent with a different wire type, is stored here so WriteTo can
                        // emit it again.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                    {
                        DocName = input.ReadString();
                        break;
                    }
                    case 18:
                    {
                        ObjName = input.ReadString();
                        break;
                    }
                    case 26:
                    {
                        FunctioNameLog = input.ReadString();
                        break;
                    }
                }
            }
        }
    }
}
