/*
 * Holds one alarm notification entry as a protobuf message and converts it to and from the
 * protobuf binary wire format. The entry has an alias string, eight boolean flags (LoLo, Lo, Hi,
 * HiHi, Deviation, Freeze, True, False), a list of NotificationItemProto entries, and the subject,
 * body and isEnabled strings. InternalWriteTo emits only non-default fields, in field-number
 * order. CalculateSize must count exactly the bytes that InternalWriteTo emits. InternalMergeFrom
 * reads tags back until the input ends, and tags it does not recognise are kept in _unknownFields
 * so that they are written out again. Equals, GetHashCode, MergeFrom and the copy constructor all
 * walk the same thirteen fields plus the unknown-field set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pc = global::Google.Protobuf.Collections;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>
  /// Alarm (notification) item proto
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class AlarmNotificationItemProto : pb::IMessage<AlarmNotificationItemProto>
      , pb::IBufferMessage
      {
    /// <summary>
    /// One shared parser for all callers; it builds each result from an empty message created by
    /// the parameterless constructor and then merges the input into it.
    /// </summary>
    private static readonly pb::MessageParser<AlarmNotificationItemProto> _parser = new pb::MessageParser<AlarmNotificationItemProto>(() => new AlarmNotificationItemProto());
    /// <summary>
    /// Stays null until parsing meets an unrecognised tag or a merge brings unknown fields in,
    /// which is why the hash, write and size code test it for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<AlarmNotificationItemProto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by position 299 in the message list of TagsReflection, so that
      // index has to match this message's place there or reflection returns another type's
      // descriptor.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[299]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AlarmNotificationItemProto() {
      // Calls the partial hook; if no other part of the class implements OnConstruction, the C#
      // compiler drops this call.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AlarmNotificationItemProto(AlarmNotificationItemProto other) : this() {
      // Strings are immutable and bools are values, so plain assignment gives the copy independent
      // scalar fields.
      alias_ = other.alias_;
      isLoLo_ = other.isLoLo_;
      isLo_ = other.isLo_;
      isHi_ = other.isHi_;
      isHiHi_ = other.isHiHi_;
      isDeviation_ = other.isDeviation_;
      isFreeze_ = other.isFreeze_;
      isTrue_ = other.isTrue_;
      isFalse_ = other.isFalse_;
      // The list is cloned rather than shared, so adding or removing entries on the copy leaves
      // the source's list unchanged.
      notificationItems_ = other.notificationItems_.Clone();
      subject_ = other.subject_;
      body_ = other.body_;
      isEnabled_ = other.isEnabled_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AlarmNotificationItemProto Clone() {
      return new AlarmNotificationItemProto(this);
    }

    /// <summary>Field number for the "alias" field.</summary>
    public const int AliasFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string and the setter rejects null, so the Length checks elsewhere never
    /// meet a null reference.
    /// </summary>
    private string alias_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Alias {
      get { return alias_; }
      set {
        // Assigning null throws instead of storing it; proto3 has no null string, so "" is the
        // value for absent.
        alias_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "isLoLo" field.</summary>
    public const int IsLoLoFieldNumber = 2;
    /// <summary>
    /// False is the proto3 default, so a false flag is never written to the wire and is read back
    /// as false.
    /// </summary>
    private bool isLoLo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsLoLo {
      get { return isLoLo_; }
      set {
        isLoLo_ = value;
      }
    }

    /// <summary>Field number for the "isLo" field.</summary>
    public const int IsLoFieldNumber = 3;
    private bool isLo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsLo {
      get { return isLo_; }
      set {
        isLo_ = value;
      }
    }

    /// <summary>Field number for the "isHi" field.</summary>
    public const int IsHiFieldNumber = 4;
    private bool isHi_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsHi {
      get { return isHi_; }
      set {
        isHi_ = value;
      }
    }

    /// <summary>Field number for the "isHiHi" field.</summary>
    public const int IsHiHiFieldNumber = 5;
    private bool isHiHi_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsHiHi {
      get { return isHiHi_; }
      set {
        isHiHi_ = value;
      }
    }

    /// <summary>Field number for the "isDeviation" field.</summary>
    public const int IsDeviationFieldNumber = 6;
    private bool isDeviation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsDeviation {
      get { return isDeviation_; }
      set {
        isDeviation_ = value;
      }
    }

    /// <summary>Field number for the "isFreeze" field.</summary>
    public const int IsFreezeFieldNumber = 7;
    private bool isFreeze_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsFreeze {
      get { return isFreeze_; }
      set {
        isFreeze_ = value;
      }
    }

    /// <summary>Field number for the "isTrue" field.</summary>
    public const int IsTrueFieldNumber = 8;
    private bool isTrue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsTrue {
      get { return isTrue_; }
      set {
        isTrue_ = value;
      }
    }

    /// <summary>Field number for the "isFalse" field.</summary>
    public const int IsFalseFieldNumber = 9;
    private bool isFalse_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsFalse {
      get { return isFalse_; }
      set {
        isFalse_ = value;
      }
    }

    /// <summary>Field number for the "notificationItems" field.</summary>
    public const int NotificationItemsFieldNumber = 10;
    /// <summary>
    /// Tag 82 is field number 10 shifted left by three, OR'd with wire type 2 (length-delimited),
    /// which is the encoding every element of this list uses.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.NotificationItemProto> _repeated_notificationItems_codec
        = pb::FieldCodec.ForMessage(82, global::GrpcProto.Protos.NotificationItemProto.Parser);
    /// <summary>
    /// Readonly, and the property has no setter, so callers change the list in place rather than
    /// replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.NotificationItemProto> notificationItems_ = new pbc::RepeatedField<global::GrpcProto.Protos.NotificationItemProto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::GrpcProto.Protos.NotificationItemProto> NotificationItems {
      get { return notificationItems_; }
    }

    /// <summary>Field number for the "subject" field.</summary>
    public const int SubjectFieldNumber = 11;
    private string subject_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Subject {
      get { return subject_; }
      set {
        subject_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "body" field.</summary>
    public const int BodyFieldNumber = 12;
    private string body_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Body {
      get { return body_; }
      set {
        body_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "isEnabled" field.</summary>
    public const int IsEnabledFieldNumber = 13;
    /// <summary>
    /// Despite its name this is a string field, handled like Alias, Subject and Body: empty means
    /// absent and is not written.
    /// </summary>
    private string isEnabled_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string IsEnabled {
      get { return isEnabled_; }
      set {
        isEnabled_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast yields null for any other type, so the typed overload returns false for it.
      return Equals(other as AlarmNotificationItemProto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(AlarmNotificationItemProto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order, and any difference returns false at once;
      // strings compare by ordinal value.
      if (Alias != other.Alias) return false;
      if (IsLoLo != other.IsLoLo) return false;
      if (IsLo != other.IsLo) return false;
      if (IsHi != other.IsHi) return false;
      if (IsHiHi != other.IsHiHi) return false;
      if (IsDeviation != other.IsDeviation) return false;
      if (IsFreeze != other.IsFreeze) return false;
      if (IsTrue != other.IsTrue) return false;
      if (IsFalse != other.IsFalse) return false;
      // RepeatedField equality compares element by element in order, so the same items in a
      // different order are unequal.
      if(!notificationItems_.Equals(other.notificationItems_)) return false;
      if (Subject != other.Subject) return false;
      if (Body != other.Body) return false;
      if (IsEnabled != other.IsEnabled) return false;
      // The static object.Equals treats two null unknown-field sets as equal, which covers
      // messages that never met an unknown tag.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Each non-default field is XOR'd into a seed of 1; default fields are skipped, which keeps
      // the hash consistent with Equals because defaults are skipped on both sides.
      int hash = 1;
      if (Alias.Length != 0) hash ^= Alias.GetHashCode();
      if (IsLoLo != false) hash ^= IsLoLo.GetHashCode();
      if (IsLo != false) hash ^= IsLo.GetHashCode();
      if (IsHi != false) hash ^= IsHi.GetHashCode();
      if (IsHiHi != false) hash ^= IsHiHi.GetHashCode();
      if (IsDeviation != false) hash ^= IsDeviation.GetHashCode();
      if (IsFreeze != false) hash ^= IsFreeze.GetHashCode();
      if (IsTrue != false) hash ^= IsTrue.GetHashCode();
      if (IsFalse != false) hash ^= IsFalse.GetHashCode();
      hash ^= notificationItems_.GetHashCode();
      if (Subject.Length != 0) hash ^= Subject.GetHashCode();
      if (Body.Length != 0) hash ^= Body.GetHashCode();
      if (IsEnabled.Length != 0) hash ^= IsEnabled.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage sends the work to InternalWriteTo through the buffer-based writer.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is field number times eight plus wire type. Alias is field 1, wire type 2, so its
      // tag is 8+2=10. The flags use wire type 0, giving 16, 24, 32 and so on up to 72 for field
      // 9.
      if (Alias.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Alias);
      }
      if (IsLoLo != false) {
        output.WriteRawTag(16);
        output.WriteBool(IsLoLo);
      }
      if (IsLo != false) {
        output.WriteRawTag(24);
        output.WriteBool(IsLo);
      }
      if (IsHi != false) {
        output.WriteRawTag(32);
        output.WriteBool(IsHi);
      }
      if (IsHiHi != false) {
        output.WriteRawTag(40);
        output.WriteBool(IsHiHi);
      }
      if (IsDeviation != false) {
        output.WriteRawTag(48);
        output.WriteBool(IsDeviation);
      }
      if (IsFreeze != false) {
        output.WriteRawTag(56);
        output.WriteBool(IsFreeze);
      }
      if (IsTrue != false) {
        output.WriteRawTag(64);
        output.WriteBool(IsTrue);
      }
      if (IsFalse != false) {
        output.WriteRawTag(72);
        output.WriteBool(IsFalse);
      }
      // Writes each element with tag 82 and a length prefix; an empty list writes nothing.
      notificationItems_.WriteTo(ref output, _repeated_notificationItems_codec);
      if (Subject.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(Subject);
      }
      if (Body.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(Body);
      }
      // Tag 106 is field 13 times eight plus wire type 2 (13*8+2=106).
      if (IsEnabled.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(IsEnabled);
      }
      // Unknown fields go out last and unchanged, so data from fields this class does not know
      // about survives a read-then-write cycle.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must match InternalWriteTo byte for byte, because the result serves as the length prefix
      // when this message is nested inside another. A field added to one of the two methods needs
      // the same change in the other.
      int size = 0;
      if (Alias.Length != 0) {
        // One byte for tag 10, plus the size of the length varint and the UTF-8 bytes; Alias "ab"
        // gives 1 + (1 + 2) = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Alias);
      }
      if (IsLoLo != false) {
        // One tag byte plus one varint byte holding the value 1; a false flag adds nothing because
        // it is not written.
        size += 1 + 1;
      }
      if (IsLo != false) {
        size += 1 + 1;
      }
      if (IsHi != false) {
        size += 1 + 1;
      }
      if (IsHiHi != false) {
        size += 1 + 1;
      }
      if (IsDeviation != false) {
        size += 1 + 1;
      }
      if (IsFreeze != false) {
        size += 1 + 1;
      }
      if (IsTrue != false) {
        size += 1 + 1;
      }
      if (IsFalse != false) {
        size += 1 + 1;
      }
      // Includes each element's tag byte, its length prefix and its encoded bytes.
      size += notificationItems_.CalculateSize(_repeated_notificationItems_codec);
      if (Subject.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Subject);
      }
      if (Body.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Body);
      }
      if (IsEnabled.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(IsEnabled);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(AlarmNotificationItemProto other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Only non-empty strings and true flags overwrite, so a merge can never clear a value back
      // to "" or false.
      if (other.Alias.Length != 0) {
        Alias = other.Alias;
      }
      if (other.IsLoLo != false) {
        IsLoLo = other.IsLoLo;
      }
      if (other.IsLo != false) {
        IsLo = other.IsLo;
      }
      if (other.IsHi != false) {
        IsHi = other.IsHi;
      }
      if (other.IsHiHi != false) {
        IsHiHi = other.IsHiHi;
      }
      if (other.IsDeviation != false) {
        IsDeviation = other.IsDeviation;
      }
      if (other.IsFreeze != false) {
        IsFreeze = other.IsFreeze;
      }
      if (other.IsTrue != false) {
        IsTrue = other.IsTrue;
      }
      if (other.IsFalse != false) {
        IsFalse = other.IsFalse;
      }
      // The source's entries are appended after the existing ones, not swapped in for them.
      notificationItems_.Add(other.notificationItems_);
      if (other.Subject.Length != 0) {
        Subject = other.Subject;
      }
      if (other.Body.Length != 0) {
        Body = other.Body;
      }
      if (other.IsEnabled.Length != 0) {
        IsEnabled = other.IsEnabled;
      }
      // Combines both unknown-field sets so that neither side's unrecognised data is lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Merges into the current state rather than resetting it; to get a fresh message, parse
      // through Parser.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Covers every unlisted tag, including a known field number arriving with an
            // unexpected wire type (field 2 sent as tag 18, for example). Such data is stored
            // instead of discarded.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A scalar field that appears more than once in the input keeps the value read last.
            Alias = input.ReadString();
            break;
          }
          case 16: {
            IsLoLo = input.ReadBool();
            break;
          }
          case 24: {
            IsLo = input.ReadBool();
            break;
          }
          case 32: {
            IsHi = input.ReadBool();
            break;
          }
          case 40: {
            IsHiHi = input.ReadBool();
            break;
          }
          case 48: {
            IsDeviation = input.ReadBool();
            break;
          }
          case 56: {
            IsFreeze = input.ReadBool();
            break;
          }
          case 64: {
            IsTrue = input.ReadBool();
            break;
          }
          case 72: {
            IsFalse = input.ReadBool();
            break;
          }
          case 82: {
            // Appends the one element that follows this tag; repeated occurrences of tag 82
            // accumulate in arrival order.
            notificationItems_.AddEntriesFrom(ref input, _repeated_notificationItems_codec);
            break;
          }
          case 90: {
            Subject = input.ReadString();
            break;
          }
          case 98: {
            Body = input.ReadString();
            break;
          }
          case 106: {
            // Tag 106 is the last known field; the loop then continues with the next tag until
            // ReadTag returns 0.
            IsEnabled = input.ReadString();
            break;
          }
        }
      }
    }
  }

}

#endregion
