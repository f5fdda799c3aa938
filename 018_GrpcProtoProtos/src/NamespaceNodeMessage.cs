/*
 * Defines a protobuf message for one node of a tree. It has 26 single-valued fields (20 strings, 2
 * 32-bit integers, 4 booleans) plus a repeated Children field of the same message type, so a whole
 * hierarchy travels as one nested message. The setters keep every string non-null, which is what
 * lets the size, write, hash and merge code read Length without null checks. Writing goes from
 * WriteTo into InternalWriteTo, and CalculateSize must predict exactly the bytes that path emits;
 * reading goes from MergeFrom(CodedInputStream) into InternalMergeFrom. Tags that the parser does
 * not recognize are kept in an unknown-field set and written back out, and Equals, GetHashCode,
 * the copy constructor and MergeFrom all take that set into account.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
/// <summary>
/// Implementing IBufferMessage lets the library's reader and writer call InternalMergeFrom and
/// InternalWriteTo directly on a ParseContext or WriteContext, instead of going through the
/// stream-based overloads.
/// </summary>
public sealed class NamespaceNodeMessage : pb::IMessage<NamespaceNodeMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// The factory gives each parse a fresh empty instance to fill. The children codec below uses
  /// this same parser, so nested nodes are parsed recursively into new NamespaceNodeMessage
  /// objects.
  /// </summary>
  private static readonly pb::MessageParser<NamespaceNodeMessage> _parser = new pb::MessageParser<NamespaceNodeMessage>(() => new NamespaceNodeMessage());
  /// <summary>
  /// Stays null until an unrecognized tag is read or merged in, so each reader of this field checks
  /// for null or passes it to an UnknownFieldSet helper that handles null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<NamespaceNodeMessage> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The lookup is by position: this class is tied to entry 8 of the message-type list in
    // DataExchangeReflection's file descriptor. That list's order and this index must agree, or
    // reflection and JSON formatting would describe another message.
    get { return global::GrpcProto.Protos.DataExchangeReflection.Descriptor.MessageTypes[8]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // The interface view returns the same static descriptor, so every instance reports one shared
    // descriptor.
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public NamespaceNodeMessage() {
    name_ = "";
    fullPath_ = "";
    dataType_ = "";
    sourceApplicationName_ = "";
    sourceMachineName_ = "";
    quality_ = "";
    lastTimestampUtc_ = "";
    // Each new instance gets its own empty list, so two fresh messages never share a children
    // collection.
    children_ = new pbc::RepeatedField<global::GrpcProto.Protos.NamespaceNodeMessage>();
    description_ = "";
    engineeringUnit_ = "";
    namespaceProfile_ = "";
    protocol_ = "";
    sourceAddress_ = "";
    sourceTagName_ = "";
    sourceGroupId_ = "";
    sourceNodeId_ = "";
    sourceDeviceId_ = "";
    endpointKey_ = "";
    lastBirthUtc_ = "";
    lastDeathUtc_ = "";
    lastDataUtc_ = "";
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public NamespaceNodeMessage(NamespaceNodeMessage other) : this() {
    // Strings are immutable, so sharing the reference means a later assignment on either message
    // does not affect the other.
    sourceTagName_ = other.sourceTagName_;
    lastBirthUtc_ = other.lastBirthUtc_;
    name_ = other.name_;
    protocol_ = other.protocol_;
    quality_ = other.quality_;
    lastTimestampUtc_ = other.lastTimestampUtc_;
    hasValue_ = other.hasValue_;
    // RepeatedField.Clone deep-clones message elements through IDeepCloneable, which IMessage<T>
    // includes. Changing a child of the copy therefore leaves the original tree untouched.
    children_ = other.children_.Clone();
    namespaceProfile_ = other.namespaceProfile_;
    isRetained_ = other.isRetained_;
    sourceGroupId_ = other.sourceGroupId_;
    sourceNodeId_ = other.sourceNodeId_;
    engineeringUnit_ = other.engineeringUnit_;
    lastDeathUtc_ = other.lastDeathUtc_;
    description_ = other.description_;
    sourceApplicationName_ = other.sourceApplicationName_;
    isOnline_ = other.isOnline_;
    fullPath_ = other.fullPath_;
    isWritable_ = other.isWritable_;
    sourceDeviceId_ = other.sourceDeviceId_;
    dataType_ = other.dataType_;
    sourceMachineName_ = other.sourceMachineName_;
    sourceAddress_ = other.sourceAddress_;
    accessMode_ = other.accessMode_;
    endpointKey_ = other.endpointKey_;
    nodeType_ = other.nodeType_;
    lastDataUtc_ = other.lastDataUtc_;
    // Unknown fields are copied too, so a cloned message serializes to the same bytes as its
    // source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public NamespaceNodeMessage Clone() {
    // Returns a deep copy by way of the copy constructor above.
    return new NamespaceNodeMessage(this);
  }

  /// <summary>Field number for the "Name" field.</summary>
  public const int NameFieldNumber = 1;
  /// <summary>
  /// On the wire each field is keyed by a tag of (field number &lt;&lt; 3) | wire type. For Name
  /// that is (1 &lt;&lt; 3) | 2 = 10, where 2 marks a length-delimited string.
  /// </summary>
  private string name_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Name {
    get { return name_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, which keeps the non-null rule that the
      // Length checks elsewhere depend on. An empty string is accepted and is treated as unset, so
      // it is not written.
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "FullPath" field.</summary>
  public const int FullPathFieldNumber = 2;
  private string fullPath_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string FullPath {
    get { return fullPath_; }
    set {
      fullPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "NodeType" field.</summary>
  public const int NodeTypeFieldNumber = 3;
  /// <summary>
  /// Any int is accepted without range checks. 0 counts as unset and is skipped when writing. A
  /// negative value is written as a 10-byte varint, so it costs far more space than a small
  /// positive one.
  /// </summary>
  private int nodeType_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int NodeType {
    get { return nodeType_; }
    set {
      // The value is stored as-is; nothing here maps it to named values.
      nodeType_ = value;
    }
  }

  /// <summary>Field number for the "DataType" field.</summary>
  public const int DataTypeFieldNumber = 4;
  private string dataType_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string DataType {
    get { return dataType_; }
    set {
      dataType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "SourceApplicationName" field.</summary>
  public const int SourceApplicationNameFieldNumber = 5;
  private string sourceApplicationName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string SourceApplicationName {
    get { return sourceApplicationName_; }
    set {
      sourceApplicationName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "SourceMachineName" field.</summary>
  public const int SourceMachineNameFieldNumber = 6;
  private string sourceMachineName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string SourceMachineName {
    get { return sourceMachineName_; }
    set {
      sourceMachineName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "AccessMode" field.</summary>
  public const int AccessModeFieldNumber = 7;
  /// <summary>
  /// Same rules as NodeType. Its tag is (7 &lt;&lt; 3) | 0 = 56, with wire type 0 marking a varint.
  /// </summary>
  private int accessMode_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int AccessMode {
    get { return accessMode_; }
    set {
      accessMode_ = value;
    }
  }

  /// <summary>Field number for the "Quality" field.</summary>
  public const int QualityFieldNumber = 8;
  private string quality_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Quality {
    get { return quality_; }
    set {
      quality_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "LastTimestampUtc" field.</summary>
  public const int LastTimestampUtcFieldNumber = 9;
  private string lastTimestampUtc_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string LastTimestampUtc {
    get { return lastTimestampUtc_; }
    set {
      lastTimestampUtc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "HasValue" field.</summary>
  public const int HasValueFieldNumber = 10;
  /// <summary>
  /// false is the default and is never written. When true it goes out under tag (10 &lt;&lt; 3) | 0
  /// = 80 followed by a single byte.
  /// </summary>
  private bool hasValue_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool HasValue {
    get { return hasValue_; }
    set {
      hasValue_ = value;
    }
  }

  /// <summary>Field number for the "Children" field.</summary>
  public const int ChildrenFieldNumber = 11;
  /// <summary>
  /// Tag 90 is (11 &lt;&lt; 3) | 2: each child is written as its own length-delimited entry under
  /// field 11. The parser turns each such entry back into a node.
  /// </summary>
  private static readonly pb::FieldCodec<global::GrpcProto.Protos.NamespaceNodeMessage> _repeated_children_codec
      = pb::FieldCodec.ForMessage(90, global::GrpcProto.Protos.NamespaceNodeMessage.Parser);
  /// <summary>
  /// Read-only reference: callers change children through the list itself, for example with Add or
  /// Clear, and cannot replace the list.
  /// </summary>
  private readonly pbc::RepeatedField<global::GrpcProto.Protos.NamespaceNodeMessage> children_ = new pbc::RepeatedField<global::GrpcProto.Protos.NamespaceNodeMessage>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::GrpcProto.Protos.NamespaceNodeMessage> Children {
    // There is no setter. Code that wants a new set of children must clear and refill this list.
    get { return children_; }
  }

  /// <summary>Field number for the "Description" field.</summary>
  public const int DescriptionFieldNumber = 12;
  private string description_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Description {
    get { return description_; }
    set {
      description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "EngineeringUnit" field.</summary>
  public const int EngineeringUnitFieldNumber = 13;
  private string engineeringUnit_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string EngineeringUnit {
    get { return engineeringUnit_; }
    set {
      engineeringUnit_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "NamespaceProfile" field.</summary>
  public const int NamespaceProfileFieldNumber = 14;
  private string namespaceProfile_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string NamespaceProfile {
    get { return namespaceProfile_; }
    set {
      namespaceProfile_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Protocol" field.</summary>
  public const int ProtocolFieldNumber = 15;
  private string protocol_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Protocol {
    get { return protocol_; }
    set {
      protocol_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "SourceAddress" field.</summary>
  public const int SourceAddressFieldNumber = 16;
  /// <summary>
  /// Field 16 is the first that needs a two-byte tag. (16 &lt;&lt; 3) | 2 = 130 does not fit in 7
  /// bits, so it is written as the varint bytes 130, 1.
  /// </summary>
  private string sourceAddress_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string SourceAddress {
    get { return sourceAddress_; }
    set {
      sourceAddress_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "IsOnline" field.</summary>
  public const int IsOnlineFieldNumber = 17;
  /// <summary>
  /// Tag (17 &lt;&lt; 3) | 0 = 136, written as two bytes. As with every bool here, only true goes
  /// on the wire.
  /// </summary>
  private bool isOnline_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool IsOnline {
    get { return isOnline_; }
    set {
      isOnline_ = value;
    }
  }

  /// <summary>Field number for the "IsWritable" field.</summary>
  public const int IsWritableFieldNumber = 18;
  private bool isWritable_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool IsWritable {
    get { return isWritable_; }
    set {
      isWritable_ = value;
    }
  }

  /// <summary>Field number for the "SourceTagName" field.</summary>
  public const int SourceTagNameFieldNumber = 19;
  private string sourceTagName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string SourceTagName {
    get { return sourceTagName_; }
    set {
      sourceTagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "SourceGroupId" field.</summary>
  public const int SourceGroupIdFieldNumber = 20;
  private string sourceGroupId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string SourceGroupId {
    get { return sourceGroupId_; }
    set {
      sourceGroupId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "SourceNodeId" field.</summary>
  public const int SourceNodeIdFieldNumber = 21;
  private string sourceNodeId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string SourceNodeId {
    get { return sourceNodeId_; }
    set {
      sourceNodeId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "SourceDeviceId" field.</summary>
  public const int SourceDeviceIdFieldNumber = 22;
  private string sourceDeviceId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string SourceDeviceId {
    get { return sourceDeviceId_; }
    set {
      sourceDeviceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "EndpointKey" field.</summary>
  public const int EndpointKeyFieldNumber = 23;
  private string endpointKey_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string EndpointKey {
    get { return endpointKey_; }
    set {
      endpointKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "LastBirthUtc" field.</summary>
  public const int LastBirthUtcFieldNumber = 24;
  /// <summary>
  /// Stored as a plain string. No parsing or format check of the time text happens in this class.
  /// </summary>
  private string lastBirthUtc_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string LastBirthUtc {
    get { return lastBirthUtc_; }
    set {
      lastBirthUtc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "LastDeathUtc" field.</summary>
  public const int LastDeathUtcFieldNumber = 25;
  private string lastDeathUtc_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string LastDeathUtc {
    get { return lastDeathUtc_; }
    set {
      lastDeathUtc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "LastDataUtc" field.</summary>
  public const int LastDataUtcFieldNumber = 26;
  private string lastDataUtc_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string LastDataUtc {
    get { return lastDataUtc_; }
    set {
      lastDataUtc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "IsRetained" field.</summary>
  public const int IsRetainedFieldNumber = 27;
  /// <summary>
  /// This is the highest field number in the message: tag (27 &lt;&lt; 3) | 0 = 216.
  /// </summary>
  private bool isRetained_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool IsRetained {
    get { return isRetained_; }
    set {
      isRetained_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // The 'as' cast yields null for any other type, and the typed overload then returns false.
    return Equals(other as NamespaceNodeMessage);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(NamespaceNodeMessage other) {
    // A null argument is never equal. The reference check that follows is a shortcut that skips
    // comparing every field when both sides are the same object.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String comparison with != is ordinal and by value, so two distinct string instances with the
    // same characters compare equal.
    if (Name != other.Name) return false;
    if (FullPath != other.FullPath) return false;
    if (NodeType != other.NodeType) return false;
    if (DataType != other.DataType) return false;
    if (SourceApplicationName != other.SourceApplicationName) return false;
    if (SourceMachineName != other.SourceMachineName) return false;
    if (AccessMode != other.AccessMode) return false;
    if (Quality != other.Quality) return false;
    if (LastTimestampUtc != other.LastTimestampUtc) return false;
    if (HasValue != other.HasValue) return false;
    // RepeatedField equality compares counts, then the elements pairwise in order. The same
    // children in a different order make the messages unequal, and each child is compared with
    // this same method recursively.
    if(!children_.Equals(other.children_)) return false;
    if (Description != other.Description) return false;
    if (EngineeringUnit != other.EngineeringUnit) return false;
    if (NamespaceProfile != other.NamespaceProfile) return false;
    if (Protocol != other.Protocol) return false;
    if (SourceAddress != other.SourceAddress) return false;
    if (IsOnline != other.IsOnline) return false;
    if (IsWritable != other.IsWritable) return false;
    if (SourceTagName != other.SourceTagName) return false;
    if (SourceGroupId != other.SourceGroupId) return false;
    if (SourceNodeId != other.SourceNodeId) return false;
    if (SourceDeviceId != other.SourceDeviceId) return false;
    if (EndpointKey != other.EndpointKey) return false;
    if (LastBirthUtc != other.LastBirthUtc) return false;
    if (LastDeathUtc != other.LastDeathUtc) return false;
    if (LastDataUtc != other.LastDataUtc) return false;
    if (IsRetained != other.IsRetained) return false;
    // Unknown fields are compared last. Two messages with identical known fields still differ if
    // one kept unrecognized tags from parsing and the other did not.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each field's hash. Fields at their default are skipped, matching the
    // way they are left out on the wire. Equal messages have equal fields, so they always produce
    // equal hashes, as Equals requires.
    int hash = 1;
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (FullPath.Length != 0) hash ^= FullPath.GetHashCode();
    if (NodeType != 0) hash ^= NodeType.GetHashCode();
    if (DataType.Length != 0) hash ^= DataType.GetHashCode();
    if (SourceApplicationName.Length != 0) hash ^= SourceApplicationName.GetHashCode();
    if (SourceMachineName.Length != 0) hash ^= SourceMachineName.GetHashCode();
    if (AccessMode != 0) hash ^= AccessMode.GetHashCode();
    if (Quality.Length != 0) hash ^= Quality.GetHashCode();
    if (LastTimestampUtc.Length != 0) hash ^= LastTimestampUtc.GetHashCode();
    if (HasValue != false) hash ^= HasValue.GetHashCode();
    // The children list is folded in even when it is empty, which makes the hash recurse through
    // the whole subtree. Its cost grows with tree size.
    hash ^= children_.GetHashCode();
    if (Description.Length != 0) hash ^= Description.GetHashCode();
    if (EngineeringUnit.Length != 0) hash ^= EngineeringUnit.GetHashCode();
    if (NamespaceProfile.Length != 0) hash ^= NamespaceProfile.GetHashCode();
    if (Protocol.Length != 0) hash ^= Protocol.GetHashCode();
    if (SourceAddress.Length != 0) hash ^= SourceAddress.GetHashCode();
    if (IsOnline != false) hash ^= IsOnline.GetHashCode();
    if (IsWritable != false) hash ^= IsWritable.GetHashCode();
    if (SourceTagName.Length != 0) hash ^= SourceTagName.GetHashCode();
    if (SourceGroupId.Length != 0) hash ^= SourceGroupId.GetHashCode();
    if (SourceNodeId.Length != 0) hash ^= SourceNodeId.GetHashCode();
    if (SourceDeviceId.Length != 0) hash ^= SourceDeviceId.GetHashCode();
    if (EndpointKey.Length != 0) hash ^= EndpointKey.GetHashCode();
    if (LastBirthUtc.Length != 0) hash ^= LastBirthUtc.GetHashCode();
    if (LastDeathUtc.Length != 0) hash ^= LastDeathUtc.GetHashCode();
    if (LastDataUtc.Length != 0) hash ^= LastDataUtc.GetHashCode();
    if (IsRetained != false) hash ^= IsRetained.GetHashCode();
    // Null means no unknown fields were ever kept, and in that case nothing is XORed in.
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces the library's JSON rendering for diagnostics. It is meant for logs and debugging,
    // not as a stable exchange format.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage routes into InternalWriteTo below through the IBufferMessage interface, so
    // both writing entry points emit identical bytes.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields are written in ascending field-number order, and any string, int or bool still at its
    // default is skipped. A message with every field at its default and no children or unknown
    // fields therefore encodes to zero bytes.
    if (Name.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Name);
    }
    if (FullPath.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(FullPath);
    }
    if (NodeType != 0) {
      // Tag (3 << 3) | 0 = 24, then the int as a varint. For example, NodeType 5 is written as the
      // bytes 24, 5.
      output.WriteRawTag(24);
      output.WriteInt32(NodeType);
    }
    if (DataType.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(DataType);
    }
    if (SourceApplicationName.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(SourceApplicationName);
    }
    if (SourceMachineName.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(SourceMachineName);
    }
    if (AccessMode != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(AccessMode);
    }
    if (Quality.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(Quality);
    }
    if (LastTimestampUtc.Length != 0) {
      output.WriteRawTag(74);
      output.WriteString(LastTimestampUtc);
    }
    if (HasValue != false) {
      output.WriteRawTag(80);
      output.WriteBool(HasValue);
    }
    // Each child goes out as tag 90, a length prefix, then the child's own encoding, which
    // recursively uses this same method. The length comes from the child's CalculateSize. An empty
    // list writes nothing.
    children_.WriteTo(ref output, _repeated_children_codec);
    if (Description.Length != 0) {
      output.WriteRawTag(98);
      output.WriteString(Description);
    }
    if (EngineeringUnit.Length != 0) {
      output.WriteRawTag(106);
      output.WriteString(EngineeringUnit);
    }
    if (NamespaceProfile.Length != 0) {
      output.WriteRawTag(114);
      output.WriteString(NamespaceProfile);
    }
    if (Protocol.Length != 0) {
      output.WriteRawTag(122);
      output.WriteString(Protocol);
    }
    if (SourceAddress.Length != 0) {
      // 130, 1 is the varint for 130: the first byte carries the low 7 bits (2) with the
      // continuation bit set, and the second adds 1 × 128. Field numbers 16 and above all use
      // two-byte tags like this one.
      output.WriteRawTag(130, 1);
      output.WriteString(SourceAddress);
    }
    if (IsOnline != false) {
      output.WriteRawTag(136, 1);
      output.WriteBool(IsOnline);
    }
    if (IsWritable != false) {
      output.WriteRawTag(144, 1);
      output.WriteBool(IsWritable);
    }
    if (SourceTagName.Length != 0) {
      output.WriteRawTag(154, 1);
      output.WriteString(SourceTagName);
    }
    if (SourceGroupId.Length != 0) {
      output.WriteRawTag(162, 1);
      output.WriteString(SourceGroupId);
    }
    if (SourceNodeId.Length != 0) {
      output.WriteRawTag(170, 1);
      output.WriteString(SourceNodeId);
    }
    if (SourceDeviceId.Length != 0) {
      output.WriteRawTag(178, 1);
      output.WriteString(SourceDeviceId);
    }
    if (EndpointKey.Length != 0) {
      output.WriteRawTag(186, 1);
      output.WriteString(EndpointKey);
    }
    if (LastBirthUtc.Length != 0) {
      output.WriteRawTag(194, 1);
      output.WriteString(LastBirthUtc);
    }
    if (LastDeathUtc.Length != 0) {
      output.WriteRawTag(202, 1);
      output.WriteString(LastDeathUtc);
    }
    if (LastDataUtc.Length != 0) {
      output.WriteRawTag(210, 1);
      output.WriteString(LastDataUtc);
    }
    if (IsRetained != false) {
      // 216, 1 decodes to 88 + 128 = 216, which is (27 << 3) | 0.
      output.WriteRawTag(216, 1);
      output.WriteBool(IsRetained);
    }
    if (_unknownFields != null) {
      // Unknown fields are appended after all known ones, so tags the parser did not recognize
      // survive a read-then-write round trip.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // The result must equal exactly the byte count InternalWriteTo produces. The library uses it
    // to size buffers and to write the length prefix when this message is nested as a child, so
    // any mismatch corrupts the encoding.
    int size = 0;
    if (Name.Length != 0) {
      // The 1 is the single tag byte. ComputeStringSize adds the length varint and the UTF-8
      // bytes, so Name "abc" costs 1 + 1 + 3 = 5 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (FullPath.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(FullPath);
    }
    if (NodeType != 0) {
      // ComputeInt32Size gives 1 for 5, so the field costs 2 bytes. For -1 it gives 10, so the
      // field costs 11 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(NodeType);
    }
    if (DataType.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DataType);
    }
    if (SourceApplicationName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceApplicationName);
    }
    if (SourceMachineName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceMachineName);
    }
    if (AccessMode != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(AccessMode);
    }
    if (Quality.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Quality);
    }
    if (LastTimestampUtc.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(LastTimestampUtc);
    }
    if (HasValue != false) {
      // One tag byte plus one byte for the value true.
      size += 1 + 1;
    }
    // Sums tag, length varint and encoded size over every child, which recursively calls this
    // method on each child. For a deep tree this is computed again every time it is called.
    size += children_.CalculateSize(_repeated_children_codec);
    if (Description.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
    }
    if (EngineeringUnit.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(EngineeringUnit);
    }
    if (NamespaceProfile.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(NamespaceProfile);
    }
    if (Protocol.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Protocol);
    }
    if (SourceAddress.Length != 0) {
      // Two tag bytes from here on, matching the two-byte tags that InternalWriteTo writes for
      // fields 16 to 27.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(SourceAddress);
    }
    if (IsOnline != false) {
      // Two tag bytes plus one value byte.
      size += 2 + 1;
    }
    if (IsWritable != false) {
      size += 2 + 1;
    }
    if (SourceTagName.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(SourceTagName);
    }
    if (SourceGroupId.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(SourceGroupId);
    }
    if (SourceNodeId.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(SourceNodeId);
    }
    if (SourceDeviceId.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(SourceDeviceId);
    }
    if (EndpointKey.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(EndpointKey);
    }
    if (LastBirthUtc.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(LastBirthUtc);
    }
    if (LastDeathUtc.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(LastDeathUtc);
    }
    if (LastDataUtc.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(LastDataUtc);
    }
    if (IsRetained != false) {
      size += 2 + 1;
    }
    if (_unknownFields != null) {
      // Unknown fields count toward the size because InternalWriteTo writes them back out.
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(NamespaceNodeMessage other) {
    // Merging from null is a no-op and does not throw.
    if (other == null) {
      return;
    }
    // A scalar is copied only when it is non-default in the source, so a merge can never clear a
    // value. For example, with this.Name "pump": a source Name "" leaves "pump", while a source
    // Name "valve" replaces it.
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.FullPath.Length != 0) {
      FullPath = other.FullPath;
    }
    // A NodeType of 0 in the source is read as unset and does not overwrite a non-zero value here.
    if (other.NodeType != 0) {
      NodeType = other.NodeType;
    }
    if (other.DataType.Length != 0) {
      DataType = other.DataType;
    }
    if (other.SourceApplicationName.Length != 0) {
      SourceApplicationName = other.SourceApplicationName;
    }
    if (other.SourceMachineName.Length != 0) {
      SourceMachineName = other.SourceMachineName;
    }
    if (other.AccessMode != 0) {
      AccessMode = other.AccessMode;
    }
    if (other.Quality.Length != 0) {
      Quality = other.Quality;
    }
    if (other.LastTimestampUtc.Length != 0) {
      LastTimestampUtc = other.LastTimestampUtc;
    }
    // Only true is copied over. A merge can turn a false flag true but can never turn a true flag
    // false.
    if (other.HasValue != false) {
      HasValue = other.HasValue;
    }
    // Children are appended rather than replaced. Merging a source with 3 children into a message
    // with 2 leaves 5, with no de-duplication.
    children_.Add(other.children_);
    if (other.Description.Length != 0) {
      Description = other.Description;
    }
    if (other.EngineeringUnit.Length != 0) {
      EngineeringUnit = other.EngineeringUnit;
    }
    if (other.NamespaceProfile.Length != 0) {
      NamespaceProfile = other.NamespaceProfile;
    }
    if (other.Protocol.Length != 0) {
      Protocol = other.Protocol;
    }
    if (other.SourceAddress.Length != 0) {
      SourceAddress = other.SourceAddress;
    }
    if (other.IsOnline != false) {
      IsOnline = other.IsOnline;
    }
    if (other.IsWritable != false) {
      IsWritable = other.IsWritable;
    }
    if (other.SourceTagName.Length != 0) {
      SourceTagName = other.SourceTagName;
    }
    if (other.SourceGroupId.Length != 0) {
      SourceGroupId = other.SourceGroupId;
    }
    if (other.SourceNodeId.Length != 0) {
      SourceNodeId = other.SourceNodeId;
    }
    if (other.SourceDeviceId.Length != 0) {
      SourceDeviceId = other.SourceDeviceId;
    }
    if (other.EndpointKey.Length != 0) {
      EndpointKey = other.EndpointKey;
    }
    if (other.LastBirthUtc.Length != 0) {
      LastBirthUtc = other.LastBirthUtc;
    }
    if (other.LastDeathUtc.Length != 0) {
      LastDeathUtc = other.LastDeathUtc;
    }
    if (other.LastDataUtc.Length != 0) {
      LastDataUtc = other.LastDataUtc;
    }
    if (other.IsRetained != false) {
      IsRetained = other.IsRetained;
    }
    // Unknown fields from both sides are combined, and the result is null only if both sides were
    // null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Parses into the existing instance without clearing it first. Values already set survive
    // unless the input carries the same field, and new children are appended to the current list.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    // Parsing a whole field is left to the library; this method only sees each tag and dispatches
    // on it.
    uint tag;
    // ReadTag returns 0 at the end of the input. When this message is parsed as a nested child,
    // the reader's limit also makes it return 0 at the end of that child's bytes, which ends the
    // loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not listed below is kept rather than dropped. That includes a known field
          // number arriving with an unexpected wire type, such as field 1 as a varint (tag 8),
          // which lands here instead of setting Name.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If a field occurs more than once in the input, each read overwrites the previous one,
          // so the last occurrence wins.
          Name = input.ReadString();
          break;
        }
        case 18: {
          FullPath = input.ReadString();
          break;
        }
        case 24: {
          // The varint is read as a 32-bit int, so a value written as a 10-byte negative varint
          // comes back as the same negative number.
          NodeType = input.ReadInt32();
          break;
        }
        case 34: {
          DataType = input.ReadString();
          break;
        }
        case 42: {
          SourceApplicationName = input.ReadString();
          break;
        }
        case 50: {
          SourceMachineName = input.ReadString();
          break;
        }
        case 56: {
          AccessMode = input.ReadInt32();
          break;
        }
        case 66: {
          Quality = input.ReadString();
          break;
        }
        case 74: {
          LastTimestampUtc = input.ReadString();
          break;
        }
        case 80: {
          HasValue = input.ReadBool();
          break;
        }
        case 90: {
          // Each occurrence of tag 90 adds one child, parsed through Parser and so through this
          // same method. Children are kept in the order they appear in the input.
          children_.AddEntriesFrom(ref input, _repeated_children_codec);
          break;
        }
        case 98: {
          Description = input.ReadString();
          break;
        }
        case 106: {
          EngineeringUnit = input.ReadString();
          break;
        }
        case 114: {
          NamespaceProfile = input.ReadString();
          break;
        }
        case 122: {
          Protocol = input.ReadString();
          break;
        }
        // The case value is the decoded tag 130, not the raw first byte. ReadTag has already
        // combined the two bytes 130, 1.
        case 130: {
          SourceAddress = input.ReadString();
          break;
        }
        case 136: {
          IsOnline = input.ReadBool();
          break;
        }
        case 144: {
          IsWritable = input.ReadBool();
          break;
        }
        case 154: {
          SourceTagName = input.ReadString();
          break;
        }
        case 162: {
          SourceGroupId = input.ReadString();
          break;
        }
        case 170: {
          SourceNodeId = input.ReadString();
          break;
        }
        case 178: {
          SourceDeviceId = input.ReadString();
          break;
        }
        case 186: {
          EndpointKey = input.ReadString();
          break;
        }
        case 194: {
          LastBirthUtc = input.ReadString();
          break;
        }
        case 202: {
          LastDeathUtc = input.ReadString();
          break;
        }
        case 210: {
          LastDataUtc = input.ReadString();
          break;
        }
        case 216: {
          // Tag 216 ends the known fields. Anything higher falls to the default case and is kept
          // as an unknown field.
          IsRetained = input.ReadBool();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
