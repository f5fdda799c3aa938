/*
 * A protobuf message type with no declared fields, so its only content is whatever fields arrive
 * on the wire, kept in an unknown field set. Parsing goes from MergeFrom(CodedInputStream) through
 * ReadRawMessage into InternalMergeFrom, which stores every field it reads in that set. Writing
 * goes from WriteTo through WriteRawMessage into InternalWriteTo, which writes the set back out.
 * Copying, merging, equality, hashing and size all work only on that set. Its descriptor is looked
 * up by position in the TagsReflection file descriptor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code
namespace GrpcProto.Protos {
  using pb = global::Google.Protobuf;
  using pbc = global::Google.Protobuf.Collections;
  using pbr = global::Google.Protobuf.Reflection;
  using scg = global::System.Collections.Generic;
  #region Messages
  public sealed class FinalizeRetrieveTagsNameByManagerRequest :
  pb::IMessage<FinalizeRetrieveTagsNameByManagerRequest>, pb::IBufferMessage {
    /// <summary>
    /// One shared parser that creates a fresh empty instance for each parse and then merges the
    /// input into it.
    /// </summary>
    private static readonly pb::MessageParser<FinalizeRetrieveTagsNameByManagerRequest> _parser = new pb::MessageParser<FinalizeRetrieveTagsNameByManagerRequest>(() => new FinalizeRetrieveTagsNameByManagerRequest());
    /// <summary>
    /// Stays null until a parse or merge brings in fields, and every member treats null as having
    /// no fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public FinalizeRetrieveTagsNameByManagerRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public FinalizeRetrieveTagsNameByManagerRequest(FinalizeRetrieveTagsNameByManagerRequest other) : this() {
      // The unknown field set is the only state, so cloning it is the whole copy.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public FinalizeRetrieveTagsNameByManagerRequest Clone() {
      return new FinalizeRetrieveTagsNameByManagerRequest(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as FinalizeRetrieveTagsNameByManagerRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(FinalizeRetrieveTagsNameByManagerRequest other) {
      if (other == null) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The static object.Equals counts two null sets as equal and a null set as unequal to a
      // non-null one, so two instances without unknown fields compare equal.
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // With no unknown fields the seed of 1 is returned unchanged, so every empty instance hashes
      // to 1.
      int hash = 1;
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
      // WriteRawMessage calls back into InternalWriteTo through the IBufferMessage interface.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // With no unknown fields the size is 0, so the encoded message is an empty payload.
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(FinalizeRetrieveTagsNameByManagerRequest other) {
      // Merging from null does nothing and does not throw.
      if (other == null) {
        return;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls back into InternalMergeFrom with a parse context.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      // ReadTag returns 0 when the input is used up, which ends the loop. Because no fields are
      // declared, each tag and its value go into the unknown set, so they are kept and written
      // back unchanged.
      while (input.ReadTag() != 0) {
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
      }
    }
    #region Static variables
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<FinalizeRetrieveTagsNameByManagerRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The index 110 picks this message by its position in the file's message list, so it must
      // stay in step with that order.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[110]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    #endregion

  }
  #endregion
}
#endregion Designer generated code
#pragma warning restore 1591, 0612, 3021
