/*
 * Defines a protobuf message holding three string settings (Alias, PhoneNumber, TwilioAccountSID)
 * and implements its copying, equality, hashing, sizing, binary writing and parsing. Each field is
 * stored as a never-null string that defaults to empty, and empty means "not set", so writing,
 * sizing, hashing and merging all skip empty fields. Public WriteTo and
 * MergeFrom(CodedInputStream) hand off to the IBufferMessage methods, which do the actual
 * tag-by-tag work. Unrecognized fields read from input are kept in unknownFields and written back
 * out, so they survive a parse-and-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>WhatsappSettings</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class WhatsAppSettingProto : pb::IMessage<WhatsAppSettingProto>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A shared parser that builds each new message with the parameterless constructor before
    /// merging input into it.
    /// </summary>
    private static readonly pb::MessageParser<WhatsAppSettingProto> _parser = new pb::MessageParser<WhatsAppSettingProto>(() => new WhatsAppSettingProto());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in; the null checks below rely on
    /// this.
    /// </summary>
    private pb::UnknownFieldSet unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<WhatsAppSettingProto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is fetched by position (index 45) from the message types that
      // HelpersReflection registers.
      get { return HelpersReflection.Descriptor.MessageTypes[45]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public WhatsAppSettingProto() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public WhatsAppSettingProto(WhatsAppSettingProto other) : this() {
      OnConstruction();
      // The strings are immutable, so the copy can share them, but the unknown field set is cloned
      // so that changes to the copy do not reach the source.
      unknownFields = pb::UnknownFieldSet.Clone(other.unknownFields);
      twilioAccountSID_ = other.twilioAccountSID_;
      phoneNumber_ = other.phoneNumber_;
      alias_ = other.alias_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public WhatsAppSettingProto Clone() {
      return new WhatsAppSettingProto(this);
    }

    /// <summary>Field number for the "Alias" field.</summary>
    public const int AliasFieldNumber = 1;
    private string alias_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Alias {
      get { return alias_; }
      set {
        // CheckNotNull throws on null, which keeps the rule that the field is never null and lets
        // the Length checks elsewhere run without null guards.
        alias_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "PhoneNumber" field.</summary>
    public const int PhoneNumberFieldNumber = 2;
    private string phoneNumber_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string PhoneNumber {
      get { return phoneNumber_; }
      set {
        phoneNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TwilioAccountSID" field.</summary>
    public const int TwilioAccountSIDFieldNumber = 3;
    private string twilioAccountSID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TwilioAccountSID {
      get { return twilioAccountSID_; }
      set {
        twilioAccountSID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as WhatsAppSettingProto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(WhatsAppSettingProto other) {
      // A null argument, including an object of another type passed through the object overload,
      // compares as unequal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Alias != other.Alias) return false;
      if (PhoneNumber != other.PhoneNumber) return false;
      if (TwilioAccountSID != other.TwilioAccountSID) return false;
      // Unknown fields count toward equality, so two messages with the same three strings but
      // different unrecognized data are not equal.
      return Equals(unknownFields, other.unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings are left out of the hash, matching the way Equals treats two empty values as
      // equal.
      if (Alias.Length != 0) hash ^= Alias.GetHashCode();
      if (PhoneNumber.Length != 0) hash ^= PhoneNumber.GetHashCode();
      if (TwilioAccountSID.Length != 0) hash ^= TwilioAccountSID.GetHashCode();
      if (unknownFields != null) {
        hash ^= unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces the JSON diagnostic form of the message, for logging and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls InternalWriteTo below, so the field encoding lives there.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Alias.Length != 0) {
        // Tag 10 is field 1 with wire type 2, the length-delimited type: (1 << 3) | 2. In the same
        // way, 18 is field 2 and 26 is field 3.
        output.WriteRawTag(10);
        output.WriteString(Alias);
      }
      if (PhoneNumber.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(PhoneNumber);
      }
      if (TwilioAccountSID.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(TwilioAccountSID);
      }
      // Unknown fields are written after the known ones, in the order they were stored.
      if (unknownFields != null) {
        unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Alias.Length != 0) {
        // Each field costs one tag byte plus a length prefix plus its UTF-8 bytes. For example,
        // Alias "abc" adds 1 + (1 + 3) = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Alias);
      }
      if (PhoneNumber.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PhoneNumber);
      }
      if (TwilioAccountSID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TwilioAccountSID);
      }
      if (unknownFields != null) {
        size += unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(WhatsAppSettingProto other) {
      // Merging null leaves the message unchanged.
      if (other == null) {
        return;
      }
      // Empty source values never overwrite existing ones, because an empty string can't be told
      // apart from an unset field. Non-empty values replace the current ones.
      if (other.Alias.Length != 0) {
        Alias = other.Alias;
      }
      if (other.PhoneNumber.Length != 0) {
        PhoneNumber = other.PhoneNumber;
      }
      if (other.TwilioAccountSID.Length != 0) {
        TwilioAccountSID = other.TwilioAccountSID;
      }
      // Combines both unknown field sets rather than replacing this one.
      unknownFields = pb::UnknownFieldSet.MergeFrom(unknownFields, other.unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls InternalMergeFrom below, merging into the existing values instead of
      // clearing them first.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // A tag of 0 means the input is used up, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags for fields this message does not define are stored so they can be written out
            // again later.
            unknownFields = pb::UnknownFieldSet.MergeFieldFrom(unknownFields, ref input);
            break;
          case 10: {
            // If the same field occurs more than once in the input, the last value read wins.
            Alias = input.ReadString();
            break;
          }
          case 18: {
            PhoneNumber = input.ReadString();
            break;
          }
          case 26: {
            TwilioAccountSID = input.ReadString();
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
