/*
 * Defines a protobuf message that carries a single string DocType as field 1 and a list of strings
 * DocsName as field 2, and keeps any fields it does not recognise. Parsing enters through
 * MergeFrom(CodedInputStream) and then InternalMergeFrom, which reads tags until the input ends.
 * Writing enters through WriteTo and then InternalWriteTo. CalculateSize has to count exactly the
 * bytes that InternalWriteTo emits, so the two must change together.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages

  public sealed class DriverConfigureds : pb::IMessage<DriverConfigureds>
      , pb::IBufferMessage
  {
      /// <summary>
      /// Each parse starts from a fresh instance built by this factory.
      /// </summary>
      private static readonly pb::MessageParser<DriverConfigureds> _parser = new pb::MessageParser<DriverConfigureds>(() => new DriverConfigureds());
      /// <summary>
      /// Stays null until an unrecognised tag is read or merged in, and every user of this field
      /// checks for null first.
      /// </summary>
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public static pb::MessageParser<DriverConfigureds> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
          // The message schema is looked up by position 13 in LoggerReflection's message list, so
          // that position must match this type.
          get { return LoggerReflection.Descriptor.MessageTypes[13]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public DriverConfigureds() { }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public DriverConfigureds(DriverConfigureds other) : this() {
      docType_ = other.docType_;
      // The list is cloned so that the copy and the source can be edited separately, while the
      // immutable strings themselves are shared.
      docsName_ = other.docsName_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public DriverConfigureds Clone() {
          return new DriverConfigureds(this);
      }

      /// <summary>Field number for the "DocType" field.</summary>
      public const int DocTypeFieldNumber = 1;
      private string docType_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public string DocType {
          get { return docType_; }
          set {
              // Null is rejected with an ArgumentNullException, so DocType is never null and the
              // `.Length` checks elsewhere cannot throw.
              docType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
      }

      /// <summary>Field number for the "DocsName" field.</summary>
      public const int DocsNameFieldNumber = 2;
      private static readonly pb::FieldCodec<string> _repeated_docsName_codec
       = pb::FieldCodec.ForString(18);
      private readonly pbc::RepeatedField<string> docsName_ = new pbc::RepeatedField<string>();
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public pbc::RepeatedField<string> DocsName {
          get { return docsName_; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override bool Equals(object other) {
          return Equals(other as DriverConfigureds);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public bool Equals(DriverConfigureds other) {
          if (ReferenceEquals(other, null)) {
              return false;
          }
          if (ReferenceEquals(other, this)) {
              return true;
          }
          // Equality also requires the same list entries in the same order, plus equal unknown
          // fields, where two null sets count as equal.
          if (DocType != other.DocType) return false;
          if(!docsName_.Equals(other.docsName_)) return false;
          return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override int GetHashCode() {
          int hash = 1;
          // An empty DocType is skipped here just as it is skipped when writing, so "" and an
          // unset DocType hash the same.
          if (DocType.Length != 0) hash ^= DocType.GetHashCode();
          hash ^= docsName_.GetHashCode();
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
        // Tag 10 is (1 << 3) | 2, meaning field 1 as a length-delimited string. An empty DocType
        // writes nothing at all.
        if (DocType.Length != 0) {
          output.WriteRawTag(10);
          output.WriteString(DocType);
        }
        docsName_.WriteTo(ref output, _repeated_docsName_codec);
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public int CalculateSize() {
          int size = 0;
          if (DocType.Length != 0) {
              // The 1 counts the single byte for tag 10. For example, "abc" takes 1 + 1 length
              // byte + 3 = 5 bytes.
              size += 1 + pb::CodedOutputStream.ComputeStringSize(DocType);
          }
          size += docsName_.CalculateSize(_repeated_docsName_codec);
          if (_unknownFields != null) {
              size += _unknownFields.CalculateSize();
          }
          return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public void MergeFrom(DriverConfigureds other) {
          if (other == null) {
              return;
          }
          // A non-empty DocType in other overwrites this one, while an empty one leaves the
          // current value in place.
          if (other.DocType.Length != 0) {
              DocType = other.DocType;
          }
          // List entries are appended rather than replaced, so merging the same message twice
          // repeats its entries.
          docsName_.Add(other.docsName_);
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
      // ReadTag returns 0 at the end of the input, and that stops the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are kept in _unknownFields so that writing the message again
            // reproduces them.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
          case 10: {
            // When tag 10 appears more than once, the last value read wins.
            DocType = input.ReadString();
            break;
          }
          case 18: {
            // Entries are appended to whatever the list already holds, so calling MergeFrom on a
            // populated instance adds to it rather than resetting it.
            docsName_.AddEntriesFrom(ref input, _repeated_docsName_codec);
            break;
          }
        }
      }
      }
  }

  #endregion

}
#endregion Designer generated code
