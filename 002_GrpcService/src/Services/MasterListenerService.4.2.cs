/*
 * Implements gRPC handlers that a redundancy peer calls on this server: registering the master,
 * stopping redundancy, copying the project settings file, reporting status and version, and moving
 * tag values and dynamic tag changes between the two servers. State shared across calls sits in
 * RedundancyHelper (MasterInfo and ServerStatus) and in TagManager's runtime and system tags.
 * SetMasterServer records the master and raises activation, and StopRedundancyServer undoes that
 * through ReleaseMasterDown and StopMasterListener. SendTagValues and ProcessTagValues use the
 * same shape, full tag name mapped to a list of string key/value pairs, so a snapshot built by one
 * can be applied by the other. Float strings are adapted to the local decimal separator before
 * each write.
 */
using ConfigSuite.ProjectSettings;
using DatabaseEditor.Helpers;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel.Helpers;
using Kernel.History;
using Kernel.ProjectInfo;
using Kernel.Tag;
using ServiceCommonTypes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

namespace GrpcService.Services;

public partial class MasterListenerService : MasterListener.MasterListenerBase
{
    /// <summary>
    /// Removes every subscribed delegate whose MethodInfo equals that of the given handler, so
    /// delegates for the same method on other target instances are removed as well.
    /// GetInvocationList returns a snapshot array, so removing entries inside the loop does not
    /// disturb the iteration. If no handler is subscribed, nothing happens.
    /// </summary>
    public static void UnregisterOnGetDiscrepantEvent(GetDiscrepantEventHandler handler)
    {
        if (discrepantEvent is not null)
        {
            Delegate[] dels = discrepantEvent.GetInvocationList();
            for (int i = 0; i < dels.Length; i++)
            {
                Delegate del = dels[i];
                if (del.Method == handler.Method)
                {
                    RemoveDiscrepantEventHandler((GetDiscrepantEventHandler)del);
                }
            }
        }
    }

    /// <summary>
    /// Updates the existing MasterInfo in place when one exists instead of replacing it, so any
    /// code holding that object sees the new project, IP and port. Activation is raised before the
    /// system tags are written. RedundancyActivatedTime is only stamped when the
    /// RedundancyActivated tag exists, and it uses local time.
    /// </summary>
    public override Task<SetMasterServerReply> SetMasterServer(SetMasterServerRequest request, ServerCallContext context)
    {
        var projInfo = new ProjectInfo(request.Project.ProjectId, request.Project.ProjectName, request.Project.ProjectVersion);
        if (RedundancyHelper.MasterInfo == null)
        {
            RedundancyHelper.MasterInfo = new MasterInfo(projInfo, request.MasterIP, request.MasterPort);
        }
        else
        {
            RedundancyHelper.MasterInfo.ProjInfo = projInfo;
            RedundancyHelper.MasterInfo.MasterIP = request.MasterIP;
            RedundancyHelper.MasterInfo.MasterPort = request.MasterPort;
        }

        RaiseActivateRedundancy();

        var sysTag = TagManager.GetSystemTag("RedundancyActivated");
        if (sysTag != null)
        {
            sysTag.Value.Value = true;
            var systemTag = TagManager.GetSystemTag("RedundancyActivatedTime");
            if (systemTag != null)
            {
                systemTag.Value.Value = DateTime.Now;
            }
        }

        return Task.FromResult(new SetMasterServerReply());
    }

