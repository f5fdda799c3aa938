/*
 * Holds one user record as a protobuf message with nine single-valued fields and one repeated
 * string list, and converts it to and from the protobuf binary wire format. Parsing goes through
 * Parser or MergeFrom(CodedInputStream), which reach InternalMergeFrom; serializing goes through
 * WriteTo, which reaches InternalWriteTo, and CalculateSize must report exactly the byte count
 * InternalWriteTo produces. Fields it does not recognize while parsing are kept in _unknownFields
 * and written back out, so they survive a read-then-write round trip. Equals, GetHashCode, the
 * copy constructor and both MergeFrom overloads each walk the same field list.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos {

  #region Messages
  public sealed partial class UserProto : pb::IMessage<UserProto>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory makes an empty UserProto for each parse, which is then filled
    /// through the merge path.
    /// </summary>
    private static readonly pb::MessageParser<UserProto> _parser = new pb::MessageParser<UserProto>(() => new UserProto());
    /// <summary>
    /// Stays null until a tag with no matching case is read or merged in, which is why hashing,
    /// sizing and writing each check it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<UserProto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by position in the file's message list, so this index has to match
      // the order of messages in that descriptor.
      get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[55]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UserProto() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UserProto(UserProto other) : this() {
      // Strings are immutable, so sharing references here is enough; only the mutable members
      // further down need their own copies.
      defaultPassword_ = other.defaultPassword_;
      name_ = other.name_;
      login_ = other.login_;
      password_ = other.password_;
      isDomainUser_ = other.isDomainUser_;
      // Nested messages are deep-cloned so that editing the copy's profile or timestamp leaves the
      // source untouched, and a null stays null.
      UserProfile = other.userProfile_ != null ? other.UserProfile.Clone() : null;
      id_ = other.id_;
      LastPasswordChanged = other.lastPasswordChanged_ != null ? other.LastPasswordChanged.Clone() : null;
      firstLogin_ = other.firstLogin_;
      // The list is cloned rather than shared because the field is readonly and callers change it
      // in place.
      oldPasswords_ = other.oldPasswords_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UserProto Clone() {
      return new UserProto(this);
    }

    /// <summary>Field number for the "defaultPassword" field.</summary>
    public const int DefaultPasswordFieldNumber = 1;
    private string defaultPassword_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DefaultPassword {
      get { return defaultPassword_; }
      set {
        // Throws on null, so every string field is always non-null, which lets the rest of the
        // class call Length without null checks.
        defaultPassword_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "login" field.</summary>
    public const int LoginFieldNumber = 3;
    private string login_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Login {
      get { return login_; }
      set {
        login_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "password" field.</summary>
    public const int PasswordFieldNumber = 4;
    private string password_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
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
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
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
    /// Null means the field is absent; an empty ProfileProto is a different state and is written to
    /// the wire as a zero-length message.
    /// </summary>
    private global::GrpcProto.Protos.ProfileProto userProfile_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::GrpcProto.Protos.ProfileProto UserProfile {
      get { return userProfile_; }
      set {
        userProfile_ = value;
      }
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 7;
    private long id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "lastPasswordChanged" field.</summary>
    public const int LastPasswordChangedFieldNumber = 8;
    private global::Google.Protobuf.WellKnownTypes.Timestamp lastPasswordChanged_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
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
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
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
    /// Tag 82 is (10 &lt;&lt; 3) | 2, meaning field 10 with the length-delimited wire type, used
    /// for every element of the list.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_oldPasswords_codec
        = pb::FieldCodec.ForString(82);
    /// <summary>
    /// Has no setter; callers add to or clear this instance, and merging appends into it.
    /// </summary>
    private readonly pbc::RepeatedField<string> oldPasswords_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> OldPasswords {
      get { return oldPasswords_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as UserProto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(UserProto other) {
      // Returns false for a null argument and true for the same instance before comparing any
      // field.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (DefaultPassword != other.DefaultPassword) return false;
      if (Name != other.Name) return false;
      if (Login != other.Login) return false;
      if (Password != other.Password) return false;
      if (IsDomainUser != other.IsDomainUser) return false;
      // object.Equals treats two nulls as equal and otherwise defers to the nested message's own
      // Equals.
      if (!object.Equals(UserProfile, other.UserProfile)) return false;
      if (Id != other.Id) return false;
      if (!object.Equals(LastPasswordChanged, other.LastPasswordChanged)) return false;
      if (FirstLogin != other.FirstLogin) return false;
      // Compares the lists element by element in order, so the same passwords in a different order
      // are not equal.
      if(!oldPasswords_.Equals(other.oldPasswords_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Fields holding their default value are skipped, matching the write path, and the XOR steps
      // make the result independent of the order in which fields are combined.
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
      hash ^= oldPasswords_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in field-number order, each with a tag of (field << 3) | wire type; for
      // example field 1 as a string gives (1 << 3) | 2 = 10.
      if (DefaultPassword.Length != 0) {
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
      // A bool is written only when true, because false is the default and is left off the wire,
      // just as empty strings and a zero Id are.
      if (IsDomainUser != false) {
        output.WriteRawTag(40);
        output.WriteBool(IsDomainUser);
      }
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
      // Writes one tag-82 entry per element, so an empty list adds nothing to the output.
      oldPasswords_.WriteTo(ref output, _repeated_oldPasswords_codec);
      // Unknown fields go last, after every known field, keeping what was read but not understood.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Each condition here mirrors InternalWriteTo, because a mismatch would make the length
      // prefix disagree with the bytes actually written.
      if (DefaultPassword.Length != 0) {
        // The 1 counts the single tag byte; ComputeStringSize adds the length prefix plus the
        // UTF-8 byte count.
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
        // One tag byte plus one varint byte, since true always encodes as the single byte 1.
        size += 1 + 1;
      }
      if (userProfile_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UserProfile);
      }
      if (Id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (lastPasswordChanged_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LastPasswordChanged);
      }
      if (FirstLogin != false) {
        size += 1 + 1;
      }
      size += oldPasswords_.CalculateSize(_repeated_oldPasswords_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(UserProto other) {
      // Merging from null leaves this message unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to empty, false or
      // zero; for example, merging Name "" over "bob" keeps "bob".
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
      // Nested messages are merged field by field rather than replaced, creating an empty one
      // first when this side has none.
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
      // The list is appended to, not replaced: ["a"] merged with ["b"] becomes ["a", "b"].
      oldPasswords_.Add(other.oldPasswords_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; a single field may appear
      // more than once, and the later value wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag without a case below, including a known field number sent with an unexpected
            // wire type, is stored as an unknown field instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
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
          case 50: {
            // Repeated occurrences of a nested message merge into the existing instance rather
            // than replacing it.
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
          case 82: {
            // Appends the decoded string for each occurrence of tag 82 to whatever the list
            // already holds.
            oldPasswords_.AddEntriesFrom(ref input, _repeated_oldPasswords_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
