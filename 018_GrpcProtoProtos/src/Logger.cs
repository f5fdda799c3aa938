#pragma warning disable 1591, 0612, 168, 219, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
public
sealed
partial
class
UpdateRuntimeLoggerRequest :
pb::IMessage<UpdateRuntimeLoggerRequest>, pb::IBufferMessage {
private static readonly pb::MessageParser<UpdateRuntimeLoggerRequest> _parser;
private pb::UnknownFieldSet _unknownFields;
internal static UpdateRuntimeLoggerRequest sharedInstance;
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public static pb::MessageParser<UpdateRuntimeLoggerRequest> Parser => _parser;
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public static pbr::MessageDescriptor Descriptor => LoggerReflection.Descriptor.MessageTypes[4];
/// <summary>
/// Explicit interface member that forwards to the static descriptor, so code working through
/// IMessage sees the same descriptor as code using the type directly.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
/// <summary>
/// All four repeated fields are created here and are readonly, so they are never null and never
/// replaced. Callers change their contents in place, and the copy constructor relies on this by
/// calling this() first.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
 public UpdateRuntimeLoggerRequest() { tagsFilter_ = new pbc::RepeatedField<string>(); driversConfigured_ = new pbc::RepeatedField<DriverConfigureds>(); rbsConfigured_ = new pbc::RepeatedField<RbsConfigureds>(); mlsConfigureds_ = new pbc::RepeatedField<string>(); }
/// <summary>
/// Copy constructor behind Clone. It calls this() first, so the four lists start empty and are then
/// replaced with clones of the source lists. Scalars are value types, so plain assignment already
/// gives an independent copy. A field added to the message must be copied here too, or clones
/// silently drop it.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
 public UpdateRuntimeLoggerRequest(UpdateRuntimeLoggerRequest other) : this() {
  logLevel_ = other.logLevel_; saveDumps_ = other.saveDumps_;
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
                                    // RepeatedField.Clone gives a new list, so adding or removing
                                    // tags on the copy leaves the source list untouched. Strings
                                    // are immutable, so sharing them is harmless.
                                    tagsFilter_ = other.tagsFilter_.Clone();
                                     // For message element types the library also clones each
                                     // element, so editing a DriverConfigureds entry in the copy
                                     // does not change the source.
                                     driversConfigured_ = other.driversConfigured_.Clone();
                                      allDrivers_ = other.allDrivers_;
                                       sourceRuleBasedBasic_ = other.sourceRuleBasedBasic_;
                                        sourceRuleBasedAdvanced_ = other.sourceRuleBasedAdvanced_;
                                         rbsConfigured_ = other.rbsConfigured_.Clone();
                                          allRbs_ = other.allRbs_;
                                           sourceMachineLearning_ = other.sourceMachineLearning_;
                                            mlsConfigureds_ = other.mlsConfigureds_.Clone();
                                             allMls_ = other.allMls_;
                                              sourceDataExchange_ = other.sourceDataExchange_;
  // Unknown fields are carried over. Fields this schema does not know, read from a newer sender,
  // then survive a clone and are written back out when the copy is sent on.
  _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields); }

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
 public UpdateRuntimeLoggerRequest Clone() {
  // Deep copy through the copy constructor. The result shares no mutable list with this instance.
  return new UpdateRuntimeLoggerRequest(this); }
