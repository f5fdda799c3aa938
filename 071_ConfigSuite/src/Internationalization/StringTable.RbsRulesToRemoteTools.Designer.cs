namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string Rbs_Rules_Value {
            get {
                return ResourceManager.GetString("Rbs_Rules_Value", tCLgPv2USF);
            }
        }
        
        public static string Rbs_Rules_When {
            get {
                return ResourceManager.GetString("Rbs_Rules_When", tCLgPv2USF);
            }
        }
        
        public static string RBS_RuleSet_Dll_Error {
            get {
                return ResourceManager.GetString("RBS_RuleSet_Dll_Error", tCLgPv2USF);
            }
        }
        
        public static string RBS_RuleSet_Dll_Successful {
            get {
                return ResourceManager.GetString("RBS_RuleSet_Dll_Successful", tCLgPv2USF);
            }
        }
        
        public static string Rbs_RuleSet_Event_LhsExpressionEvaluated {
            get {
                return ResourceManager.GetString("Rbs_RuleSet_Event_LhsExpressionEvaluated", tCLgPv2USF);
            }
        }
        
        public static string Rbs_RuleSet_Event_LhsExpressionFailed {
            get {
                return ResourceManager.GetString("Rbs_RuleSet_Event_LhsExpressionFailed", tCLgPv2USF);
            }
        }
        
        public static string Rbs_RuleSet_Event_RhsExpressionEvaluated {
            get {
                return ResourceManager.GetString("Rbs_RuleSet_Event_RhsExpressionEvaluated", tCLgPv2USF);
            }
        }
        
        public static string Rbs_RuleSet_Event_RhsExpressionFailed {
            get {
                return ResourceManager.GetString("Rbs_RuleSet_Event_RhsExpressionFailed", tCLgPv2USF);
            }
        }
        
        public static string Rbs_RuleSet_Event_RuleFired {
            get {
                return ResourceManager.GetString("Rbs_RuleSet_Event_RuleFired", tCLgPv2USF);
            }
        }
        
        public static string Rbs_RuleSet_Event_RuleFiring {
            get {
                return ResourceManager.GetString("Rbs_RuleSet_Event_RuleFiring", tCLgPv2USF);
            }
        }
        
        public static string Rbs_RunFlowchart_Debug {
            get {
                return ResourceManager.GetString("Rbs_RunFlowchart_Debug", tCLgPv2USF);
            }
        }
        
        public static string Rbs_SetInfoValue_Exception {
            get {
                return ResourceManager.GetString("Rbs_SetInfoValue_Exception", tCLgPv2USF);
            }
        }
        
        public static string Rbs_StopFlowchart_Debug {
            get {
                return ResourceManager.GetString("Rbs_StopFlowchart_Debug", tCLgPv2USF);
            }
        }
        
        public static string RBS_Then {
            get {
                return ResourceManager.GetString("RBS_Then", tCLgPv2USF);
            }
        }
        
        public static string Reactivate_License {
            get {
                return ResourceManager.GetString("Reactivate_License", tCLgPv2USF);
            }
        }
        
        public static string Reactivate_License_Error {
            get {
                return ResourceManager.GetString("Reactivate_License_Error", tCLgPv2USF);
            }
        }
        
        public static string Reactivate_License_OK {
            get {
                return ResourceManager.GetString("Reactivate_License_OK", tCLgPv2USF);
            }
        }
        
        public static string ReactivateLicense_Validate {
            get {
                return ResourceManager.GetString("ReactivateLicense_Validate", tCLgPv2USF);
            }
        }
        
        public static string Recipe_Error_SameName {
            get {
                return ResourceManager.GetString("Recipe_Error_SameName", tCLgPv2USF);
            }
        }
        
        public static string Recipe_ImportFail {
            get {
                return ResourceManager.GetString("Recipe_ImportFail", tCLgPv2USF);
            }
        }
        
        public static string Recipe_Path_NoExtension {
            get {
                return ResourceManager.GetString("Recipe_Path_NoExtension", tCLgPv2USF);
            }
        }
        
        public static string Recipe_Path_WrongExtension {
            get {
                return ResourceManager.GetString("Recipe_Path_WrongExtension", tCLgPv2USF);
            }
        }
        
        public static string Recipe_PathFile {
            get {
                return ResourceManager.GetString("Recipe_PathFile", tCLgPv2USF);
            }
        }
        
        public static string Recipe_Save_Error_Directory {
            get {
                return ResourceManager.GetString("Recipe_Save_Error_Directory", tCLgPv2USF);
            }
        }
        
        public static string RecipeDocNotFound {
            get {
                return ResourceManager.GetString("RecipeDocNotFound", tCLgPv2USF);
            }
        }
        
        public static string RecipeDocNotFound_Rezept {
            get {
                return ResourceManager.GetString("RecipeDocNotFound Rezept", tCLgPv2USF);
            }
        }
        
        public static string RecipeDocument_ErrorFileNotFound {
            get {
                return ResourceManager.GetString("RecipeDocument_ErrorFileNotFound", tCLgPv2USF);
            }
        }
        
        public static string RecipeDocument_ErrorLoadingDocument {
            get {
                return ResourceManager.GetString("RecipeDocument_ErrorLoadingDocument", tCLgPv2USF);
            }
        }
        
        public static string RecipeDocument_ErrorProcessingDocument {
            get {
                return ResourceManager.GetString("RecipeDocument_ErrorProcessingDocument", tCLgPv2USF);
            }
        }
        
        public static string RecipeEditor_Name {
            get {
                return ResourceManager.GetString("RecipeEditor_Name", tCLgPv2USF);
            }
        }
        
        public static string RecipeInvalidTag {
            get {
                return ResourceManager.GetString("RecipeInvalidTag", tCLgPv2USF);
            }
        }
        
        public static string RecipeLoad_FileNotFound {
            get {
                return ResourceManager.GetString("RecipeLoad_FileNotFound", tCLgPv2USF);
            }
        }
        
        public static string RecipeRefresh {
            get {
                return ResourceManager.GetString("RecipeRefresh", tCLgPv2USF);
            }
        }
        
        public static string RecipeType {
            get {
                return ResourceManager.GetString("RecipeType", tCLgPv2USF);
            }
        }
        
        public static string RecipeUtil_EmptyRpfPathError {
            get {
                return ResourceManager.GetString("RecipeUtil_EmptyRpfPathError", tCLgPv2USF);
            }
        }
        
        public static string RecipeUtil_NameArgException {
            get {
                return ResourceManager.GetString("RecipeUtil_NameArgException", tCLgPv2USF);
            }
        }
        
        public static string RecipeUtil_TagsArgException {
            get {
                return ResourceManager.GetString("RecipeUtil_TagsArgException", tCLgPv2USF);
            }
        }
        
        public static string RecipeView_BrowseTitle {
            get {
                return ResourceManager.GetString("RecipeView_BrowseTitle", tCLgPv2USF);
            }
        }
        
        public static string RecipeView_ConfirmRemove_Text {
            get {
                return ResourceManager.GetString("RecipeView_ConfirmRemove_Text", tCLgPv2USF);
            }
        }
        
        public static string RecipeView_ConfirmRemove_Title {
            get {
                return ResourceManager.GetString("RecipeView_ConfirmRemove_Title", tCLgPv2USF);
            }
        }
        
        public static string RecipeView_ConfirmRemoveOne_Text {
            get {
                return ResourceManager.GetString("RecipeView_ConfirmRemoveOne_Text", tCLgPv2USF);
            }
        }
        
        public static string RecipeView_EditingItem {
            get {
                return ResourceManager.GetString("RecipeView_EditingItem", tCLgPv2USF);
            }
        }
        
        public static string RecipeView_ItemDetails {
            get {
                return ResourceManager.GetString("RecipeView_ItemDetails", tCLgPv2USF);
            }
        }
        
        public static string RecipeView_Items {
            get {
                return ResourceManager.GetString("RecipeView_Items", tCLgPv2USF);
            }
        }
        
        public static string RecipeView_NewItem {
            get {
                return ResourceManager.GetString("RecipeView_NewItem", tCLgPv2USF);
            }
        }
        
        public static string RecipeView_Path {
            get {
                return ResourceManager.GetString("RecipeView_Path", tCLgPv2USF);
            }
        }
        
        public static string RecipeView_SaveDocException {
            get {
                return ResourceManager.GetString("RecipeView_SaveDocException", tCLgPv2USF);
            }
        }
        
        public static string RecipeView_SaveMode {
            get {
                return ResourceManager.GetString("RecipeView_SaveMode", tCLgPv2USF);
            }
        }
        
        public static string RecipeView_SaveMode_File {
            get {
                return ResourceManager.GetString("RecipeView_SaveMode_File", tCLgPv2USF);
            }
        }
        
        public static string RecipeView_SaveMode_XML {
            get {
                return ResourceManager.GetString("RecipeView_SaveMode_XML", tCLgPv2USF);
            }
        }
        
        public static string RecipeView_Settings {
            get {
                return ResourceManager.GetString("RecipeView_Settings", tCLgPv2USF);
            }
        }
        
        public static string RedudancyServer_Lost_Communication {
            get {
                return ResourceManager.GetString("RedudancyServer_Lost_Communication", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_AlarmHistorySynchro_M_R {
            get {
                return ResourceManager.GetString("Redundancy_AlarmHistorySynchro_M_R", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_AlarmHistorySynchro_R_M {
            get {
                return ResourceManager.GetString("Redundancy_AlarmHistorySynchro_R_M", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_AlarmHistorySynchronized {
            get {
                return ResourceManager.GetString("Redundancy_AlarmHistorySynchronized", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_Clear {
            get {
                return ResourceManager.GetString("Redundancy_Clear", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_DateTime {
            get {
                return ResourceManager.GetString("Redundancy_DateTime", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_Error_NoLocalIp {
            get {
                return ResourceManager.GetString("Redundancy_Error_NoLocalIp", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_ErrorSendProject {
            get {
                return ResourceManager.GetString("Redundancy_ErrorSendProject", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_EventHistorySynchro_M_R {
            get {
                return ResourceManager.GetString("Redundancy_EventHistorySynchro_M_R", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_EventHistorySynchro_R_M {
            get {
                return ResourceManager.GetString("Redundancy_EventHistorySynchro_R_M", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_EventHistorySynchronized {
            get {
                return ResourceManager.GetString("Redundancy_EventHistorySynchronized", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_Failed {
            get {
                return ResourceManager.GetString("Redundancy_Failed", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_FinishSendProject {
            get {
                return ResourceManager.GetString("Redundancy_FinishSendProject", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_HistorySynchro_M_R {
            get {
                return ResourceManager.GetString("Redundancy_HistorySynchro_M_R", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_HistorySynchro_R_M {
            get {
                return ResourceManager.GetString("Redundancy_HistorySynchro_R_M", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_HistorySynchronized {
            get {
                return ResourceManager.GetString("Redundancy_HistorySynchronized", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_LoggerFolder {
            get {
                return ResourceManager.GetString("Redundancy_LoggerFolder", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_Message {
            get {
                return ResourceManager.GetString("Redundancy_Message", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_not_Configurated {
            get {
                return ResourceManager.GetString("Redundancy_not_Configurated", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_Port {
            get {
                return ResourceManager.GetString("Redundancy_Port", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_ProjectFolder {
            get {
                return ResourceManager.GetString("Redundancy_ProjectFolder", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_RecipeSynchro_M_R {
            get {
                return ResourceManager.GetString("Redundancy_RecipeSynchro_M_R", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_RecipeSynchro_R_M {
            get {
                return ResourceManager.GetString("Redundancy_RecipeSynchro_R_M", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_RecipeSynchronized {
            get {
                return ResourceManager.GetString("Redundancy_RecipeSynchronized", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_ResetConfiguration {
            get {
                return ResourceManager.GetString("Redundancy_ResetConfiguration", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_ServerOffline {
            get {
                return ResourceManager.GetString("Redundancy_ServerOffline", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_StartSendProject {
            get {
                return ResourceManager.GetString("Redundancy_StartSendProject", tCLgPv2USF);
            }
        }
        
        public static string Redundancy_SwitchingOverServer2 {
            get {
                return ResourceManager.GetString("Redundancy_SwitchingOverServer2", tCLgPv2USF);
            }
        }
        
        public static string RedundancyLicense_Error_FailedOtherServer {
            get {
                return ResourceManager.GetString("RedundancyLicense_Error_FailedOtherServer", tCLgPv2USF);
            }
        }
        
        public static string RedundancyLicense_Error_Generic {
            get {
                return ResourceManager.GetString("RedundancyLicense_Error_Generic", tCLgPv2USF);
            }
        }
        
        public static string RedundancyLicense_Error_NumberOfClients {
            get {
                return ResourceManager.GetString("RedundancyLicense_Error_NumberOfClients", tCLgPv2USF);
            }
        }
        
        public static string RedundancyLicense_Error_NumberOfTags {
            get {
                return ResourceManager.GetString("RedundancyLicense_Error_NumberOfTags", tCLgPv2USF);
            }
        }
        
        public static string RedundancyLicense_Error_Version {
            get {
                return ResourceManager.GetString("RedundancyLicense_Error_Version", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_ActiveStatus {
            get {
                return ResourceManager.GetString("RedundancyServer_ActiveStatus", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_btnRun {
            get {
                return ResourceManager.GetString("RedundancyServer_btnRun", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_btnStop {
            get {
                return ResourceManager.GetString("RedundancyServer_btnStop", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_DownloadApp {
            get {
                return ResourceManager.GetString("RedundancyServer_DownloadApp", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_ErrorExtractProject {
            get {
                return ResourceManager.GetString("RedundancyServer_ErrorExtractProject", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_ErrorSaveProject {
            get {
                return ResourceManager.GetString("RedundancyServer_ErrorSaveProject", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_Failed {
            get {
                return ResourceManager.GetString("RedundancyServer_Failed", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_FolderNotCreated {
            get {
                return ResourceManager.GetString("RedundancyServer_FolderNotCreated", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_Reset {
            get {
                return ResourceManager.GetString("RedundancyServer_Reset", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_Server1 {
            get {
                return ResourceManager.GetString("RedundancyServer_Server1", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_Server2 {
            get {
                return ResourceManager.GetString("RedundancyServer_Server2", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_StandBy {
            get {
                return ResourceManager.GetString("RedundancyServer_StandBy", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_StandByStatus {
            get {
                return ResourceManager.GetString("RedundancyServer_StandByStatus", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_Started {
            get {
                return ResourceManager.GetString("RedundancyServer_Started", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_StartViewer {
            get {
                return ResourceManager.GetString("RedundancyServer_StartViewer", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_StatusChange {
            get {
                return ResourceManager.GetString("RedundancyServer_StatusChange", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_Stopped {
            get {
                return ResourceManager.GetString("RedundancyServer_Stopped", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_StoppedStatus {
            get {
                return ResourceManager.GetString("RedundancyServer_StoppedStatus", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_VersionConflit {
            get {
                return ResourceManager.GetString("RedundancyServer_VersionConflit", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_Waiting {
            get {
                return ResourceManager.GetString("RedundancyServer_Waiting", tCLgPv2USF);
            }
        }
        
        public static string RedundancyServer_WaitingStatus {
            get {
                return ResourceManager.GetString("RedundancyServer_WaitingStatus", tCLgPv2USF);
            }
        }
        
        public static string RelaceTags_Description {
            get {
                return ResourceManager.GetString("RelaceTags_Description", tCLgPv2USF);
            }
        }
        
        public static string Relative {
            get {
                return ResourceManager.GetString("Relative", tCLgPv2USF);
            }
        }
        
        public static string RelativeToObject {
            get {
                return ResourceManager.GetString("RelativeToObject", tCLgPv2USF);
            }
        }
        
        public static string RelativeToWindow {
            get {
                return ResourceManager.GetString("RelativeToWindow", tCLgPv2USF);
            }
        }
        
        public static string ReloadedEngine {
            get {
                return ResourceManager.GetString("ReloadedEngine", tCLgPv2USF);
            }
        }
        
        public static string ReloadingEngine {
            get {
                return ResourceManager.GetString("ReloadingEngine", tCLgPv2USF);
            }
        }
        
        public static string RemoteTool_OpenTheSameProject {
            get {
                return ResourceManager.GetString("RemoteTool_OpenTheSameProject", tCLgPv2USF);
            }
        }
        
        public static string RemoteTool_PreparingToSaveHtml {
            get {
                return ResourceManager.GetString("RemoteTool_PreparingToSaveHtml", tCLgPv2USF);
            }
        }
        
        public static string RemoteTool_SavingHtml {
            get {
                return ResourceManager.GetString("RemoteTool_SavingHtml", tCLgPv2USF);
            }
        }
        
        public static string RemoteTool_SendingFilesRemote {
            get {
                return ResourceManager.GetString("RemoteTool_SendingFilesRemote", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Active {
            get {
                return ResourceManager.GetString("RemoteTools_Active", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_QuamelinSmartViewVersion {
            get {
                return ResourceManager.GetString("RemoteTools_QuamelinSmartViewVersion", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_CheckVersion {
            get {
                return ResourceManager.GetString("RemoteTools_CheckVersion", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_CheckVersion_Download {
            get {
                return ResourceManager.GetString("RemoteTools_CheckVersion_Download", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_CheckVersion_GenerateHardwareFile {
            get {
                return ResourceManager.GetString("RemoteTools_CheckVersion_GenerateHardwareFile", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_CheckVersion_GetFiles {
            get {
                return ResourceManager.GetString("RemoteTools_CheckVersion_GetFiles", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_CheckVersion_GetLogs {
            get {
                return ResourceManager.GetString("RemoteTools_CheckVersion_GetLogs", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_CheckVersion_Run {
            get {
                return ResourceManager.GetString("RemoteTools_CheckVersion_Run", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_CheckVersion_SendFiles {
            get {
                return ResourceManager.GetString("RemoteTools_CheckVersion_SendFiles", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_CheckVersion_Upload {
            get {
                return ResourceManager.GetString("RemoteTools_CheckVersion_Upload", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_CloseSavingHtml {
            get {
                return ResourceManager.GetString("RemoteTools_CloseSavingHtml", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Connect {
            get {
                return ResourceManager.GetString("RemoteTools_Connect", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Connect_EmptyParam {
            get {
                return ResourceManager.GetString("RemoteTools_Connect_EmptyParam", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Connected {
            get {
                return ResourceManager.GetString("RemoteTools_Connected", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Connecting {
            get {
                return ResourceManager.GetString("RemoteTools_Connecting", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_ConnectionHeader {
            get {
                return ResourceManager.GetString("RemoteTools_ConnectionHeader", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_ConnectionWasLost {
            get {
                return ResourceManager.GetString("RemoteTools_ConnectionWasLost", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Disconnect {
            get {
                return ResourceManager.GetString("RemoteTools_Disconnect", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Disconnected {
            get {
                return ResourceManager.GetString("RemoteTools_Disconnected", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Download {
            get {
                return ResourceManager.GetString("RemoteTools_Download", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Download_FolderAlreadyExists {
            get {
                return ResourceManager.GetString("RemoteTools_Download_FolderAlreadyExists", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_DownloadHeader {
            get {
                return ResourceManager.GetString("RemoteTools_DownloadHeader", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_DownloadingLogs {
            get {
                return ResourceManager.GetString("RemoteTools_DownloadingLogs", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_DownloadingProject {
            get {
                return ResourceManager.GetString("RemoteTools_DownloadingProject", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_DownloadLog_NoLog {
            get {
                return ResourceManager.GetString("RemoteTools_DownloadLog_NoLog", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_DownloadLog_UnexpectedError {
            get {
                return ResourceManager.GetString("RemoteTools_DownloadLog_UnexpectedError", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_FileNotFound_Error {
            get {
                return ResourceManager.GetString("RemoteTools_FileNotFound_Error", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Files {
            get {
                return ResourceManager.GetString("RemoteTools_Files", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Get {
            get {
                return ResourceManager.GetString("RemoteTools_Get", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_HeaderDescription {
            get {
                return ResourceManager.GetString("RemoteTools_HeaderDescription", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Host {
            get {
                return ResourceManager.GetString("RemoteTools_Host", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_HostHeader {
            get {
                return ResourceManager.GetString("RemoteTools_HostHeader", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_HtmlSelectGraphic {
            get {
                return ResourceManager.GetString("RemoteTools_HtmlSelectGraphic", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_HtmlSelectGraphicTooltip {
            get {
                return ResourceManager.GetString("RemoteTools_HtmlSelectGraphicTooltip", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_IncludePrerequisites {
            get {
                return ResourceManager.GetString("RemoteTools_IncludePrerequisites", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Install {
            get {
                return ResourceManager.GetString("RemoteTools_Install", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Installing {
            get {
                return ResourceManager.GetString("RemoteTools_Installing", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_InstallLogs {
            get {
                return ResourceManager.GetString("RemoteTools_InstallLogs", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_License {
            get {
                return ResourceManager.GetString("RemoteTools_License", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Local {
            get {
                return ResourceManager.GetString("RemoteTools_Local", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Logs {
            get {
                return ResourceManager.GetString("RemoteTools_Logs", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_OpenDatawatcher {
            get {
                return ResourceManager.GetString("RemoteTools_OpenDatawatcher", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Password {
            get {
                return ResourceManager.GetString("RemoteTools_Password", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Path {
            get {
                return ResourceManager.GetString("RemoteTools_Path", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Platform {
            get {
                return ResourceManager.GetString("RemoteTools_Platform", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Port {
            get {
                return ResourceManager.GetString("RemoteTools_Port", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Project {
            get {
                return ResourceManager.GetString("RemoteTools_Project", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_ProjectPath {
            get {
                return ResourceManager.GetString("RemoteTools_ProjectPath", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_ProjectUpload_CompressingProgress {
            get {
                return ResourceManager.GetString("RemoteTools_ProjectUpload_CompressingProgress", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_ProjectUpload_SendingProgress {
            get {
                return ResourceManager.GetString("RemoteTools_ProjectUpload_SendingProgress", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_ProjectUpload_Success {
            get {
                return ResourceManager.GetString("RemoteTools_ProjectUpload_Success", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Redundancy {
            get {
                return ResourceManager.GetString("RemoteTools_Redundancy", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Run {
            get {
                return ResourceManager.GetString("RemoteTools_Run", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Run_AnotherRuntimeRunning {
            get {
                return ResourceManager.GetString("RemoteTools_Run_AnotherRuntimeRunning", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Run_RuntimeNotFound {
            get {
                return ResourceManager.GetString("RemoteTools_Run_RuntimeNotFound", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Run_UnexpectedError {
            get {
                return ResourceManager.GetString("RemoteTools_Run_UnexpectedError", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Run_WrongTargetPath {
            get {
                return ResourceManager.GetString("RemoteTools_Run_WrongTargetPath", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_SaveHtml {
            get {
                return ResourceManager.GetString("RemoteTools_SaveHtml", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Send {
            get {
                return ResourceManager.GetString("RemoteTools_Send", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_SendFiles_Error {
            get {
                return ResourceManager.GetString("RemoteTools_SendFiles_Error", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_SendFiles_ProgressMessage {
            get {
                return ResourceManager.GetString("RemoteTools_SendFiles_ProgressMessage", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_SendFiles_Success {
            get {
                return ResourceManager.GetString("RemoteTools_SendFiles_Success", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Shortcut {
            get {
                return ResourceManager.GetString("RemoteTools_Shortcut", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_ShortcutCreated {
            get {
                return ResourceManager.GetString("RemoteTools_ShortcutCreated", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_ShortcutError_NoProject {
            get {
                return ResourceManager.GetString("RemoteTools_ShortcutError_NoProject", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_ShortcutError_NoSupportPlatform {
            get {
                return ResourceManager.GetString("RemoteTools_ShortcutError_NoSupportPlatform", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_ShortcutError_Unexpected {
            get {
                return ResourceManager.GetString("RemoteTools_ShortcutError_Unexpected", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Status {
            get {
                return ResourceManager.GetString("RemoteTools_Status", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Stop {
            get {
                return ResourceManager.GetString("RemoteTools_Stop", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Target {
            get {
                return ResourceManager.GetString("RemoteTools_Target", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_TargetFolder {
            get {
                return ResourceManager.GetString("RemoteTools_TargetFolder", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_TargetHeader {
            get {
                return ResourceManager.GetString("RemoteTools_TargetHeader", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_TargetStation {
            get {
                return ResourceManager.GetString("RemoteTools_TargetStation", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Title {
            get {
                return ResourceManager.GetString("RemoteTools_Title", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Upload {
            get {
                return ResourceManager.GetString("RemoteTools_Upload", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_UploadHeader {
            get {
                return ResourceManager.GetString("RemoteTools_UploadHeader", tCLgPv2USF);
            }
        }
    }
}
