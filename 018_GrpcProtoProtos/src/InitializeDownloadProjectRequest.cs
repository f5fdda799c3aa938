/*
 * Defines a protobuf request message that holds a repeated list of filter strings (field 1) and an
 * optional Timestamp (field 2). To serialize, WriteTo passes the message to the stream, which
 * calls back into InternalWriteTo. To parse, MergeFrom(CodedInputStream) calls back into
 * InternalMergeFrom, which dispatches on each wire tag. Tags the message does not recognise are
 * kept in _unknownFields, which clone, merge, equality, hashing and serialization all carry along.
 * CalculateSize must count exactly the bytes that InternalWriteTo emits.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class InitializeDownloadProjectRequest : pb::IMessage<InitializeDownloadProjectRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser for all instances; its factory builds empty messages for the parser to
    /// fill.
    /// </summary>
    private static readonly pb::MessageParser<InitializeDownloadProjectRequest> _parser = new pb::MessageParser<InitializeDownloadProjectRequest>(() => new InitializeDownloadProjectRequest());
    private pb::UnknownFieldSet _unknownFields;
    public const int FiltersFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field number 1 shifted left by three bits, plus wire type 2 (length-delimited):
    /// 1*8+2 = 10.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_filters_codec
        = pb::FieldCodec.ForString(10);
    private readonly pbc::RepeatedField<string> filters_ = new pbc::RepeatedField<string>();

    public const int LastDownloadFieldNumber = 2;
    /// <summary>
    /// Null means the field is absent, so it is neither written, hashed nor compared as set.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp lastDownload_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<InitializeDownloadProjectRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 9 selects this message's descriptor from the containing file's descriptor.
      get { return global::GrpcProto.Protos.FilesReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeDownloadProjectRequest() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeDownloadProjectRequest(InitializeDownloadProjectRequest other) : this() {
      // The filter list is cloned and the Timestamp is deep-cloned, so changing the copy's fields
      // does not alter the source.
      filters_ = other.filters_.Clone();
      LastDownload = other.LastDownload != null ? other.LastDownload.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitializeDownloadProjectRequest Clone() {
      return new InitializeDownloadProjectRequest(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> Filters {
      get { return filters_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp LastDownload {
      get { return lastDownload_; }
      set {
        lastDownload_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // Any object that is not this message type becomes null here, so the typed overload returns
      // false.
      return Equals(other as InitializeDownloadProjectRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(InitializeDownloadProjectRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares the elements in order, so the same filters in a different
      // order are unequal.
      if(!filters_.Equals(other.filters_)) return false;
      // object.Equals treats two null timestamps as equal and null against non-null as unequal.
      if (!object.Equals(LastDownload, other.LastDownload)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= filters_.GetHashCode();
      // The timestamp adds to the hash only when it is set, matching how Equals treats null.
      if (lastDownload_ != null) hash ^= LastDownload.GetHashCode();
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
      // Writes each filter with tag 10. An empty list writes nothing.
      filters_.WriteTo(ref output, _repeated_filters_codec);
      if (lastDownload_ != null) {
        // Tag 18 is field 2 with wire type 2: 2*8+2 = 18.
        output.WriteRawTag(18);
        output.WriteMessage(LastDownload);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      size += filters_.CalculateSize(_repeated_filters_codec);
      if (lastDownload_ != null) {
        // The 1 is the single byte for tag 18. ComputeMessageSize adds the length prefix and the
        // Timestamp's body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LastDownload);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(InitializeDownloadProjectRequest other) {
      if (other == null) {
        return;
      }
      // Filters from other are appended after the existing ones, so merging a message into itself
      // doubles the list.
      filters_.Add(other.filters_);
      if (other.lastDownload_ != null) {
        if (lastDownload_ == null) {
          // A Timestamp is created only when needed, then merged field by field, so values already
          // set here are overwritten only by fields other has set.
          LastDownload = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        LastDownload.MergeFrom(other.LastDownload);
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
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised fields are stored rather than dropped, so re-serializing keeps them.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each occurrence of tag 10 appends to the list, so repeated entries accumulate.
            filters_.AddEntriesFrom(ref input, _repeated_filters_codec);
            break;
          }
          case 18: {
            // If field 2 appears more than once, later occurrences merge into the same Timestamp
            // instead of replacing it.
            if (lastDownload_ == null) {
              LastDownload = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(LastDownload);
            break;
          }
        }
      }
    }

  }

  #endregion
}

#endregion Designer generated code
