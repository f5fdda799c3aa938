/*
 * Holds one profile record, with two strings, ten boolean flags and a 64-bit id, and converts it
 * to and from the protocol buffer binary format. Writing goes through WriteTo into
 * InternalWriteTo, which must emit exactly the bytes CalculateSize counts. Reading goes through
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which assigns each recognized field through
 * its property. Fields left at their default (empty string, false or zero) are never written,
 * hashed or merged, so a default value and an absent one look the same. Unrecognized input is kept
 * in _unknownFields, so it survives copying and comparing and is written back out.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;


namespace GrpcProto.Protos {
    /// <summary>
    /// Implementing IBufferMessage as well as IMessage lets the library's readers and writers call
    /// InternalWriteTo and InternalMergeFrom directly on the buffer contexts.
    /// </summary>
    public sealed class ProfileProto : pb::IMessage<ProfileProto>, pb::IBufferMessage {

        /// <summary>
        /// Starts null and stays null until a parse or merge meets a tag this type doesn't list.
        /// GetHashCode, InternalWriteTo and CalculateSize therefore check for null first, and
        /// Equals compares it with the static object.Equals.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        // Fields
        public const int NameFieldNumber = 1;
        /// <summary>
        /// Starts as the empty string and is kept non-null by the Name setter, so the other members
        /// can read Name.Length without a null check.
        /// </summary>
        private string name_ = "";

        public const int DomainNameFieldNumber = 2;
        private string domainName_ = "";
        /// <summary>
        /// Each field-number constant N fixes the wire tag (N &lt;&lt; 3) | wireType used in
        /// InternalWriteTo and InternalMergeFrom. For field 3, a varint with wire type 0, that is 3
        /// &lt;&lt; 3 | 0 = 24, so changing a number on one side only breaks round trips.
        /// </summary>
        public const int IsDomainProfileFieldNumber = 3;
        private bool isDomainProfile_;
        public const int CanOpenGraphicsFieldNumber = 4;
        private bool canOpenGraphics_;
        public const int CanCloseGraphicsFieldNumber = 5;
        private bool canCloseGraphics_;
        public const int CanStartAppFieldNumber = 6;
        private bool canStartApp_;
        public const int CanShutdownAppFieldNumber = 7;
        private bool canShutdownApp_;
        public const int CanSwitchTaskFieldNumber = 8;
        private bool canSwitchTask_;
        public const int CanOpenTaskManagerFieldNumber = 9;
        private bool canOpenTaskManager_;
        public const int CanEditDoActionFieldNumber = 10;
        private bool canEditDoAction_;
        public const int CanEsignFieldNumber = 11;
        private bool canEsign_;
        public const int IsReadOnlyFieldNumber = 12;
        private bool isReadOnly_;
        /// <summary>
        /// Signed 64-bit value. A negative id is allowed but takes ten bytes on the wire, as
        /// CalculateSize shows.
        /// </summary>
        public const int IdFieldNumber = 13;
        private long id_;

        #pragma warning disable 1591
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<ProfileProto> Parser { get { return _parser; } }
        /// <summary>
        /// One parser serves all callers. Its factory makes a fresh, empty instance for each parse,
        /// which is then filled through MergeFrom.
        /// </summary>
        private static readonly pb::MessageParser<ProfileProto> _parser = new pb::MessageParser<ProfileProto>(() => new ProfileProto());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Looks up this message's descriptor by its position, 56, in the file-level reflection
            // descriptor's message list, so the index must match where this message stands in that
            // list. Reflection-based code such as the JSON formatting in ToString reads fields
            // through it.
            get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[56]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            // Forwards to the static Descriptor, so code holding only an IMessage gets the same
            // descriptor.
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ProfileProto() {
            // The copy constructor chains here through this() before copying, so the non-null
            // string invariant holds from the first moment on every path.
            name_ = "";
            domainName_ = "";
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ProfileProto(ProfileProto other) : this() {
            // Strings are immutable, so sharing the references is enough for them. Only the
            // unknown-field set goes through Clone rather than plain assignment.
            name_ = other.name_;
            domainName_ = other.domainName_;
            isDomainProfile_ = other.isDomainProfile_;
            canOpenGraphics_ = other.canOpenGraphics_;
            canCloseGraphics_ = other.canCloseGraphics_;
            canStartApp_ = other.canStartApp_;
            canShutdownApp_ = other.canShutdownApp_;
            canSwitchTask_ = other.canSwitchTask_;
            canOpenTaskManager_ = other.canOpenTaskManager_;
            canEditDoAction_ = other.canEditDoAction_;
            canEsign_ = other.canEsign_;
            isReadOnly_ = other.isReadOnly_;
            id_ = other.id_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ProfileProto Clone() {
            // Copies through the copy constructor. With only strings, bools and a long as known
            // fields, nothing else needs deeper copying.
            return new ProfileProto(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Name {
            get { return name_; }
            set {
                // Rejects null with an exception. This is what keeps name_ non-null for the Length
                // checks in hashing, sizing, writing and merging.
                name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string DomainName {
            get { return domainName_; }
            set {
                // Same null guard as Name, which protects the DomainName.Length checks elsewhere.
                domainName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool IsDomainProfile {
            // False is the default and is never written, so a receiver cannot tell an explicit
            // false from a missing field. The same holds for every boolean property below.
            get { return isDomainProfile_; }
            set {
                isDomainProfile_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool CanOpenGraphics {
            get { return canOpenGraphics_; }
            set {
                canOpenGraphics_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool CanCloseGraphics {
            get { return canCloseGraphics_; }
            set {
                canCloseGraphics_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool CanStartApp {
            get { return canStartApp_; }
            set {
                canStartApp_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool CanShutdownApp {
            get { return canShutdownApp_; }
            set {
                canShutdownApp_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool CanSwitchTask {
            get { return canSwitchTask_; }
            set {
                canSwitchTask_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool CanOpenTaskManager {
            get { return canOpenTaskManager_; }
            set {
                canOpenTaskManager_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool CanEditDoAction {
            get { return canEditDoAction_; }
            set {
                canEditDoAction_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool CanEsign {
            get { return canEsign_; }
            set {
                canEsign_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool IsReadOnly {
            get { return isReadOnly_; }
            set {
                isReadOnly_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public long Id {
            // Zero is the default and is left off the wire, so an Id of 0 reads back the same as
            // no Id.
            get { return id_; }
            set {
                id_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            // The as cast yields null for an object of any other type, and the typed overload
            // reports null as not equal.
            return Equals(other as ProfileProto);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(ProfileProto other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // String != compares ordinal text, so equal text held in different instances counts as
            // equal.
            if (Name != other.Name) {
                return false;
            }
            if (DomainName != other.DomainName) {
                return false;
            }
            if (IsDomainProfile != other.IsDomainProfile) {
                return false;
            }
            if (CanOpenGraphics != other.CanOpenGraphics) {
                return false;
            }
            if (CanCloseGraphics != other.CanCloseGraphics) {
                return false;
            }
            if (CanStartApp != other.CanStartApp) {
                return false;
            }
            if (CanShutdownApp != other.CanShutdownApp) {
                return false;
            }
            if (CanSwitchTask != other.CanSwitchTask) {
                return false;
            }
            if (CanOpenTaskManager != other.CanOpenTaskManager) {
                return false;
            }
            if (CanEditDoAction != other.CanEditDoAction) {
                return false;
            }
            if (CanEsign != other.CanEsign) {
                return false;
            }
            if (IsReadOnly != other.IsReadOnly) {
                return false;
            }
            if (Id != other.Id) {
                return false;
            }
            // Messages that agree on every known field still differ if one holds unknown fields
            // the other lacks. The static object.Equals treats two null sets as equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            // Starts at 1 and XORs in each non-default field, skipping defaults under the same
            // conditions InternalWriteTo uses. For example, a message with only Id = 5 hashes to 1
            // ^ 5L.GetHashCode() = 1 ^ 5 = 4.
            int hash = 1;
            if (Name.Length != 0) {
                hash ^= Name.GetHashCode();
            }
            if (DomainName.Length != 0) {
                hash ^= DomainName.GetHashCode();
            }
            if (IsDomainProfile != false) {
                hash ^= IsDomainProfile.GetHashCode();
            }
            if (CanOpenGraphics != false) {
                hash ^= CanOpenGraphics.GetHashCode();
            }
            if (CanCloseGraphics != false) {
                hash ^= CanCloseGraphics.GetHashCode();
            }
            if (CanStartApp != false) {
                hash ^= CanStartApp.GetHashCode();
            }
            if (CanShutdownApp != false) {
                hash ^= CanShutdownApp.GetHashCode();
            }
            if (CanSwitchTask != false) {
                hash ^= CanSwitchTask.GetHashCode();
            }
            if (CanOpenTaskManager != false) {
                hash ^= CanOpenTaskManager.GetHashCode();
            }
            if (CanEditDoAction != false) {
                hash ^= CanEditDoAction.GetHashCode();
            }
            if (CanEsign != false) {
                hash ^= CanEsign.GetHashCode();
            }
            if (IsReadOnly != false) {
                hash ^= IsReadOnly.GetHashCode();
            }
            if (Id != 0L) {
                hash ^= Id.GetHashCode();
            }
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            // Renders the message as JSON text through its descriptor. It is meant for logs and
            // debugging, not for the wire.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            // Hands the message to the stream, which calls back into InternalWriteTo through
            // IBufferMessage.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Fields go out in ascending field-number order and only when non-default. Name is
            // field 1 with length-delimited wire type 2, giving tag 1 << 3 | 2 = 10, and
            // DomainName is field 2, giving 18.
            if (Name.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(Name);
            }
            if (DomainName.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(DomainName);
            }
            if (IsDomainProfile != false) {
                // Booleans use the varint wire type 0, so field 3 gets tag 24. The value written
                // here is always true, because false is skipped.
                output.WriteRawTag(24);
                output.WriteBool(IsDomainProfile);
            }
            if (CanOpenGraphics != false) {
                output.WriteRawTag(32);
                output.WriteBool(CanOpenGraphics);
            }
            if (CanCloseGraphics != false) {
                output.WriteRawTag(40);
                output.WriteBool(CanCloseGraphics);
            }
            if (CanStartApp != false) {
                output.WriteRawTag(48);
                output.WriteBool(CanStartApp);
            }
            if (CanShutdownApp != false) {
                output.WriteRawTag(56);
                output.WriteBool(CanShutdownApp);
            }
            if (CanSwitchTask != false) {
                output.WriteRawTag(64);
                output.WriteBool(CanSwitchTask);
            }
            if (CanOpenTaskManager != false) {
                output.WriteRawTag(72);
                output.WriteBool(CanOpenTaskManager);
            }
            if (CanEditDoAction != false) {
                output.WriteRawTag(80);
                output.WriteBool(CanEditDoAction);
            }
            if (CanEsign != false) {
                output.WriteRawTag(88);
                output.WriteBool(CanEsign);
            }
            if (IsReadOnly != false) {
                output.WriteRawTag(96);
                output.WriteBool(IsReadOnly);
            }
            if (Id != 0L) {
                // Id is field 13 as a varint, so its tag is 13 << 3 = 104. The tag still fits in
                // one byte because it is below 128.
                output.WriteRawTag(104);
                output.WriteInt64(Id);
            }
            if (_unknownFields != null) {
                // Unknown fields are written last, from what was read, so fields this type doesn't
                // recognize survive a read-and-write round trip.
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            // Must total exactly what InternalWriteTo emits, field by field under the same
            // conditions. Every tag here is below 128 and takes one byte, which is the leading 1
            // in each term.
            int size = 0;
            if (Name.Length != 0) {
                // ComputeStringSize counts the length prefix plus the UTF-8 bytes. For Name =
                // "abc" the field takes 1 + (1 + 3) = 5 bytes.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
            }
            if (DomainName.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(DomainName);
            }
            if (IsDomainProfile != false) {
                // One tag byte plus one byte for the true varint value, so each set flag adds 2
                // bytes.
                size += 1 + 1;
            }
            if (CanOpenGraphics != false) {
                size += 1 + 1;
            }
            if (CanCloseGraphics != false) {
                size += 1 + 1;
            }
            if (CanStartApp != false) {
                size += 1 + 1;
            }
            if (CanShutdownApp != false) {
                size += 1 + 1;
            }
            if (CanSwitchTask != false) {
                size += 1 + 1;
            }
            if (CanOpenTaskManager != false) {
                size += 1 + 1;
            }
            if (CanEditDoAction != false) {
                size += 1 + 1;
            }
            if (CanEsign != false) {
                size += 1 + 1;
            }
            if (IsReadOnly != false) {
                size += 1 + 1;
            }
            if (Id != 0L) {
                // The int64 varint grows with the value. Id = 300 needs 2 bytes, so 3 in all,
                // while any negative Id needs 10, giving 11.
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
            }
            if (_unknownFields != null) {
                // Adds the bytes of any unknown fields so the total matches what InternalWriteTo
                // appends last.
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(ProfileProto other) {
            // A null source is ignored rather than rejected.
            if (other == null) {
                return;
            }
            // Only non-default values overwrite, so a merge can never clear a field. An empty Name
            // or a false flag in the source leaves this message's value alone, while a source Id
            // of 7 replaces any existing Id.
            if (other.Name.Length != 0) {
                Name = other.Name;
            }
            if (other.DomainName.Length != 0) {
                DomainName = other.DomainName;
            }
            if (other.IsDomainProfile != false) {
                IsDomainProfile = other.IsDomainProfile;
            }
            if (other.CanOpenGraphics != false) {
                CanOpenGraphics = other.CanOpenGraphics;
            }
            if (other.CanCloseGraphics != false) {
                CanCloseGraphics = other.CanCloseGraphics;
            }
            if (other.CanStartApp != false) {
                CanStartApp = other.CanStartApp;
            }
            if (other.CanShutdownApp != false) {
                CanShutdownApp = other.CanShutdownApp;
            }
            if (other.CanSwitchTask != false) {
                CanSwitchTask = other.CanSwitchTask;
            }
            if (other.CanOpenTaskManager != false) {
                CanOpenTaskManager = other.CanOpenTaskManager;
            }
            if (other.CanEditDoAction != false) {
                CanEditDoAction = other.CanEditDoAction;
            }
            if (other.CanEsign != false) {
                CanEsign = other.CanEsign;
            }
            if (other.IsReadOnly != false) {
                IsReadOnly = other.IsReadOnly;
            }
            if (other.Id != 0L) {
                Id = other.Id;
            }
            // Unknown fields from both sides are combined into this message's set instead of
            // replacing it.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            // Reads through the stream, which calls back into InternalMergeFrom. Values already
            // set stay unless the input carries that field.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of the input or of the current message limit, which
            // ends the loop. A repeated occurrence of the same field simply overwrites the earlier
            // value.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        // Any tag not listed is stored in the unknown-field set instead of
                        // failing. This includes a known field number that arrives with an
                        // unexpected wire type, such as field 3 as length-delimited, tag 26 rather
                        // than 24.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // Assigns through the property, so the setter's null check still applies
                        // to the decoded length-prefixed UTF-8 text.
                        Name = input.ReadString();
                        break;
                    }
                    case 18: {
                        DomainName = input.ReadString();
                        break;
                    }
                    case 24: {
                        // ReadBool reads a varint and treats any nonzero value as true.
                        IsDomainProfile = input.ReadBool();
                        break;
                    }
                    case 32: {
                        CanOpenGraphics = input.ReadBool();
                        break;
                    }
                    case 40: {
                        CanCloseGraphics = input.ReadBool();
                        break;
                    }
                    case 48: {
                        CanStartApp = input.ReadBool();
                        break;
                    }
                    case 56: {
                        CanShutdownApp = input.ReadBool();
                        break;
                    }
                    case 64: {
                        CanSwitchTask = input.ReadBool();
                        break;
                    }
                    case 72: {
                        CanOpenTaskManager = input.ReadBool();
                        break;
                    }
                    case 80: {
                        CanEditDoAction = input.ReadBool();
                        break;
                    }
                    case 88: {
                        CanEsign = input.ReadBool();
                        break;
                    }
                    case 96: {
                        IsReadOnly = input.ReadBool();
                        break;
                    }
                    case 104: {
                        // Read as an int64 varint to match WriteInt64, so negative ids round-trip
                        // through their ten-byte form.
                        Id = input.ReadInt64();
                        break;
                    }
                }
            }
        }
    }
}
