/*
 * Defines a Protocol Buffers message that carries a document name, an optional nested tags filter
 * and two flags, built on Google.Protobuf. Serialization runs from WriteTo through WriteRawMessage
 * into InternalWriteTo, and parsing runs from MergeFrom(CodedInputStream) through ReadRawMessage
 * into InternalMergeFrom. Fields holding their default value (empty string, null filter, false)
 * are skipped when writing and sizing, so CalculateSize and InternalWriteTo must test the same
 * conditions. Unrecognized fields found while parsing are kept in _unknownFields and written back
 * out, so they survive a parse-and-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 0500
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  /// <summary>
  /// Initialize a tags filter object for a single document,
  /// based on its linked lists
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class InitializeFilterRequest : pb::IMessage<InitializeFilterRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory builds a fresh empty instance for each parse, so parsed messages
    /// never share state.
    /// </summary>
    private static readonly pb::MessageParser<InitializeFilterRequest> _parser = new pb::MessageParser<InitializeFilterRequest>(() => new InitializeFilterRequest());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in; null means there are no unknown
    /// fields, and every method here checks for it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<InitializeFilterRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position of this message in the file descriptor built by TagsReflection; it has to match
      // the order of messages in that descriptor or reflection will describe the wrong type.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[94]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeFilterRequest() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeFilterRequest(InitializeFilterRequest other) : this() {
      docName_ = other.docName_;
      // The nested filter is deep-copied so that changes to the copy's filter do not reach the
      // original; strings cannot be changed in place and bools are values, so those fields are
      // assigned directly.
      filters_ = other.filters_ != null ? other.filters_.Clone() : null;
      satisfies_ = other.satisfies_;
      excludeMembers_ = other.excludeMembers_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeFilterRequest Clone() {
      return new InitializeFilterRequest(this);
    }

    /// <summary>Field number for the "docName" field.</summary>
    public const int DocNameFieldNumber = 1;
    private string docName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocName {
      get { return docName_; }
      set {
        // Null is rejected with an ArgumentNullException, and the empty string is what stands for
        // "not set" on the wire.
        docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "filters" field.</summary>
    public const int FiltersFieldNumber = 2;
    private global::GrpcProto.Protos.TagsFilterProto filters_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::GrpcProto.Protos.TagsFilterProto Filters {
      get { return filters_; }
      set {
        // Null is accepted here and means the field is absent, so it is neither written nor
        // counted in the size.
        filters_ = value;
      }
    }

    /// <summary>Field number for the "satisfies" field.</summary>
    public const int SatisfiesFieldNumber = 3;
    private bool satisfies_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Satisfies {
      get { return satisfies_; }
      set {
        satisfies_ = value;
      }
    }

    /// <summary>Field number for the "excludeMembers" field.</summary>
    public const int ExcludeMembersFieldNumber = 4;
    private bool excludeMembers_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool ExcludeMembers {
      get { return excludeMembers_; }
      set {
        excludeMembers_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as InitializeFilterRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(InitializeFilterRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (DocName != other.DocName) return false;
      // object.Equals treats two null filters as equal and otherwise defers to the filter's own
      // equality.
      if (!object.Equals(Filters, other.Filters)) return false;
      if (Satisfies != other.Satisfies) return false;
      if (ExcludeMembers != other.ExcludeMembers) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Only non-default fields are XORed into the hash, which keeps it in line with Equals: two
      // messages that compare equal produce the same value.
      int hash = 1;
      if (DocName.Length != 0) hash ^= DocName.GetHashCode();
      if (filters_ != null) hash ^= Filters.GetHashCode();
      if (Satisfies != false) hash ^= Satisfies.GetHashCode();
      if (ExcludeMembers != false) hash ^= ExcludeMembers.GetHashCode();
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
      if (DocName.Length != 0) {
        // 10 is (field 1 << 3) | wire type 2, a length-delimited value.
        output.WriteRawTag(10);
        output.WriteString(DocName);
      }
      if (filters_ != null) {
        // 18 is (2 << 3) | 2, so the nested message is written with a length prefix.
        output.WriteRawTag(18);
        output.WriteMessage(Filters);
      }
      if (Satisfies != false) {
        // 24 is (3 << 3) | 0, a varint.
        output.WriteRawTag(24);
        output.WriteBool(Satisfies);
      }
      if (ExcludeMembers != false) {
        // 32 is (4 << 3) | 0, a varint.
        output.WriteRawTag(32);
        output.WriteBool(ExcludeMembers);
      }
      if (_unknownFields != null) {
        // Unknown fields go after the known ones.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (DocName.Length != 0) {
        // One tag byte plus the length prefix and the UTF-8 bytes; for "abc" that is 1 + (1 + 3) =
        // 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
      }
      if (filters_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Filters);
      }
      if (Satisfies != false) {
        // One tag byte, plus one byte because true is the varint 1.
        size += 1 + 1;
      }
      if (ExcludeMembers != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(InitializeFilterRequest other) {
      if (other == null) {
        return;
      }
      // Only non-default values are copied over, so an empty name or a false flag in other can
      // never clear a value already set here.
      if (other.DocName.Length != 0) {
        DocName = other.DocName;
      }
      if (other.filters_ != null) {
        // The nested filter is merged field by field rather than replaced, and it is created first
        // when this side has none.
        if (filters_ == null) {
          Filters = new global::GrpcProto.Protos.TagsFilterProto();
        }
        Filters.MergeFrom(other.Filters);
      }
      if (other.Satisfies != false) {
        Satisfies = other.Satisfies;
      }
      if (other.ExcludeMembers != false) {
        ExcludeMembers = other.ExcludeMembers;
      }
      // Unknown fields from both messages are combined into one set.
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
      // ReadTag returns 0 at the end of the input or at the current length limit, and that ends
      // the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below is stored rather than dropped, and this includes a known
            // field number that arrives with an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // When the field occurs more than once, the last occurrence wins.
            DocName = input.ReadString();
            break;
          }
          case 18: {
            // Repeated occurrences of field 2 are merged into the existing filter rather than
            // replacing it, matching MergeFrom(InitializeFilterRequest).
            if (filters_ == null) {
              Filters = new global::GrpcProto.Protos.TagsFilterProto();
            }
            input.ReadMessage(Filters);
            break;
          }
          case 24: {
            Satisfies = input.ReadBool();
            break;
          }
          case 32: {
            ExcludeMembers = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
