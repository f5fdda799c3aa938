/*
 * A protobuf message that carries a vector name, a string-to-string properties map and two boolean
 * flags, with the serialization, parsing, merging, equality and cloning the Google.Protobuf
 * runtime calls. WriteTo and MergeFrom(CodedInputStream) hand off to the library, which calls back
 * into InternalWriteTo and InternalMergeFrom. CalculateSize must count exactly the bytes
 * InternalWriteTo emits. Fields at their default value (empty string, false) are skipped on write
 * and do not overwrite anything on merge. Tags the switch does not recognise are kept in
 * _unknownFields so they survive a parse-and-write round trip.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

namespace GrpcProto.Protos {

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  public sealed partial class AddTagToDynamicVectorRequest : pb::IMessage<AddTagToDynamicVectorRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory lambda gives each parse a fresh instance, which the parser then fills from the
    /// input.
    /// </summary>
    private static readonly pb::MessageParser<AddTagToDynamicVectorRequest> _parser = new pb::MessageParser<AddTagToDynamicVectorRequest>(() => new AddTagToDynamicVectorRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read, so every direct use checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<AddTagToDynamicVectorRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by its position in the MessageTypes list of the file-level
      // reflection descriptor.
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
      // Partial hook: if no other part of the class implements OnConstruction, the compiler drops
      // this call.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AddTagToDynamicVectorRequest(AddTagToDynamicVectorRequest other) : this() {
      vectorName_ = other.vectorName_;
      // Cloning the map gives the copy its own entries, so edits to one message's Properties do
      // not show in the other; the string fields can share references because strings are
      // immutable.
      properties_ = other.properties_.Clone();
      canPauseUnpause_ = other.canPauseUnpause_;
      canSaveManager_ = other.canSaveManager_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AddTagToDynamicVectorRequest Clone() {
      return new AddTagToDynamicVectorRequest(this);
    }

    /// <summary>Field number for the "vector_name" field.</summary>
    public const int VectorNameFieldNumber = 1;
    /// <summary>
    /// Starts as "" and the setter rejects null, so the VectorName.Length checks elsewhere never
    /// meet a null.
    /// </summary>
    private string vectorName_ = "";
    /// <summary>
    /// Vector tag name
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string VectorName {
      get { return vectorName_; }
      set {
        vectorName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "properties" field.</summary>
    public const int PropertiesFieldNumber = 2;
    /// <summary>
    /// Tags follow (field number &lt;&lt; 3) | wire type: inside each entry the key is 1&lt;&lt;3|2
    /// = 10 and the value is 2&lt;&lt;3|2 = 18, and each entry as a whole goes out under 18, field
    /// 2 length-delimited.
    /// </summary>
    private static readonly pbc::MapField<string, string>.Codec _map_properties_codec
        = new pbc::MapField<string, string>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForString(18, ""), 18);
    /// <summary>
    /// Readonly with a getter only: callers change the contents through Properties but cannot swap
    /// the map.
    /// </summary>
    private readonly pbc::MapField<string, string> properties_ = new pbc::MapField<string, string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::MapField<string, string> Properties {
      get { return properties_; }
    }

    /// <summary>Field number for the "can_pause_unpause" field.</summary>
    public const int CanPauseUnpauseFieldNumber = 3;
    private bool canPauseUnpause_;
    /// <summary>
    /// Can pause/unpause?
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool CanPauseUnpause {
      get { return canPauseUnpause_; }
      set {
        canPauseUnpause_ = value;
      }
    }

    /// <summary>Field number for the "can_save_manager" field.</summary>
    public const int CanSaveManagerFieldNumber = 4;
    private bool canSaveManager_;
    /// <summary>
    /// Can save/load this vector?
    /// </summary>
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
      // The as-cast yields null for any other type, which the typed overload answers with false.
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
      if (!Properties.Equals(other.Properties)) return false;
      if (CanPauseUnpause != other.CanPauseUnpause) return false;
      if (CanSaveManager != other.CanSaveManager) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Fields at their default are left out of the hash; Equals treats such fields as equal, so
      // equal messages still hash alike.
      int hash = 1;
      if (VectorName.Length != 0) hash ^= VectorName.GetHashCode();
      // The map is always folded in, even when empty.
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
      // Produces JSON-style text meant for logs and debugging.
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
      // Tag 10 is field 1 length-delimited; an empty name writes nothing, and a reader then keeps
      // the default "".
      if (VectorName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(VectorName);
      }
      // Writes one tag-18 entry per map pair; an empty map adds no bytes.
      properties_.WriteTo(ref output, _map_properties_codec);
      if (CanPauseUnpause != false) {
        // Tag 24 is 3<<3|0, field 3 as a varint; tag 32 below is 4<<3|0 for field 4.
        output.WriteRawTag(24);
        output.WriteBool(CanPauseUnpause);
      }
      if (CanSaveManager != false) {
        output.WriteRawTag(32);
        output.WriteBool(CanSaveManager);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after all known ones.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (VectorName.Length != 0) {
        // One tag byte plus the length prefix and UTF-8 bytes: "abc" costs 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(VectorName);
      }
      size += properties_.CalculateSize(_map_properties_codec);
      if (CanPauseUnpause != false) {
        // One tag byte and one varint byte, since a true bool encodes as 1.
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
      // Merging null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // A default value in other means "not set", so an empty name never clears this one.
      if (other.VectorName.Length != 0) {
        VectorName = other.VectorName;
      }
      // Copies every entry of other's map into this map.
      properties_.Add(other.properties_);
      // Because false is never copied, a merge can switch a flag on but never off.
      if (other.CanPauseUnpause != false) {
        CanPauseUnpause = other.CanPauseUnpause;
      }
      if (other.CanSaveManager != false) {
        CanSaveManager = other.CanSaveManager;
      }
      // The helper combines both unknown-field sets.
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
            // Unrecognised tags land here, including a known field number sent with an unexpected
            // wire type, since its combined tag matches no case.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the field appears more than once, the last value read wins.
            VectorName = input.ReadString();
            break;
          }
          case 18: {
            // Each tag-18 occurrence holds one key/value entry, which is read and added to the
            // map.
            properties_.AddEntriesFrom(ref input, _map_properties_codec);
            break;
          }
          case 24: {
            CanPauseUnpause = input.ReadBool();
            break;
          }
          case 32: {
            CanSaveManager = input.ReadBool();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
