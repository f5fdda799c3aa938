/*
 * Defines seven protobuf message classes and a static holder that builds their shared file
 * descriptor from an embedded byte string. Each message class exposes a static Parser and a
 * Descriptor property, and that property reads LoggerReflection.Descriptor, so the descriptor is
 * built on first use. Serialization goes from WriteTo into the library and back through
 * InternalWriteTo, and CalculateSize must predict the same byte count. Parsing goes from
 * MergeFrom(CodedInputStream) back through InternalMergeFrom, which reads tags until it gets 0.
 * Fields a class does not recognise are kept in an UnknownFieldSet and written out again. Four of
 * the classes (msgResponse, hasMessagesRequest, hasError, respLock) declare no fields of their
 * own.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/Logger.proto</summary>
  static partial class LoggerReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/Logger.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property first runs the static constructor below, so every message class's
      // Descriptor getter depends on that constructor finishing without an exception.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never changed afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// C# runs this once, before the first access to any static member of the class. If decoding or
    /// building the descriptor throws, every later access to the class throws
    /// TypeInitializationException instead.
    /// </summary>
    static LoggerReflection() {
      // The pieces are concatenated and Base64-decoded into the serialized descriptor bytes. Any
      // edit to the text changes what FromGeneratedCode parses and can make it throw during type
      // initialization.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChVQcm90b3MvTG9nZ2VyLnByb3RvEgtncnBjbG9nZ2VyIiAKB21zZ1JlcXVl",
            "c3QSFQoNQ29udGFpbnNTZW5kZXIYASABKAkiJQoJbXNnSW5kZXhlcxIYChBN",
            "ZXNzYWdlQnlTZW5kZXIYASADKAUiCwoJbXNnUmVzcG9uc2UiEQoPaGFzTWVz",
            "c2FnZXNSZXF1ZXN0IicKDWhhc01lc3NhZ2VzUmVwbHkSFgoOaGFzX21lc3Nh",
            "Z2VzVmFsGAEgASgIIgoKCGhhc0Vycm9yIgsKCXJlc3BMb2NrMmoyDgoGTG9n",
            "Z2VyEgQKAkFyEg4KA0FyZxIHLmdycGNsb2dnZWI+XAqgEVppZy5wcm9qZWN0cy5wcm90b2J1Zi5MYW5ndWFnZS5UeXBlcy5BbHRlckNvbW1hbmRMaXN0C1B1dEJ5c3RlcaJtAQqRTmV0d29yay5BZGFwdGVyLnByb3RvYnVmLkFsdGVyQ29tbWFuZC5BbHRlckZyb3pTeXN0ZW0SBAoCU3MSA2JhchIFCgNBcjIKKQoicHJvdG9idWZfdW5pdHRlc3QuVmVjdG9yVGVzdC5Bckdlbm467iMKkxFJhZGlhbmNlcy5Db21wb25lbnRzLnByb3RvYnVmLk5ld0dhbWVCbG9ja05vdGlmaWNhdGlvbgusEkdldFByb3BlcnR5SGFzaAtzV3JpdGUK1TpHZXRSZXNvdXJjZUFzc2V0QnlQYXRoWk1UaHJlYS5Db3JlLlByb3RvYnVmLkRlcGVuZGVuY3lJbmplY3Rpb24uUHJvdG9idWZGYWN0b3J5UmVnaXN0cmF0aW9uBlJlc3BvbjYqCwpIR3JwY1Byb3BlcnR5Q2hhbmdlZEV2ZW50AhjqCAcL3MwKA1JcyBuYWxscyBhURcCTwoUTmltYmxlU2VydmVyRGVrdG9wLmh7EAcDBcwtB4tSRZMdmhT8DUFUQS5wcm90b2J1Zi5HcnBjUqUOCr0BUHJvdG9CdWYgZ2VuZXJhdGVkIGF1dGhvbWF0aWNhbGx5IGJ5IHRoZSBzZXJpYWxpemVyLg0KU291cmNlIGZpbGU6ICAuL0RhcmtSaXZhbC5Ta3lkb21lLnJldnR5cGVzLnByb3RvLg0KQ2hhbmdlcyB0byB0aGlzIGZpbGUgbWF5IGNhdXNlIGluY29ycmVjdCBiZWhhdmlvciBhbmQgd2lsbCBiZSBsb3N0IGlmDQp0aGUgY29kZSBpcyByZWdlbmVyYXRlZC7iAf0KUHJvdG9idWYuU2VyaWFsaXphdGlvbi5Qcm90b2J1Zi5Ta3lkb21lLlJlZmxlY3Rpb24uUHJvdG9idWZNZXNzYWdlLnByb3RvYnVmLnByb3RvYnVmX3JlZmxlY3Rpb25Qcm90b2J1Zk1lc3NhZ2UsIFNrWWZvdHoYcHJvdG9idWZfcmVmbGVjdGlvblNtb2tlIAQKGVNreWRvbWUuUmVmbGVjdGlvbi5Qcm90b2J1Zgr7AVNreWRvbWUuRW50ZXJwcmlzZS5Qcm90b2J1Zi5TZXJpYWxpemF0aW9uLlByb3RvYnVmTWVzc2FnZS5SZWNvcmQuRmllbGRzLm1ldGU",
            "rdGltZS5Qcm90b2J1Zi5UaW1lc3RhbXAQRGF0ZS5SZWNvcmQuRmllbGRzLktleS5wYXRobz8oDS5TdHJlYW1pZW5zsgJIPxAIIiNyUuASGwoZQXR0ZW1wdGluZyB0byBnZXQgbG9ja+ACg+IGPOIGDhAAEg4KBXN0YXJ0EgU3MTU2MOIG1AEQAeIGjgEKjAEhIn8GKlVCEk0gIVJEsAEB+gEEeAjyAToAek8IABJYCi1TeXN0ZW0uQ29tcG9uZW50TW9kZWwuKkF0dHJpYnV0ZVN1cHBvcnQXU2NhbNoBAjoA+g0STHBrF1N0YXRpYw4qZlcNP3tdl0XQI/sr2PwLWstb"));
      // Type-info entries pair by position with the message types in the descriptor: msgRequest 0,
      // msgIndexes 1, msgResponse 2, hasMessagesRequest 3, hasMessagesReply 4, hasError 5,
      // respLock 6. Each class's Descriptor property reads the same index, so moving an
      // entry without changing that index attaches the wrong descriptor. The string arrays name
      // the C# property of each field.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.msgRequest), global::GrpcProto.Protos.msgRequest.Parser, new[]{ "ContainsSender" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.msgIndexes), global::GrpcProto.Protos.msgIndexes.Parser, new[]{ "MessageBySender" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.msgResponse), global::GrpcProto.Protos.msgResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.hasMessagesRequest), global::GrpcProto.Protos.hasMessagesRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.hasMessagesReply), global::GrpcProto.Protos.hasMessagesReply.Parser, new[]{ "HasMessages" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.hasError), global::GrpcProto.Protos.hasError.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.respLock), global::GrpcProto.Protos.respLock.Parser, null, null, null, null, null)
          }));
    }
    #endregion

  }

  public sealed partial class msgRequest : pb::IMessage<msgRequest>, pb::IBufferMessage {
    /// <summary>Field number for the "ContainsSender" field.</summary>
    public const int ContainsSenderFieldNumber = 1;
    /// <summary>
    /// A single instance is shared by all callers. Each parse gets a fresh msgRequest from the
    /// factory in _parser, so parsed results never share field state.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<msgRequest> Parser { get { return _parser; } }

    /// <summary>Descriptor for this message.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The first call to this getter triggers LoggerReflection's static constructor, so that call
      // also pays for building the whole file descriptor.
      get { return global::GrpcProto.Protos.LoggerReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// This explicit interface implementation means code that holds only an IMessage, such as
    /// JsonFormatter, gets the same static descriptor as the public property.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// The factory lambda is handed to the library parser. It returns an empty instance, which
    /// parsing then fills through the MergeFrom path.
    /// </summary>
    private static readonly pb::MessageParser<msgRequest> _parser = new pb::MessageParser<msgRequest>(() => new msgRequest());
    /// <summary>
    /// This stays null until a tag with no matching case is read, or until unknown fields are
    /// merged in from another message. Every use below checks for null first.
    /// </summary>
    private pb::UnknownFieldSet unknownFields;
    /// <summary>
    /// It starts as "", the proto3 default. That value is also what writing, hashing and merging
    /// treat as "not set".
    /// </summary>
    private string _ContainsSender = "";

    /// <summary>
    /// This partial method has no body here. If no other part of the class implements it, C#
    /// removes the calls to it entirely.
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public msgRequest() {
      // Gives another part of the class a chance to run setup after the field initializers have
      // applied their defaults.
      OnConstruction();
    }

    /// <summary>
    /// This copy constructor first chains to the parameterless constructor and then copies each
    /// field from other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public msgRequest(msgRequest other) : this() {
      // Strings are immutable, so sharing the reference is enough to make an independent copy.
      _ContainsSender = other._ContainsSender;
      // Gives the copy its own unknown-field set, so a later merge into one message leaves the
      // other unchanged.
      unknownFields = pb::UnknownFieldSet.Clone(other.unknownFields);
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public msgRequest Clone() {
      // Returns an independent copy through the copy constructor above, so mutating the result
      // does not affect this instance.
      return new msgRequest(this);
    }

    /// <summary>
    /// This is field 1, written with tag 10: the field number shifted left by 3, ORed with wire
    /// type 2 for length-delimited data. For example, (1 &lt;&lt; 3) | 2 = 10.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ContainsSender {
      get { return _ContainsSender; }
      set {
        // Any assigned value replaces the old one. Assigning "" makes the field count as unset for
        // writing, hashing and merging.
        _ContainsSender = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The `as` cast turns null, or an object of any other type, into null, which the typed
      // overload then reports as unequal.
      return Equals(other as msgRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(msgRequest other) {
      // A null argument is never equal to an existing instance.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance is equal to itself without comparing any fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The C# string operator compares by ordinal value, so strings that differ only in case are
      // treated as different.
      if (ContainsSender != other.ContainsSender) return false;
      // Unknown fields count in the comparison. Two messages that differ only in fields this class
      // does not declare are therefore unequal. The static Equals treats two null sets as equal.
      return Equals(unknownFields, other.unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // The hash starts at 1, and each non-default field is XORed in. A message with default
      // values and no unknown fields therefore hashes to 1.
      int hash = 1;
      // An empty string is skipped, so a default field leaves the hash unchanged. This matches
      // Equals, where two empty values compare equal.
      if (ContainsSender.Length != 0) hash ^= ContainsSender.GetHashCode();
      if (unknownFields != null) {
        hash ^= unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces JSON-style text meant for logs and debugging, not for transfer on the wire.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the stream to the library, which calls back into InternalWriteTo below. Both entry
      // points therefore produce the same bytes.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Proto3 skips default values: an empty string writes nothing, so a default message with no
      // unknown fields serializes to zero bytes.
      if (ContainsSender.Length != 0) {
        // Tag byte 10 marks field 1 as length-delimited. WriteString then writes the UTF-8 byte
        // count as a varint, followed by the bytes. For example, "ab" becomes the bytes 10, 2, 97,
        // 98.
        output.WriteRawTag(10);
        output.WriteString(ContainsSender);
      }
      if (unknownFields != null) {
        // Unknown fields are written after the declared fields, so anything read but not
        // understood is passed on again.
        unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// This must return exactly the number of bytes InternalWriteTo emits. Length prefixes for this
    /// message inside other messages are taken from it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (ContainsSender.Length != 0) {
        // The size is 1 for the tag byte plus the length varint and the UTF-8 bytes. For "ab" that
        // is 1 + (1 + 2) = 4, matching the four bytes written above.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ContainsSender);
      }
      if (unknownFields != null) {
        size += unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Follows proto3 merge rules: a non-empty value in other overwrites this one, while an empty
    /// one leaves this field alone. A null other does nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(msgRequest other) {
      if (other == null) {
        return;
      }
      // For example, merging other "" into this "x" keeps "x", while merging other "y" gives "y".
      if (other.ContainsSender.Length != 0) {
        ContainsSender = other.ContainsSender;
      }
      // Unknown fields from both messages are combined, not replaced.
      unknownFields = pb::UnknownFieldSet.MergeFrom(unknownFields, other.unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads to the end of the stream and merges into the current values without clearing them
      // first. Parsing into a message that already has values therefore overlays them.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. If field 1 appears more than
      // once, each occurrence overwrites the last, so the final value wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed is stored in unknownFields instead of being dropped. This
            // includes field 1 when it arrives with a wire type other than 2 (for example tag 8).
            unknownFields = pb::UnknownFieldSet.MergeFieldFrom(unknownFields, ref input);
            break;
          case 10: {
            // Reads the length prefix, then decodes that many bytes as UTF-8.
            ContainsSender = input.ReadString();
            break;
          }
        }
      }
    }

  }

  public sealed partial class msgIndexes : pb::IMessage<msgIndexes>, pb::IBufferMessage {
    /// <summary>Field number for the "MessageBySender" field.</summary>
    public const int MessageBySenderFieldNumber = 1;
    /// <summary>
    /// Each parse through this parser produces a new msgIndexes with an empty list, which then
    /// fills from the input.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<msgIndexes> Parser { get { return _parser; } }

    /// <summary>Descriptor for this message.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 corresponds to the second entry in LoggerReflection's type-info list.
      get { return global::GrpcProto.Protos.LoggerReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// The factory creates an instance whose list is already allocated, so parsing only appends to
    /// it.
    /// </summary>
    private static readonly pb::MessageParser<msgIndexes> _parser = new pb::MessageParser<msgIndexes>(() => new msgIndexes());
    /// <summary>
    /// This stays null until unrecognised data is read or merged in. Every use checks for null.
    /// </summary>
    private pb::UnknownFieldSet unknownFields;
    /// <summary>
    /// The codec is built with tag 10 (field 1, length-delimited), so the list is written packed:
    /// one tag, one total byte length, then each value as a varint.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_messageBySender_codec = pb::FieldCodec.ForInt32(10);
    /// <summary>
    /// The list is created with the instance and exposed by reference through the property. Callers
    /// add and remove values on it directly and cannot swap in a new list.
    /// </summary>
    private readonly pbc::RepeatedField<int> messageBySender_ = new pbc::RepeatedField<int>();

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public msgIndexes() {
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public msgIndexes(msgIndexes other) : this() {
      // Clone gives the copy its own list. Copying the reference instead would make changes to one
      // message show up in the other.
      messageBySender_ = other.messageBySender_.Clone();
      unknownFields = pb::UnknownFieldSet.Clone(other.unknownFields);
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public msgIndexes Clone() {
      return new msgIndexes(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<int> MessageBySender {
      // There is no setter; callers change the returned list in place.
      get { return messageBySender_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as msgIndexes);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(msgIndexes other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares element by element, in order. For example, [1, 2] and [2,
      // 1] are unequal.
      if(!messageBySender_.Equals(other.messageBySender_)) return false;
      return Equals(unknownFields, other.unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The list hash is always XORed in, even when the list is empty. Equal lists still hash the
      // same way, so equal messages keep equal hashes.
      hash ^= messageBySender_.GetHashCode();
      if (unknownFields != null) {
        hash ^= unknownFields.GetHashCode();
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
      // Writes nothing when the list is empty. Otherwise it writes tag 10, the total byte length
      // of the varints, then the varints. For example, [1, 300] needs 1 byte for 1 and 2 bytes for
      // 300, so the output is tag 10, length 3, then three value bytes.
      messageBySender_.WriteTo(ref output, _repeated_messageBySender_codec);
      if (unknownFields != null) {
        unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // This matches the packed layout above. For [1, 300] the size is 1 tag + 1 length + 3 data =
      // 5 bytes. Each negative int32 takes 10 bytes as a varint.
      size += messageBySender_.CalculateSize(_repeated_messageBySender_codec);
      if (unknownFields != null) {
        size += unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(msgIndexes other) {
      if (other == null) {
        return;
      }
      // Appends other's values after this message's values, without removing duplicates. For
      // example, [1, 2] merged with [2, 3] gives [1, 2, 2, 3].
      messageBySender_.Add(other.messageBySender_);
      unknownFields = pb::UnknownFieldSet.MergeFrom(unknownFields, other.unknownFields);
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            unknownFields = pb::UnknownFieldSet.MergeFieldFrom(unknownFields, ref input);
            break;
          // Both encodings of field 1 are accepted: tag 10 for the packed form, and tag 8 for one
          // plain varint per tag.
          case 10:
          case 8: {
            // AddEntriesFrom appends in either encoding, so values spread over several chunks or
            // tags build up in the order they were read.
            messageBySender_.AddEntriesFrom(ref input, _repeated_messageBySender_codec);
            break;
          }
        }
      }
    }

  }

  public sealed partial class msgResponse : pb::IMessage<msgResponse>, pb::IBufferMessage {
    /// <summary>
    /// Each parse creates a fresh msgResponse; since the class declares no fields, only unknown
    /// fields can end up set.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<msgResponse> Parser { get { return _parser; } }

    /// <summary>Descriptor for this message.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::GrpcProto.Protos.LoggerReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    private static readonly pb::MessageParser<msgResponse> _parser = new pb::MessageParser<msgResponse>(() => new msgResponse());
    /// <summary>
    /// This is the only per-instance state. With no declared fields, every field found on the wire
    /// ends up here.
    /// </summary>
    private pb::UnknownFieldSet unknownFields;

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public msgResponse() {
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public msgResponse(msgResponse other) : this() {
      // Only unknown fields exist to copy, so the copy has its own set and nothing else.
      unknownFields = pb::UnknownFieldSet.Clone(other.unknownFields);
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public msgResponse Clone() {
      return new msgResponse(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as msgResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(msgResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // With no declared fields, two instances are equal exactly when their unknown-field sets
      // match, including when both are null.
      return Equals(unknownFields, other.unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // The hash stays 1 unless unknown fields have been stored.
      int hash = 1;
      if (unknownFields != null) {
        hash ^= unknownFields.GetHashCode();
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
      // With no unknown fields this writes nothing, and CalculateSize below returns 0 to match.
      if (unknownFields != null) {
        unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (unknownFields != null) {
        size += unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(msgResponse other) {
      if (other == null) {
        return;
      }
      // Merging only combines the unknown fields of the two messages.
      unknownFields = pb::UnknownFieldSet.MergeFrom(unknownFields, other.unknownFields);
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
      while ((tag = input.ReadTag()) != 0) {
      // Every tag falls through to the default case, so any content is kept as unknown fields
      // rather than rejected.
      switch(tag) {
          default:
            unknownFields = pb::UnknownFieldSet.MergeFieldFrom(unknownFields, ref input);
            break;
        }
      }
    }

  }

  public sealed partial class hasMessagesRequest : pb::IMessage<hasMessagesRequest>, pb::IBufferMessage {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<hasMessagesRequest> Parser { get { return _parser; } }

    /// <summary>Descriptor for this message.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 in the shared descriptor's message list, between msgResponse and hasMessagesReply.
      get { return global::GrpcProto.Protos.LoggerReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    private static readonly pb::MessageParser<hasMessagesRequest> _parser = new pb::MessageParser<hasMessagesRequest>(() => new hasMessagesRequest());
    /// <summary>
    /// The only per-instance state. This class declares no fields, so any field read from input is
    /// stored here.
    /// </summary>
    private pb::UnknownFieldSet unknownFields;

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public hasMessagesRequest() {
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public hasMessagesRequest(hasMessagesRequest other) : this() {
      // Copies only the unknown fields, into a new set owned by the copy.
      unknownFields = pb::UnknownFieldSet.Clone(other.unknownFields);
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public hasMessagesRequest Clone() {
      return new hasMessagesRequest(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as hasMessagesRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(hasMessagesRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality depends only on the unknown fields, so two freshly constructed instances compare
      // equal.
      return Equals(unknownFields, other.unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (unknownFields != null) {
        // Freshly constructed instances all hash to 1, in line with their equality.
        hash ^= unknownFields.GetHashCode();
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
      // Writes only the preserved unknown fields. An empty instance serializes to zero bytes.
      if (unknownFields != null) {
        unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (unknownFields != null) {
        // Zero unless unknown fields were stored, matching what InternalWriteTo emits.
        size += unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(hasMessagesRequest other) {
      if (other == null) {
        return;
      }
      // Combines unknown fields; there is nothing else to merge.
      unknownFields = pb::UnknownFieldSet.MergeFrom(unknownFields, other.unknownFields);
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // No field has its own case, so every tag is kept in unknownFields and written out
            // again on serialization.
            unknownFields = pb::UnknownFieldSet.MergeFieldFrom(unknownFields, ref input);
            break;
        }
      }
    }

  }

  public sealed partial class hasMessagesReply : pb::IMessage<hasMessagesReply>, pb::IBufferMessage {
    /// <summary>Field number for the "HasMessages" field.</summary>
    public const int HasMessagesFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<hasMessagesReply> Parser { get { return _parser; } }

    /// <summary>Descriptor for this message.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 4 must match hasMessagesReply's position in the type-info list of LoggerReflection,
      // before hasError and respLock.
      get { return global::GrpcProto.Protos.LoggerReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Each parse starts from a new instance whose flag is false.
    /// </summary>
    private static readonly pb::MessageParser<hasMessagesReply> _parser = new pb::MessageParser<hasMessagesReply>(() => new hasMessagesReply());
    private pb::UnknownFieldSet unknownFields;
    /// <summary>
    /// False is the proto3 default, and this class never writes it to the wire.
    /// </summary>
    private bool hasMessages_;

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public hasMessagesReply() {
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public hasMessagesReply(hasMessagesReply other) : this() {
      // bool is a value type, so plain assignment makes an independent copy.
      hasMessages_ = other.hasMessages_;
      unknownFields = pb::UnknownFieldSet.Clone(other.unknownFields);
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public hasMessagesReply Clone() {
      return new hasMessagesReply(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool HasMessages {
      get { return hasMessages_; }
      set {
        // Setting false makes the field count as unset when writing and merging.
        hasMessages_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as hasMessagesReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(hasMessagesReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The flags are compared first; unknown fields decide equality only when the flags match.
      if (HasMessages != other.HasMessages) return false;
      return Equals(unknownFields, other.unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Only true changes the hash; false leaves it at its starting value of 1.
      if (HasMessages != false) hash ^= HasMessages.GetHashCode();
      if (unknownFields != null) {
        hash ^= unknownFields.GetHashCode();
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
      // Only true is written; false takes zero bytes on the wire.
      if (HasMessages != false) {
        // Tag 8 is field 1 shifted left by 3 with wire type 0 (varint). WriteBool then writes a
        // single byte, 1 for true.
        output.WriteRawTag(8);
        output.WriteBool(HasMessages);
      }
      if (unknownFields != null) {
        unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (HasMessages != false) {
        // One tag byte plus one value byte, matching the two bytes written for true.
        size += 1 + 1;
      }
      if (unknownFields != null) {
        size += unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(hasMessagesReply other) {
      if (other == null) {
        return;
      }
      // A false in other cannot be told apart from "unset", so only true overwrites. Merging true
      // into false gives true, but a merge can never turn a true back to false.
      if (other.HasMessages != false) {
        HasMessages = other.HasMessages;
      }
      unknownFields = pb::UnknownFieldSet.MergeFrom(unknownFields, other.unknownFields);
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            unknownFields = pb::UnknownFieldSet.MergeFieldFrom(unknownFields, ref input);
            break;
          case 8: {
            // Only tag 8 reaches this case. Field 1 sent as length-delimited (tag 10) is stored as
            // an unknown field, and the flag stays as it was.
            HasMessages = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  public sealed partial class hasError : pb::IMessage<hasError>, pb::IBufferMessage {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<hasError> Parser { get { return _parser; } }

    /// <summary>Descriptor for this message.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 5 must match hasError's position in the type-info list, which follows
      // hasMessagesReply.
      get { return global::GrpcProto.Protos.LoggerReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Each parse builds a new hasError; since the class declares no fields, only unknown fields
    /// can be filled in.
    /// </summary>
    private static readonly pb::MessageParser<hasError> _parser = new pb::MessageParser<hasError>(() => new hasError());
    /// <summary>
    /// The only per-instance state. It stays null for a message read from empty input.
    /// </summary>
    private pb::UnknownFieldSet unknownFields;

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public hasError() {
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public hasError(hasError other) : this() {
      // Only unknown fields exist, and the copy receives its own set of them.
      unknownFields = pb::UnknownFieldSet.Clone(other.unknownFields);
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public hasError Clone() {
      return new hasError(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as hasError);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(hasError other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equal when both have no unknown fields, or when their unknown-field sets compare equal.
      return Equals(unknownFields, other.unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (unknownFields != null) {
        hash ^= unknownFields.GetHashCode();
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
      // Writes only preserved unknown fields. An empty instance produces no bytes, and
      // CalculateSize returns 0 for it.
      if (unknownFields != null) {
        unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (unknownFields != null) {
        size += unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(hasError other) {
      if (other == null) {
        return;
      }
      // Combines the two unknown-field sets; there are no declared fields to merge.
      unknownFields = pb::UnknownFieldSet.MergeFrom(unknownFields, other.unknownFields);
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Every tag lands here, so whatever the input contains is preserved verbatim as
            // unknown fields.
            unknownFields = pb::UnknownFieldSet.MergeFieldFrom(unknownFields, ref input);
            break;
        }
      }
    }

  }

  public sealed partial class respLock : pb::IMessage<respLock>, pb::IBufferMessage {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<respLock> Parser { get { return _parser; } }

    /// <summary>Descriptor for this message.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 6 must match respLock's position in the type-info list.
      get { return global::GrpcProto.Protos.LoggerReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// The factory gives each parse a fresh respLock with no unknown fields yet.
    /// </summary>
    private static readonly pb::MessageParser<respLock> _parser = new pb::MessageParser<respLock>(() => new respLock());
    /// <summary>
    /// The only per-instance state, since this class declares no fields.
    /// </summary>
    private pb::UnknownFieldSet unknownFields;

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public respLock() {
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public respLock(respLock other) : this() {
      // Gives the copy its own unknown-field set, so later merges into either message stay
      // separate.
      unknownFields = pb::UnknownFieldSet.Clone(other.unknownFields);
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public respLock Clone() {
      return new respLock(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as respLock);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(respLock other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two instances with no unknown fields compare equal, because both sets are null.
      return Equals(unknownFields, other.unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (unknownFields != null) {
        // The hash stays at 1 unless unknown fields were stored, in line with Equals.
        hash ^= unknownFields.GetHashCode();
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
      // With no unknown fields nothing is written, so an empty respLock serializes to zero bytes.
      if (unknownFields != null) {
        unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (unknownFields != null) {
        // Matches InternalWriteTo: 0 when no unknown fields are held.
        size += unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(respLock other) {
      if (other == null) {
        return;
      }
      // Unknown fields from other are added to this message's set; a null other returns early
      // above.
      unknownFields = pb::UnknownFieldSet.MergeFrom(unknownFields, other.unknownFields);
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            unknownFields = pb::UnknownFieldSet.MergeFieldFrom(unknownFields, ref input);
            // There are no declared fields, so every tag read is kept in unknownFields until the
            // end of input returns tag 0.
            break;
        }
      }
    }

  }

}

#endregion Designer generated code
