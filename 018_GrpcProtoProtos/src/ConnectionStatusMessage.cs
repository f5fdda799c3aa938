/*
 * Defines ConnectionStatusMessage, a Protocol Buffers message that reports on one connection. It
 * carries identity strings, a connected flag, per-second rates, running totals, latencies,
 * write-pipeline counters, timestamps held as strings, MQTT queue depths and QoS levels, and a
 * repeated list of recent write events. Parsing goes through a single shared static parser that
 * builds each instance with the parameterless constructor before reading input into it. That
 * constructor sets every string field to empty and creates the empty repeated list, so none of
 * them starts out null. Numeric fields keep their CLR defaults of zero, and the bool starts false.
 */
#region Designer generated code
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos {
  public sealed partial class ConnectionStatusMessage : pb::IMessage<ConnectionStatusMessage>, pb::IMessage, global::System.IEquatable<ConnectionStatusMessage>, pb::IDeepCloneable<ConnectionStatusMessage>, pb::IBufferMessage {
    /// <summary>
    /// The factory lambda is the parser's only way to get an instance, so each parse starts from
    /// the state the constructor sets up. The parser is static and read-only, so every caller of
    /// Parser shares this one object.
    /// </summary>
    private static readonly pb::MessageParser<ConnectionStatusMessage> _parser = new pb::MessageParser<ConnectionStatusMessage>(() => new ConnectionStatusMessage());
    /// <summary>
    /// The constructor does not assign this field, so it stays null until something else sets it.
    /// In Google.Protobuf this is where fields with numbers this type does not define are kept.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Each FieldNumberconstant is the tag number that identifies its field in the binary encoding,
    /// and it sits just above its backing field. Changing a number breaks compatibility with any
    /// peer that encodes or decodes this message using the old number.
    /// </summary>
    public const int ConnectionNameFieldNumber = 1;
    private string connectionName_;
    public const int RoleFieldNumber = 2;
    private string role_;
    public const int EndpointFieldNumber = 3;
    private string endpoint_;
    public const int ConnectedFieldNumber = 4;
    /// <summary>
    /// This is the only bool in the message, so a new instance reads as not connected until the
    /// flag is set.
    /// </summary>
    private bool connected_;
    public const int StatusFieldNumber = 5;
    private string status_;
    public const int PublishedTagCountFieldNumber = 6;
    private int publishedTagCount_;
    public const int RemoteTagCountFieldNumber = 7;
    private int remoteTagCount_;
    public const int PublishValuesPerSecondFieldNumber = 8;
    /// <summary>
    /// Per-second rates are doubles, while event totals such as totalPublishValues_ further down
    /// are longs. Point-in-time counts such as tag counts and batch sizes are ints.
    /// </summary>
    private double publishValuesPerSecond_;
    public const int PublishBatchesPerSecondFieldNumber = 9;
    private double publishBatchesPerSecond_;
    public const int SnapshotRequestsPerSecondFieldNumber = 10;
    private double snapshotRequestsPerSecond_;
    public const int SnapshotValuesPerSecondFieldNumber = 11;
    private double snapshotValuesPerSecond_;
    public const int TotalPublishValuesFieldNumber = 12;
    private long totalPublishValues_;
    public const int TotalPublishBatchesFieldNumber = 13;
    private long totalPublishBatches_;
    public const int TotalSnapshotRequestsFieldNumber = 14;
    private long totalSnapshotRequests_;
    public const int TotalSnapshotValuesFieldNumber = 15;
    private long totalSnapshotValues_;
    public const int AverageLatencyMsFieldNumber = 16;
    private double averageLatencyMs_;
    public const int LastLatencyMsFieldNumber = 17;
    private double lastLatencyMs_;
    public const int LastErrorFieldNumber = 18;
    private string lastError_;
    /// <summary>
    /// Timestamps are stored as strings, not as a time type. They start empty, so readers should
    /// treat an empty value as "no such event yet" rather than trying to parse it.
    /// </summary>
    public const int LastErrorUtcFieldNumber = 19;
    private string lastErrorUtc_;
    public const int ReconnectCountFieldNumber = 20;
    private int reconnectCount_;
    /// <summary>
    /// Field 21 (lastConnectedUtc_) and field 56 (lastConnectUtc_) are separate fields with their
    /// own numbers. Setting one does not touch the other.
    /// </summary>
    public const int LastConnectedUtcFieldNumber = 21;
    private string lastConnectedUtc_;
    public const int LastDisconnectedUtcFieldNumber = 22;
    private string lastDisconnectedUtc_;
    public const int NextReconnectUtcFieldNumber = 23;
    private string nextReconnectUtc_;
    public const int LastUpdateUtcFieldNumber = 24;
    private string lastUpdateUtc_;
    public const int ApplicationNameFieldNumber = 25;
    private string applicationName_;
    public const int MachineNameFieldNumber = 26;
    private string machineName_;
    public const int SkippedCyclesPerSecondFieldNumber = 27;
    private double skippedCyclesPerSecond_;
    public const int TotalSkippedCyclesFieldNumber = 28;
    private long totalSkippedCycles_;
    public const int FailuresPerSecondFieldNumber = 29;
    private double failuresPerSecond_;
    public const int TotalFailuresFieldNumber = 30;
    private long totalFailures_;
    public const int TimeoutsPerSecondFieldNumber = 31;
    private double timeoutsPerSecond_;
    public const int TotalTimeoutsFieldNumber = 32;
    private long totalTimeouts_;
    public const int AverageBatchSizeFieldNumber = 33;
    private double averageBatchSize_;
    public const int LastBatchSizeFieldNumber = 34;
    private int lastBatchSize_;
    public const int MaxBatchSizeFieldNumber = 35;
    private int maxBatchSize_;
    public const int CurrentBackoffMsFieldNumber = 36;
    private int currentBackoffMs_;
    public const int DegradedReasonFieldNumber = 37;
    private string degradedReason_;
    public const int EffectiveSnapshotPollIntervalMsFieldNumber = 38;
    private int effectiveSnapshotPollIntervalMs_;
    public const int EffectiveWritePollIntervalMsFieldNumber = 39;
    private int effectiveWritePollIntervalMs_;
    public const int LastCycleDurationMsFieldNumber = 40;
    private double lastCycleDurationMs_;
    public const int PendingWriteCountFieldNumber = 41;
    private int pendingWriteCount_;
    public const int RejectedWriteCountFieldNumber = 42;
    private long rejectedWriteCount_;
    public const int QueuedWriteCountFieldNumber = 43;
    private long queuedWriteCount_;
    public const int SentWriteCountFieldNumber = 44;
    private long sentWriteCount_;
    public const int AcceptedWriteCountFieldNumber = 45;
    private long acceptedWriteCount_;
    public const int TimedOutWriteCountFieldNumber = 46;
    private long timedOutWriteCount_;
    public const int AppliedWriteCountFieldNumber = 47;
    private long appliedWriteCount_;
    public const int FailedWriteCountFieldNumber = 48;
    private long failedWriteCount_;
    public const int OldestPendingWriteAgeMsFieldNumber = 49;
    private double oldestPendingWriteAgeMs_;
    public const int LastAcceptedWriteUtcFieldNumber = 50;
    private string lastAcceptedWriteUtc_;
    public const int LastRejectedWriteUtcFieldNumber = 51;
    private string lastRejectedWriteUtc_;
    public const int LastTimedOutWriteUtcFieldNumber = 52;
    private string lastTimedOutWriteUtc_;
    public const int LastAppliedWriteUtcFieldNumber = 53;
    private string lastAppliedWriteUtc_;
    public const int LastFailedWriteUtcFieldNumber = 54;
    private string lastFailedWriteUtc_;
    public const int RecentWritesFieldNumber = 55;
    /// <summary>
    /// The codec's tag combines the field number with the length-delimited wire type: 55 shifted
    /// left by 3 gives 440, plus wire type 2 gives 442. The codec writes and reads each list
    /// element as a separate tagged, nested DataExchangeWriteEventMessage.
    /// </summary>
    private static readonly pb::FieldCodec<DataExchangeWriteEventMessage> _repeated_recentWrites_codec = pb::FieldCodec.ForMessage(442, DataExchangeWriteEventMessage.Parser);
    /// <summary>
    /// Because this field is read-only, the list object is fixed once the constructor creates it.
    /// Entries are added to or removed from this one instance rather than by swapping in a new
    /// list.
    /// </summary>
    private readonly pbc::RepeatedField<DataExchangeWriteEventMessage> recentWrites_;
    public const int LastConnectUtcFieldNumber = 56;
    private string lastConnectUtc_;
    public const int LastDisconnectUtcFieldNumber = 57;
    private string lastDisconnectUtc_;
    public const int LastBirthUtcFieldNumber = 58;
    private string lastBirthUtc_;
    public const int LastDeathUtcFieldNumber = 59;
    private string lastDeathUtc_;
    public const int LastRebirthUtcFieldNumber = 60;
    private string lastRebirthUtc_;
    public const int CommandPublishCountFieldNumber = 61;
    private long commandPublishCount_;
    public const int CommandAckCountFieldNumber = 62;
    private long commandAckCount_;
    public const int AclRejectedWriteCountFieldNumber = 63;
    private long aclRejectedWriteCount_;
    public const int AuditWriteCountFieldNumber = 64;
    private long auditWriteCount_;
    public const int EffectivePublishScanIntervalMsFieldNumber = 65;
    private int effectivePublishScanIntervalMs_;
    public const int LastPublishScanDurationMsFieldNumber = 66;
    private double lastPublishScanDurationMs_;
    public const int ProcessCpuPercentFieldNumber = 67;
    private double processCpuPercent_;
    public const int DiagnosticSummaryFieldNumber = 68;
    private string diagnosticSummary_;
    public const int MqttMessagesPerSecondFieldNumber = 69;
    private double mqttMessagesPerSecond_;
    public const int MqttBytesPerSecondFieldNumber = 70;
    private double mqttBytesPerSecond_;
    public const int MqttIgnoredMessageCountFieldNumber = 71;
    private long mqttIgnoredMessageCount_;
    public const int LastPublishSendDurationMsFieldNumber = 72;
    private double lastPublishSendDurationMs_;
    public const int LastPublishSendBatchSizeFieldNumber = 73;
    private int lastPublishSendBatchSize_;
    public const int LastSnapshotRequestedCountFieldNumber = 74;
    private int lastSnapshotRequestedCount_;
    public const int LastSnapshotReturnedCountFieldNumber = 75;
    private int lastSnapshotReturnedCount_;
    public const int LastSnapshotMissingCountFieldNumber = 76;
    private int lastSnapshotMissingCount_;
    public const int SnapshotCacheValueCountFieldNumber = 77;
    private int snapshotCacheValueCount_;
    public const int LastSnapshotPollUtcFieldNumber = 78;
    private string lastSnapshotPollUtc_;
    public const int LastSnapshotMissingSamplesFieldNumber = 79;
    private string lastSnapshotMissingSamples_;
    public const int MqttDataQueueDepthFieldNumber = 80;
    private int mqttDataQueueDepth_;
    public const int MqttControlQueueDepthFieldNumber = 81;
    private int mqttControlQueueDepth_;
    public const int MqttCoalescedDataValueCountFieldNumber = 82;
    private long mqttCoalescedDataValueCount_;
    public const int MqttDroppedDataValueCountFieldNumber = 83;
    private long mqttDroppedDataValueCount_;
    public const int MqttDataPublishLatencyMsFieldNumber = 84;
    private double mqttDataPublishLatencyMs_;
    public const int MqttCommandPublishLatencyMsFieldNumber = 85;
    private double mqttCommandPublishLatencyMs_;
    public const int MqttAckPublishLatencyMsFieldNumber = 86;
    private double mqttAckPublishLatencyMs_;
    public const int MqttDataQoSFieldNumber = 87;
    /// <summary>
    /// The three QoS fields are plain ints with a default of zero. Nothing in this type limits them
    /// to any particular range.
    /// </summary>
    private int mqttDataQoS_;
    public const int MqttCommandQoSFieldNumber = 88;
    private int mqttCommandQoS_;
    public const int MqttAckQoSFieldNumber = 89;
    private int mqttAckQoS_;

    /// <summary>
    /// This returns the shared static parser from _parser, so calls from different places all use
    /// the same object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ConnectionStatusMessage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the message descriptor by position, at index 24 in the descriptor list exposed by
      // DataExchangeReflection. If that list's order changes, this index would point at a
      // different message type.
      get { return DataExchangeReflection.Descriptor.MessageTypes[24]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // This explicit interface member forwards to the static Descriptor. Code that holds only a
      // pb::IMessage reference therefore gets the same descriptor as code using the type directly.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ConnectionStatusMessage() {
      connectionName_ = "";
      role_ = "";
      endpoint_ = "";
      status_ = "";
      lastError_ = "";
      lastErrorUtc_ = "";
      lastConnectedUtc_ = "";
      lastDisconnectedUtc_ = "";
      nextReconnectUtc_ = "";
      lastUpdateUtc_ = "";
      applicationName_ = "";
      machineName_ = "";
      degradedReason_ = "";
      lastAcceptedWriteUtc_ = "";
      lastRejectedWriteUtc_ = "";
      lastTimedOutWriteUtc_ = "";
      lastAppliedWriteUtc_ = "";
      lastFailedWriteUtc_ = "";
      // The list is created alongside the strings because recentWrites_ is read-only and can only
      // be assigned in a constructor.
      recentWrites_ = new pbc::RepeatedField<DataExchangeWriteEventMessage>();
      lastConnectUtc_ = "";
      lastDisconnectUtc_ = "";
      lastBirthUtc_ = "";
      lastDeathUtc_ = "";
      lastRebirthUtc_ = "";
      diagnosticSummary_ = "";
      lastSnapshotPollUtc_ = "";
      // This is the last string field that needs initializing. Fields after field 79 are numeric,
      // so their zero defaults need no assignment.
      lastSnapshotMissingSamples_ = "";
    }
  }
}
#endregion
