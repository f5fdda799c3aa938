/*
 * Holds a request made of a document name, an optional nested tag-filter message and two boolean
 * flags, and converts it to and from the protobuf binary format. Parsing goes through Parser or
 * MergeFrom(CodedInputStream), which hand off to InternalMergeFrom to read one tag at a time.
 * Writing goes from WriteTo to InternalWriteTo, and CalculateSize must agree byte for byte with
 * what InternalWriteTo emits. Fields left at their default (empty string, false, null message) are
 * skipped when writing, hashing and merging, so a default value cannot be told apart from an
 * absent one. Tags this class does not recognise are kept in _unknownFields and written out again.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {

  #region Messages
  public sealed class InitializeFilterRequest : pb::IMessage<InitializeFilterRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The shared parser builds every message through the parameterless constructor, so DocName
    /// starts as an empty string rather than null.
    /// </summary>
    private static readonly pb::MessageParser<InitializeFilterRequest> _parser = new pb::MessageParser<InitializeFilterRequest>(() => new InitializeFilterRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, and every use of it checks for
    /// null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<InitializeFilterRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the descriptor by its position in the message types declared in TagsReflection,
      // so the index must match the order of messages there.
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
      // docName_ must never be null, because hashing, writing, size calculation and merging all
      // read DocName.Length without a null check.
      docName_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeFilterRequest(InitializeFilterRequest other) : this() {
      excludeMembers_ = other.excludeMembers_;
      docName_ = other.docName_;
      // The nested filter is cloned so the copy and the source do not share one mutable
      // TagsFilterProto, and a null filter stays null.
      filters_ = other.filters_ != null ? other.filters_.Clone() : null;
      satisfies_ = other.satisfies_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeFilterRequest Clone() {
      return new InitializeFilterRequest(this);
    }

    /// <summary>Field number for the "doc_name" field.</summary>
    public const int DocNameFieldNumber = 1;
    private string docName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocName {
      get { return docName_; }
      set {
        // Rejects null to keep the constructor's non-null rule, so an empty string is how this
        // field is cleared.
        docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "filters" field.</summary>
    public const int FiltersFieldNumber = 2;
    /// <summary>
    /// Null means the field is absent, and unlike DocName it gets no default instance, so callers
    /// must check it before use.
    /// </summary>
    private global::GrpcProto.Protos.TagsFilterProto filters_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::GrpcProto.Protos.TagsFilterProto Filters {
      get { return filters_; }
      set {
        // There is no null check here, so assigning null clears the nested filter and drops it
        // from the wire output.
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

    /// <summary>Field number for the "exclude_members" field.</summary>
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
      if (ExcludeMembers != other.ExcludeMembers) return false;
      if (DocName != other.DocName) return false;
      // object.Equals handles either side being null and otherwise uses TagsFilterProto's own
      // Equals.
      if (!object.Equals(Filters, other.Filters)) return false;
      if (Satisfies != other.Satisfies) return false;
      // Unknown fields count as well, so two messages that differ only in unrecognised data are
      // not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Each non-default field is XORed into a starting value of 1, and default fields add
      // nothing, so equal messages always give equal hashes.
      int hash = 1;
      if (ExcludeMembers != false) hash ^= ExcludeMembers.GetHashCode();
      if (DocName.Length != 0) hash ^= DocName.GetHashCode();
      if (filters_ != null) hash ^= Filters.GetHashCode();
      if (Satisfies != false) hash ^= Satisfies.GetHashCode();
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
      // Each tag byte is the field number shifted left three bits plus the wire type: 10 is field
      // 1 length-delimited, 18 is field 2 length-delimited, and 24 and 32 are fields 3 and 4 as
      // varints.
      if (DocName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(DocName);
      }
      if (filters_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Filters);
      }
      if (Satisfies != false) {
        output.WriteRawTag(24);
        output.WriteBool(Satisfies);
      }
      if (ExcludeMembers != false) {
        output.WriteRawTag(32);
        output.WriteBool(ExcludeMembers);
      }
      // Unknown fields are written last, after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Each bool field costs one tag byte plus one value byte, while strings and messages cost
      // one tag byte plus a length prefix and their content; for example, a DocName of "abc" adds
      // 1 + 1 + 3 = 5 bytes.
      int size = 0;
      if (ExcludeMembers != false) {
        size += 1 + 1;
      }
      if (DocName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
      }
      if (filters_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Filters);
      }
      if (Satisfies != false) {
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
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Scalar fields are copied only when they are non-default, so a merge cannot reset a true
      // flag to false or a name to empty.
      if (other.ExcludeMembers != false) {
        ExcludeMembers = other.ExcludeMembers;
      }
      if (other.DocName.Length != 0) {
        DocName = other.DocName;
      }
      // The nested filter is merged field by field into the existing one instead of replacing it,
      // and an empty one is created first if none is present.
      if (other.filters_ != null) {
        if (filters_ == null) {
          Filters = new global::GrpcProto.Protos.TagsFilterProto();
        }
        Filters.MergeFrom(other.Filters);
      }
      if (other.Satisfies != false) {
        Satisfies = other.Satisfies;
      }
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
      // ReadTag returns 0 at the end of input, which ends the loop, and a known field number
      // arriving with an unexpected wire type matches no case and is kept as an unknown field.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 32: {
            // When a scalar field appears more than once, each occurrence overwrites the previous
            // one, so the last value read wins.
            ExcludeMembers = input.ReadBool();
            break;
          }
          case 10: {
            DocName = input.ReadString();
            break;
          }
          case 18: {
            // A repeated filter field merges into the same TagsFilterProto instead of replacing
            // it, which follows protobuf's rule for embedded messages.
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
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
