/*
 * Holds a reply message carrying one optional Timestamp, FirstDate, and converts it to and from
 * the protobuf wire format. Parsing goes through the shared Parser or MergeFrom on a
 * CodedInputStream, which passes control to InternalMergeFrom. Writing goes through WriteTo into
 * InternalWriteTo, and CalculateSize gives the byte count of that same layout. Fields with tags
 * this class does not know are kept in _unknownFields, so they survive a read-then-write round
 * trip and take part in equality, hashing, copying and merging. A null FirstDate means the field
 * is absent and is skipped on output.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {

  public sealed class GetFirstHistoricDateReply : pb::IMessage<GetFirstHistoricDateReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A single static parser is shared by every use, and its factory creates a fresh, empty
    /// instance for each parse.
    /// </summary>
    private static readonly pb::MessageParser<GetFirstHistoricDateReply> _parser = new pb::MessageParser<GetFirstHistoricDateReply>(() => new GetFirstHistoricDateReply());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in; the write, size and hash paths
    /// check for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetFirstHistoricDateReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by its position in HistoryReflection's message list, so the index
      // ties this class to that list's order.
      get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[27]; }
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
      // This is a deep copy: the Timestamp is cloned rather than shared, so changing the copy's
      // date leaves the source untouched.
      firstDate_ = other.firstDate_ != null ? other.firstDate_.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetFirstHistoricDateReply Clone() {
      return new GetFirstHistoricDateReply(this);
    }

    /// <summary>Field number for the "firstDate" field.</summary>
    public const int FirstDateFieldNumber = 1;
    private global::Google.Protobuf.WellKnownTypes.Timestamp firstDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp FirstDate {
      get { return firstDate_; }
      set {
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
      // object.Equals treats two null dates as equal and a null date against a set one as unequal;
      // otherwise it compares the Timestamp values.
      if (!object.Equals(FirstDate, other.FirstDate)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each part that is present, so an empty message hashes to 1.
      int hash = 1;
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
      // Writes the known field first and any preserved unknown fields after it.
      if (firstDate_ != null) {
        // Tag 10 is field number 1 shifted left three bits, ORed with wire type 2
        // (length-delimited): (1 << 3) | 2 = 10.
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
        // Counts one byte for tag 10, plus the length prefix and body that ComputeMessageSize
        // reports for the nested message.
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
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      // The date is merged field by field into the existing Timestamp instead of replacing it, and
      // a null date in other leaves this one unchanged.
      if (other.firstDate_ != null) {
        if (firstDate_ == null) {
          FirstDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        FirstDate.MergeFrom(other.FirstDate);
      }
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
            // Unrecognised tags are stored rather than dropped, so InternalWriteTo can write them
            // back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated field-1 entry merges into the same Timestamp instead of starting a new
            // one, the same way MergeFrom(GetFirstHistoricDateReply) handles it.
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
}
