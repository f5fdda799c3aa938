/*
 * Holds one protobuf message made of a single string, DocType, and a repeated list of strings,
 * DocsName, and gives it the library's parse, write, size, merge, clone and equality operations.
 * Writing goes from WriteTo into InternalWriteTo, and parsing goes from
 * MergeFrom(CodedInputStream) into InternalMergeFrom, both driven by the Google.Protobuf buffer
 * contexts. CalculateSize must count exactly the bytes InternalWriteTo emits, so the two have to
 * change together. Fields the parser does not recognise are kept in _unknownFields and written
 * back out, so that data survives a read-and-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>
  /// 数据语句配置
  /// </summary>
  public sealed partial class DriverConfigureds : pb::IMessage<DriverConfigureds>, pb::IBufferMessage {
    /// <summary>
    /// The parser builds every new instance through the parameterless constructor, so
    /// OnConstruction also runs for parsed messages.
    /// </summary>
    private static readonly pb::MessageParser<DriverConfigureds> _parser = new pb::MessageParser<DriverConfigureds>(() => new DriverConfigureds());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<DriverConfigureds> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position in the reflection class's message list, so this
      // index must match where this message sits in that list.
      get { return global::GrpcProto.Protos.LoggerReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DriverConfigureds() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DriverConfigureds(DriverConfigureds other) : this() {
      // DocType is an immutable string and can be shared, while the list is cloned so that adding
      // names to the copy leaves the original unchanged.
      docType_ = other.docType_;
      docsName_ = other.docsName_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DriverConfigureds Clone() {
      return new DriverConfigureds(this);
    }

    /// <summary>Field number for the "docType" field.</summary>
    public const int DocTypeFieldNumber = 1;
    private string docType_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocType {
      get { return docType_; }
      set {
        // Null is rejected with an exception, and an empty string is the proto3 default that means
        // the field is unset.
        docType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "docsName" field.</summary>
    public const int DocsNameFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2 (length-delimited), computed as (2 &lt;&lt; 3) | 2, and
    /// the codec writes it before each element.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_docsName_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// The list is readonly, so callers change its contents through the DocsName getter but can
    /// never replace it.
    /// </summary>
    private readonly pbc::RepeatedField<string> docsName_ = new pbc::RepeatedField<string>();
    /// <summary>
    /// 同一个数据库可能有不同的结构语句
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> DocsName {
      get { return docsName_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DriverConfigureds);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(DriverConfigureds other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (DocType != other.DocType) return false;
      if(!docsName_.Equals(other.docsName_)) return false;
      // Unknown fields are compared too, so two messages with equal known fields but different
      // unrecognised data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // An empty DocType leaves the hash unchanged, just as it is left out on the wire.
      if (DocType.Length != 0) hash ^= DocType.GetHashCode();
      hash ^= docsName_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1 with wire type 2, computed as (1 << 3) | 2, and an empty DocType is
      // omitted entirely as proto3 does for default values.
      if (DocType.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(DocType);
      }
      // Each element gets its own tag 18, so three names produce three tagged entries, and an
      // empty list writes nothing.
      docsName_.WriteTo(ref output, _repeated_docsName_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (DocType.Length != 0) {
        // This counts one byte for tag 10 plus the length prefix and the UTF-8 bytes, so "abc"
        // takes 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocType);
      }
      size += docsName_.CalculateSize(_repeated_docsName_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(DriverConfigureds other) {
      if (other == null) {
        return;
      }
      // An empty DocType in other counts as unset and does not overwrite the current value.
      if (other.DocType.Length != 0) {
        DocType = other.DocType;
      }
      // Names are appended rather than replaced, so ["a"] merged with ["b"] gives ["a", "b"].
      docsName_.Add(other.docsName_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags with no matching case, including a known field number with an unexpected wire
            // type, are stored here rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, each occurrence overwrites the last, so the final
            // value read wins.
            DocType = input.ReadString();
            break;
          }
          case 18: {
            // Each tag-18 entry adds one string, so repeated occurrences pile up in the order they
            // appear.
            docsName_.AddEntriesFrom(ref input, _repeated_docsName_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
