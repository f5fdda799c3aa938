/*
 * Holds a document name and a type as two protobuf string fields, and moves them between objects,
 * the binary wire form and other instances. Writing runs from WriteTo into InternalWriteTo, and
 * reading runs from MergeFrom(CodedInputStream) into InternalMergeFrom; both use the same tags, 10
 * and 18. CalculateSize must agree byte for byte with InternalWriteTo, so a new field needs
 * matching changes there and in Equals, GetHashCode, the copy constructor and both merges. Tags
 * that are not recognised on read are kept in _unknownFields and written back after the known
 * fields.
 */
using Grpc.Core;
using System;

namespace GrpcProto.Protos
{
    #region Messages
    public sealed class GetDriverHeaderRequest : Google.Protobuf.IMessage<GetDriverHeaderRequest>, Google.Protobuf.IBufferMessage {

    /// <summary>
    /// The factory creates an empty instance for each parse, which the merge methods then fill.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<GetDriverHeaderRequest> _parser = new Google.Protobuf.MessageParser<GetDriverHeaderRequest>(() => new GetDriverHeaderRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, so the methods below check for
    /// null before using it.
    /// </summary>
    private Google.Protobuf.UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "DocName" field.</summary>
    public const int DocNameFieldNumber = 1;
    /// <summary>Field number for the "Type" field.</summary>
    public const int TypeFieldNumber = 2;

    /// <summary>
    /// An empty string counts as unset: an empty field is never written, sized, hashed or merged,
    /// so on the wire an empty value looks the same as a missing one.
    /// </summary>
    private string docName_ = "";
    private string type_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static Google.Protobuf.MessageParser<GetDriverHeaderRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Index 8 into the message types of DriversReflection's descriptor; it must point at this
      // message's entry there.
      get { return DriversReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetDriverHeaderRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetDriverHeaderRequest(GetDriverHeaderRequest other) : this() {
            // .NET strings are immutable, so copying the references gives independent values; the
            // unknown-field set is cloned rather than shared.
            docName_ = other.docName_;
            type_ = other.type_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
          }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetDriverHeaderRequest Clone() {
      return new GetDriverHeaderRequest(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocName {
      get { return docName_; }
      set {
        // A null value throws here; to clear the field, assign "" instead.
        docName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        type_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetDriverHeaderRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetDriverHeaderRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (DocName != other.DocName) return false;
      if (Type != other.Type) return false;
      // object.Equals treats two null sets as equal and one null set as unequal, so a message
      // without unknown fields equals only another without them.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Empty fields are skipped, so a default instance hashes to 1; this stays consistent with
      // Equals, which compares the empty strings as equal.
      int hash = 1;
      if (DocName.Length != 0) hash ^= DocName.GetHashCode();
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
      if (DocName.Length != 0) {
        // Tag 10 is (1 << 3) | 2, that is field 1 with wire type 2 (length-delimited); WriteString
        // then writes a length prefix and the UTF-8 bytes.
        output.WriteRawTag(10);
        output.WriteString(DocName);
      }
      if (Type.Length != 0) {
        // Tag 18 is (2 << 3) | 2, field 2 length-delimited.
        output.WriteRawTag(18);
        output.WriteString(Type);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (DocName.Length != 0) {
        // The leading 1 is the one byte that tag 10 or 18 needs, and ComputeStringSize adds the
        // length prefix plus the UTF-8 bytes; for DocName "abc" this gives 1 + 1 + 3 = 5.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(DocName);
      }
      if (Type.Length != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Type);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetDriverHeaderRequest other) {
      // Merging from null leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Only non-empty values overwrite, so merging a message whose Type is "" keeps this Type.
      if (other.DocName.Length != 0) {
        DocName = other.DocName;
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10 or 18 is stored as unknown, including field 1 or 2 sent with
            // another wire type.
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a tag appears more than once, each read overwrites the last, so the final value
            // wins.
            DocName = input.ReadString();
            break;
          }
          case 18: {
            Type = input.ReadString();
            break;
          }
        }
      }
    }
  }
  #endregion
}