    /// <summary>
    /// Returns the activation time that was stored in the ActivatedTime system tag before it is
    /// reset. If the tag is missing or its text fails to parse, TryParse leaves DateTimeStopped at
    /// ticks 0. Any exception in the try block is swallowed, and a reply is still returned.
    /// </summary>
    public override Task<StopRedundancyServerReply> StopRedundancyServer(StopRedundancyServerRequest request, ServerCallContext context)
    {
        DateTime DateTimeStopped = new DateTime(0);
        try
        {
            var tagTimeActivated = TagManager.GetSystemTag("ActivatedTime");
            if (tagTimeActivated != null)
            {
                // The tag value is parsed through its string form with the current culture, so the
                // stored text must round-trip in that culture.
                DateTime.TryParse(tagTimeActivated.Value.Value.ToString(), out DateTimeStopped);
            }
            // The master registration is cleared only on request. Without ClearRedundancy,
            // MasterInfo survives while the runtime is still deactivated.
            if (request.ClearRedundancy)
                ReleaseMasterDown();

            StopMasterListener();

            // The tag is reset only after StopMasterListener returns. StopMasterListener logs its
            // own failures instead of throwing, so this line still runs when deactivation fails.
            if (tagTimeActivated != null)
                tagTimeActivated.Value.Value = new DateTime(0);
        }
        catch (Exception)
        {
        }

        // Timestamp.FromDateTime accepts only UTC DateTime values, so the value is converted with
        // ToUniversalTime first.
        return Task.FromResult(new StopRedundancyServerReply { DateTimeStopped = Timestamp.FromDateTime(DateTimeStopped.ToUniversalTime()) });
    }

    /// <summary>
    /// The map is empty when no master is registered. Otherwise it holds one entry: the master's
    /// project ID as a string, mapped to its project version.
    /// </summary>
    public override Task<HasMasterConfiguredReply> HasMasterConfigured(HasMasterConfiguredRequest request, ServerCallContext context)
    {
        Dictionary<string, int> MasterConfig = new();
        if (RedundancyHelper.MasterInfo != null && RedundancyHelper.MasterInfo.ProjInfo != null)
        {
            MasterConfig.Add(RedundancyHelper.MasterInfo.ProjInfo.ProjectID.ToString(), RedundancyHelper.MasterInfo.ProjInfo.ProjectVersion);
        }

        return Task.FromResult(new HasMasterConfiguredReply { MasterConfig = { MasterConfig } });
    }

