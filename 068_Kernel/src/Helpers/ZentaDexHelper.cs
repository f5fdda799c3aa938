/*
 * Holds a static catalog of script function names grouped by category key, such as SVAlarms,
 * SVMath or SVTags, with each key mapping to the function names available under it. The whole
 * catalog is one public static field built once by a collection initializer, with no methods, so
 * callers read it directly. Function names are unique only within a category. "Create" appears
 * under SVFile, SVHistory, SVTags and SVDrivers, and "Run" under SVApplications and
 * SVMachineLearning, so a name must be looked up together with its category.
 */
using System.Collections.Generic;

namespace Kernel.Helpers
{
    /// <summary>
    /// PHI Function Library - script function names organized by category
    /// </summary>
    public class ZentaDexHelper
    {
        /// <summary>
        /// The field is public, static and not readonly, and the lists are ordinary mutable List
        /// instances, so anything that adds, removes or replaces an entry changes the catalog for
        /// every reader in the process. Keys use the default Dictionary comparer, which is ordinal
        /// and case-sensitive, so "svmath" does not find "SVMath". A key repeated in this
        /// initializer would throw when the type is first used, since the initializer calls Add for
        /// each pair. Within a list, order is kept as written, so enumeration returns names in that
        /// order.
        /// </summary>
        public static Dictionary<string, List<string>> ZentaDexDictionary = new Dictionary<string, List<string>>()
        {
            { "SVAlarms", new List<string>(){ "EnableLoLo", "EnableLo", "EnableHiHi", "EnableHi", "DisableLoLo", "DisableLo", "DisableHiHi", "DisableHi", "EnableDeviation", "DisableDeviation", "EnableWatchDog", "DisableWatchDog", "EnableFreeze", "DisableFreeze", "EnableBooleanTrue", "EnableBooleanFalse", "DisableBooleanTrue", "DisableBooleanFalse", "GetAllAlarmedTags", "GetAllAcknowledgedTags", "GetAllNormalizedTags", "GetAlarmedTagsNumber", "GetAcknowledgedTagsNumber", "GetNormalizedTagsNumber", "GetTagAlarmStatus", "GetTagAlarmsByState", "Ack", "ExportAlarmsToCsv", "SetAlarmLimit", "EnableEnumeration", "DisableEnumeration" } },
            { "SVApplications", new List<string>(){ "Run", "StartEngine", "StopEngine", "RestartEngine", "StopApp", "PauseEngines", "UnpauseEngines", "RunAndWait", "ProjectPath", "AppPath", "Output", "StopViewer", "ShutdownWindows", "Sleep", "GetLanguage", "SetLanguage", "GetTranslation", "SendEmail", "SendEmailAsync", "SendWhatsApp", "SetDecimalNumbers", "DisconnectViewer", "OpenDataWatcher", "OpenRegisteLicense", "GetEmailList", "GetEmailSettings", "CreateEmail", "DeleteEmail", "GetWhatsAppList", "GetWhatsAppSettings", "CreateWhatsApp", "DeleteWhatsApp", "PrintScreen", "Beep", "DisconnectViewerByIp", "DisconnectViewerById", "GetCurrentId", "GetConnectedViewers" } },
            { "SVDatabase", new List<string>(){ "Select", "Insert", "Delete", "Update", "OpenDBConnections", "AppendTagsToDatabase", "CreateDatabase", "CreateTableQuery", "GetDBConnections", "RemoveTagsFromDatabase", "ConvertDateTimeToTicks", "ConvertTicksToDateTime" } },
            { "SVEvent", new List<string>(){ "Send", "RemoveEvent", "SaveEvent", "GetTriggerHeader", "GetTriggerInfo", "GetTriggerStatus", "CreateTrigger", "GetEventProperties", "SetEventProperties" } },
            { "SVFile", new List<string>(){ "WriteLine", "Write", "FileExists", "LineCount", "FindFilesName", "ReadBuffer", "ReadLine", "Create", "Delete", "Copy", "Move", "CreateDirectory", "DeleteDirectory", "EnumerateDirectories", "EnumerateFiles", "DirectoryExists", "GetDirectories", "GetFiles", "GetDirectoryRoot", "MoveDirectory", "GetFileName", "GetFileNameWithoutExtension" } },
            { "SVGraphics", new List<string>(){ "Close", "Open", "GetMousePosition", "SaveGraphicAsHTML", "SaveAllGraphicsAsHTML", "SaveTemplateAsHTML", "SaveAllTemplatesAsHTML" } },
            { "SVHistory", new List<string>(){ "LoadHistoryToTag", "ExportTagHistoric", "Create", "Delete", "AppendTags", "RemoveTags", "UpdateTagsDeadband", "ChangeTableType", "ChangeType", "ChangeSettings", "AddSaveMode", "RemoveSaveMode", "GetHistoryHeader", "GetHistoryTagsList", "ExportTagsByTimestamp" } },
            { "SVMath", new List<string>(){ "Abs", "Acos", "Asin", "Atan", "Atan2", "BigMul", "Ceiling", "Cos", "Cosh", "DivRem", "Exp", "Floor", "IEEERemainder", "Log", "Log10", "Max", "Min", "Pow", "Round", "Sign", "Sin", "Sinh", "Sqrt", "Tan", "Tanh", "Truncate", "GetE", "GetPI", "SquareArea", "SquareAreaDiagonal", "TriangleArea", "RectangleArea", "CircleArea", "TrapezoidArea", "CircleSectorArea", "CylinderVolume", "TubeCylinderVolume", "SphereVolume", "SphereArea", "PyramidVolume" } },
            { "SVPerformance", new List<string>(){ "GetCpuUsagePercent", "GetMemoryUsagePercent", "GetAvailableMemoryMB", "GetUsedMemoryMB", "GetTotalMemoryMB", "GetDiskUsagePercent", "GetDiskFreeGB", "GetDiskUsedGB", "GetDiskTotalGB", "GetReadyDrives" } },
            { "SVRecipe", new List<string>(){ "Save", "Load", "SaveAndWait", "LoadAndWait", "CreateRecipe", "RemoveRecipe", "GetRecipeTags", "AppendTagsToRecipe", "RemoveTagsFromRecipe", "ReplaceTagsFromRecipe", "GetRecipeNames", "GetRecipeHeader" } },
            { "SVReport", new List<string>(){ "Print", "SaveFile" } },
            { "SVSecurity", new List<string>(){ "Login", "Logoff", "CurrentUser", "CurrentUserName", "AddUser", "RemoveUser", "AllProfiles", "AllUsers", "AllUsersNames", "ProfileCount", "GetCurrentProfile", "GetUserProfile", "AuditLog", "ShowEsignWindow", "ChangeUserProfile", "ChangeUserPassword", "ValidateEsign", "GetObjectCanDoAction", "SetObjectCanDoAction", "GetObjectCanESign", "SetObjectCanESign", "SetInitialUser", "GetInitialUser", "ValidateTFACode", "SaveAuditAsFile", "VerifyAuditSignature" } },
            { "SVString", new List<string>(){ "Compare", "CompareOrdinal", "Concat", "Copy", "Equals", "Format", "Intern", "IsInterned", "IsNullOrEmpty", "IsNullOrWhiteSpace", "Join", "Clone", "Contains", "CopyTo", "EndsWith", "GetHashCode", "IndexOf", "IndexOfAny", "Insert", "IsNormalized", "LastIndexOf", "LastIndexOfAny", "Normalize", "PadLeft", "PadRight", "Remove", "Replace", "Split", "StartsWith", "Substring", "ToCharArray", "ToLowerInvariant", "ToLower", "ToUpperInvariant", "ToUpper", "ToString", "Trim", "TrimEnd", "TrimStart" } },
            { "SVTags", new List<string>(){ "ClearDynamicTag", "ChangeTagPropertyUserFunction", "ChangeTagProperty", "Filter", "AddDynamicTag", "RemoveDynamicTag", "DynamicLength", "GetValue", "GetAlarmInfo", "GetListOfTags", "StartTagSimulation", "StopTagSimulation", "Create", "CreateTag", "CreateArray", "CreateDynamicTag", "DeleteTag", "RemoveTagCommunication", "GetHistoryInfo", "GetAlarmHistoryInfo", "GetCommunicationInfo", "GetTriggersInfo", "GetSimulationInfo", "CreateTagsGroup", "DeleteTagsGroup", "AddTagsToGroup", "RemoveTagsFromGroup", "GetTagsFromGroup", "GetAlarmConfig", "SetAlarmConfig", "GetSaveHist", "SetSaveHist", "GetNotificationInfo", "CreateNotification", "DeleteNotification", "CopyDataTypes", "GetBit", "SetBit" } },
            { "SVDrivers", new List<string>(){ "Create", "Delete", "AppendTags", "RemoveTags", "SetTriggerOnRead", "SetRefreshTimeOnRead", "BrowseItem", "SetTriggerOnWrite", "SetTagChangedOnWrite", "GetDriverHeader", "GetDriverTagsList", "SetDriverHeaders", "OpenTagIntegration" } },
            { "SVIntegration", new List<string>(){ "XmlReadString", "XmlReadDictionary", "XmlReadNodes", "XmlWriteString", "XmlWriteDictionary", "JsonReadString", "JsonReadDictionary", "JsonReadNodes", "JsonWriteString", "JsonWriteDictionary", "JsonParseToDictionary", "GetJsonValue" } },
            { "SVRuleBasedSystem", new List<string>(){ "RunFlowchart", "RunAllFlowcharts", "StopFlowchart", "StopAllFlowcharts", "ResetAssertionList", "InsertNewAssertion", "InsertNewAssertions", "DeleteAssertion", "DeleteAssertions", "DeleteAssertionsContaining", "GetAssertions" } },
            { "SVMachineLearning", new List<string>(){ "Run", "Train", "ResetPrediction" } }
        };
    }
}
