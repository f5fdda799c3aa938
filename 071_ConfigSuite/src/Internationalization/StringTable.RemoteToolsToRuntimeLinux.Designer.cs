namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string RemoteTools_UploadingProject {
            get {
                return ResourceManager.GetString("RemoteTools_UploadingProject", resourceCulture);
            }
        }
        
        public static string RemoteTools_UploadProject_FolderAlreadyExists {
            get {
                return ResourceManager.GetString("RemoteTools_UploadProject_FolderAlreadyExists", resourceCulture);
            }
        }
        
        public static string RemoteTools_UploadProject_RuntimeRunning {
            get {
                return ResourceManager.GetString("RemoteTools_UploadProject_RuntimeRunning", resourceCulture);
            }
        }
        
        public static string RemoteTools_UploadProject_UnexpectedError {
            get {
                return ResourceManager.GetString("RemoteTools_UploadProject_UnexpectedError", resourceCulture);
            }
        }
        
        public static string RemoteTools_User {
            get {
                return ResourceManager.GetString("RemoteTools_User", resourceCulture);
            }
        }
        
        public static string RemoteTools_Web {
            get {
                return ResourceManager.GetString("RemoteTools_Web", resourceCulture);
            }
        }
        
        public static string RemoteViewer_Connected {
            get {
                return ResourceManager.GetString("RemoteViewer_Connected", resourceCulture);
            }
        }
        
        public static string RemoteViewer_Disconnected {
            get {
                return ResourceManager.GetString("RemoteViewer_Disconnected", resourceCulture);
            }
        }
        
        public static string RemoveAlarm_Confirm_Caption {
            get {
                return ResourceManager.GetString("RemoveAlarm_Confirm_Caption", resourceCulture);
            }
        }
        
        public static string RemoveAlarm_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveAlarm_Confirm_Text", resourceCulture);
            }
        }
        
        public static string RemoveDynamicTagInvalidIndex {
            get {
                return ResourceManager.GetString("RemoveDynamicTagInvalidIndex", resourceCulture);
            }
        }
        
        public static string RemoveDynamicTagWithoutElements {
            get {
                return ResourceManager.GetString("RemoveDynamicTagWithoutElements", resourceCulture);
            }
        }
        
        public static string RemoveDynamicVector_InvalidIndex {
            get {
                return ResourceManager.GetString("RemoveDynamicVector_InvalidIndex", resourceCulture);
            }
        }
        
        public static string RemoveEvent_Confirm_Caption {
            get {
                return ResourceManager.GetString("RemoveEvent_Confirm_Caption", resourceCulture);
            }
        }
        
        public static string RemoveEvent_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveEvent_Confirm_Text", resourceCulture);
            }
        }
        
        public static string RemoveHistory_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveHistory_Confirm_Text", resourceCulture);
            }
        }
        
        public static string RemoveImage_Confirm_Caption {
            get {
                return ResourceManager.GetString("RemoveImage_Confirm_Caption", resourceCulture);
            }
        }
        
        public static string RemoveImage_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveImage_Confirm_Text", resourceCulture);
            }
        }
        
        public static string RemoveLastTagError {
            get {
                return ResourceManager.GetString("RemoveLastTagError", resourceCulture);
            }
        }
        
        public static string RemoveMenuNode_Confirm_Caption {
            get {
                return ResourceManager.GetString("RemoveMenuNode_Confirm_Caption", resourceCulture);
            }
        }
        
        public static string RemoveOPCHA_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveOPCHA_Confirm_Text", resourceCulture);
            }
        }
        
        public static string RemoveRecipe_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveRecipe_Confirm_Text", resourceCulture);
            }
        }
        
        public static string RemoveRecipe_Error_DocNotFound {
            get {
                return ResourceManager.GetString("RemoveRecipe_Error_DocNotFound", resourceCulture);
            }
        }
        
        public static string RemoveRecipe_Error_EmptyDocName {
            get {
                return ResourceManager.GetString("RemoveRecipe_Error_EmptyDocName", resourceCulture);
            }
        }
        
        public static string RemoveTag_Confirm_Caption {
            get {
                return ResourceManager.GetString("RemoveTag_Confirm_Caption", resourceCulture);
            }
        }
        
        public static string RemoveTag_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveTag_Confirm_Text", resourceCulture);
            }
        }
        
        public static string RemoveTagErrorNotDynamic {
            get {
                return ResourceManager.GetString("RemoveTagErrorNotDynamic", resourceCulture);
            }
        }
        
        public static string RemoveTags_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveTags_Confirm_Text", resourceCulture);
            }
        }
        
        public static string RemoveTagsFromRecipe_DebugLog {
            get {
                return ResourceManager.GetString("RemoveTagsFromRecipe_DebugLog", resourceCulture);
            }
        }
        
        public static string RemoveTagsFromRecipe_Error_TagNotFound {
            get {
                return ResourceManager.GetString("RemoveTagsFromRecipe_Error_TagNotFound", resourceCulture);
            }
        }
        
        public static string RemoveTrigger_Confirm_Caption {
            get {
                return ResourceManager.GetString("RemoveTrigger_Confirm_Caption", resourceCulture);
            }
        }
        
        public static string RemoveTrigger_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveTrigger_Confirm_Text", resourceCulture);
            }
        }
        
        public static string RemoveTriggers_Confirm_Caption1 {
            get {
                return ResourceManager.GetString("RemoveTriggers_Confirm_Caption1", resourceCulture);
            }
        }
        
        public static string RemoveTriggers_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveTriggers_Confirm_Text", resourceCulture);
            }
        }
        
        public static string RemoveTriggers_Confirm_Text1 {
            get {
                return ResourceManager.GetString("RemoveTriggers_Confirm_Text1", resourceCulture);
            }
        }
        
        public static string RemoveUnselectedTagError {
            get {
                return ResourceManager.GetString("RemoveUnselectedTagError", resourceCulture);
            }
        }
        
        public static string Rename_Error_RTRunning {
            get {
                return ResourceManager.GetString("Rename_Error_RTRunning", resourceCulture);
            }
        }
        
        public static string Rename_Project_DirectoryExists_Description {
            get {
                return ResourceManager.GetString("Rename_Project_DirectoryExists_Description", resourceCulture);
            }
        }
        
        public static string Rename_Project_DirectoryExistsCaption {
            get {
                return ResourceManager.GetString("Rename_Project_DirectoryExistsCaption", resourceCulture);
            }
        }
        
        public static string RenameDocument {
            get {
                return ResourceManager.GetString("RenameDocument", resourceCulture);
            }
        }
        
        public static string RenameDocument_CloseDocuments {
            get {
                return ResourceManager.GetString("RenameDocument_CloseDocuments", resourceCulture);
            }
        }
        
        public static string RenameDocument_IsDirty {
            get {
                return ResourceManager.GetString("RenameDocument_IsDirty", resourceCulture);
            }
        }
        
        public static string RenameDocument_UnableToSaveDocument {
            get {
                return ResourceManager.GetString("RenameDocument_UnableToSaveDocument", resourceCulture);
            }
        }
        
        public static string RenameDocument_WarningIsDirty {
            get {
                return ResourceManager.GetString("RenameDocument_WarningIsDirty", resourceCulture);
            }
        }
        
        public static string RenameNode {
            get {
                return ResourceManager.GetString("RenameNode", resourceCulture);
            }
        }
        
        public static string RepeatBehavior_ByDuration {
            get {
                return ResourceManager.GetString("RepeatBehavior_ByDuration", resourceCulture);
            }
        }
        
        public static string RepeatBehavior_Count {
            get {
                return ResourceManager.GetString("RepeatBehavior_Count", resourceCulture);
            }
        }
        
        public static string RepeatBehavior_Duration {
            get {
                return ResourceManager.GetString("RepeatBehavior_Duration", resourceCulture);
            }
        }
        
        public static string RepeatBehavior_Loop {
            get {
                return ResourceManager.GetString("RepeatBehavior_Loop", resourceCulture);
            }
        }
        
        public static string ReplacaTags_SaveDocumentsChangesCaption {
            get {
                return ResourceManager.GetString("ReplacaTags_SaveDocumentsChangesCaption", resourceCulture);
            }
        }
        
        public static string ReplaceComm_Warning {
            get {
                return ResourceManager.GetString("ReplaceComm_Warning", resourceCulture);
            }
        }
        
        public static string ReplaceTags_CloseWarning {
            get {
                return ResourceManager.GetString("ReplaceTags_CloseWarning", resourceCulture);
            }
        }
        
        public static string ReplaceTags_CloseWarning_Title {
            get {
                return ResourceManager.GetString("ReplaceTags_CloseWarning_Title", resourceCulture);
            }
        }
        
        public static string ReplaceTags_Finishing {
            get {
                return ResourceManager.GetString("ReplaceTags_Finishing", resourceCulture);
            }
        }
        
        public static string ReplaceTags_MemberList1 {
            get {
                return ResourceManager.GetString("ReplaceTags_MemberList1", resourceCulture);
            }
        }
        
        public static string ReplaceTags_MemberList2 {
            get {
                return ResourceManager.GetString("ReplaceTags_MemberList2", resourceCulture);
            }
        }
        
        public static string ReplaceTags_MemberList3 {
            get {
                return ResourceManager.GetString("ReplaceTags_MemberList3", resourceCulture);
            }
        }
        
        public static string ReplaceTags_MembersList {
            get {
                return ResourceManager.GetString("ReplaceTags_MembersList", resourceCulture);
            }
        }
        
        public static string ReplaceTags_OpenedDocs_Warning {
            get {
                return ResourceManager.GetString("ReplaceTags_OpenedDocs_Warning", resourceCulture);
            }
        }
        
        public static string ReplaceTags_SaveDocumentsChangesText {
            get {
                return ResourceManager.GetString("ReplaceTags_SaveDocumentsChangesText", resourceCulture);
            }
        }
        
        public static string ReplaceTags_TagsList {
            get {
                return ResourceManager.GetString("ReplaceTags_TagsList", resourceCulture);
            }
        }
        
        public static string ReplaceTags_TagsList1 {
            get {
                return ResourceManager.GetString("ReplaceTags_TagsList1", resourceCulture);
            }
        }
        
        public static string ReplaceTags_TagsList2 {
            get {
                return ResourceManager.GetString("ReplaceTags_TagsList2", resourceCulture);
            }
        }
        
        public static string ReplaceTags_TagsList3 {
            get {
                return ResourceManager.GetString("ReplaceTags_TagsList3", resourceCulture);
            }
        }
        
        public static string ReplaceTags_UnsavedDocuments {
            get {
                return ResourceManager.GetString("ReplaceTags_UnsavedDocuments", resourceCulture);
            }
        }
        
        public static string ReplaceTagsFromRecipe_DebugLog {
            get {
                return ResourceManager.GetString("ReplaceTagsFromRecipe_DebugLog", resourceCulture);
            }
        }
        
        public static string ReplaceTagsFromRecipe_DebugLog1 {
            get {
                return ResourceManager.GetString("ReplaceTagsFromRecipe_DebugLog1", resourceCulture);
            }
        }
        
        public static string Report_btnPrintSettingsTitle {
            get {
                return ResourceManager.GetString("Report_btnPrintSettingsTitle", resourceCulture);
            }
        }
        
        public static string Report_Error_CreateJavaScript {
            get {
                return ResourceManager.GetString("Report_Error_CreateJavaScript", resourceCulture);
            }
        }
        
        public static string Report_Error_InvalidPaste {
            get {
                return ResourceManager.GetString("Report_Error_InvalidPaste", resourceCulture);
            }
        }
        
        public static string Report_Error_OnGenerate {
            get {
                return ResourceManager.GetString("Report_Error_OnGenerate", resourceCulture);
            }
        }
        
        public static string Report_Image_Error_Engineering {
            get {
                return ResourceManager.GetString("Report_Image_Error_Engineering", resourceCulture);
            }
        }
        
        public static string Report_Image_Error_Runtime {
            get {
                return ResourceManager.GetString("Report_Image_Error_Runtime", resourceCulture);
            }
        }
        
        public static string Report_InvalidExtension {
            get {
                return ResourceManager.GetString("Report_InvalidExtension", resourceCulture);
            }
        }
        
        public static string ReportV2_FilePathEmptyUsingDefaultName {
            get {
                return ResourceManager.GetString("ReportV2_FilePathEmptyUsingDefaultName", resourceCulture);
            }
        }
        
        public static string Report_OpenFile {
            get {
                return ResourceManager.GetString("Report_OpenFile", resourceCulture);
            }
        }
        
        public static string Report_OrientationLandScape {
            get {
                return ResourceManager.GetString("Report_OrientationLandScape", resourceCulture);
            }
        }
        
        public static string Report_OrientationPortrait {
            get {
                return ResourceManager.GetString("Report_OrientationPortrait", resourceCulture);
            }
        }
        
        public static string Report_OutputTypeFile {
            get {
                return ResourceManager.GetString("Report_OutputTypeFile", resourceCulture);
            }
        }
        
        public static string Report_OutputTypePrinter {
            get {
                return ResourceManager.GetString("Report_OutputTypePrinter", resourceCulture);
            }
        }
        
        public static string Report_PageSizeA4 {
            get {
                return ResourceManager.GetString("Report_PageSizeA4", resourceCulture);
            }
        }
        
        public static string Report_PageSizeLetter {
            get {
                return ResourceManager.GetString("Report_PageSizeLetter", resourceCulture);
            }
        }
        
        public static string Report_PDF_InstallChrome {
            get {
                return ResourceManager.GetString("Report_PDF_InstallChrome", resourceCulture);
            }
        }
        
        public static string Report_PDF_InstallLinuxChromium {
            get {
                return ResourceManager.GetString("Report_PDF_InstallLinuxChromium", resourceCulture);
            }
        }
        
        public static string Report_PDF_InvalidSO {
            get {
                return ResourceManager.GetString("Report_PDF_InvalidSO", resourceCulture);
            }
        }
        
        public static string Report_Print_ErrorException {
            get {
                return ResourceManager.GetString("Report_Print_ErrorException", resourceCulture);
            }
        }
        
        public static string Report_Print_NoPrinter {
            get {
                return ResourceManager.GetString("Report_Print_NoPrinter", resourceCulture);
            }
        }
        
        public static string Report_Print_Sending {
            get {
                return ResourceManager.GetString("Report_Print_Sending", resourceCulture);
            }
        }
        
        public static string Report_Print_Sent {
            get {
                return ResourceManager.GetString("Report_Print_Sent", resourceCulture);
            }
        }
        
        public static string Report_Print_UsingDefault {
            get {
                return ResourceManager.GetString("Report_Print_UsingDefault", resourceCulture);
            }
        }
        
        public static string Report_PrinterName {
            get {
                return ResourceManager.GetString("Report_PrinterName", resourceCulture);
            }
        }
        
        public static string ReportDocNotFound {
            get {
                return ResourceManager.GetString("ReportDocNotFound", resourceCulture);
            }
        }
        
        public static string ReportEditorReference_Info {
            get {
                return ResourceManager.GetString("ReportEditorReference_Info", resourceCulture);
            }
        }
        
        public static string ReportFileFilter {
            get {
                return ResourceManager.GetString("ReportFileFilter", resourceCulture);
            }
        }
        
        public static string ReportInvalidTag {
            get {
                return ResourceManager.GetString("ReportInvalidTag", resourceCulture);
            }
        }
        
        public static string ReportV2FileFilter {
            get {
                return ResourceManager.GetString("ReportV2FileFilter", resourceCulture);
            }
        }
        
        public static string ReportView_Editor {
            get {
                return ResourceManager.GetString("ReportView_Editor", resourceCulture);
            }
        }
        
        public static string ReportView_FilePath {
            get {
                return ResourceManager.GetString("ReportView_FilePath", resourceCulture);
            }
        }
        
        public static string ReportView_ImagePath {
            get {
                return ResourceManager.GetString("ReportView_ImagePath", resourceCulture);
            }
        }
        
        public static string ReportView_InsertImage {
            get {
                return ResourceManager.GetString("ReportView_InsertImage", resourceCulture);
            }
        }
        
        public static string ReportView_Orientation {
            get {
                return ResourceManager.GetString("ReportView_Orientation", resourceCulture);
            }
        }
        
        public static string ReportView_Output {
            get {
                return ResourceManager.GetString("ReportView_Output", resourceCulture);
            }
        }
        
        public static string ReportView_PageSize {
            get {
                return ResourceManager.GetString("ReportView_PageSize", resourceCulture);
            }
        }
        
        public static string ReportView_Printer {
            get {
                return ResourceManager.GetString("ReportView_Printer", resourceCulture);
            }
        }
        
        public static string ReportView_ReportSettings {
            get {
                return ResourceManager.GetString("ReportView_ReportSettings", resourceCulture);
            }
        }
        
        public static string ReportView_Trigger {
            get {
                return ResourceManager.GetString("ReportView_Trigger", resourceCulture);
            }
        }
        
        public static string ResetConfirmation {
            get {
                return ResourceManager.GetString("ResetConfirmation", resourceCulture);
            }
        }
        
        public static string ResetPrediction_Debug {
            get {
                return ResourceManager.GetString("ResetPrediction_Debug", resourceCulture);
            }
        }
        
        public static string ResetPrediction_Error_DocNotFound {
            get {
                return ResourceManager.GetString("ResetPrediction_Error_DocNotFound", resourceCulture);
            }
        }
        
        public static string ResetRedundancy {
            get {
                return ResourceManager.GetString("ResetRedundancy", resourceCulture);
            }
        }
        
        public static string ResourcesMonitor_Title {
            get {
                return ResourceManager.GetString("ResourcesMonitor_Title", resourceCulture);
            }
        }
        
        public static string RestartedEngine {
            get {
                return ResourceManager.GetString("RestartedEngine", resourceCulture);
            }
        }
        
        public static string RestoreLayoutError {
            get {
                return ResourceManager.GetString("RestoreLayoutError", resourceCulture);
            }
        }
        
        public static string RetentieFileErrorToOpen {
            get {
                return ResourceManager.GetString("RetentieFileErrorToOpen", resourceCulture);
            }
        }
        
        public static string RetentiveValue_ErrorLoadFile {
            get {
                return ResourceManager.GetString("RetentiveValue_ErrorLoadFile", resourceCulture);
            }
        }
        
        public static string Right {
            get {
                return ResourceManager.GetString("Right", resourceCulture);
            }
        }
        
        public static string RMT_AddStartup {
            get {
                return ResourceManager.GetString("RMT_AddStartup", resourceCulture);
            }
        }
        
        public static string RMT_AddStartup_Error_ProjectDoesNotExist {
            get {
                return ResourceManager.GetString("RMT_AddStartup_Error_ProjectDoesNotExist", resourceCulture);
            }
        }
        
        public static string RMT_AddStartup_Error_UnexpectedError {
            get {
                return ResourceManager.GetString("RMT_AddStartup_Error_UnexpectedError", resourceCulture);
            }
        }
        
        public static string RMT_AddStartup_Successfully {
            get {
                return ResourceManager.GetString("RMT_AddStartup_Successfully", resourceCulture);
            }
        }
        
        public static string RMT_AddStartup_ToolTip {
            get {
                return ResourceManager.GetString("RMT_AddStartup_ToolTip", resourceCulture);
            }
        }
        
        public static string RMT_SaveHtml_Folder_Error {
            get {
                return ResourceManager.GetString("RMT_SaveHtml_Folder_Error", resourceCulture);
            }
        }
        
        public static string RMT_Shortcut_ToolTip {
            get {
                return ResourceManager.GetString("RMT_Shortcut_ToolTip", resourceCulture);
            }
        }
        
        public static string RMT_Started_Failed {
            get {
                return ResourceManager.GetString("RMT_Started_Failed", resourceCulture);
            }
        }
        
        public static string RMT_Started_Successfully {
            get {
                return ResourceManager.GetString("RMT_Started_Successfully", resourceCulture);
            }
        }
        
        public static string RMT_Stopped_Successfully {
            get {
                return ResourceManager.GetString("RMT_Stopped_Successfully", resourceCulture);
            }
        }
        
        public static string RMT_UnexpectedError {
            get {
                return ResourceManager.GetString("RMT_UnexpectedError", resourceCulture);
            }
        }
        
        public static string RMT_Upload_ToolTip {
            get {
                return ResourceManager.GetString("RMT_Upload_ToolTip", resourceCulture);
            }
        }
        
        public static string RMT_WebPath_Changed {
            get {
                return ResourceManager.GetString("RMT_WebPath_Changed", resourceCulture);
            }
        }
        
        public static string RoundStack_Exception {
            get {
                return ResourceManager.GetString("RoundStack_Exception", resourceCulture);
            }
        }
        
        public static string rtbReport_ChartConfig {
            get {
                return ResourceManager.GetString("rtbReport_ChartConfig", resourceCulture);
            }
        }
        
        public static string Rule_ModeView_Changing {
            get {
                return ResourceManager.GetString("Rule_ModeView_Changing", resourceCulture);
            }
        }
        
        public static string RuleBasedSystem_Script_Error {
            get {
                return ResourceManager.GetString("RuleBasedSystem_Script_Error", resourceCulture);
            }
        }
        
        public static string Rules_SwitchMode_IsDirty {
            get {
                return ResourceManager.GetString("Rules_SwitchMode_IsDirty", resourceCulture);
            }
        }
        
        public static string RuleSetView_Desciption {
            get {
                return ResourceManager.GetString("RuleSetView_Desciption", resourceCulture);
            }
        }
        
        public static string RuleSetView_FowardChaining {
            get {
                return ResourceManager.GetString("RuleSetView_FowardChaining", resourceCulture);
            }
        }
        
        public static string RuleSetView_Frequency {
            get {
                return ResourceManager.GetString("RuleSetView_Frequency", resourceCulture);
            }
        }
        
        public static string RuleSetView_Label {
            get {
                return ResourceManager.GetString("RuleSetView_Label", resourceCulture);
            }
        }
        
        public static string RuleSetView_Type {
            get {
                return ResourceManager.GetString("RuleSetView_Type", resourceCulture);
            }
        }
        
        public static string RunAndWaitQuestion {
            get {
                return ResourceManager.GetString("RunAndWaitQuestion", resourceCulture);
            }
        }
        
        public static string Runtime_Close {
            get {
                return ResourceManager.GetString("Runtime_Close", resourceCulture);
            }
        }
        
        public static string Runtime_Closed_SystemTray {
            get {
                return ResourceManager.GetString("Runtime_Closed_SystemTray", resourceCulture);
            }
        }
        
        public static string Runtime_CompileErrors {
            get {
                return ResourceManager.GetString("Runtime_CompileErrors", resourceCulture);
            }
        }
        
        public static string Runtime_ContextMenu_OpenViewer {
            get {
                return ResourceManager.GetString("Runtime_ContextMenu_OpenViewer", resourceCulture);
            }
        }
        
        public static string Runtime_ContextMenu_ResolutionChanged_Msg {
            get {
                return ResourceManager.GetString("Runtime_ContextMenu_ResolutionChanged_Msg", resourceCulture);
            }
        }
        
        public static string Runtime_ContextMenu_ResolutionChanged_Title {
            get {
                return ResourceManager.GetString("Runtime_ContextMenu_ResolutionChanged_Title", resourceCulture);
            }
        }
        
        public static string Runtime_ContextMenu_ResolutionModifier {
            get {
                return ResourceManager.GetString("Runtime_ContextMenu_ResolutionModifier", resourceCulture);
            }
        }
        
        public static string Runtime_Error_AlreadyRunning_Msg {
            get {
                return ResourceManager.GetString("Runtime_Error_AlreadyRunning_Msg", resourceCulture);
            }
        }
        
        public static string Runtime_Error_AlreadyRunning_Title {
            get {
                return ResourceManager.GetString("Runtime_Error_AlreadyRunning_Title", resourceCulture);
            }
        }
        
        public static string Runtime_Error_InsufficientPrivileges_Msg {
            get {
                return ResourceManager.GetString("Runtime_Error_InsufficientPrivileges_Msg", resourceCulture);
            }
        }
        
        public static string Runtime_Error_InsufficientPrivileges_Title {
            get {
                return ResourceManager.GetString("Runtime_Error_InsufficientPrivileges_Title", resourceCulture);
            }
        }
        
        public static string Runtime_Error_LicenseError_Title {
            get {
                return ResourceManager.GetString("Runtime_Error_LicenseError_Title", resourceCulture);
            }
        }
        
        public static string Runtime_Error_PortInUse {
            get {
                return ResourceManager.GetString("Runtime_Error_PortInUse", resourceCulture);
            }
        }
        
        public static string Runtime_Error_PortInUse_Msg {
            get {
                return ResourceManager.GetString("Runtime_Error_PortInUse_Msg", resourceCulture);
            }
        }
        
        public static string Runtime_Error_PortInUse_Title {
            get {
                return ResourceManager.GetString("Runtime_Error_PortInUse_Title", resourceCulture);
            }
        }
        
        public static string Runtime_Error_ProjectNotFound_Msg {
            get {
                return ResourceManager.GetString("Runtime_Error_ProjectNotFound_Msg", resourceCulture);
            }
        }
        
        public static string Runtime_Error_ProjectNotFound_Title {
            get {
                return ResourceManager.GetString("Runtime_Error_ProjectNotFound_Title", resourceCulture);
            }
        }
        
        public static string Runtime_Exited {
            get {
                return ResourceManager.GetString("Runtime_Exited", resourceCulture);
            }
        }
        
        public static string Runtime_Exiting {
            get {
                return ResourceManager.GetString("Runtime_Exiting", resourceCulture);
            }
        }
        
        public static string Runtime_License_Changed {
            get {
                return ResourceManager.GetString("Runtime_License_Changed", resourceCulture);
            }
        }
        
        public static string Runtime_license_error {
            get {
                return ResourceManager.GetString("Runtime_license_error", resourceCulture);
            }
        }
        
        public static string Runtime_license_error_version {
            get {
                return ResourceManager.GetString("Runtime_license_error_version", resourceCulture);
            }
        }
        
        public static string Runtime_license_error_viewers {
            get {
                return ResourceManager.GetString("Runtime_license_error_viewers", resourceCulture);
            }
        }
        
        public static string Runtime_OpenGraphic {
            get {
                return ResourceManager.GetString("Runtime_OpenGraphic", resourceCulture);
            }
        }
        
        public static string Runtime_RedundancyVersionConflit {
            get {
                return ResourceManager.GetString("Runtime_RedundancyVersionConflit", resourceCulture);
            }
        }
        
        public static string Runtime_Started {
            get {
                return ResourceManager.GetString("Runtime_Started", resourceCulture);
            }
        }
        
        public static string Runtime_Starting {
            get {
                return ResourceManager.GetString("Runtime_Starting", resourceCulture);
            }
        }
        
        public static string Runtime_StartupScreen {
            get {
                return ResourceManager.GetString("Runtime_StartupScreen", resourceCulture);
            }
        }
        
        public static string Runtime_SystemIntegrity_ConfigTampered {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_ConfigTampered", resourceCulture);
            }
        }
        
        public static string Runtime_SystemIntegrity_FileIntegrityGeneric {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_FileIntegrityGeneric", resourceCulture);
            }
        }
        
        public static string Runtime_SystemIntegrity_FileIntegrityWithFiles {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_FileIntegrityWithFiles", resourceCulture);
            }
        }
        
        public static string Runtime_SystemIntegrity_ManifestInvalid {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_ManifestInvalid", resourceCulture);
            }
        }
        
        public static string Runtime_SystemIntegrity_PeriodicFailure {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_PeriodicFailure", resourceCulture);
            }
        }
        
        public static string Runtime_SystemIntegrity_PeriodicShutdown {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_PeriodicShutdown", resourceCulture);
            }
        }
        
        public static string Runtime_SystemIntegrity_PeriodicStarted {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_PeriodicStarted", resourceCulture);
            }
        }
        
        public static string Runtime_SystemIntegrity_PeriodicValidationStarted {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_PeriodicValidationStarted", resourceCulture);
            }
        }
        
        public static string Runtime_SystemIntegrity_StartupError {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_StartupError", resourceCulture);
            }
        }
        
        public static string Runtime_SystemIntegrity_ValidationError {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_ValidationError", resourceCulture);
            }
        }
        
        public static string Runtime_SystemIntegrity_ValidationSuccess {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_ValidationSuccess", resourceCulture);
            }
        }
        
        public static string RunTime_Text {
            get {
                return ResourceManager.GetString("RunTime_Text", resourceCulture);
            }
        }
        
        public static string RunTime_Title {
            get {
                return ResourceManager.GetString("RunTime_Title", resourceCulture);
            }
        }
        
        public static string Runtime_Tray_Label {
            get {
                return ResourceManager.GetString("Runtime_Tray_Label", resourceCulture);
            }
        }
        
        public static string Runtime_Tray_Label_BR {
            get {
                return ResourceManager.GetString("Runtime_Tray_Label_BR", resourceCulture);
            }
        }
        
        public static string Runtime_UserWithoutGraphicsPermission {
            get {
                return ResourceManager.GetString("Runtime_UserWithoutGraphicsPermission", resourceCulture);
            }
        }
        
        public static string Runtime_UserWithoutGraphicsPermission_Title {
            get {
                return ResourceManager.GetString("Runtime_UserWithoutGraphicsPermission_Title", resourceCulture);
            }
        }
        
        public static string Runtime_ViewerConnected {
            get {
                return ResourceManager.GetString("Runtime_ViewerConnected", resourceCulture);
            }
        }
        
        public static string Runtime_ViewerDisconnected {
            get {
                return ResourceManager.GetString("Runtime_ViewerDisconnected", resourceCulture);
            }
        }
        
        public static string RuntimeApp_StartUnknownEngine {
            get {
                return ResourceManager.GetString("RuntimeApp_StartUnknownEngine", resourceCulture);
            }
        }
        
        public static string RuntimeApp_StopUnknownEngine {
            get {
                return ResourceManager.GetString("RuntimeApp_StopUnknownEngine", resourceCulture);
            }
        }
        
        public static string RuntimeLinux_IncompatibleVersion {
            get {
                return ResourceManager.GetString("RuntimeLinux_IncompatibleVersion", resourceCulture);
            }
        }
    }
}
