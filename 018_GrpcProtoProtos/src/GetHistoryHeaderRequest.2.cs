/*
 * Holds the single string parameter, history_name, for a GetHistoryHeader request, and converts it
 * to and from the protobuf wire format. WriteTo and MergeFrom(CodedInputStream) hand off to the
 * library, which calls back into InternalWriteTo and InternalMergeFrom. CalculateSize must agree
 * byte for byte with what InternalWriteTo writes. An empty name counts as unset and is skipped
 * when writing, sizing, hashing and merging. Unrecognised tags are kept in _unknownFields so they
 * survive a parse and re-serialise round trip.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
  /// <summary>
  /// GetHistoryHeader 請求參數。
  /// </summary>
  public sealed class GetHistoryHeaderRequest : pb::IMessage<GetHistoryHeaderRequest>
      , pb::IBufferMessage
  {
      /// <summary>
      /// Each parse starts from a fresh instance made by this factory.
      /// </summary>
      private static readonly pb::MessageParser<GetHistoryHeaderRequest> _parser = new pb::MessageParser<GetHistoryHeaderRequest>(() => new GetHistoryHeaderRequest());
      /// <summary>
      /// Stays null until a parse or merge meets a tag this type does not recognise.
      /// </summary>
      private pb::UnknownFieldSet _unknownFields;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public static pb::MessageParser<GetHistoryHeaderRequest> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        // The message schema is looked up by its position in HistoryReflection's message type
        // list.
        get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[19]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public GetHistoryHeaderRequest() {
        // Starting from an empty string keeps HistoryName non-null, which the Length checks below
        // rely on.
        historyName_ = "";
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public GetHistoryHeaderRequest(GetHistoryHeaderRequest other) : this() {
        // This runs after this(), so the copied name replaces the empty default. The unknown
        // fields are cloned rather than shared.
        historyName_ = other.historyName_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public GetHistoryHeaderRequest Clone() {
        return new GetHistoryHeaderRequest(this);
      }

      /// <summary>Field number for the "history_name" field.</summary>
      public const int HistoryNameFieldNumber = 1;
      private string historyName_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public string HistoryName {
        get { return historyName_; }
        set {
          // Null is rejected with an exception, so callers must pass an empty string to clear the
          // field.
          historyName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override bool Equals(object other) {
        return Equals(other as GetHistoryHeaderRequest);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public bool Equals(GetHistoryHeaderRequest other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // The string comparison is ordinal and case sensitive. Unknown fields must also match, so
        // two requests with equal names but different extra data are not equal.
        if (HistoryName != other.HistoryName) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override int GetHashCode() {
        int hash = 1;
        // The hash starts at 1 and mixes in the name only when it is non-empty. An empty-name
        // request therefore hashes the same as a default one, which matches Equals.
        if (HistoryName.Length != 0) hash ^= HistoryName.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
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
        // An empty name is not written at all. Tag 10 is field 1 with the length-delimited wire
        // type: (1 << 3) | 2 = 10.
        if (HistoryName.Length != 0) {
          output.WriteRawTag(10);
          output.WriteString(HistoryName);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public int CalculateSize() {
        int size = 0;
        if (HistoryName.Length != 0) {
          // This counts one byte for tag 10 plus the length prefix and the UTF-8 bytes. For "abc"
          // that is 1 + 1 + 3 = 5.
          size += 1 + pb::CodedOutputStream.ComputeStringSize(HistoryName);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public void MergeFrom(GetHistoryHeaderRequest other) {
        if (other == null) {
          return;
        }
        // An empty name in other means unset, so it does not overwrite a name already here. A
        // non-empty one replaces it.
        if (other.HistoryName.Length != 0) {
          HistoryName = other.HistoryName;
        }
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
        // ReadTag returns 0 at the end of the input, which ends the loop.
        while ((tag = input.ReadTag()) != 0) {
        // If tag 10 appears more than once, the last value read wins.
        if(tag == 10) {
          HistoryName = input.ReadString();
          continue;
        }
        // Any other tag is stored as an unknown field instead of being dropped, so InternalWriteTo
        // writes it back out.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        }
      }

  }
}
