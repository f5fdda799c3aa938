/*
 * Defines a Protocol Buffers message with three optional sub-messages of type
 * LocalSecurityConfigProto, numbered 1 to 3, plus any fields this type does not recognize. Parsing
 * goes through the shared parser: it builds an empty instance, and MergeFrom(CodedInputStream)
 * hands the input to InternalMergeFrom, which reads one tag at a time. Writing goes from WriteTo
 * into InternalWriteTo. CalculateSize must count exactly the bytes InternalWriteTo emits. Copying,
 * merging, equality and hashing all treat a null sub-message as an absent field.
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
///*
/// 画面遷移の権限設定
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class GraphicSecurityProto : pb::IMessage<GraphicSecurityProto>
    , pb::IBufferMessage
{
  /// <summary>
  /// One parser is shared by all callers; its factory returns a fresh empty message, and the parsed
  /// input is then merged into it.
  /// </summary>
  private static readonly pb::MessageParser<GraphicSecurityProto> _parser = new pb::MessageParser<GraphicSecurityProto>(() => new GraphicSecurityProto());
  /// <summary>
  /// Stays null until a field with an unrecognized tag is read. It is then carried through copying,
  /// equality, hashing, size and writing, so such data survives a round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<GraphicSecurityProto> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is found by its position in the reflection type list, so it depends on the
    // order of messages in that descriptor.
    get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[58]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GraphicSecurityProto() {
    // The copy constructor chains to this constructor, so this hook also runs for copies, before
    // their fields are assigned.
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GraphicSecurityProto(GraphicSecurityProto other) : this() {
    // Each present sub-message is cloned rather than shared, so later edits to the copy leave the
    // original unchanged; an absent field stays null.
    canEditDoAction_ = other.canEditDoAction_ != null ? other.canEditDoAction_.Clone() : null;
    canOpenThisGraphic_ = other.canOpenThisGraphic_ != null ? other.canOpenThisGraphic_.Clone() : null;
    canCloseThisGraphic_ = other.canCloseThisGraphic_ != null ? other.canCloseThisGraphic_.Clone() : null;
    // Unknown fields are copied as well, so a clone writes the same bytes as its source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GraphicSecurityProto Clone() {
    return new GraphicSecurityProto(this);
  }

  /// <summary>Field number for the "canEditDoAction" field.</summary>
  public const int CanEditDoActionFieldNumber = 1;
  /// <summary>
  /// Null means the field is absent; InternalWriteTo and CalculateSize skip it.
  /// </summary>
  private global::GrpcProto.Protos.LocalSecurityConfigProto canEditDoAction_;
  /// <summary>
  ///*
  /// 設定確認/変更権限
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::GrpcProto.Protos.LocalSecurityConfigProto CanEditDoAction {
    get { return canEditDoAction_; }
    set {
      // The setter stores the given instance without copying and accepts null, which clears the
      // field.
      canEditDoAction_ = value;
    }
  }

  /// <summary>Field number for the "canOpenThisGraphic" field.</summary>
  public const int CanOpenThisGraphicFieldNumber = 2;
  private global::GrpcProto.Protos.LocalSecurityConfigProto canOpenThisGraphic_;
  /// <summary>
  ///*
  /// 起動出来る
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::GrpcProto.Protos.LocalSecurityConfigProto CanOpenThisGraphic {
    get { return canOpenThisGraphic_; }
    set {
      canOpenThisGraphic_ = value;
    }
  }

  /// <summary>Field number for the "canCloseThisGraphic" field.</summary>
  public const int CanCloseThisGraphicFieldNumber = 3;
  private global::GrpcProto.Protos.LocalSecurityConfigProto canCloseThisGraphic_;
  /// <summary>
  ///*
  /// 閉じられる
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::GrpcProto.Protos.LocalSecurityConfigProto CanCloseThisGraphic {
    get { return canCloseThisGraphic_; }
    set {
      canCloseThisGraphic_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as GraphicSecurityProto);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(GraphicSecurityProto other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals treats two nulls as equal, but a null field and a present empty sub-message
    // are unequal.
    if (!object.Equals(CanEditDoAction, other.CanEditDoAction)) return false;
    if (!object.Equals(CanOpenThisGraphic, other.CanOpenThisGraphic)) return false;
    if (!object.Equals(CanCloseThisGraphic, other.CanCloseThisGraphic)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each present field, so an absent field adds nothing.
    int hash = 1;
    if (canEditDoAction_ != null) hash ^= CanEditDoAction.GetHashCode();
    if (canOpenThisGraphic_ != null) hash ^= CanOpenThisGraphic.GetHashCode();
    if (canCloseThisGraphic_ != null) hash ^= CanCloseThisGraphic.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces JSON meant for diagnostics, not for exchange with other systems.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into InternalWriteTo, where the fields are actually encoded.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (canEditDoAction_ != null) {
      // The tag packs the field number and wire type 2, which marks a length-delimited field: (1
      // << 3) | 2 = 10, and fields 2 and 3 give 18 and 26. WriteMessage then writes the length
      // prefix and the body. Fields are written in ascending number order.
      output.WriteRawTag(10);
      output.WriteMessage(CanEditDoAction);
    }
    if (canOpenThisGraphic_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(CanOpenThisGraphic);
    }
    if (canCloseThisGraphic_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(CanCloseThisGraphic);
    }
    if (_unknownFields != null) {
      // Unrecognized fields are written after the known ones, in the raw form in which they were
      // read.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (canEditDoAction_ != null) {
      // The 1 counts the tag byte, since tags 10, 18 and 26 are below 128 and fit in one varint
      // byte. ComputeMessageSize counts the length prefix plus the body. Any change here must
      // match InternalWriteTo.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(CanEditDoAction);
    }
    if (canOpenThisGraphic_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(CanOpenThisGraphic);
    }
    if (canCloseThisGraphic_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(CanCloseThisGraphic);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(GraphicSecurityProto other) {
    // Merging from null does nothing and raises no error.
    if (other == null) {
      return;
    }
    if (other.canEditDoAction_ != null) {
      // A sub-message present in both messages is merged field by field through its own MergeFrom,
      // not replaced. If this message lacks it, an empty one is created first, so the source
      // instance is never shared.
      if (canEditDoAction_ == null) {
        CanEditDoAction = new global::GrpcProto.Protos.LocalSecurityConfigProto();
      }
      CanEditDoAction.MergeFrom(other.CanEditDoAction);
    }
    if (other.canOpenThisGraphic_ != null) {
      if (canOpenThisGraphic_ == null) {
        CanOpenThisGraphic = new global::GrpcProto.Protos.LocalSecurityConfigProto();
      }
      CanOpenThisGraphic.MergeFrom(other.CanOpenThisGraphic);
    }
    if (other.canCloseThisGraphic_ != null) {
      if (canCloseThisGraphic_ == null) {
        CanCloseThisGraphic = new global::GrpcProto.Protos.LocalSecurityConfigProto();
      }
      CanCloseThisGraphic.MergeFrom(other.CanCloseThisGraphic);
    }
    // Unknown fields from both messages are combined.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage drives InternalMergeFrom. Because data is merged, reading into a non-empty
    // message keeps existing values that the input does not set.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not matched below is kept as an unknown field. This includes a known field
          // number sent with another wire type: field 1 encoded as a varint has tag (1 << 3) | 0 =
          // 8, so it lands here instead of in case 10.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If a field appears more than once in the input, later occurrences merge into the
          // sub-message already read instead of replacing it.
          if (canEditDoAction_ == null) {
            CanEditDoAction = new global::GrpcProto.Protos.LocalSecurityConfigProto();
          }
          input.ReadMessage(CanEditDoAction);
          break;
        }
        case 18: {
          if (canOpenThisGraphic_ == null) {
            CanOpenThisGraphic = new global::GrpcProto.Protos.LocalSecurityConfigProto();
          }
          input.ReadMessage(CanOpenThisGraphic);
          break;
        }
        case 26: {
          if (canCloseThisGraphic_ == null) {
            CanCloseThisGraphic = new global::GrpcProto.Protos.LocalSecurityConfigProto();
          }
          input.ReadMessage(CanCloseThisGraphic);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