    /// <summary>
    /// Failures from DeactivateRuntime are logged as FATAL and not rethrown, so callers continue
    /// with their own cleanup.
    /// </summary>
    private void StopMasterListener()
    {
        try
        {
            DeactivateRuntime();
        }
        catch (Exception e)
        {
            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.FATAL, Kernel.Messages.RuntimeSource.Grpc, "MasterListenerService.Stop", e);
        }
    }

    /// <summary>
    /// Takes a lock on the current MasterInfo object while clearing the static reference. Errors
    /// are discarded, and nothing happens when no master is set.
    /// </summary>
    private void ReleaseMasterDown()
    {
        try
        {
            if (RedundancyHelper.MasterInfo != null)
            {
                MasterInfo masterInfo = RedundancyHelper.MasterInfo;
                lock (masterInfo)
                {
                    RedundancyHelper.MasterInfo = null;
                }
            }
        }
        catch (Exception)
        {

        }
    }

    /// <summary>
    /// FileMode.Create truncates any existing settings file. The using block closes and flushes the
    /// stream before initProjectSettings reloads from the same path, so the reload reads the
    /// complete new content.
    /// </summary>
    public override Task<SendProjectSettingsReply> SendProjectSettings(SendProjectSettingsRequest request, ServerCallContext context)
    {
        var bytesFile = request.File.ToByteArray();
        using (var fs = new FileStream(ProjectSettingsHandler.ProjectSettingsPath, FileMode.Create, FileAccess.Write))
        {
            fs.Write(bytesFile, 0, bytesFile.Length);
        }
        ProjectSettingsHandler.initProjectSettings(ProjectSettingsHandler.ProjectSettingsPath);
        return Task.FromResult(new SendProjectSettingsReply());
    }

    /// <summary>
    /// A missing settings file gives an empty byte payload rather than an error, so callers have to
    /// treat zero length as "no settings".
    /// </summary>
    public override Task<GetProjectSettingsReply> GetProjectSettings(GetProjectSettingsRequest request, ServerCallContext context)
    {
        byte[] bytesFile = new byte[0];
        if (File.Exists(ProjectSettingsHandler.ProjectSettingsPath))
        {
            bytesFile = File.ReadAllBytes(ProjectSettingsHandler.ProjectSettingsPath);
        }
        return Task.FromResult(new GetProjectSettingsReply { File = Google.Protobuf.ByteString.CopyFrom(bytesFile) });
    }

    public override Task<IsRedundancyServerLinuxReply> IsRedundancyServerLinux(IsRedundancyServerLinuxRequest request, ServerCallContext context)
    {
        // Reports the platform of this server so the caller can compare it with its own.
        bool isLinux = CrossPlataformHelper.IsRuntimeLinux(false);
        return Task.FromResult(new IsRedundancyServerLinuxReply() { Ret = isLinux });
    }

    public override Task<ServerStatusReply> ServerStatus(ServerStatusRequest request, ServerCallContext context)
    {
        // The enum is sent as its integer value, so both peers must share the same StatusOfServer
        // numbering.
        return Task.FromResult(new ServerStatusReply() { ServerStatus = (int)RedundancyHelper.ServerStatus });
    }

    public override Task<GetServerVersionReply> GetServerVersion(GetServerVersionRequest request, ServerCallContext context)
    {
        return Task.FromResult(new GetServerVersionReply() { Version = ConfigSuite.Configuration.Version.PhiSuiteVersion });
    }

    /// <summary>
    /// Applies a single property change pushed by the peer to the matching local runtime tag.
    /// Unknown tags and unknown property indexes are ignored without error. The reply is empty in
    /// every case.
    /// </summary>
    public override Task<SynchronizeTagValueReply> SynchronizeTagValue(SynchronizeTagValueRequest request, ServerCallContext context)
    {
        var tagName = request.TagName;
        byte propIndex = 0;
        // The index travels through its string form. A value outside 0..255 or one that fails to
        // parse falls back to 0. For example, PropIndex 300 is written to property 0.
        byte.TryParse(request.PropIndex.ToString(), out propIndex);
        var newValue = request.NewValue;
        var timestamp = request.Timestamp.ToDateTime().ToLocalTime();
        // Only the segment after the last '/' is used as the local tag name. For example,
        // "Area/Line1/Pump" becomes "Pump".
        if (tagName.Contains('/'))
        {
            tagName = tagName.Substring(tagName.LastIndexOf('/') + 1);
        }

        if (TagManager.GetRuntimeTagFromTagName(tagName) is ITag runtimeTag)
        {
            var tagProperty = runtimeTag.GetProperty(propIndex);
            if (tagProperty != null)
            {
                // Float values are rewritten to the local decimal separator before parsing. For
                // example, under a culture that uses ',', "12.5" becomes "12,5". Cultures with any
                // other separator get the string unchanged.
                if (tagProperty.Type == EnumTagType.Float)
                {
                    if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                    {
                        if (newValue.Contains(","))
                        {
                            newValue = newValue.Replace(",", ".");
                        }
                    }
                    else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    {
                        if (newValue.Contains("."))
                        {
                            newValue = newValue.Replace(".", ",");
                        }
                    }
                }
                tagProperty.SetValueFromRedundantServer(newValue);
            }

            // The tag timestamp is only moved when the property name is VALUE, compared
            // case-insensitively, and it takes the sender's time converted to local time.
            if (runtimeTag.GetPropertyName(propIndex).ToUpper() == "VALUE")
            {
                runtimeTag.Timestamp.Value = timestamp;
            }
        }

        return Task.FromResult(new SynchronizeTagValueReply());
    }

    /// <summary>
    /// Builds a snapshot of every tag except those owned by the SystemTags manager, compared
    /// case-insensitively. Each entry is keyed by the full tag name and lists alarm entries first,
    /// then every reflected property that has a valid index and a non-null property object. A tag
    /// that throws while being read, or that repeats a full name already added, is left out of the
    /// reply and the rest continue.
    /// </summary>
    public override Task<SendTagValuesReply> SendTagValues(SendTagValuesRequest request, ServerCallContext context)
    {
        Dictionary<string, ListKvpStringString> dicTagSync = new Dictionary<string, ListKvpStringString>();
        var tags = TagManager.RetrieveAllTags(true);
        foreach (var item in tags)
        {
            try
            {
                string tagName = item.Name.Value;
                // The short name is used only to find the owning manager. The dictionary key still
                // uses the full name.
                if (tagName.Contains('/'))
                {
                    tagName = tagName.Substring(tagName.LastIndexOf('/') + 1);
                }
                var manager = TagManager.GetManagerFromTagName(tagName);
                if (manager != null && manager.Name.ToUpper() == "SystemTags".ToUpper())
                {
                    continue;
                }
                var kvpStringStrings = new ListKvpStringString();
                ObjectReflector reflector = new ObjectReflector(item);

                var properties = reflector.GetPropertyNames();

                // Numeric tags contribute seven alarm groups and boolean tags two. Other tag types
                // contribute only their reflected properties.
                if (item is ITagNumeric tagNumeric)
                {
                    var kvpsAlarm = BuildAlarmValues(tagNumeric, "LOLO");
                    if (kvpsAlarm != null)
                        kvpStringStrings.List.AddRange(kvpsAlarm);
                    kvpsAlarm = BuildAlarmValues(tagNumeric, "LO");
                    if (kvpsAlarm != null)
                        kvpStringStrings.List.AddRange(kvpsAlarm);
                    kvpsAlarm = BuildAlarmValues(tagNumeric, "HI");
                    if (kvpsAlarm != null)
                        kvpStringStrings.List.AddRange(kvpsAlarm);
                    kvpsAlarm = BuildAlarmValues(tagNumeric, "HIHI");
                    if (kvpsAlarm != null)
                        kvpStringStrings.List.AddRange(kvpsAlarm);
                    kvpsAlarm = BuildAlarmValues(tagNumeric, "DEVIATION");
                    if (kvpsAlarm != null)
                        kvpStringStrings.List.AddRange(kvpsAlarm);
                    kvpsAlarm = BuildAlarmValues(tagNumeric, "FREEZE");
                    if (kvpsAlarm != null)
                        kvpStringStrings.List.AddRange(kvpsAlarm);
                    kvpsAlarm = BuildAlarmValues(tagNumeric, "WATCHDOG");
                    if (kvpsAlarm != null)
                        kvpStringStrings.List.AddRange(kvpsAlarm);
                }
                else if (item is ITagBool tagBool)
                {
                    var kvpsAlarm = BuildAlarmValues(tagBool, "TRUE");
                    if (kvpsAlarm != null)
                        kvpStringStrings.List.AddRange(kvpsAlarm);
                    kvpsAlarm = BuildAlarmValues(tagBool, "FALSE");
                    if (kvpsAlarm != null)
                        kvpStringStrings.List.AddRange(kvpsAlarm);
                }
                foreach (var propertyName in properties)
                {
                    int propertyIndex = item.GetPropertyIndex(propertyName);

                    if (propertyIndex >= 0)
                    {
                        var tagProp = item.GetProperty(propertyIndex);
                        if (tagProp != null)
                        {
                            object value = tagProp.Value;
                            var kvpStringString = new KvpStringString();
                            kvpStringString.Key = propertyName;
                            // Convert.ToString turns a null value into an empty string, so missing
                            // values arrive on the peer as "".
                            kvpStringString.Value = Convert.ToString(value);
                            kvpStringStrings.List.Add(kvpStringString);
                        }
                    }
                }

                dicTagSync.Add(item.Name.Value, kvpStringStrings);
            }
            catch (Exception)
            {
            }
        }

        return Task.FromResult(new SendTagValuesReply { TagValues = { dicTagSync } });
    }

    /// <summary>
    /// Returns STATE, STARTTIME, RETURNTIME and ACKTIME entries for one alarm group. Keys are the
    /// upper-cased group name plus a suffix, for example "HI.STARTTIME". Each value is
    /// Convert.ToString of the property object itself. A null or empty group name, an unknown
    /// group, or a tag that is neither numeric nor boolean gives an empty list, never null.
    /// </summary>
    private List<KvpStringString> BuildAlarmValues(ITag tag, string alarms)
    {
        var listKvpStringString = new List<KvpStringString>();
        if (!String.IsNullOrEmpty(alarms))
        {
            ITagProperty? alarmMonitor = null, alarmStartTime = null, alarmReturnTime = null, alarmAckTime = null;
            if (tag is ITagNumeric tagNumeric)
            {
                // Numeric group names are matched case-insensitively through ToUpper.
                switch (alarms.ToUpper())
                {
                    case "LOLO":
                        alarmMonitor = tagNumeric.LimitAlarmLoLo.AlarmState;
                        alarmStartTime = tagNumeric.LimitAlarmLoLo.StartTime;
                        alarmReturnTime = tagNumeric.LimitAlarmLoLo.ReturnTime;
                        alarmAckTime = tagNumeric.LimitAlarmLoLo.AckTime;
                        break;
                    case "LO":
                        alarmMonitor = tagNumeric.LimitAlarmLo.AlarmState;
                        alarmStartTime = tagNumeric.LimitAlarmLo.StartTime;
                        alarmReturnTime = tagNumeric.LimitAlarmLo.ReturnTime;
                        alarmAckTime = tagNumeric.LimitAlarmLo.AckTime;
                        break;
                    case "HI":
                        alarmMonitor = tagNumeric.LimitAlarmHi.AlarmState;
                        alarmStartTime = tagNumeric.LimitAlarmHi.StartTime;
                        alarmReturnTime = tagNumeric.LimitAlarmHi.ReturnTime;
                        alarmAckTime = tagNumeric.LimitAlarmHi.AckTime;
                        break;
                    case "HIHI":
                        alarmMonitor = tagNumeric.LimitAlarmHiHi.AlarmState;
                        alarmStartTime = tagNumeric.LimitAlarmHiHi.StartTime;
                        alarmReturnTime = tagNumeric.LimitAlarmHiHi.ReturnTime;
                        alarmAckTime = tagNumeric.LimitAlarmHiHi.AckTime;
                        break;
                    case "DEVIATION":
                        alarmMonitor = tagNumeric.DeviationAlarm.AlarmState;
                        alarmStartTime = tagNumeric.DeviationAlarm.StartTime;
                        alarmReturnTime = tagNumeric.DeviationAlarm.ReturnTime;
                        alarmAckTime = tagNumeric.DeviationAlarm.AckTime;
                        break;
                    case "FREEZE":
                        alarmMonitor = tagNumeric.FreezeAlarm.AlarmState;
                        alarmStartTime = tagNumeric.FreezeAlarm.StartTime;
                        alarmReturnTime = tagNumeric.FreezeAlarm.ReturnTime;
                        alarmAckTime = tagNumeric.FreezeAlarm.AckTime;
                        break;
                    case "WATCHDOG":
                        alarmMonitor = tagNumeric.WatchDogAlarm.AlarmState;
                        alarmStartTime = tagNumeric.WatchDogAlarm.StartTime;
                        alarmReturnTime = tagNumeric.WatchDogAlarm.ReturnTime;
                        alarmAckTime = tagNumeric.WatchDogAlarm.AckTime;
                        break;
                }
            }
            else if (tag is ITagBool tagBool)
            {
                // Boolean group names are matched with exact case, so only "TRUE" and "FALSE"
                // select an alarm.
                switch (alarms)
                {
                    case "TRUE":
                        alarmMonitor = tagBool.BooleanAlarm.AlarmState;
                        alarmStartTime = tagBool.BooleanAlarm.StartTime;
                        alarmReturnTime = tagBool.BooleanAlarm.ReturnTime;
                        alarmAckTime = tagBool.BooleanAlarm.AckTime;
                        break;
                    case "FALSE":
                        alarmMonitor = tagBool.BooleanAlarmFalse.AlarmState;
                        alarmStartTime = tagBool.BooleanAlarmFalse.StartTime;
                        alarmReturnTime = tagBool.BooleanAlarmFalse.ReturnTime;
                        alarmAckTime = tagBool.BooleanAlarmFalse.AckTime;
                        break;
                }
            }

            // Each entry is added only when its property exists, so a group can yield fewer than
            // four entries.
            if (alarmMonitor != null)
            {
                listKvpStringString.Add(new KvpStringString() { Key = alarms.ToUpper() + ".STATE", Value = Convert.ToString(alarmMonitor) });
            }

            if (alarmStartTime != null)
            {
                listKvpStringString.Add(new KvpStringString() { Key = alarms.ToUpper() + ".STARTTIME", Value = Convert.ToString(alarmStartTime) });
            }

            if (alarmReturnTime != null)
            {
                listKvpStringString.Add(new KvpStringString() { Key = alarms.ToUpper() + ".RETURNTIME", Value = Convert.ToString(alarmReturnTime) });
            }

            if (alarmAckTime != null)
            {
                listKvpStringString.Add(new KvpStringString() { Key = alarms.ToUpper() + ".ACKTIME", Value = Convert.ToString(alarmAckTime) });
            }
        }
        return listKvpStringString;
    }

    /// <summary>
    /// Applies a snapshot in the SendTagValues shape to the local runtime tags. Afterwards, the
    /// server status is set to Working and stand-by is raised. The status only changes after every
    /// value has been written.
    /// </summary>
    public override Task<ProcessTagValuesReply> ProcessTagValues(ProcessTagValuesRequest request, ServerCallContext context)
    {
        var valores = new Dictionary<string, Dictionary<string, string>>();
        foreach (var item in request.TagValues)
        {
            var kvps = new Dictionary<string, string>();
            foreach (var item2 in item.Value.List)
            {
                // Dictionary.Add throws on a repeated key, so a duplicate property key within one
                // tag, or a duplicate tag name, fails the whole call before any value is applied.
                kvps.Add(item2.Key, item2.Value);
            }
            valores.Add(item.Key, kvps);
        }

        foreach (var item in valores)
        {
            // When the name contains no '/', LastIndexOf returns -1 and Substring(0) keeps the
            // whole name.
            var tagName = item.Key.Substring(item.Key.LastIndexOf('/') + 1);
            if (TagManager.GetRuntimeTagFromTagName(tagName) is ITag runtimeTag)
            {
                foreach (var prop in item.Value)
                {
                    // Each key is resolved by property name. Keys for which no property object is
                    // found, possibly including alarm keys such as "HI.STATE", are skipped.
                    var tagProperty = runtimeTag.GetProperty(runtimeTag.GetPropertyIndex(prop.Key));
                    if (tagProperty == null)
                        continue;
                    string newValueProp = prop.Value;
                    // Uses the same decimal-separator swap as SynchronizeTagValue. Unlike that
                    // method, it never updates tag timestamps.
                    if (tagProperty.Type == EnumTagType.Float)
                    {
                        if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                        {
                            if (newValueProp.Contains(","))
                            {
                                newValueProp = newValueProp.Replace(",", ".");
                            }
                        }
                        else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                        {
                            if (newValueProp.Contains("."))
                            {
                                newValueProp = newValueProp.Replace(".", ",");
                            }
                        }
                    }
                    tagProperty.SetValueFromRedundantServer(newValueProp);
                }
            }
        }
        RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.Working;
        RaiseStandBy();
        return Task.FromResult(new ProcessTagValuesReply());
    }

    /// <summary>
    /// Mirrors on this server a dynamic tag that the peer added. The property map is converted from
    /// protobuf before being handed to TagManager with the flags shown.
    /// </summary>
    public override Task<AddDynamicTagToRedundantReply> AddDynamicTagToRedundant(AddDynamicTagToRedundantRequest request, ServerCallContext context)
    {
        Dictionary<string, object> properties = ConvertProtobuf.ConvertToDicStringObject(request.Properties);

        TagManager.AddTagToDynamicVector(request.VectorName, properties, false, false, true, true, false);
        return Task.FromResult(new AddDynamicTagToRedundantReply());
    }

    /// <summary>
    /// Clears the named dynamic vector locally to match the peer.
    /// </summary>
    public override Task<ClearDynamicTagToRedundantReply> ClearDynamicTagToRedundant(ClearDynamicTagToRedundantRequest request, ServerCallContext context)
    {
        TagManager.ClearDynamicVector(request.VectorName, false, false, true);
        return Task.FromResult(new ClearDynamicTagToRedundantReply());
    }

    /// <summary>
    /// Removes the tag at the given position from the named dynamic vector. The request index is
    /// cast to int before the call.
    /// </summary>
    public override Task<RemoveDynamicTagToRedundantReply> RemoveDynamicTagToRedundant(RemoveDynamicTagToRedundantRequest request, ServerCallContext context)
    {
        TagManager.RemoveTagFromDynamicVector(request.VectorName, (int)request.Index, false, true, true, false);
        return Task.FromResult(new RemoveDynamicTagToRedundantReply());
    }
}
