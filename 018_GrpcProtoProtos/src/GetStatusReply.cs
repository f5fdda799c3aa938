/*
 * Holds one status reply as a protocol-buffers message: a connection flag, tag and write counters,
 * a timestamp string, a list of diagnostic strings, per-second rates, running totals, two latency
 * figures, and a list of nested connection status messages. The copy constructor, behind Clone,
 * gives each copy its own two lists. Equals and GetHashCode compare the message field by field.
 * WriteTo and CalculateSize walk the fields in field-number order and skip default values, so the
 * two must stay in step. Parsing runs through the tag switch in InternalMergeFrom. Tags it does
 * not recognise are kept in _unknownFields and written back out on serialization.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed partial class GetStatusReply : pb::IMessage<GetStatusReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A single shared parser for all callers; its factory creates an empty GetStatusReply, which
    /// the parser then fills through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<GetStatusReply> _parser = new pb::MessageParser<GetStatusReply>(() => new GetStatusReply());
    /// <summary>
    /// Stays null until a tag with no matching case is read or merged in; Clone, Equals,
    /// GetHashCode, CalculateSize and InternalWriteTo all handle the null case.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// The entry point for parsing this message from bytes or streams; every parse goes through
    /// _parser.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetStatusReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the schema up by position in the DataExchange file descriptor's message list, so
      // index 23 must match this message's position in that descriptor.
      get { return global::GrpcProto.Protos.DataExchangeReflection.Descriptor.MessageTypes[23]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The explicit interface member returns the same static descriptor, so reflection through
      // IMessage and through the class agree.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetStatusReply() {
      // Calls a partial hook; if no partial part implements OnConstruction, the C# compiler
      // removes the call.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetStatusReply(GetStatusReply other) : this() {
      // Copy constructor: scalars and the immutable LastUpdateUtc string are copied by assignment,
      // which is enough because neither can be changed through the other instance.
      connected_ = other.connected_;
      publishedTagCount_ = other.publishedTagCount_;
      remoteTagCount_ = other.remoteTagCount_;
      badQualityRemoteTagCount_ = other.badQualityRemoteTagCount_;
      pendingWriteCount_ = other.pendingWriteCount_;
      lastUpdateUtc_ = other.lastUpdateUtc_;
      // Clones the diagnostics list so that adding to or removing from the copy's list does not
      // change the source's list.
      diagnostics_ = other.diagnostics_.Clone();
      activeSessionCount_ = other.activeSessionCount_;
      publishValuesPerSecond_ = other.publishValuesPerSecond_;
      publishBatchesPerSecond_ = other.publishBatchesPerSecond_;
      snapshotRequestsPerSecond_ = other.snapshotRequestsPerSecond_;
      snapshotValuesPerSecond_ = other.snapshotValuesPerSecond_;
      totalPublishValues_ = other.totalPublishValues_;
      totalPublishBatches_ = other.totalPublishBatches_;
      totalSnapshotRequests_ = other.totalSnapshotRequests_;
      totalSnapshotValues_ = other.totalSnapshotValues_;
      averageLatencyMs_ = other.averageLatencyMs_;
      lastLatencyMs_ = other.lastLatencyMs_;
      // Clones the connections list, for the same reason as diagnostics, so the copy owns its own
      // collection.
      connections_ = other.connections_.Clone();
      // UnknownFieldSet.Clone returns null for a null set, so a source without unknown fields
      // yields a copy without them.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetStatusReply Clone() {
      // Clone goes through the copy constructor, so both lists are cloned rather than shared.
      return new GetStatusReply(this);
    }

    /// <summary>Field number for the "Connected" field.</summary>
    public const int ConnectedFieldNumber = 1;
    /// <summary>
    /// Defaults to false; false is never written to the wire, so a reader cannot tell an explicit
    /// false from a missing field.
    /// </summary>
    private bool connected_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Connected {
      get { return connected_; }
      set {
        connected_ = value;
      }
    }

    /// <summary>Field number for the "PublishedTagCount" field.</summary>
    public const int PublishedTagCountFieldNumber = 2;
    /// <summary>
    /// Stored as int32 and sent as a varint; zero is treated as absent when writing, merging and
    /// hashing.
    /// </summary>
    private int publishedTagCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int PublishedTagCount {
      get { return publishedTagCount_; }
      set {
        publishedTagCount_ = value;
      }
    }

    /// <summary>Field number for the "RemoteTagCount" field.</summary>
    public const int RemoteTagCountFieldNumber = 3;
    private int remoteTagCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int RemoteTagCount {
      get { return remoteTagCount_; }
      set {
        remoteTagCount_ = value;
      }
    }

    /// <summary>Field number for the "BadQualityRemoteTagCount" field.</summary>
    public const int BadQualityRemoteTagCountFieldNumber = 4;
    private int badQualityRemoteTagCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int BadQualityRemoteTagCount {
      get { return badQualityRemoteTagCount_; }
      set {
        badQualityRemoteTagCount_ = value;
      }
    }

    /// <summary>Field number for the "PendingWriteCount" field.</summary>
    public const int PendingWriteCountFieldNumber = 5;
    private int pendingWriteCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int PendingWriteCount {
      get { return pendingWriteCount_; }
      set {
        pendingWriteCount_ = value;
      }
    }

    /// <summary>Field number for the "LastUpdateUtc" field.</summary>
    public const int LastUpdateUtcFieldNumber = 6;
    /// <summary>
    /// Starts as the empty string, never null, because the setter rejects null with
    /// ArgumentNullException. The empty string counts as "not set" when writing and merging.
    /// </summary>
    private string lastUpdateUtc_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string LastUpdateUtc {
      get { return lastUpdateUtc_; }
      set {
        lastUpdateUtc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Diagnostics" field.</summary>
    public const int DiagnosticsFieldNumber = 7;
    /// <summary>
    /// Tag 58 is field 7 shifted left three bits (56) plus wire type 2, length-delimited. Each
    /// string in the list is written as its own tagged entry.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_diagnostics_codec
        = pb::FieldCodec.ForString(58);
    /// <summary>
    /// The list is readonly and exposed only through a getter, so callers change it in place; it is
    /// never null, only empty.
    /// </summary>
    private readonly pbc::RepeatedField<string> diagnostics_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> Diagnostics {
      get { return diagnostics_; }
    }

    /// <summary>Field number for the "ActiveSessionCount" field.</summary>
    public const int ActiveSessionCountFieldNumber = 8;
    /// <summary>
    /// Another int32 varint counter; zero is omitted from the wire like the other counts.
    /// </summary>
    private int activeSessionCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ActiveSessionCount {
      get { return activeSessionCount_; }
      set {
        activeSessionCount_ = value;
      }
    }

    /// <summary>Field number for the "PublishValuesPerSecond" field.</summary>
    public const int PublishValuesPerSecondFieldNumber = 9;
    /// <summary>
    /// Stored as a double, sent as a fixed 8-byte value, and compared bitwise in Equals rather than
    /// with ==.
    /// </summary>
    private double publishValuesPerSecond_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double PublishValuesPerSecond {
      get { return publishValuesPerSecond_; }
      set {
        publishValuesPerSecond_ = value;
      }
    }

    /// <summary>Field number for the "PublishBatchesPerSecond" field.</summary>
    public const int PublishBatchesPerSecondFieldNumber = 10;
    private double publishBatchesPerSecond_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double PublishBatchesPerSecond {
      get { return publishBatchesPerSecond_; }
      set {
        publishBatchesPerSecond_ = value;
      }
    }

    /// <summary>Field number for the "SnapshotRequestsPerSecond" field.</summary>
    public const int SnapshotRequestsPerSecondFieldNumber = 11;
    private double snapshotRequestsPerSecond_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double SnapshotRequestsPerSecond {
      get { return snapshotRequestsPerSecond_; }
      set {
        snapshotRequestsPerSecond_ = value;
      }
    }

    /// <summary>Field number for the "SnapshotValuesPerSecond" field.</summary>
    public const int SnapshotValuesPerSecondFieldNumber = 12;
    private double snapshotValuesPerSecond_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double SnapshotValuesPerSecond {
      get { return snapshotValuesPerSecond_; }
      set {
        snapshotValuesPerSecond_ = value;
      }
    }

    /// <summary>Field number for the "TotalPublishValues" field.</summary>
    public const int TotalPublishValuesFieldNumber = 13;
    /// <summary>
    /// Totals are int64 varints; a negative total takes 10 bytes on the wire because varints encode
    /// the value sign-extended.
    /// </summary>
    private long totalPublishValues_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long TotalPublishValues {
      get { return totalPublishValues_; }
      set {
        totalPublishValues_ = value;
      }
    }

    /// <summary>Field number for the "TotalPublishBatches" field.</summary>
    public const int TotalPublishBatchesFieldNumber = 14;
    private long totalPublishBatches_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long TotalPublishBatches {
      get { return totalPublishBatches_; }
      set {
        totalPublishBatches_ = value;
      }
    }

    /// <summary>Field number for the "TotalSnapshotRequests" field.</summary>
    public const int TotalSnapshotRequestsFieldNumber = 15;
    private long totalSnapshotRequests_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long TotalSnapshotRequests {
      get { return totalSnapshotRequests_; }
      set {
        totalSnapshotRequests_ = value;
      }
    }

    /// <summary>Field number for the "TotalSnapshotValues" field.</summary>
    public const int TotalSnapshotValuesFieldNumber = 16;
    private long totalSnapshotValues_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long TotalSnapshotValues {
      get { return totalSnapshotValues_; }
      set {
        totalSnapshotValues_ = value;
      }
    }

    /// <summary>Field number for the "AverageLatencyMs" field.</summary>
    public const int AverageLatencyMsFieldNumber = 17;
    /// <summary>
    /// Latency values are doubles, handled like the rate fields: fixed 8 bytes, bitwise equality,
    /// zero omitted.
    /// </summary>
    private double averageLatencyMs_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double AverageLatencyMs {
      get { return averageLatencyMs_; }
      set {
        averageLatencyMs_ = value;
      }
    }

    /// <summary>Field number for the "LastLatencyMs" field.</summary>
    public const int LastLatencyMsFieldNumber = 18;
    private double lastLatencyMs_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double LastLatencyMs {
      get { return lastLatencyMs_; }
      set {
        lastLatencyMs_ = value;
      }
    }

    /// <summary>Field number for the "Connections" field.</summary>
    public const int ConnectionsFieldNumber = 19;
    /// <summary>
    /// Tag 154 is field 19 shifted left three bits (152) plus wire type 2. Each nested
    /// ConnectionStatusMessage is length-prefixed and parsed with that type's own Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.ConnectionStatusMessage> _repeated_connections_codec
        = pb::FieldCodec.ForMessage(154, global::GrpcProto.Protos.ConnectionStatusMessage.Parser);
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.ConnectionStatusMessage> connections_ = new pbc::RepeatedField<global::GrpcProto.Protos.ConnectionStatusMessage>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::GrpcProto.Protos.ConnectionStatusMessage> Connections {
      get { return connections_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast yields null for any other type, and the typed overload then returns false.
      return Equals(other as GetStatusReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetStatusReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order, and the method returns false at the first
      // difference.
      if (Connected != other.Connected) return false;
      if (PublishedTagCount != other.PublishedTagCount) return false;
      if (RemoteTagCount != other.RemoteTagCount) return false;
      if (BadQualityRemoteTagCount != other.BadQualityRemoteTagCount) return false;
      if (PendingWriteCount != other.PendingWriteCount) return false;
      // String == in C# compares ordinally, so case or Unicode normalization differences count as
      // unequal.
      if (LastUpdateUtc != other.LastUpdateUtc) return false;
      // RepeatedField equality checks count and elements in order, so ["a","b"] and ["b","a"] are
      // unequal.
      if(!diagnostics_.Equals(other.diagnostics_)) return false;
      if (ActiveSessionCount != other.ActiveSessionCount) return false;
      // The bitwise comparer compares raw bits: two NaNs with the same bits are equal, while 0.0
      // and -0.0 are unequal, unlike the == operator.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PublishValuesPerSecond, other.PublishValuesPerSecond)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PublishBatchesPerSecond, other.PublishBatchesPerSecond)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SnapshotRequestsPerSecond, other.SnapshotRequestsPerSecond)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SnapshotValuesPerSecond, other.SnapshotValuesPerSecond)) return false;
      if (TotalPublishValues != other.TotalPublishValues) return false;
      if (TotalPublishBatches != other.TotalPublishBatches) return false;
      if (TotalSnapshotRequests != other.TotalSnapshotRequests) return false;
      if (TotalSnapshotValues != other.TotalSnapshotValues) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(AverageLatencyMs, other.AverageLatencyMs)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LastLatencyMs, other.LastLatencyMs)) return false;
      if(!connections_.Equals(other.connections_)) return false;
      // The static object.Equals treats two null unknown-field sets as equal and a null set
      // against a non-null set as unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each non-default field. Equal messages therefore get equal hashes,
      // and default-valued fields add nothing.
      int hash = 1;
      if (Connected != false) hash ^= Connected.GetHashCode();
      if (PublishedTagCount != 0) hash ^= PublishedTagCount.GetHashCode();
      if (RemoteTagCount != 0) hash ^= RemoteTagCount.GetHashCode();
      if (BadQualityRemoteTagCount != 0) hash ^= BadQualityRemoteTagCount.GetHashCode();
      if (PendingWriteCount != 0) hash ^= PendingWriteCount.GetHashCode();
      if (LastUpdateUtc.Length != 0) hash ^= LastUpdateUtc.GetHashCode();
      hash ^= diagnostics_.GetHashCode();
      if (ActiveSessionCount != 0) hash ^= ActiveSessionCount.GetHashCode();
      // Doubles are hashed through the same bitwise comparer used in Equals. -0.0 compares equal
      // to 0D here, so it is skipped like zero.
      if (PublishValuesPerSecond != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PublishValuesPerSecond);
      if (PublishBatchesPerSecond != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PublishBatchesPerSecond);
      if (SnapshotRequestsPerSecond != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SnapshotRequestsPerSecond);
      if (SnapshotValuesPerSecond != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SnapshotValuesPerSecond);
      if (TotalPublishValues != 0L) hash ^= TotalPublishValues.GetHashCode();
      if (TotalPublishBatches != 0L) hash ^= TotalPublishBatches.GetHashCode();
      if (TotalSnapshotRequests != 0L) hash ^= TotalSnapshotRequests.GetHashCode();
      if (TotalSnapshotValues != 0L) hash ^= TotalSnapshotValues.GetHashCode();
      if (AverageLatencyMs != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AverageLatencyMs);
      if (LastLatencyMs != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LastLatencyMs);
      // The connections list is always mixed in; its hash depends on its elements and their order.
      hash ^= connections_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON for debugging output.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the stream to the buffer-based writer, which ends up in InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 8 is field 1 shifted left three bits plus wire type 0, varint. As with every scalar
      // here, a default value writes no bytes at all.
      if (Connected != false) {
        output.WriteRawTag(8);
        output.WriteBool(Connected);
      }
      if (PublishedTagCount != 0) {
        // Tag 16 is field 2 with wire type 0; the int32 fields that follow use 24, 32, 40 and 64
        // (fields 3, 4, 5 and 8) in the same way.
        output.WriteRawTag(16);
        output.WriteInt32(PublishedTagCount);
      }
      if (RemoteTagCount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(RemoteTagCount);
      }
      if (BadQualityRemoteTagCount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(BadQualityRemoteTagCount);
      }
      if (PendingWriteCount != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(PendingWriteCount);
      }
      if (LastUpdateUtc.Length != 0) {
        // Tag 50 is field 6 (48) plus wire type 2; WriteString emits the UTF-8 byte length and
        // then the bytes.
        output.WriteRawTag(50);
        output.WriteString(LastUpdateUtc);
      }
      // Writes one tag-58 entry per string, including empty strings; an empty list writes nothing.
      diagnostics_.WriteTo(ref output, _repeated_diagnostics_codec);
      if (ActiveSessionCount != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(ActiveSessionCount);
      }
      // A value of -0.0 compares equal to 0D, so it is omitted as well and is read back as 0.0.
      if (PublishValuesPerSecond != 0D) {
        // Tag 73 is field 9 (72) plus wire type 1, fixed 64-bit; fields 10 to 12 use 81, 89 and
        // 97.
        output.WriteRawTag(73);
        output.WriteDouble(PublishValuesPerSecond);
      }
      if (PublishBatchesPerSecond != 0D) {
        output.WriteRawTag(81);
        output.WriteDouble(PublishBatchesPerSecond);
      }
      if (SnapshotRequestsPerSecond != 0D) {
        output.WriteRawTag(89);
        output.WriteDouble(SnapshotRequestsPerSecond);
      }
      if (SnapshotValuesPerSecond != 0D) {
        output.WriteRawTag(97);
        output.WriteDouble(SnapshotValuesPerSecond);
      }
      if (TotalPublishValues != 0L) {
        // Tags 104, 112 and 120 are fields 13, 14 and 15 with wire type 0, the last fields whose
        // tag fits in one byte.
        output.WriteRawTag(104);
        output.WriteInt64(TotalPublishValues);
      }
      if (TotalPublishBatches != 0L) {
        output.WriteRawTag(112);
        output.WriteInt64(TotalPublishBatches);
      }
      if (TotalSnapshotRequests != 0L) {
        output.WriteRawTag(120);
        output.WriteInt64(TotalSnapshotRequests);
      }
      if (TotalSnapshotValues != 0L) {
        // Field 16 gives tag value 128, which needs two varint bytes: 128 with the continuation
        // bit, then 1.
        output.WriteRawTag(128, 1);
        output.WriteInt64(TotalSnapshotValues);
      }
      if (AverageLatencyMs != 0D) {
        // Tag value 137 is field 17 (136) plus wire type 1, encoded as the varint bytes 137 and 1;
        // field 18 gives 145 the same way.
        output.WriteRawTag(137, 1);
        output.WriteDouble(AverageLatencyMs);
      }
      if (LastLatencyMs != 0D) {
        output.WriteRawTag(145, 1);
        output.WriteDouble(LastLatencyMs);
      }
      // Nested connection messages come after all the scalar fields, each one length-prefixed.
      connections_.WriteTo(ref output, _repeated_connections_codec);
      // Unknown fields are appended last, so their position relative to known fields may differ
      // from the input they were read from.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must count exactly the bytes that InternalWriteTo emits. Tags for fields 1 to 15 take one
      // byte and fields 16 and up take two. Example: PublishedTagCount 300 gives 1 tag byte plus 2
      // varint bytes, 3 in total.
      int size = 0;
      if (Connected != false) {
        // One tag byte plus one byte for the bool varint.
        size += 1 + 1;
      }
      if (PublishedTagCount != 0) {
        // ComputeInt32Size sign-extends negatives, so any negative count costs 10 bytes plus the
        // tag.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PublishedTagCount);
      }
      if (RemoteTagCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RemoteTagCount);
      }
      if (BadQualityRemoteTagCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BadQualityRemoteTagCount);
      }
      if (PendingWriteCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PendingWriteCount);
      }
      if (LastUpdateUtc.Length != 0) {
        // ComputeStringSize includes the length prefix as well as the UTF-8 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastUpdateUtc);
      }
      // The codec adds tag and length bytes for each element; an empty list adds 0.
      size += diagnostics_.CalculateSize(_repeated_diagnostics_codec);
      if (ActiveSessionCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ActiveSessionCount);
      }
      if (PublishValuesPerSecond != 0D) {
        // One tag byte plus 8 bytes for a fixed 64-bit double, whatever its value.
        size += 1 + 8;
      }
      if (PublishBatchesPerSecond != 0D) {
        size += 1 + 8;
      }
      if (SnapshotRequestsPerSecond != 0D) {
        size += 1 + 8;
      }
      if (SnapshotValuesPerSecond != 0D) {
        size += 1 + 8;
      }
      if (TotalPublishValues != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(TotalPublishValues);
      }
      if (TotalPublishBatches != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(TotalPublishBatches);
      }
      if (TotalSnapshotRequests != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(TotalSnapshotRequests);
      }
      if (TotalSnapshotValues != 0L) {
        // Two tag bytes because the field number is 16, matching the two-byte raw tag written
        // above.
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(TotalSnapshotValues);
      }
      if (AverageLatencyMs != 0D) {
        // Two tag bytes plus 8 fixed bytes, for field 17 and likewise field 18.
        size += 2 + 8;
      }
      if (LastLatencyMs != 0D) {
        size += 2 + 8;
      }
      size += connections_.CalculateSize(_repeated_connections_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetStatusReply other) {
      // Merging from null leaves this message unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge cannot reset a field to its default.
      // Example: this.Connected is true and other.Connected is false, so the result stays true.
      if (other.Connected != false) {
        Connected = other.Connected;
      }
      if (other.PublishedTagCount != 0) {
        PublishedTagCount = other.PublishedTagCount;
      }
      if (other.RemoteTagCount != 0) {
        RemoteTagCount = other.RemoteTagCount;
      }
      if (other.BadQualityRemoteTagCount != 0) {
        BadQualityRemoteTagCount = other.BadQualityRemoteTagCount;
      }
      if (other.PendingWriteCount != 0) {
        PendingWriteCount = other.PendingWriteCount;
      }
      if (other.LastUpdateUtc.Length != 0) {
        // Goes through the setter, but other.LastUpdateUtc is never null, so the null check cannot
        // fail here.
        LastUpdateUtc = other.LastUpdateUtc;
      }
      // Appends rather than replaces, keeping duplicates: ["a"] merged with ["a","b"] gives
      // ["a","a","b"].
      diagnostics_.Add(other.diagnostics_);
      if (other.ActiveSessionCount != 0) {
        ActiveSessionCount = other.ActiveSessionCount;
      }
      if (other.PublishValuesPerSecond != 0D) {
        PublishValuesPerSecond = other.PublishValuesPerSecond;
      }
      if (other.PublishBatchesPerSecond != 0D) {
        PublishBatchesPerSecond = other.PublishBatchesPerSecond;
      }
      if (other.SnapshotRequestsPerSecond != 0D) {
        SnapshotRequestsPerSecond = other.SnapshotRequestsPerSecond;
      }
      if (other.SnapshotValuesPerSecond != 0D) {
        SnapshotValuesPerSecond = other.SnapshotValuesPerSecond;
      }
      if (other.TotalPublishValues != 0L) {
        TotalPublishValues = other.TotalPublishValues;
      }
      if (other.TotalPublishBatches != 0L) {
        TotalPublishBatches = other.TotalPublishBatches;
      }
      if (other.TotalSnapshotRequests != 0L) {
        TotalSnapshotRequests = other.TotalSnapshotRequests;
      }
      if (other.TotalSnapshotValues != 0L) {
        TotalSnapshotValues = other.TotalSnapshotValues;
      }
      if (other.AverageLatencyMs != 0D) {
        AverageLatencyMs = other.AverageLatencyMs;
      }
      if (other.LastLatencyMs != 0D) {
        LastLatencyMs = other.LastLatencyMs;
      }
      // Connections are appended after the existing entries in the same way as diagnostics.
      connections_.Add(other.connections_);
      // Combines both unknown-field sets; the result is null only when both inputs are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses into this existing instance, so the result is a merge: scalars take the last value
      // read, and lists grow.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unrecognised tag is stored rather than dropped. This includes a known field sent
            // with an unexpected wire type, such as field 2 as length-delimited (tag 18).
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If a field appears more than once in the input, each read overwrites the last, so
            // the final occurrence wins.
            Connected = input.ReadBool();
            break;
          }
          case 16: {
            PublishedTagCount = input.ReadInt32();
            break;
          }
          case 24: {
            RemoteTagCount = input.ReadInt32();
            break;
          }
          case 32: {
            BadQualityRemoteTagCount = input.ReadInt32();
            break;
          }
          case 40: {
            PendingWriteCount = input.ReadInt32();
            break;
          }
          case 50: {
            // ReadString decodes the length-prefixed bytes as UTF-8; the result is never null, so
            // the setter accepts it.
            LastUpdateUtc = input.ReadString();
            break;
          }
          case 58: {
            // Each occurrence of tag 58 adds one string to the list.
            diagnostics_.AddEntriesFrom(ref input, _repeated_diagnostics_codec);
            break;
          }
          case 64: {
            ActiveSessionCount = input.ReadInt32();
            break;
          }
          case 73: {
            PublishValuesPerSecond = input.ReadDouble();
            break;
          }
          case 81: {
            PublishBatchesPerSecond = input.ReadDouble();
            break;
          }
          case 89: {
            SnapshotRequestsPerSecond = input.ReadDouble();
            break;
          }
          case 97: {
            SnapshotValuesPerSecond = input.ReadDouble();
            break;
          }
          case 104: {
            TotalPublishValues = input.ReadInt64();
            break;
          }
          case 112: {
            TotalPublishBatches = input.ReadInt64();
            break;
          }
          case 120: {
            TotalSnapshotRequests = input.ReadInt64();
            break;
          }
          // ReadTag returns the decoded varint, so the two wire bytes 128 and 1 arrive here as the
          // single value 128.
          case 128: {
            TotalSnapshotValues = input.ReadInt64();
            break;
          }
          // Tag value 137 is field 17 with wire type 1, decoded from two bytes as with 128 above.
          case 137: {
            AverageLatencyMs = input.ReadDouble();
            break;
          }
          case 145: {
            LastLatencyMs = input.ReadDouble();
            break;
          }
          case 154: {
            // Each tag-154 entry is parsed into a new ConnectionStatusMessage and appended to the
            // list.
            connections_.AddEntriesFrom(ref input, _repeated_connections_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
