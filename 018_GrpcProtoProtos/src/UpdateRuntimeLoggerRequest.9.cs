/*
 * Defines part of a generated protobuf message that carries a runtime logging configuration: a log
 * level, dump and log-file retention settings, a set of per-source boolean switches, and lists of
 * tag filters, DriverConfigureds entries and RbsConfigureds entries. Each setting is a private
 * backing field paired with a constant wire field number from 1 to 43, and the shown properties
 * read and write those fields directly. The copy constructor copies every field and clones the
 * three repeated lists so the copy owns its own lists, and Clone builds on it. Parser and
 * Descriptor expose the shared static parser and the reflection metadata used for serialization
 * and reflection.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos {
  public sealed partial class UpdateRuntimeLoggerRequest : pb::IMessage<global::GrpcProto.Protos.UpdateRuntimeLoggerRequest>, pb::IBufferMessage
    {
    /// <summary>
    /// Shared by every instance and handed out by Parser; callers use it to build this message from
    /// serialized bytes rather than constructing and filling one by hand.
    /// </summary>
    private static readonly pb::MessageParser<global::GrpcProto.Protos.UpdateRuntimeLoggerRequest> _parser;
    /// <summary>
    /// Holds fields read from the wire whose numbers this type does not declare, so that
    /// re-serializing a parsed message keeps them; the copy constructor clones it so that copies do
    /// not share one set.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<global::GrpcProto.Protos.UpdateRuntimeLoggerRequest> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 4 picks this message from the generated file descriptor's message types, which are
      // listed in the order they are declared in the .proto file, so reordering messages there
      // means this code must be regenerated to match.
      get { return global::GrpcProto.Protos.LoggerReflection.Descriptor.MessageTypes[4]; }
    }

    /// <summary>
    /// Explicit interface member, so code holding only an IMessage reaches the same static
    /// descriptor as the typed property.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Allocates the three repeated fields up front, so their lists are never null on a new message
    /// and each starts empty; scalar fields keep their zero and false defaults.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UpdateRuntimeLoggerRequest() {
      tagsFilter_ = new pbc::RepeatedField<string>();
      driversConfigured_ = new pbc::RepeatedField<global::GrpcProto.Protos.DriverConfigureds>();
      rbsConfigured_ = new pbc::RepeatedField<global::GrpcProto.Protos.RbsConfigureds>();
    }

    /// <summary>
    /// Chaining to this() first allocates empty lists, which the body then replaces with clones of
    /// the other message's lists.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UpdateRuntimeLoggerRequest(UpdateRuntimeLoggerRequest other) : this() {
      logLevel_ = other.logLevel_;
      saveDumps_ = other.saveDumps_;
      daysToKeepDumpFiles_ = other.daysToKeepDumpFiles_;
      saveRuntimeLogFiles_ = other.saveRuntimeLogFiles_;
      numberOfRuntimeLogFilesToKeep_ = other.numberOfRuntimeLogFilesToKeep_;
      sourceAll_ = other.sourceAll_;
      sourceAlarm_ = other.sourceAlarm_;
      sourceAudit_ = other.sourceAudit_;
      sourceDatabase_ = other.sourceDatabase_;
      sourceDriver_ = other.sourceDriver_;
      sourceDriverProtocolAnalyzer_ = other.sourceDriverProtocolAnalyzer_;
      sourceDriverRead_ = other.sourceDriverRead_;
      sourceDriverWrite_ = other.sourceDriverWrite_;
      sourceGraphics_ = other.sourceGraphics_;
      sourceHistory_ = other.sourceHistory_;
      sourceOPC_ = other.sourceOPC_;
      sourceOPCRead_ = other.sourceOPCRead_;
      sourceOPCWrite_ = other.sourceOPCWrite_;
      sourceOPCHDA_ = other.sourceOPCHDA_;
      sourceOpcUaClient_ = other.sourceOpcUaClient_;
      sourceOpcUaServer_ = other.sourceOpcUaServer_;
      sourceUserMessage_ = other.sourceUserMessage_;
      sourcePI_ = other.sourcePI_;
      sourcePIRead_ = other.sourcePIRead_;
      sourcePIWrite_ = other.sourcePIWrite_;
      sourceRecipe_ = other.sourceRecipe_;
      sourceReport_ = other.sourceReport_;
      sourceSecurity_ = other.sourceSecurity_;
      sourceService_ = other.sourceService_;
      sourceSystem_ = other.sourceSystem_;
      sourceTags_ = other.sourceTags_;
      sourceTrigger_ = other.sourceTrigger_;
      sourceTunneling_ = other.sourceTunneling_;
      sourceViewer_ = other.sourceViewer_;
      sourceVXL_ = other.sourceVXL_;
      sourceWeb_ = other.sourceWeb_;
      // The scalars and bools above are plain value copies, while each repeated field is cloned
      // rather than shared, so adding or removing items on the copy leaves the other message's
      // list unchanged.
      tagsFilter_ = other.tagsFilter_.Clone();
      driversConfigured_ = other.driversConfigured_.Clone();
      allDrivers_ = other.allDrivers_;
      sourceRuleBasedBasic_ = other.sourceRuleBasedBasic_;
      sourceRuleBasedAdvanced_ = other.sourceRuleBasedAdvanced_;
      rbsConfigured_ = other.rbsConfigured_.Clone();
      allRbs_ = other.allRbs_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns an independent copy through the copy constructor, for example to adjust a received
    /// request without altering the original.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UpdateRuntimeLoggerRequest Clone() {
      return new UpdateRuntimeLoggerRequest(this);
    }

    /// <summary>
    /// Field numbers identify fields on the wire, not positions in this class; each is combined
    /// with a wire type into a tag, so this varint field has tag (1 &lt;&lt; 3) | 0 = 8, and
    /// changing a number breaks compatibility with data already encoded.
    /// </summary>
    public const int LogLevelFieldNumber = 1;
    private int logLevel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int LogLevel {
      get { return logLevel_; }
      set {
        logLevel_ = value;
      }
    }

    /// <summary>
    /// Bools are encoded as varints, so SaveDumps at field 2 has tag (2 &lt;&lt; 3) | 0 = 16.
    /// </summary>
    public const int SaveDumpsFieldNumber = 2;
    private bool saveDumps_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool SaveDumps {
      get { return saveDumps_; }
      set {
        saveDumps_ = value;
      }
    }

    /// <summary>
    /// The setter accepts any int, zero and negatives included; what counts as a valid retention
    /// period is decided by the receiver, not here.
    /// </summary>
    public const int DaysToKeepDumpFilesFieldNumber = 3;
    private int daysToKeepDumpFiles_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int DaysToKeepDumpFiles {
      get { return daysToKeepDumpFiles_; }
      set {
        daysToKeepDumpFiles_ = value;
      }
    }

    public const int SaveRuntimeLogFilesFieldNumber = 4;
    private bool saveRuntimeLogFiles_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool SaveRuntimeLogFiles {
      get { return saveRuntimeLogFiles_; }
      set {
        saveRuntimeLogFiles_ = value;
      }
    }

    /// <summary>
    /// Like DaysToKeepDumpFiles, this count is stored unchecked, so a value of 0 or less reaches
    /// the receiver as it is.
    /// </summary>
    public const int NumberOfRuntimeLogFilesToKeepFieldNumber = 5;
    private int numberOfRuntimeLogFilesToKeep_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NumberOfRuntimeLogFilesToKeep {
      get { return numberOfRuntimeLogFilesToKeep_; }
      set {
        numberOfRuntimeLogFilesToKeep_ = value;
      }
    }

    /// <summary>
    /// SourceAll is stored independently of the per-source switches that follow, and this class
    /// enforces no relation between it and them.
    /// </summary>
    public const int SourceAllFieldNumber = 6;
    private bool sourceAll_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool SourceAll {
      get { return sourceAll_; }
      set {
        sourceAll_ = value;
      }
    }

    public const int SourceAlarmFieldNumber = 7;
    private bool sourceAlarm_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool SourceAlarm {
      get { return sourceAlarm_; }
      set {
        sourceAlarm_ = value;
      }
    }

    public const int SourceAuditFieldNumber = 8;
    private bool sourceAudit_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool SourceAudit {
      get { return sourceAudit_; }
      set {
        sourceAudit_ = value;
      }
    }

    public const int SourceDatabaseFieldNumber = 9;
    private bool sourceDatabase_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool SourceDatabase {
      get { return sourceDatabase_; }
      set {
        sourceDatabase_ = value;
      }
    }

    public const int SourceDriverFieldNumber = 10;
    private bool sourceDriver_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool SourceDriver {
      get { return sourceDriver_; }
      set {
        sourceDriver_ = value;
      }
    }

    public const int SourceDriverProtocolAnalyzerFieldNumber = 11;
    private bool sourceDriverProtocolAnalyzer_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool SourceDriverProtocolAnalyzer {
      get { return sourceDriverProtocolAnalyzer_; }
      set {
        sourceDriverProtocolAnalyzer_ = value;
      }
    }

    public const int SourceDriverReadFieldNumber = 12;
    private bool sourceDriverRead_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool SourceDriverRead {
      get { return sourceDriverRead_; }
      set {
        sourceDriverRead_ = value;
      }
    }

    public const int SourceDriverWriteFieldNumber = 13;
    private bool sourceDriverWrite_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool SourceDriverWrite {
      get { return sourceDriverWrite_; }
      set {
        sourceDriverWrite_ = value;
      }
    }

    /// <summary>
    /// Fields 14 to 36 are further per-source switches held as plain bools, each copied one by one
    /// in the copy constructor.
    /// </summary>
    public const int SourceGraphicsFieldNumber = 14;
    private bool sourceGraphics_;

    public const int SourceHistoryFieldNumber = 15;
    private bool sourceHistory_;

    /// <summary>
    /// From field 16 onward a tag no longer fits in one byte: for SourceOPC, (16 &lt;&lt; 3) | 0 =
    /// 128, which a varint needs two bytes to hold, whereas fields 1 to 15 give tags of at most
    /// 127.
    /// </summary>
    public const int SourceOPCFieldNumber = 16;
    private bool sourceOPC_;

    public const int SourceOPCReadFieldNumber = 17;
    private bool sourceOPCRead_;

    public const int SourceOPCWriteFieldNumber = 18;
    private bool sourceOPCWrite_;

    public const int SourceOPCHDAFieldNumber = 19;
    private bool sourceOPCHDA_;

    public const int SourceOpcUaClientFieldNumber = 20;
    private bool sourceOpcUaClient_;

    public const int SourceOpcUaServerFieldNumber = 21;
    private bool sourceOpcUaServer_;

    public const int SourceUserMessageFieldNumber = 22;
    private bool sourceUserMessage_;

    public const int SourcePIFieldNumber = 23;
    private bool sourcePI_;

    public const int SourcePIReadFieldNumber = 24;
    private bool sourcePIRead_;

    public const int SourcePIWriteFieldNumber = 25;
    private bool sourcePIWrite_;

    public const int SourceRecipeFieldNumber = 26;
    private bool sourceRecipe_;

    public const int SourceReportFieldNumber = 27;
    private bool sourceReport_;

    public const int SourceSecurityFieldNumber = 28;
    private bool sourceSecurity_;

    public const int SourceServiceFieldNumber = 29;
    private bool sourceService_;

    public const int SourceSystemFieldNumber = 30;
    private bool sourceSystem_;

    public const int SourceTagsFieldNumber = 31;
    private bool sourceTags_;

    public const int SourceTriggerFieldNumber = 32;
    private bool sourceTrigger_;

    public const int SourceTunnelingFieldNumber = 33;
    private bool sourceTunneling_;

    public const int SourceViewerFieldNumber = 34;
    private bool sourceViewer_;

    public const int SourceVXLFieldNumber = 35;
    private bool sourceVXL_;

    public const int SourceWebFieldNumber = 36;
    private bool sourceWeb_;

    /// <summary>
    /// Repeated strings are not packed, so each entry is written as its own length-delimited record
    /// with tag (37 &lt;&lt; 3) | 2 = 298.
    /// </summary>
    public const int TagsFilterFieldNumber = 37;
    /// <summary>
    /// Each static codec describes how one element of its repeated field is written and read; it is
    /// shared by all instances and holds no per-message state.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_tagsFilter_codec;
    /// <summary>
    /// The reference is readonly and only assigned in a constructor, so callers change the list's
    /// contents instead of assigning a new list.
    /// </summary>
    private readonly pbc::RepeatedField<string> tagsFilter_;

    /// <summary>
    /// Each DriverConfigureds entry is an embedded message, also length-delimited, so it has tag
    /// (38 &lt;&lt; 3) | 2 = 306.
    /// </summary>
    public const int DriversConfiguredFieldNumber = 38;
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.DriverConfigureds> _repeated_driversConfigured_codec;
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.DriverConfigureds> driversConfigured_;

    /// <summary>
    /// AllDrivers is a separate flag, and nothing in this class checks it against the contents of
    /// driversConfigured_.
    /// </summary>
    public const int AllDriversFieldNumber = 39;
    private bool allDrivers_;

    public const int SourceRuleBasedBasicFieldNumber = 40;
    private bool sourceRuleBasedBasic_;

    public const int SourceRuleBasedAdvancedFieldNumber = 41;
    private bool sourceRuleBasedAdvanced_;

    /// <summary>
    /// As with the drivers list, each RbsConfigureds entry is an embedded message with tag (42
    /// &lt;&lt; 3) | 2 = 338.
    /// </summary>
    public const int RbsConfiguredFieldNumber = 42;
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.RbsConfigureds> _repeated_rbsConfigured_codec;
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.RbsConfigureds> rbsConfigured_;

    /// <summary>
    /// Field 43 is the highest number here, so every tag in this message stays below 16384 and
    /// never needs more than two varint bytes; AllRbs, like AllDrivers, is not checked against its
    /// list.
    /// </summary>
    public const int AllRbsFieldNumber = 43;
    private bool allRbs_;
  }
}

#endregion Designer generated code