/// <summary>Field number for the "LogLevel" field.</summary>
public const int LogLevelFieldNumber = 1; private int logLevel_; [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public int LogLevel {
get {
 return logLevel_; }  set {
 // No presence flag is kept, so a receiver cannot tell a LogLevel left unset from one set to 0.
 logLevel_ = value;
  }
} 
/// <summary>Field number for the "SaveDumps" field.</summary>
public const int SaveDumpsFieldNumber = 2; private bool saveDumps_; [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public bool SaveDumps {
get {
 return saveDumps_;
  }
  set {
 saveDumps_ = value;
  }
} 
/// <summary>Field number for the "DaysToKeepDumpFiles" field.</summary>
public const int DaysToKeepDumpFilesFieldNumber = 3; private int daysToKeepDumpFiles_; [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public int DaysToKeepDumpFiles {
 get {
  return daysToKeepDumpFiles_; }
  set {
 // Any int is stored, including zero and negatives. This message applies no range check, so
 // limits, if any, are not enforced here.
 daysToKeepDumpFiles_ = value;
  }
} /// <summary>Field number for the "SaveRuntimeLogFiles" field.</summary>
/// <summary>
/// Field numbers are the wire identity of each field. Renaming a property is harmless, but changing
/// or reusing a number breaks compatibility with peers built from the other schema.
/// </summary>
public const int SaveRuntimeLogFilesFieldNumber = 4;
 private bool saveRuntimeLogFiles_; [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public bool SaveRuntimeLogFiles {
get {
 return saveRuntimeLogFiles_; }
  set {
 saveRuntimeLogFiles_ = value;
  } } /// <summary>Field number for the "NumberOfRuntimeLogFilesToKeep" field.</summary>
public const int
NumberOfRuntimeLogFilesToKeepFieldNumber = 5; private int numberOfRuntimeLogFilesToKeep_; [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public int NumberOfRuntimeLogFilesToKeep { get {
 return numberOfRuntimeLogFilesToKeep_;
}
 // As with DaysToKeepDumpFiles, the value is stored unchecked, zero and negatives included.
 set { numberOfRuntimeLogFilesToKeep_ = value; }
} /// <summary>Field number for the "SourceAll" field.</summary>
public const int SourceAllFieldNumber = 6; private bool sourceAll_;  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public bool SourceAll {
 get {
 return sourceAll_; } set { sourceAll_ = value;
}
} /// <summary>Field number for the "SourceAlarm" field.</summary>
public const int SourceAlarmFieldNumber = 7;
 private bool sourceAlarm_; [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public bool SourceAlarm { get {
 return sourceAlarm_; }
  set {
 sourceAlarm_ = value;
  }
} /// <summary>Field number for the "SourceAudit" field.</summary>
public const int SourceAuditFieldNumber = 8; private bool sourceAudit_;
 [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public bool SourceAudit {
get {
 return sourceAudit_;
  }
  set {
 sourceAudit_ = value;
  }
} /// <summary>Field number for the "SourceDatabase" field.</summary>
public const int SourceDatabaseFieldNumber = 9;
 private bool sourceDatabase_;
 [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public bool SourceDatabase {
 get {
 return sourceDatabase_; }
  set {
 sourceDatabase_ = value;
  }
}
/// <summary>Field number for the "SourceDriver" field.</summary>
public const int SourceDriverFieldNumber = 10; private bool sourceDriver_;
/// <summary>Field number for the "SourceDriverProtocolAnalyzer" field.</summary>
public const int SourceDriverProtocolAnalyzerFieldNumber = 11; private bool sourceDriverProtocolAnalyzer_;
/// <summary>Field number for the "SourceDriverRead" field.</summary>
public const int SourceDriverReadFieldNumber = 12; private bool sourceDriverRead_;
/// <summary>Field number for the "SourceDriverWrite" field.</summary>
public const int SourceDriverWriteFieldNumber = 13; private bool sourceDriverWrite_;
/// <summary>Field number for the "SourceGraphics" field.</summary>
public const int SourceGraphicsFieldNumber = 14; private bool sourceGraphics_;
/// <summary>Field number for the "SourceHistory" field.</summary>
public const int SourceHistoryFieldNumber = 15; private bool sourceHistory_;
/// <summary>Field number for the "SourceOPC" field.</summary>
public const int SourceOPCFieldNumber = 16; private bool sourceOPC_;
/// <summary>Field number for the "SourceOPCRead" field.</summary>
public const int SourceOPCReadFieldNumber = 17; private bool sourceOPCRead_;
/// <summary>Field number for the "SourceOPCWrite" field.</summary>
public const int SourceOPCWriteFieldNumber = 18; private bool sourceOPCWrite_;
/// <summary>Field number for the "SourceOPCHDA" field.</summary>
public const int SourceOPCHDAFieldNumber = 19; private bool sourceOPCHDA_;
/// <summary>Field number for the "SourceOpcUaClient" field.</summary>
public const int SourceOpcUaClientFieldNumber = 20; private bool sourceOpcUaClient_;
/// <summary>Field number for the "SourceOpcUaServer" field.</summary>
public const int SourceOpcUaServerFieldNumber = 21; private bool sourceOpcUaServer_;
/// <summary>Field number for the "SourceUserMessage" field.</summary>
public const int SourceUserMessageFieldNumber = 22; private bool sourceUserMessage_;
/// <summary>Field number for the "SourcePI" field.</summary>
public const int SourcePIFieldNumber = 23; private bool sourcePI_;
/// <summary>Field number for the "SourcePIRead" field.</summary>
public const int SourcePIReadFieldNumber = 24; private bool sourcePIRead_;
/// <summary>Field number for the "SourcePIWrite" field.</summary>
public const int SourcePIWriteFieldNumber = 25; private bool sourcePIWrite_;
/// <summary>Field number for the "SourceRecipe" field.</summary>
public const int SourceRecipeFieldNumber = 26; private bool sourceRecipe_;
/// <summary>Field number for the "SourceReport" field.</summary>
public const int SourceReportFieldNumber = 27; private bool sourceReport_;
/// <summary>Field number for the "SourceSecurity" field.</summary>
public const int SourceSecurityFieldNumber = 28; private bool sourceSecurity_;
/// <summary>Field number for the "SourceService" field.</summary>
public const int SourceServiceFieldNumber = 29; private bool sourceService_;
/// <summary>Field number for the "SourceSystem" field.</summary>
public const int SourceSystemFieldNumber = 30; private bool sourceSystem_;
/// <summary>Field number for the "SourceTags" field.</summary>
public const int SourceTagsFieldNumber = 31; private bool sourceTags_;
/// <summary>Field number for the "SourceTrigger" field.</summary>
public const int SourceTriggerFieldNumber = 32; private bool sourceTrigger_;
/// <summary>Field number for the "SourceTunneling" field.</summary>
public const int SourceTunnelingFieldNumber = 33; private bool sourceTunneling_;
/// <summary>Field number for the "SourceViewer" field.</summary>
public const int SourceViewerFieldNumber = 34; private bool sourceViewer_;
/// <summary>Field number for the "SourceVXL" field.</summary>
public const int SourceVXLFieldNumber = 35; private bool sourceVXL_;
/// <summary>Field number for the "SourceWeb" field.</summary>
public const int SourceWebFieldNumber = 36; private bool sourceWeb_;
/// <summary>Field number for the "TagsFilter" field.</summary>
public const int TagsFilterFieldNumber = 37;
/// <summary>
/// The list object stays the same for the life of the message. To change the filter, clear it or
/// add to it rather than assigning a new list.
/// </summary>
private static readonly pb::FieldCodec<string> _repeated_tagsFilter_codec; private readonly pbc::RepeatedField<string> tagsFilter_;
/// <summary>Field number for the "DriversConfigured" field.</summary>
public const int DriversConfiguredFieldNumber = 38;
private static readonly pb::FieldCodec<DriverConfigureds> _repeated_driversConfigured_codec; private readonly pbc::RepeatedField<DriverConfigureds> driversConfigured_;
/// <summary>Field number for the "AllDrivers" field.</summary>
public const int AllDriversFieldNumber = 39; private bool allDrivers_;
/// <summary>Field number for the "SourceRuleBasedBasic" field.</summary>
public const int SourceRuleBasedBasicFieldNumber = 40; private bool sourceRuleBasedBasic_;
/// <summary>Field number for the "SourceRuleBasedAdvanced" field.</summary>
public const int SourceRuleBasedAdvancedFieldNumber = 41; private bool sourceRuleBasedAdvanced_;
/// <summary>Field number for the "RbsConfigured" field.</summary>
public const int RbsConfiguredFieldNumber = 42;
private static readonly pb::FieldCodec<RbsConfigureds> _repeated_rbsConfigured_codec; private readonly pbc::RepeatedField<RbsConfigureds> rbsConfigured_;
/// <summary>Field number for the "AllRbs" field.</summary>
public const int AllRbsFieldNumber = 43; private bool allRbs_;
/// <summary>Field number for the "SourceMachineLearning" field.</summary>
public const int SourceMachineLearningFieldNumber = 44; private bool sourceMachineLearning_;
/// <summary>Field number for the "MlsConfigureds" field.</summary>
public const int MlsConfiguredsFieldNumber = 45;
private static readonly pb::FieldCodec<string> _repeated_mlsConfigureds_codec; private readonly pbc::RepeatedField<string> mlsConfigureds_;
/// <summary>Field number for the "AllMls" field.</summary>
public const int AllMlsFieldNumber = 46; private bool allMls_;
/// <summary>Field number for the "SourceDataExchange" field.</summary>
public const int SourceDataExchangeFieldNumber = 47; private bool sourceDataExchange_;
} }

#endregion
