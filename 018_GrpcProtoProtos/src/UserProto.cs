/*
 * Defines a protobuf message for a user record with string fields (passwords, name, login, email,
 * secret key), two flags, a nested ProfileProto, a 64-bit id, a Timestamp, a list of earlier
 * passwords and an int32 two-factor setting. Values enter through the property setters, the copy
 * constructor, MergeFrom from another instance, or parsing through Parser and InternalMergeFrom.
 * They leave through InternalWriteTo, whose exact byte count CalculateSize must predict. Scalars
 * at their default (empty, false, zero) and null submessages count as absent and are skipped when
 * writing, sizing, hashing and merging. Unrecognised fields are kept in _unknownFields so they
 * survive a parse-and-write round trip.
 */
namespace GrpcProto.Protos {
    using System;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using pb = global::Google.Protobuf;
    using pbc = global::Google.Protobuf.Collections;
    using pbr = global::Google.Protobuf.Reflection;
    using scg = global::System.Collections.Generic;

    /// <summary>
    /// Implements IBufferMessage, so the library's span-based paths call InternalMergeFrom and
    /// InternalWriteTo directly; the stream overloads of WriteTo and MergeFrom just forward to
    /// them.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public sealed class UserProto : pb::IMessage<UserProto>, pb::IBufferMessage {
        /// <summary>
        /// One parser shared by all callers; its factory yields a fresh empty instance that parsing
        /// then fills through InternalMergeFrom.
        /// </summary>
        private static readonly pb::MessageParser<UserProto> _parser = new pb::MessageParser<UserProto>(() => new UserProto());
        /// <summary>
        /// Stays null until an unrecognised tag is read or merged in; every use below checks for
        /// null or passes it to a helper that accepts it.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<UserProto> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Looks the type up by position in the message list of the file-level reflection
            // descriptor, so this index must follow that file's message order.
            get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[55]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        /// <summary>
        /// Starts every string at empty and the list at empty, so the non-null rule the setters
        /// enforce also holds for a new instance; submessages stay null (absent) and numbers and
        /// flags keep their zero defaults.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public UserProto() {
            defaultPassword_ = "";
            name_ = "";
            login_ = "";
            password_ = "";
            oldPasswords_ = new pbc::RepeatedField<string>();
            secretKey_ = "";
            email_ = "";
        }

        /// <summary>
        /// Calls this() first so the list exists, then copies each field; strings are immutable and
        /// shared, while submessages, the list and unknown fields are cloned so later edits to the
        /// copy do not reach other.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public UserProto(UserProto other) : this() {
            defaultPassword_ = other.defaultPassword_;
            name_ = other.name_;
            login_ = other.login_;
            password_ = other.password_;
            isDomainUser_ = other.isDomainUser_;
            // A null source profile stays null rather than becoming an empty message, which would
            // change presence and so the written bytes.
            UserProfile = other.userProfile_ != null ? other.UserProfile.Clone() : null;
            id_ = other.id_;
            LastPasswordChanged = other.lastPasswordChanged_ != null ? other.LastPasswordChanged.Clone() : null;
            firstLogin_ = other.firstLogin_;
            oldPasswords_ = other.oldPasswords_.Clone();
            twoFactorAuthentication_ = other.twoFactorAuthentication_;
            email_ = other.email_;
            secretKey_ = other.secretKey_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public UserProto Clone() {
            return new UserProto(this);
        }

        /// <summary>Field number for the "defaultPassword" field.</summary>
        public const int DefaultPasswordFieldNumber = 1;
        private string defaultPassword_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string DefaultPassword {
            get { return defaultPassword_; }
            set {
                // CheckNotNull throws ArgumentNullException on null, as in every string setter
                // here, so string fields are never null; GetHashCode, CalculateSize and
                // InternalWriteTo rely on this when they read Length without a null check.
                defaultPassword_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "name" field.</summary>
        public const int NameFieldNumber = 2;
        private string name_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Name {
            get { return name_; }
            set {
                name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "login" field.</summary>
        public const int LoginFieldNumber = 3;
        private string login_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Login {
            get { return login_; }
            set {
                login_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "password" field.</summary>
        public const int PasswordFieldNumber = 4;
        private string password_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Password {
            get { return password_; }
            set {
                password_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "isDomainUser" field.</summary>
        public const int IsDomainUserFieldNumber = 5;
        private bool isDomainUser_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool IsDomainUser {
            get { return isDomainUser_; }
            set {
                isDomainUser_ = value;
            }
        }

        /// <summary>Field number for the "userProfile" field.</summary>
        public const int UserProfileFieldNumber = 6;
        /// <summary>
        /// Null means absent; an empty but non-null profile is still written as a zero-length
        /// nested message.
        /// </summary>
        private global::GrpcProto.Protos.ProfileProto userProfile_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::GrpcProto.Protos.ProfileProto UserProfile {
            get { return userProfile_; }
            set {
                // Unlike the string setters this accepts null, which clears the field.
                userProfile_ = value;
            }
        }

        /// <summary>Field number for the "id" field.</summary>
        public const int IdFieldNumber = 7;
        private long id_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public long Id {
            get { return id_; }
            set {
                id_ = value;
            }
        }

        /// <summary>Field number for the "lastPasswordChanged" field.</summary>
        public const int LastPasswordChangedFieldNumber = 8;
        /// <summary>
        /// Same presence rule as userProfile_: null is absent, and a Timestamp holding all zeros is
        /// still written.
        /// </summary>
        private global::Google.Protobuf.WellKnownTypes.Timestamp lastPasswordChanged_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Google.Protobuf.WellKnownTypes.Timestamp LastPasswordChanged {
            get { return lastPasswordChanged_; }
            set {
                lastPasswordChanged_ = value;
            }
        }

        /// <summary>Field number for the "firstLogin" field.</summary>
        public const int FirstLoginFieldNumber = 9;
        private bool firstLogin_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool FirstLogin {
            get { return firstLogin_; }
            set {
                firstLogin_ = value;
            }
        }

        /// <summary>Field number for the "oldPasswords" field.</summary>
        public const int OldPasswordsFieldNumber = 10;
        /// <summary>
        /// Tag 82 is field 10 shifted left by three with wire type 2 (length-delimited); the codec
        /// writes it before each element.
        /// </summary>
        private static readonly pb::FieldCodec<string> _repeated_oldPasswords_codec
            = pb::FieldCodec.ForString(82);
        /// <summary>
        /// Readonly with no property setter, so callers change contents through the list itself and
        /// it is never null.
        /// </summary>
        private readonly pbc::RepeatedField<string> oldPasswords_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public pbc::RepeatedField<string> OldPasswords {
            get { return oldPasswords_; }
        }

        /// <summary>Field number for the "twoFactorAuthentication" field.</summary>
        public const int TwoFactorAuthenticationFieldNumber = 11;
        /// <summary>
        /// Encoded as an int32 varint; a negative value is sign-extended and takes ten bytes on the
        /// wire.
        /// </summary>
        private int twoFactorAuthentication_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int TwoFactorAuthentication {
            get { return twoFactorAuthentication_; }
            set {
                twoFactorAuthentication_ = value;
            }
        }

        /// <summary>Field number for the "email" field.</summary>
        public const int EmailFieldNumber = 12;
        private string email_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Email {
            get { return email_; }
            set {
                email_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "secretKey" field.</summary>
        public const int SecretKeyFieldNumber = 13;
        private string secretKey_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string SecretKey {
            get { return secretKey_; }
            set {
                secretKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Any argument that is not a UserProto, including null, becomes null through the as cast
        /// and so compares unequal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as UserProto);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(UserProto other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // String inequality compares contents ordinally, so separately built strings with the
            // same characters match.
            if (DefaultPassword != other.DefaultPassword) return false;
            if (Name != other.Name) return false;
            if (Login != other.Login) return false;
            if (Password != other.Password) return false;
            if (IsDomainUser != other.IsDomainUser) return false;
            // object.Equals treats two nulls as equal and null against a present message as
            // unequal, then defers to the message's own Equals.
            if (!object.Equals(UserProfile, other.UserProfile)) return false;
            if (Id != other.Id) return false;
            if (!object.Equals(LastPasswordChanged, other.LastPasswordChanged)) return false;
            if (FirstLogin != other.FirstLogin) return false;
            // Compares element by element in order, so the same passwords in another order count
            // as different.
            if(!oldPasswords_.Equals(other.oldPasswords_)) return false;
            if (TwoFactorAuthentication != other.TwoFactorAuthentication) return false;
            if (Email != other.Email) return false;
            if (SecretKey != other.SecretKey) return false;
            // Unknown fields take part in equality: two instances with the same known fields
            // differ if only one carried unrecognised data.
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// XORs the hashes of fields that differ from their default, mirroring the skip rules of
        /// Equals so equal instances hash alike.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (DefaultPassword.Length != 0) hash ^= DefaultPassword.GetHashCode();
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            if (Login.Length != 0) hash ^= Login.GetHashCode();
            if (Password.Length != 0) hash ^= Password.GetHashCode();
            if (IsDomainUser != false) hash ^= IsDomainUser.GetHashCode();
            if (userProfile_ != null) hash ^= UserProfile.GetHashCode();
            if (Id != 0L) hash ^= Id.GetHashCode();
            if (lastPasswordChanged_ != null) hash ^= LastPasswordChanged.GetHashCode();
            if (FirstLogin != false) hash ^= FirstLogin.GetHashCode();
            // Mixed in unconditionally; an empty list still contributes its own hash.
            hash ^= oldPasswords_.GetHashCode();
            if (TwoFactorAuthentication != 0) hash ^= TwoFactorAuthentication.GetHashCode();
            if (Email.Length != 0) hash ^= Email.GetHashCode();
            if (SecretKey.Length != 0) hash ^= SecretKey.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        /// <summary>
        /// Renders the message through the library's JSON formatter for display.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// WriteRawMessage hands the stream's buffer to InternalWriteTo, so all encoding logic
        /// lives in that one method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
        /// <summary>
        /// Writes fields in ascending field-number order, each as a one-byte tag and its value,
        /// skipping defaults; CalculateSize mirrors each branch, so a change here must be matched
        /// there or the length prefixes computed for this message will not match its bytes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (DefaultPassword.Length != 0) {
                // Tag 10 is (1 << 3) | 2 for a length-delimited field 1; the other tags follow the
                // same rule, e.g. 40 is (5 << 3) | 0 for the varint bool and 106 is (13 << 3) | 2.
                output.WriteRawTag(10);
                output.WriteString(DefaultPassword);
            }
            if (Name.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(Name);
            }
            if (Login.Length != 0) {
                output.WriteRawTag(26);
                output.WriteString(Login);
            }
            if (Password.Length != 0) {
                output.WriteRawTag(34);
                output.WriteString(Password);
            }
            if (IsDomainUser != false) {
                output.WriteRawTag(40);
                output.WriteBool(IsDomainUser);
            }
            // Presence is judged by the backing field, not the profile's content, so a non-null
            // empty profile emits tag 50 and a zero length.
            if (userProfile_ != null) {
                output.WriteRawTag(50);
                output.WriteMessage(UserProfile);
            }
            if (Id != 0L) {
                output.WriteRawTag(56);
                output.WriteInt64(Id);
            }
            if (lastPasswordChanged_ != null) {
                output.WriteRawTag(66);
                output.WriteMessage(LastPasswordChanged);
            }
            if (FirstLogin != false) {
                output.WriteRawTag(72);
                output.WriteBool(FirstLogin);
            }
            // Writes one tag-82 record per element, empty strings included, and nothing for an
            // empty list, which is why it needs no surrounding check.
            oldPasswords_.WriteTo(ref output, _repeated_oldPasswords_codec);
            if (TwoFactorAuthentication != 0) {
                output.WriteRawTag(88);
                output.WriteInt32(TwoFactorAuthentication);
            }
            if (Email.Length != 0) {
                output.WriteRawTag(98);
                output.WriteString(Email);
            }
            if (SecretKey.Length != 0) {
                output.WriteRawTag(106);
                output.WriteString(SecretKey);
            }
            // Unknown fields go last, after all known ones.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        /// <summary>
        /// All field numbers are at most 15, so every tag fits in one byte; that is the leading 1
        /// in each term.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (DefaultPassword.Length != 0) {
                // ComputeStringSize counts the UTF-8 byte length plus its varint length prefix;
                // for "abc" the term is 1 + (1 + 3) = 5.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(DefaultPassword);
            }
            if (Name.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
            }
            if (Login.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Login);
            }
            if (Password.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Password);
            }
            if (IsDomainUser != false) {
                // A bool is always one varint byte, so the size is fixed at tag plus one.
                size += 1 + 1;
            }
            if (userProfile_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(UserProfile);
            }
            if (Id != 0L) {
                // Int64 varints use 1 to 10 bytes: Id = 300 gives 1 + 2 = 3, and any negative Id
                // gives 1 + 10 = 11.
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
            }
            if (lastPasswordChanged_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(LastPasswordChanged);
            }
            if (FirstLogin != false) {
                size += 1 + 1;
            }
            // Counts a tag, a length prefix and the bytes of every element; elements "ab" and ""
            // give (1 + 1 + 2) + (1 + 1 + 0) = 6.
            size += oldPasswords_.CalculateSize(_repeated_oldPasswords_codec);
            if (TwoFactorAuthentication != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(TwoFactorAuthentication);
            }
            if (Email.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Email);
            }
            if (SecretKey.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(SecretKey);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// Overlays other onto this instance: a null other is ignored, scalars are copied only when
        /// non-default, submessages merge recursively and list entries are appended. Because
        /// defaults are skipped, merging cannot reset a field to empty, false or zero; clearing
        /// needs a direct property assignment.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(UserProto other) {
            if (other == null) {
                return;
            }
            if (other.DefaultPassword.Length != 0) {
                DefaultPassword = other.DefaultPassword;
            }
            if (other.Name.Length != 0) {
                Name = other.Name;
            }
            if (other.Login.Length != 0) {
                Login = other.Login;
            }
            if (other.Password.Length != 0) {
                Password = other.Password;
            }
            if (other.IsDomainUser != false) {
                IsDomainUser = other.IsDomainUser;
            }
            // When this side has no profile an empty one is created first, so the result holds a
            // merged copy rather than a reference to other's profile.
            if (other.userProfile_ != null) {
                if (userProfile_ == null) {
                    UserProfile = new global::GrpcProto.Protos.ProfileProto();
                }
                UserProfile.MergeFrom(other.UserProfile);
            }
            if (other.Id != 0L) {
                Id = other.Id;
            }
            if (other.lastPasswordChanged_ != null) {
                if (lastPasswordChanged_ == null) {
                    LastPasswordChanged = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                }
                LastPasswordChanged.MergeFrom(other.LastPasswordChanged);
            }
            if (other.FirstLogin != false) {
                FirstLogin = other.FirstLogin;
            }
            // Appends rather than replaces: merging two instances that each hold two old passwords
            // leaves four, duplicates included.
            oldPasswords_.Add(other.oldPasswords_);
            if (other.TwoFactorAuthentication != 0) {
                TwoFactorAuthentication = other.TwoFactorAuthentication;
            }
            if (other.Email.Length != 0) {
                Email = other.Email;
            }
            if (other.SecretKey.Length != 0) {
                SecretKey = other.SecretKey;
            }
            // The static helper combines both sets and accepts null on either side.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// ReadRawMessage routes to InternalMergeFrom; parsing merges into the current values
        /// rather than clearing them first.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop; each tag packs field
            // number and wire type as in InternalWriteTo.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                    default:
                        // Any tag not listed, including a known field number arriving with another
                        // wire type, is kept as an unknown field instead of failing.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // A repeated scalar tag overwrites, so the last occurrence in the input
                        // wins.
                        DefaultPassword = input.ReadString();
                        break;
                    }
                    case 18: {
                        Name = input.ReadString();
                        break;
                    }
                    case 26: {
                        Login = input.ReadString();
                        break;
                    }
                    case 34: {
                        Password = input.ReadString();
                        break;
                    }
                    case 40: {
                        IsDomainUser = input.ReadBool();
                        break;
                    }
                    // Repeated occurrences of the profile merge into the same instance instead of
                    // replacing it, as protobuf requires for embedded messages.
                    case 50: {
                        if (userProfile_ == null) {
                            UserProfile = new global::GrpcProto.Protos.ProfileProto();
                        }
                        input.ReadMessage(UserProfile);
                        break;
                    }
                    case 56: {
                        Id = input.ReadInt64();
                        break;
                    }
                    case 66: {
                        if (lastPasswordChanged_ == null) {
                            LastPasswordChanged = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                        }
                        input.ReadMessage(LastPasswordChanged);
                        break;
                    }
                    case 72: {
                        FirstLogin = input.ReadBool();
                        break;
                    }
                    // Only the length-delimited tag 82 is matched for this list; each occurrence
                    // appends one string.
                    case 82: {
            oldPasswords_.AddEntriesFrom(ref input, _repeated_oldPasswords_codec);
            break;
          }
                    case 88: {
                        // ReadInt32 reads a varint and keeps its low 32 bits, matching how
                        // WriteInt32 sign-extends negatives.
                        TwoFactorAuthentication = input.ReadInt32();
                        break;
                    }
                    case 98: {
                        Email = input.ReadString();
                        break;
                    }
                    case 106: {
                        SecretKey = input.ReadString();
                        break;
                    }
                }
            }
        }
    }
}
