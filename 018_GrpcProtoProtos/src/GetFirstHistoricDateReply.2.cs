/*
 * Defines a protobuf reply message that carries one optional Timestamp, FirstDate, plus any fields
 * it does not recognize. Parsing goes through Parser or MergeFrom(CodedInputStream), which loops
 * over wire tags: tag 10 fills FirstDate and every other tag is kept in _unknownFields. Writing
 * goes through WriteTo, which emits the same two parts in that order, and CalculateSize mirrors
 * that write. Clone makes a deep copy, and Equals and GetHashCode both look at the date and the
 * unknown fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  /// <summary>
  ///Reply message
  /// </summary>
  public sealed class GetFirstHistoricDateReply : pb::IMessage<GetFirstHistoricDateReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Its factory creates a new, empty instance for each parse.
    /// </summary>
    private static readonly pb::MessageParser<GetFirstHistoricDateReply> _parser = new pb::MessageParser<GetFirstHistoricDateReply>(() => new GetFirstHistoricDateReply());
    /// <summary>
    /// Null until an unrecognized field is read or merged in; keeping these lets the message
    /// re-serialize them.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetFirstHistoricDateReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 27 selects the 28th message type in the History descriptor, which ties this class to
      // its schema entry.
      get { return HistoryReflection.Descriptor.MessageTypes[27]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetFirstHistoricDateReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetFirstHistoricDateReply(GetFirstHistoricDateReply other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      // The Timestamp is cloned, so editing the copy's date leaves the original unchanged; a null
      // date stays null.
      firstDate_ = other.firstDate_ != null ? other.firstDate_.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetFirstHistoricDateReply Clone() {
      return new GetFirstHistoricDateReply(this);
    }

    /// <summary>
    /// Field 1 with the length-delimited wire type 2 gives the tag (1 &lt;&lt; 3) | 2 = 10, which
    /// is used for both reading and writing.
    /// </summary>
    public const int FirstDateFieldNumber = 1;
    private global::Google.Protobuf.WellKnownTypes.Timestamp firstDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp FirstDate {
      get { return firstDate_; }
      set {
        // Null is accepted and means the field is absent, so it is not written.
        firstDate_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetFirstHistoricDateReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetFirstHistoricDateReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null dates as equal and otherwise uses Timestamp's own equality.
      if (!object.Equals(FirstDate, other.FirstDate)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // A null date adds nothing, so an empty message with no unknown fields hashes to 1.
      if (firstDate_ != null) hash ^= FirstDate.GetHashCode();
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
      if (firstDate_ != null) {
        // Tag 10 is followed by the Timestamp's length prefix and bytes.
        output.WriteRawTag(10);
        output.WriteMessage(FirstDate);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (firstDate_ != null) {
        // One byte for tag 10, plus the message size with its length prefix. For example, a
        // Timestamp with only seconds = 1 has a 2-byte body, a 1-byte length and a 1-byte tag, 4
        // bytes in all.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FirstDate);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetFirstHistoricDateReply other) {
      if (other == null) {
        return;
      }
      if (other.firstDate_ != null) {
        if (firstDate_ == null) {
          // A new Timestamp is created here so that other's object is never shared; fields set in
          // other then overwrite this one's.
          FirstDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        FirstDate.MergeFrom(other.FirstDate);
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
      switch(tag) {
          default:
            // Unrecognized tags are stored rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, each occurrence merges into the same Timestamp
            // instead of replacing it.
            if (firstDate_ == null) {
              FirstDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(FirstDate);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
