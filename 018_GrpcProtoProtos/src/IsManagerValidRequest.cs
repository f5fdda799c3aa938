/*
 * Holds a manager name for a validity request and converts it to and from the protocol buffer wire
 * format. Parsing goes through Parser or MergeFrom(CodedInputStream), which hand off to
 * InternalMergeFrom. Writing goes through WriteTo into InternalWriteTo, and CalculateSize must
 * count exactly the bytes that InternalWriteTo emits. Fields the reader doesn't recognise are kept
 * in _unknownFields, so they survive copying, merging and rewriting. An empty name is treated as
 * unset: it is never written, and a merge never copies it over an existing name.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  public sealed class IsManagerValidRequest : pb::IMessage<IsManagerValidRequest>
      , pb::IBufferMessage
      {
    /// <summary>
    /// The shared parser builds each message with the parameterless constructor, so parsing always
    /// starts from an empty name and no unknown fields.
    /// </summary>
    private static readonly pb::MessageParser<IsManagerValidRequest> _parser = new pb::MessageParser<IsManagerValidRequest>(() => new IsManagerValidRequest());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in, and every use below checks for
    /// null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<IsManagerValidRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by its position in the file descriptor's list of message
      // types, so the index must follow the order of messages in the schema.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[63]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Constructor for empty messages.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public IsManagerValidRequest() {
      // Starts as an empty string rather than null, so the Length checks elsewhere never meet a
      // null.
      managerName_ = "";
    }

    /// <summary>Copy constructor for cloning messages.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public IsManagerValidRequest(IsManagerValidRequest other) : this() {
      // The unknown fields are cloned so the copy never shares that set with the source, while the
      // immutable string can be shared as it is.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      managerName_ = other.managerName_;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public IsManagerValidRequest Clone() {
      return new IsManagerValidRequest(this);
    }

    /// <summary>Field number for the "managerName" field.</summary>
    public const int ManagerNameFieldNumber = 1;
    private string managerName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ManagerName {
      get { return managerName_; }
      set {
        // Rejects null, which keeps the name from ever being null; assign an empty string to clear
        // it.
        managerName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as IsManagerValidRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(IsManagerValidRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality here is ordinal, so names that differ only in case are not equal.
      if (ManagerName != other.ManagerName) return false;
      // The static Equals treats two null sets as equal, so two messages without unknown fields
      // compare by name alone.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Skipping an empty name means a fresh message with no unknown fields hashes to 1.
      if (ManagerName.Length != 0) hash ^= ManagerName.GetHashCode();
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
      // Hands off to InternalWriteTo through the buffer-based write path.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (ManagerName.Length != 0) {
        // Tag 10 is field number 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10.
        output.WriteRawTag(10);
        output.WriteString(ManagerName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (ManagerName.Length != 0) {
        // The 1 counts the single tag byte, and ComputeStringSize adds the length prefix and the
        // UTF-8 bytes, so "Ann" gives 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ManagerName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(IsManagerValidRequest other) {
      if (other == null) {
        return;
      }
      // An empty name in other counts as unset and leaves the current name unchanged.
      if (other.ManagerName.Length != 0) {
        ManagerName = other.ManagerName;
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
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any other tag, including field 1 with an unexpected wire type, is kept as an unknown
            // field rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, the last value read wins.
            ManagerName = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
