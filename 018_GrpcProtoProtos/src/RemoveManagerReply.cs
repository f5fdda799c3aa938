/*
 * Holds a protobuf message with no declared fields, so its only state is whatever unknown fields
 * arrive on the wire, kept so they survive parsing, copying, comparing and serializing. Parsing
 * runs from MergeFrom(CodedInputStream) into InternalMergeFrom, which stores each field it reads
 * in _unknownFields. Writing runs from WriteTo into InternalWriteTo, which emits that set again.
 * Equality, hashing, size and cloning all rest on that one field, so two empty replies compare
 * equal and serialize to zero bytes.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed class RemoveManagerReply : pb::IMessage<RemoveManagerReply>
      , pb::IBufferMessage {
    /// <summary>
    /// The shared parser builds a fresh empty instance through the factory lambda for each parse.
    /// </summary>
    private static readonly pb::MessageParser<RemoveManagerReply> _parser = new pb::MessageParser<RemoveManagerReply>(() => new RemoveManagerReply());

    /// <summary>
    /// Stays null until an unknown field is read or merged, and every method below treats null as
    /// an empty set.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<RemoveManagerReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbc::MessageDescriptor Descriptor {
      // The descriptor is fetched by position from the TagsReflection message list, so it depends
      // on the message order there.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[213]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbc::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RemoveManagerReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RemoveManagerReply(RemoveManagerReply other) : this() {
      // Cloning the unknown set keeps the copy from sharing it with other.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RemoveManagerReply Clone() {
      return new RemoveManagerReply(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // A value that is not a RemoveManagerReply becomes null through "as", which the typed
      // overload then rejects.
      return Equals(other as RemoveManagerReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(RemoveManagerReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // With no declared fields, equality depends only on the unknown field sets, and two
      // instances whose sets are both null compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starting at 1 means a message with no unknown fields hashes to 1.
      int hash = 1;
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
      // WriteRawMessage routes back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // An empty reply has size 0, which matches the zero bytes InternalWriteTo writes for it.
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(RemoveManagerReply other) {
      if (other == null) {
        return;
      }
      // Merging combines the two unknown sets, and a null other was already skipped above.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls InternalMergeFrom below to do the actual reading.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. Since no field numbers are
      // declared, every tag goes to the unknown set, which also reads that field's value.
      while ((tag = input.ReadTag()) != 0) {
      _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
      }
    }
  }

}
