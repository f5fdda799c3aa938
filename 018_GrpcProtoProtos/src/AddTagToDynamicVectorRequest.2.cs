/*
 * Holds a request with a name string, a string-to-string property map and two boolean flags, and
 * converts it to and from the protobuf binary format. Writing goes from WriteTo through
 * WriteRawMessage into InternalWriteTo, and CalculateSize must count exactly the bytes that method
 * emits. Reading goes from MergeFrom(CodedInputStream) into InternalMergeFrom, which dispatches on
 * each wire tag. Fields still at their default value (empty string, false) are neither written,
 * hashed nor merged over existing values. Tags the reader does not recognise are kept in
 * _unknownFields, so they survive a parse-and-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed partial class AddTagToDynamicVectorRequest : pb::IMessage<AddTagToDynamicVectorRequest>, pb::IBufferMessage
   {
    /// <summary>
    /// One parser instance is shared by all callers, and its factory gives each parse a fresh empty
    /// message to fill.
    /// </summary>
    private static readonly pb::MessageParser<AddTagToDynamicVectorRequest> _parser = new pb::MessageParser<AddTagToDynamicVectorRequest>(() => new AddTagToDynamicVectorRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, so every use below checks for
    /// null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<AddTagToDynamicVectorRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by this message's position in the tags file's message list.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[90]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AddTagToDynamicVectorRequest() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AddTagToDynamicVectorRequest(AddTagToDynamicVectorRequest other) : this() {
      vectorName_ = other.vectorName_;
      properties_ = other.properties_.Clone();
      canPauseUnpause_ = other.canPauseUnpause_;
      canSaveManager_ = other.canSaveManager_;
      // Strings are immutable and the bools are values, but the map is cloned so that editing the
      // copy's Properties leaves the original untouched.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AddTagToDynamicVectorRequest Clone() {
      return new AddTagToDynamicVectorRequest(this);
    }

    /// <summary>Field number for the "vectorName" field.</summary>
    public const int VectorNameFieldNumber = 1;
    private string vectorName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string VectorName {
      get { return vectorName_; }
      set {
        // Null is rejected here, which lets every other method call VectorName.Length without a
        // null check.
        vectorName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "properties" field.</summary>
    public const int PropertiesFieldNumber = 2;
    /// <summary>
    /// Each map entry is a nested record whose key is its field 1 (tag 10) and whose value is its
    /// field 2 (tag 18), and the whole entry is written under this message's tag 18.
    /// </summary>
    private static readonly pbc::MapField<string, string>.Codec _map_properties_codec
        = new pbc::MapField<string, string>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForString(18), 18);
    /// <summary>
    /// There is no setter, so callers change the map in place, and copying or merging adds entries
    /// rather than replacing the instance.
    /// </summary>
    private readonly pbc::MapField<string, string> properties_ = new pbc::MapField<string, string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::MapField<string, string> Properties {
      get { return properties_; }
    }

    /// <summary>Field number for the "canPauseUnpause" field.</summary>
    public const int CanPauseUnpauseFieldNumber = 3;
    private bool canPauseUnpause_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool CanPauseUnpause {
      get { return canPauseUnpause_; }
      set {
        canPauseUnpause_ = value;
      }
    }

    /// <summary>Field number for the "canSaveManager" field.</summary>
    public const int CanSaveManagerFieldNumber = 4;
    private bool canSaveManager_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool CanSaveManager {
      get { return canSaveManager_; }
      set {
        canSaveManager_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, and the typed overload returns false for null.
      return Equals(other as AddTagToDynamicVectorRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(AddTagToDynamicVectorRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (VectorName != other.VectorName) return false;
      // The maps are compared by their entries, not by reference.
      if (!Properties.Equals(other.Properties)) return false;
      if (CanPauseUnpause != other.CanPauseUnpause) return false;
      if (CanSaveManager != other.CanSaveManager) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Default values are skipped so the hash agrees with Equals. For example, an empty name with
      // both flags false hashes to 1 ^ Properties.GetHashCode().
      int hash = 1;
      if (VectorName.Length != 0) hash ^= VectorName.GetHashCode();
      hash ^= Properties.GetHashCode();
      if (CanPauseUnpause != false) hash ^= CanPauseUnpause.GetHashCode();
      if (CanSaveManager != false) hash ^= CanSaveManager.GetHashCode();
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
      // Tag 10 is field 1 shifted left three bits with wire type 2 (length-delimited), and an
      // empty name is omitted.
      if (VectorName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(VectorName);
      }
      // Each key/value pair is written as its own tag-18 entry, and an empty map writes nothing.
      properties_.WriteTo(ref output, _map_properties_codec);
      if (CanPauseUnpause != false) {
        // Tag 24 is field 3 with wire type 0 (varint), and tag 32 below is field 4 in the same
        // way.
        output.WriteRawTag(24);
        output.WriteBool(CanPauseUnpause);
      }
      if (CanSaveManager != false) {
        output.WriteRawTag(32);
        output.WriteBool(CanSaveManager);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (VectorName.Length != 0) {
        // One tag byte is added, plus the length prefix and UTF-8 bytes. For example, "ab" gives 1
        // + 1 + 2 = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(VectorName);
      }
      size += properties_.CalculateSize(_map_properties_codec);
      if (CanPauseUnpause != false) {
        // A true bool costs one tag byte and one value byte, so both flags set add 4 bytes in
        // total.
        size += 1 + 1;
      }
      if (CanSaveManager != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(AddTagToDynamicVectorRequest other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging cannot reset a name to empty or a flag back
      // to false.
      if (other.VectorName.Length != 0) {
        VectorName = other.VectorName;
      }
      // The other message's map entries are added into this message's existing map.
      properties_.Add(other.properties_);
      if (other.CanPauseUnpause != false) {
        CanPauseUnpause = other.CanPauseUnpause;
      }
      if (other.CanSaveManager != false) {
        CanSaveManager = other.CanSaveManager;
      }
      // Unknown fields from both messages are combined, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Dispatches to InternalMergeFrom below, filling this instance on top of whatever it already
      // holds.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0)
      #pragma warning disable CS0162
      switch(tag) {
          default:
            // This also catches a known field number arriving with an unexpected wire type, which
            // is kept as unknown data instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, the last value read wins.
            VectorName = input.ReadString();
            break;
          }
          case 18: {
            // Each tag-18 record holds one key/value entry, so repeated records add to the map one
            // at a time.
            properties_.AddEntriesFrom(ref input, _map_properties_codec);
            break;
          }
          case 24: {
            // A repeated field 3 or 4 likewise keeps only the last value read.
            CanPauseUnpause = input.ReadBool();
            break;
          }
          case 32: {
            CanSaveManager = input.ReadBool();
            break;
          }
        }
      #pragma warning restore CS0162
    }

  }

  #endregion

}

#endregion Designer generated code
