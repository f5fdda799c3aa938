/*
 * A protobuf message with two string fields, connParameter (field 1) and insString (field 2), plus
 * copying, equality, hashing, size computation, serialization and parsing. The public WriteTo and
 * MergeFrom(CodedInputStream) hand off to the runtime, which calls back into InternalWriteTo and
 * InternalMergeFrom where the field encoding actually happens. A field holding the empty string
 * counts as unset, so it is skipped when writing, sizing, hashing and merging from another
 * message. Tags the parser does not recognize are kept in _unknownFields and written back after
 * the known fields, so they survive a read-write round trip.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {
  public sealed class DbInsertRequest : pb::IMessage<DbInsertRequest>
    , pb::IMessage
    , pb::IBufferMessage
  {
    /// <summary>
    /// The parser builds a fresh empty instance through this factory and then merges the input
    /// bytes into it.
    /// </summary>
    private static readonly pb::MessageParser<DbInsertRequest> _parser = new pb::MessageParser<DbInsertRequest>(() => new DbInsertRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<DbInsertRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 10 is this message's position among the message types of DbconnectionReflection's
      // file descriptor, so it must stay in step with that descriptor.
      get { return global::GrpcProto.Protos.DbconnectionReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DbInsertRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DbInsertRequest(DbInsertRequest other) : this() {
      // Strings are immutable, so sharing the references is enough, while the unknown-field set is
      // cloned so the copy and the original do not share one set.
      connParameter_ = other.connParameter_;
      insString_ = other.insString_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DbInsertRequest Clone() {
      return new DbInsertRequest(this);
    }

    /// <summary>Field number for the "connParameter" field.</summary>
    public const int ConnParameterFieldNumber = 1;
    private string connParameter_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ConnParameter {
      get { return connParameter_; }
      set {
        // CheckNotNull throws on null, which keeps both fields non-null and makes the unguarded
        // Length checks elsewhere in the class valid.
        connParameter_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "insString" field.</summary>
    public const int InsStringFieldNumber = 2;
    private string insString_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string InsString {
      get { return insString_; }
      set {
        insString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DbInsertRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(DbInsertRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality compares by value, and the static Equals on the unknown fields treats
      // two null sets as equal.
      if (ConnParameter != other.ConnParameter) return false;
      if (InsString != other.InsString) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Only non-empty fields are XORed in, so a default message hashes to 1, and messages that
      // are equal get the same hash.
      int hash = 1;
      if (ConnParameter.Length != 0) hash ^= ConnParameter.GetHashCode();
      if (InsString.Length != 0) hash ^= InsString.GetHashCode();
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
      if (ConnParameter.Length != 0) {
        // Tag 10 is (field 1 << 3) | wire type 2 (length-delimited), and tag 18 below is (field 2
        // << 3) | 2.
        output.WriteRawTag(10);
        output.WriteString(ConnParameter);
      }
      if (InsString.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(InsString);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (ConnParameter.Length != 0) {
        // The size is one tag byte plus the length-prefix varint plus the UTF-8 bytes, so "abc"
        // adds 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnParameter);
      }
      if (InsString.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(InsString);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(DbInsertRequest other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-empty values overwrite, so if this message has InsString "x" and other has "",
      // the result keeps "x".
      if (other.ConnParameter.Length != 0) {
        ConnParameter = other.ConnParameter;
      }
      if (other.InsString.Length != 0) {
        InsString = other.InsString;
      }
      // Unknown fields from both messages are combined rather than replaced.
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
            // Any other tag lands here, including field 1 or 2 sent with an unexpected wire type,
            // such as tag 8 (field 1 as a varint).
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field appears more than once, each read overwrites the last, so the final
            // occurrence wins.
            ConnParameter = input.ReadString();
            break;
          }
          case 18: {
            InsString = input.ReadString();
            break;
          }
        }
      }
    }
  }
}
