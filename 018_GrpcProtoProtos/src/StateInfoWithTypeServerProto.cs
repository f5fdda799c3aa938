#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
//Generated code. DO NOT EDIT!
namespace GrpcProto.Protos {
  /// <summary>
  ///Класс синхронизации, сообщяет клиенту факт 
  /// изменения элементов и требует обновитьстраницу в случае необходимости,
  /// иначе браузер покажет данные, котоаре отображал до изменений
  /// </summary>
  public sealed class StateInfoWithTypeServerProto : pb::IMessage<StateInfoWithTypeServerProto>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<StateInfoWithTypeServerProto> _parser = new pb::MessageParser<StateInfoWithTypeServerProto>(() => new StateInfoWithTypeServerProto());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<StateInfoWithTypeServerProto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[306]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public StateInfoWithTypeServerProto() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public StateInfoWithTypeServerProto(StateInfoWithTypeServerProto other) : this() {
      needsReload_ = other.needsReload_;
      tagsData_ = other.tagsData_.Clone();
      action_ = other.action_;
      viewerId_ = other.viewerId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public StateInfoWithTypeServerProto Clone() {
      return new StateInfoWithTypeServerProto(this);
    }

    /// <summary>Field number for the "needs_reload" field.</summary>
    public const int NeedsReloadFieldNumber = 1;
    private bool needsReload_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool NeedsReload {
      get { return needsReload_; }
      set {
        needsReload_ = value;
      }
    }

    /// <summary>Field number for the "tags_data" field.</summary>
    public const int TagsDataFieldNumber = 2;
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.ChangedItemWithTypeServerProto> _repeated_tagsData_codec
        = pb::FieldCodec.ForMessage(18, global::GrpcProto.Protos.ChangedItemWithTypeServerProto.Parser);
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.ChangedItemWithTypeServerProto> tagsData_ = new pbc::RepeatedField<global::GrpcProto.Protos.ChangedItemWithTypeServerProto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::GrpcProto.Protos.ChangedItemWithTypeServerProto> TagsData {
      get { return tagsData_; }
    }

    /// <summary>Field number for the "action" field.</summary>
    public const int ActionFieldNumber = 3;
    private int action_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Action {
      get { return action_; }
      set {
        action_ = value;
      }
    }

    /// <summary>Field number for the "viewer_id" field.</summary>
    public const int ViewerIdFieldNumber = 4;
    private string viewerId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ViewerId {
      get { return viewerId_; }
      set {
        viewerId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as StateInfoWithTypeServerProto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(StateInfoWithTypeServerProto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (NeedsReload != other.NeedsReload) return false;
      if(!tagsData_.Equals(other.tagsData_)) return false;
      if (Action != other.Action) return false;
      if (ViewerId != other.ViewerId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (NeedsReload != false) hash ^= NeedsReload.GetHashCode();
      hash ^= tagsData_.GetHashCode();
      if (Action != 0) hash ^= Action.GetHashCode();
      if (ViewerId.Length != 0) hash ^= ViewerId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (NeedsReload != false) {
        output.WriteRawTag(8);
        output.WriteBool(NeedsReload);
      }
      tagsData_.WriteTo(ref output, _repeated_tagsData_codec);
      if (Action != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Action);
      }
      if (ViewerId.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(ViewerId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (NeedsReload != false) {
        size += 1 + 1;
      }
      size += tagsData_.CalculateSize(_repeated_tagsData_codec);
      if (Action != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Action);
      }
      if (ViewerId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ViewerId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(StateInfoWithTypeServerProto other) {
      if (other == null) {
        return;
      }
      if (other.NeedsReload != false) {
        NeedsReload = other.NeedsReload;
      }
      tagsData_.Add(other.tagsData_);
      if (other.Action != 0) {
        Action = other.Action;
      }
      if (other.ViewerId.Length != 0) {
        ViewerId = other.ViewerId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            NeedsReload = input.ReadBool();
            break;
          }
          case 18: {
            tagsData_.AddEntriesFrom(ref input, _repeated_tagsData_codec);
            break;
          }
          case 24: {
            Action = input.ReadInt32();
            break;
          }
          case 34: {
            ViewerId = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
