namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string RemoteTools_UploadingProject {
            get {
                return ResourceManager.GetString("RemoteTools_UploadingProject", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_UploadProject_FolderAlreadyExists {
            get {
                return ResourceManager.GetString("RemoteTools_UploadProject_FolderAlreadyExists", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_UploadProject_RuntimeRunning {
            get {
                return ResourceManager.GetString("RemoteTools_UploadProject_RuntimeRunning", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_UploadProject_UnexpectedError {
            get {
                return ResourceManager.GetString("RemoteTools_UploadProject_UnexpectedError", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_User {
            get {
                return ResourceManager.GetString("RemoteTools_User", tCLgPv2USF);
            }
        }
        
        public static string RemoteTools_Web {
            get {
                return ResourceManager.GetString("RemoteTools_Web", tCLgPv2USF);
            }
        }
        
        public static string RemoteViewer_Connected {
            get {
                return ResourceManager.GetString("RemoteViewer_Connected", tCLgPv2USF);
            }
        }
        
        public static string RemoteViewer_Disconnected {
            get {
                return ResourceManager.GetString("RemoteViewer_Disconnected", tCLgPv2USF);
            }
        }
        
        public static string RemoveAlarm_Confirm_Caption {
            get {
                return ResourceManager.GetString("RemoveAlarm_Confirm_Caption", tCLgPv2USF);
            }
        }
        
        public static string RemoveAlarm_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveAlarm_Confirm_Text", tCLgPv2USF);
            }
        }
        
        public static string RemoveDynamicTagInvalidIndex {
            get {
                return ResourceManager.GetString("RemoveDynamicTagInvalidIndex", tCLgPv2USF);
            }
        }
        
        public static string RemoveDynamicTagWithoutElements {
            get {
                return ResourceManager.GetString("RemoveDynamicTagWithoutElements", tCLgPv2USF);
            }
        }
        
        public static string RemoveDynamicVector_InvalidIndex {
            get {
                return ResourceManager.GetString("RemoveDynamicVector_InvalidIndex", tCLgPv2USF);
            }
        }
        
        public static string RemoveEvent_Confirm_Caption {
            get {
                return ResourceManager.GetString("RemoveEvent_Confirm_Caption", tCLgPv2USF);
            }
        }
        
        public static string RemoveEvent_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveEvent_Confirm_Text", tCLgPv2USF);
            }
        }
        
        public static string RemoveHistory_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveHistory_Confirm_Text", tCLgPv2USF);
            }
        }
        
        public static string RemoveImage_Confirm_Caption {
            get {
                return ResourceManager.GetString("RemoveImage_Confirm_Caption", tCLgPv2USF);
            }
        }
        
        public static string RemoveImage_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveImage_Confirm_Text", tCLgPv2USF);
            }
        }
        
        public static string RemoveLastTagError {
            get {
                return ResourceManager.GetString("RemoveLastTagError", tCLgPv2USF);
            }
        }
        
        public static string RemoveMenuNode_Confirm_Caption {
            get {
                return ResourceManager.GetString("RemoveMenuNode_Confirm_Caption", tCLgPv2USF);
            }
        }
        
        public static string RemoveOPCHA_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveOPCHA_Confirm_Text", tCLgPv2USF);
            }
        }
        
        public static string RemoveRecipe_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveRecipe_Confirm_Text", tCLgPv2USF);
            }
        }
        
        public static string RemoveRecipe_Error_DocNotFound {
            get {
                return ResourceManager.GetString("RemoveRecipe_Error_DocNotFound", tCLgPv2USF);
            }
        }
        
        public static string RemoveRecipe_Error_EmptyDocName {
            get {
                return ResourceManager.GetString("RemoveRecipe_Error_EmptyDocName", tCLgPv2USF);
            }
        }
        
        public static string RemoveTag_Confirm_Caption {
            get {
                return ResourceManager.GetString("RemoveTag_Confirm_Caption", tCLgPv2USF);
            }
        }
        
        public static string RemoveTag_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveTag_Confirm_Text", tCLgPv2USF);
            }
        }
        
        public static string RemoveTagErrorNotDynamic {
            get {
                return ResourceManager.GetString("RemoveTagErrorNotDynamic", tCLgPv2USF);
            }
        }
        
        public static string RemoveTags_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveTags_Confirm_Text", tCLgPv2USF);
            }
        }
        
        public static string RemoveTagsFromRecipe_DebugLog {
            get {
                return ResourceManager.GetString("RemoveTagsFromRecipe_DebugLog", tCLgPv2USF);
            }
        }
        
        public static string RemoveTagsFromRecipe_Error_TagNotFound {
            get {
                return ResourceManager.GetString("RemoveTagsFromRecipe_Error_TagNotFound", tCLgPv2USF);
            }
        }
        
        public static string RemoveTrigger_Confirm_Caption {
            get {
                return ResourceManager.GetString("RemoveTrigger_Confirm_Caption", tCLgPv2USF);
            }
        }
        
        public static string RemoveTrigger_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveTrigger_Confirm_Text", tCLgPv2USF);
            }
        }
        
        public static string RemoveTriggers_Confirm_Caption1 {
            get {
                return ResourceManager.GetString("RemoveTriggers_Confirm_Caption1", tCLgPv2USF);
            }
        }
        
        public static string RemoveTriggers_Confirm_Text {
            get {
                return ResourceManager.GetString("RemoveTriggers_Confirm_Text", tCLgPv2USF);
            }
        }
        
        public static string RemoveTriggers_Confirm_Text1 {
            get {
                return ResourceManager.GetString("RemoveTriggers_Confirm_Text1", tCLgPv2USF);
            }
        }
        
        public static string RemoveUnselectedTagError {
            get {
                return ResourceManager.GetString("RemoveUnselectedTagError", tCLgPv2USF);
            }
        }
        
        public static string Rename_Error_RTRunning {
            get {
                return ResourceManager.GetString("Rename_Error_RTRunning", tCLgPv2USF);
            }
        }
        
        public static string Rename_Project_DirectoryExists_Description {
            get {
                return ResourceManager.GetString("Rename_Project_DirectoryExists_Description", tCLgPv2USF);
            }
        }
        
        public static string Rename_Project_DirectoryExistsCaption {
            get {
                return ResourceManager.GetString("Rename_Project_DirectoryExistsCaption", tCLgPv2USF);
            }
        }
        
        public static string RenameDocument {
            get {
                return ResourceManager.GetString("RenameDocument", tCLgPv2USF);
            }
        }
        
        public static string RenameDocument_CloseDocuments {
            get {
                return ResourceManager.GetString("RenameDocument_CloseDocuments", tCLgPv2USF);
            }
        }
        
        public static string RenameDocument_IsDirty {
            get {
                return ResourceManager.GetString("RenameDocument_IsDirty", tCLgPv2USF);
            }
        }
        
        public static string RenameDocument_UnableToSaveDocument {
            get {
                return ResourceManager.GetString("RenameDocument_UnableToSaveDocument", tCLgPv2USF);
            }
        }
        
        public static string RenameDocument_WarningIsDirty {
            get {
                return ResourceManager.GetString("RenameDocument_WarningIsDirty", tCLgPv2USF);
            }
        }
        
        public static string RenameNode {
            get {
                return ResourceManager.GetString("RenameNode", tCLgPv2USF);
            }
        }
        
        public static string RepeatBehavior_ByDuration {
            get {
                return ResourceManager.GetString("RepeatBehavior_ByDuration", tCLgPv2USF);
            }
        }
        
        public static string RepeatBehavior_Count {
            get {
                return ResourceManager.GetString("RepeatBehavior_Count", tCLgPv2USF);
            }
        }
        
        public static string RepeatBehavior_Duration {
            get {
                return ResourceManager.GetString("RepeatBehavior_Duration", tCLgPv2USF);
            }
        }
        
        public static string RepeatBehavior_Loop {
            get {
                return ResourceManager.GetString("RepeatBehavior_Loop", tCLgPv2USF);
            }
        }
        
        public static string ReplacaTags_SaveDocumentsChangesCaption {
            get {
                return ResourceManager.GetString("ReplacaTags_SaveDocumentsChangesCaption", tCLgPv2USF);
            }
        }
        
        public static string ReplaceComm_Warning {
            get {
                return ResourceManager.GetString("ReplaceComm_Warning", tCLgPv2USF);
            }
        }
        
        public static string ReplaceTags_CloseWarning {
            get {
                return ResourceManager.GetString("ReplaceTags_CloseWarning", tCLgPv2USF);
            }
        }
        
        public static string ReplaceTags_CloseWarning_Title {
            get {
                return ResourceManager.GetString("ReplaceTags_CloseWarning_Title", tCLgPv2USF);
            }
        }
        
        public static string ReplaceTags_Finishing {
            get {
                return ResourceManager.GetString("ReplaceTags_Finishing", tCLgPv2USF);
            }
        }
        
        public static string ReplaceTags_MemberList1 {
            get {
                return ResourceManager.GetString("ReplaceTags_MemberList1", tCLgPv2USF);
            }
        }
        
        public static string ReplaceTags_MemberList2 {
            get {
                return ResourceManager.GetString("ReplaceTags_MemberList2", tCLgPv2USF);
            }
        }
        
        public static string ReplaceTags_MemberList3 {
            get {
                return ResourceManager.GetString("ReplaceTags_MemberList3", tCLgPv2USF);
            }
        }
        
        public static string ReplaceTags_MembersList {
            get {
                return ResourceManager.GetString("ReplaceTags_MembersList", tCLgPv2USF);
            }
        }
        
        public static string ReplaceTags_OpenedDocs_Warning {
            get {
                return ResourceManager.GetString("ReplaceTags_OpenedDocs_Warning", tCLgPv2USF);
            }
        }
        
        public static string ReplaceTags_SaveDocumentsChangesText {
            get {
                return ResourceManager.GetString("ReplaceTags_SaveDocumentsChangesText", tCLgPv2USF);
            }
        }
        
        public static string ReplaceTags_TagsList {
            get {
                return ResourceManager.GetString("ReplaceTags_TagsList", tCLgPv2USF);
            }
        }
        
        public static string ReplaceTags_TagsList1 {
            get {
                return ResourceManager.GetString("ReplaceTags_TagsList1", tCLgPv2USF);
            }
        }
        
        public static string ReplaceTags_TagsList2 {
            get {
                return ResourceManager.GetString("ReplaceTags_TagsList2", tCLgPv2USF);
            }
        }
        
        public static string ReplaceTags_TagsList3 {
            get {
                return ResourceManager.GetString("ReplaceTags_TagsList3", tCLgPv2USF);
            }
        }
        
        public static string ReplaceTags_UnsavedDocuments {
            get {
                return ResourceManager.GetString("ReplaceTags_UnsavedDocuments", tCLgPv2USF);
            }
        }
        
        public static string ReplaceTagsFromRecipe_DebugLog {
            get {
                return ResourceManager.GetString("ReplaceTagsFromRecipe_DebugLog", tCLgPv2USF);
            }
        }
        
        public static string ReplaceTagsFromRecipe_DebugLog1 {
            get {
                return ResourceManager.GetString("ReplaceTagsFromRecipe_DebugLog1", tCLgPv2USF);
            }
        }
        
        public static string Report_btnPrintSettingsTitle {
            get {
                return ResourceManager.GetString("Report_btnPrintSettingsTitle", tCLgPv2USF);
            }
        }
        
        public static string Report_Error_CreateJavaScript {
            get {
                return ResourceManager.GetString("Report_Error_CreateJavaScript", tCLgPv2USF);
            }
        }
        
        public static string Report_Error_InvalidPaste {
            get {
                return ResourceManager.GetString("Report_Error_InvalidPaste", tCLgPv2USF);
            }
        }
        
        public static string Report_Error_OnGenerate {
            get {
                return ResourceManager.GetString("Report_Error_OnGenerate", tCLgPv2USF);
            }
        }
        
        public static string Report_Image_Error_Engineering {
            get {
                return ResourceManager.GetString("Report_Image_Error_Engineering", tCLgPv2USF);
            }
        }
        
        public static string Report_Image_Error_Runtime {
            get {
                return ResourceManager.GetString("Report_Image_Error_Runtime", tCLgPv2USF);
            }
        }
        
        public static string Report_InvalidExtension {
            get {
                return ResourceManager.GetString("Report_InvalidExtension", tCLgPv2USF);
            }
        }
        
        public static string ReportV2_FilePathEmptyUsingDefaultName {
            get {
                return ResourceManager.GetString("ReportV2_FilePathEmptyUsingDefaultName", tCLgPv2USF);
            }
        }
        
        public static string Report_OpenFile {
            get {
                return ResourceManager.GetString("Report_OpenFile", tCLgPv2USF);
            }
        }
        
        public static string Report_OrientationLandScape {
            get {
                return ResourceManager.GetString("Report_OrientationLandScape", tCLgPv2USF);
            }
        }
        
        public static string Report_OrientationPortrait {
            get {
                return ResourceManager.GetString("Report_OrientationPortrait", tCLgPv2USF);
            }
        }
        
        public static string Report_OutputTypeFile {
            get {
                return ResourceManager.GetString("Report_OutputTypeFile", tCLgPv2USF);
            }
        }
        
        public static string Report_OutputTypePrinter {
            get {
                return ResourceManager.GetString("Report_OutputTypePrinter", tCLgPv2USF);
            }
        }
        
        public static string Report_PageSizeA4 {
            get {
                return ResourceManager.GetString("Report_PageSizeA4", tCLgPv2USF);
            }
        }
        
        public static string Report_PageSizeLetter {
            get {
                return ResourceManager.GetString("Report_PageSizeLetter", tCLgPv2USF);
            }
        }
        
        public static string Report_PDF_InstallChrome {
            get {
                return ResourceManager.GetString("Report_PDF_InstallChrome", tCLgPv2USF);
            }
        }
        
        public static string Report_PDF_InstallLinuxChromium {
            get {
                return ResourceManager.GetString("Report_PDF_InstallLinuxChromium", tCLgPv2USF);
            }
        }
        
        public static string Report_PDF_InvalidSO {
            get {
                return ResourceManager.GetString("Report_PDF_InvalidSO", tCLgPv2USF);
            }
        }
        
        public static string Report_Print_ErrorException {
            get {
                return ResourceManager.GetString("Report_Print_ErrorException", tCLgPv2USF);
            }
        }
        
        public static string Report_Print_NoPrinter {
            get {
                return ResourceManager.GetString("Report_Print_NoPrinter", tCLgPv2USF);
            }
        }
        
        public static string Report_Print_Sending {
            get {
                return ResourceManager.GetString("Report_Print_Sending", tCLgPv2USF);
            }
        }
        
        public static string Report_Print_Sent {
            get {
                return ResourceManager.GetString("Report_Print_Sent", tCLgPv2USF);
            }
        }
        
        public static string Report_Print_UsingDefault {
            get {
                return ResourceManager.GetString("Report_Print_UsingDefault", tCLgPv2USF);
            }
        }
        
        public static string Report_PrinterName {
            get {
                return ResourceManager.GetString("Report_PrinterName", tCLgPv2USF);
            }
        }
        
        public static string ReportDocNotFound {
            get {
                return ResourceManager.GetString("ReportDocNotFound", tCLgPv2USF);
            }
        }
        
        public static string ReportEditorReference_Info {
            get {
                return ResourceManager.GetString("ReportEditorReference_Info", tCLgPv2USF);
            }
        }
        
        public static string ReportFileFilter {
            get {
                return ResourceManager.GetString("ReportFileFilter", tCLgPv2USF);
            }
        }
        
        public static string ReportInvalidTag {
            get {
                return ResourceManager.GetString("ReportInvalidTag", tCLgPv2USF);
            }
        }
        
        public static string ReportV2FileFilter {
            get {
                return ResourceManager.GetString("ReportV2FileFilter", tCLgPv2USF);
            }
        }
        
        public static string ReportView_Editor {
            get {
                return ResourceManager.GetString("ReportView_Editor", tCLgPv2USF);
            }
        }
        
        public static string ReportView_FilePath {
            get {
                return ResourceManager.GetString("ReportView_FilePath", tCLgPv2USF);
            }
        }
        
        public static string ReportView_ImagePath {
            get {
                return ResourceManager.GetString("ReportView_ImagePath", tCLgPv2USF);
            }
        }
        
        public static string ReportView_InsertImage {
            get {
                return ResourceManager.GetString("ReportView_InsertImage", tCLgPv2USF);
            }
        }
        
        public static string ReportView_Orientation {
            get {
                return ResourceManager.GetString("ReportView_Orientation", tCLgPv2USF);
            }
        }
        
        public static string ReportView_Output {
            get {
                return ResourceManager.GetString("ReportView_Output", tCLgPv2USF);
            }
        }
        
        public static string ReportView_PageSize {
            get {
                return ResourceManager.GetString("ReportView_PageSize", tCLgPv2USF);
            }
        }
        
        public static string ReportView_Printer {
            get {
                return ResourceManager.GetString("ReportView_Printer", tCLgPv2USF);
            }
        }
        
        public static string ReportView_ReportSettings {
            get {
                return ResourceManager.GetString("ReportView_ReportSettings", tCLgPv2USF);
            }
        }
        
        public static string ReportView_Trigger {
            get {
                return ResourceManager.GetString("ReportView_Trigger", tCLgPv2USF);
            }
        }
        
        public static string ResetConfirmation {
            get {
                return ResourceManager.GetString("ResetConfirmation", tCLgPv2USF);
            }
        }
        
        public static string ResetPrediction_Debug {
            get {
                return ResourceManager.GetString("ResetPrediction_Debug", tCLgPv2USF);
            }
        }
        
        public static string ResetPrediction_Error_DocNotFound {
            get {
                return ResourceManager.GetString("ResetPrediction_Error_DocNotFound", tCLgPv2USF);
            }
        }
        
        public static string ResetRedundancy {
            get {
                return ResourceManager.GetString("ResetRedundancy", tCLgPv2USF);
            }
        }
        
        public static string ResourcesMonitor_Title {
            get {
                return ResourceManager.GetString("ResourcesMonitor_Title", tCLgPv2USF);
            }
        }
        
        public static string RestartedEngine {
            get {
                return ResourceManager.GetString("RestartedEngine", tCLgPv2USF);
            }
        }
        
        public static string RestoreLayoutError {
            get {
                return ResourceManager.GetString("RestoreLayoutError", tCLgPv2USF);
            }
        }
        
        public static string RetentieFileErrorToOpen {
            get {
                return ResourceManager.GetString("RetentieFileErrorToOpen", tCLgPv2USF);
            }
        }
        
        public static string RetentiveValue_ErrorLoadFile {
            get {
                return ResourceManager.GetString("RetentiveValue_ErrorLoadFile", tCLgPv2USF);
            }
        }
        
        public static string Right {
            get {
                return ResourceManager.GetString("Right", tCLgPv2USF);
            }
        }
        
        public static string RMT_AddStartup {
            get {
                return ResourceManager.GetString("RMT_AddStartup", tCLgPv2USF);
            }
        }
        
        public static string RMT_AddStartup_Error_ProjectDoesNotExist {
            get {
                return ResourceManager.GetString("RMT_AddStartup_Error_ProjectDoesNotExist", tCLgPv2USF);
            }
        }
        
        public static string RMT_AddStartup_Error_UnexpectedError {
            get {
                return ResourceManager.GetString("RMT_AddStartup_Error_UnexpectedError", tCLgPv2USF);
            }
        }
        
        public static string RMT_AddStartup_Successfully {
            get {
                return ResourceManager.GetString("RMT_AddStartup_Successfully", tCLgPv2USF);
            }
        }
        
        public static string RMT_AddStartup_ToolTip {
            get {
                return ResourceManager.GetString("RMT_AddStartup_ToolTip", tCLgPv2USF);
            }
        }
        
        public static string RMT_SaveHtml_Folder_Error {
            get {
                return ResourceManager.GetString("RMT_SaveHtml_Folder_Error", tCLgPv2USF);
            }
        }
        
        public static string RMT_Shortcut_ToolTip {
            get {
                return ResourceManager.GetString("RMT_Shortcut_ToolTip", tCLgPv2USF);
            }
        }
        
        public static string RMT_Started_Failed {
            get {
                return ResourceManager.GetString("RMT_Started_Failed", tCLgPv2USF);
            }
        }
        
        public static string RMT_Started_Successfully {
            get {
                return ResourceManager.GetString("RMT_Started_Successfully", tCLgPv2USF);
            }
        }
        
        public static string RMT_Stopped_Successfully {
            get {
                return ResourceManager.GetString("RMT_Stopped_Successfully", tCLgPv2USF);
            }
        }
        
        public static string RMT_UnexpectedError {
            get {
                return ResourceManager.GetString("RMT_UnexpectedError", tCLgPv2USF);
            }
        }
        
        public static string RMT_Upload_ToolTip {
            get {
                return ResourceManager.GetString("RMT_Upload_ToolTip", tCLgPv2USF);
            }
        }
        
        public static string RMT_WebPath_Changed {
            get {
                return ResourceManager.GetString("RMT_WebPath_Changed", tCLgPv2USF);
            }
        }
        
        public static string RoundStack_Exception {
            get {
                return ResourceManager.GetString("RoundStack_Exception", tCLgPv2USF);
            }
        }
        
        public static string rtbReport_ChartConfig {
            get {
                return ResourceManager.GetString("rtbReport_ChartConfig", tCLgPv2USF);
            }
        }
        
        public static string Rule_ModeView_Changing {
            get {
                return ResourceManager.GetString("Rule_ModeView_Changing", tCLgPv2USF);
            }
        }
        
        public static string RuleBasedSystem_Script_Error {
            get {
                return ResourceManager.GetString("RuleBasedSystem_Script_Error", tCLgPv2USF);
            }
        }
        
        public static string Rules_SwitchMode_IsDirty {
            get {
                return ResourceManager.GetString("Rules_SwitchMode_IsDirty", tCLgPv2USF);
            }
        }
        
        public static string RuleSetView_Desciption {
            get {
                return ResourceManager.GetString("RuleSetView_Desciption", tCLgPv2USF);
            }
        }
        
        public static string RuleSetView_FowardChaining {
            get {
                return ResourceManager.GetString("RuleSetView_FowardChaining", tCLgPv2USF);
            }
        }
        
        public static string RuleSetView_Frequency {
            get {
                return ResourceManager.GetString("RuleSetView_Frequency", tCLgPv2USF);
            }
        }
        
        public static string RuleSetView_Label {
            get {
                return ResourceManager.GetString("RuleSetView_Label", tCLgPv2USF);
            }
        }
        
        public static string RuleSetView_Type {
            get {
                return ResourceManager.GetString("RuleSetView_Type", tCLgPv2USF);
            }
        }
        
        public static string RunAndWaitQuestion {
            get {
                return ResourceManager.GetString("RunAndWaitQuestion", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Close {
            get {
                return ResourceManager.GetString("Runtime_Close", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Closed_SystemTray {
            get {
                return ResourceManager.GetString("Runtime_Closed_SystemTray", tCLgPv2USF);
            }
        }
        
        public static string Runtime_CompileErrors {
            get {
                return ResourceManager.GetString("Runtime_CompileErrors", tCLgPv2USF);
            }
        }
        
        public static string Runtime_ContextMenu_OpenViewer {
            get {
                return ResourceManager.GetString("Runtime_ContextMenu_OpenViewer", tCLgPv2USF);
            }
        }
        
        public static string Runtime_ContextMenu_ResolutionChanged_Msg {
            get {
                return ResourceManager.GetString("Runtime_ContextMenu_ResolutionChanged_Msg", tCLgPv2USF);
            }
        }
        
        public static string Runtime_ContextMenu_ResolutionChanged_Title {
            get {
                return ResourceManager.GetString("Runtime_ContextMenu_ResolutionChanged_Title", tCLgPv2USF);
            }
        }
        
        public static string Runtime_ContextMenu_ResolutionModifier {
            get {
                return ResourceManager.GetString("Runtime_ContextMenu_ResolutionModifier", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Error_AlreadyRunning_Msg {
            get {
                return ResourceManager.GetString("Runtime_Error_AlreadyRunning_Msg", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Error_AlreadyRunning_Title {
            get {
                return ResourceManager.GetString("Runtime_Error_AlreadyRunning_Title", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Error_InsufficientPrivileges_Msg {
            get {
                return ResourceManager.GetString("Runtime_Error_InsufficientPrivileges_Msg", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Error_InsufficientPrivileges_Title {
            get {
                return ResourceManager.GetString("Runtime_Error_InsufficientPrivileges_Title", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Error_LicenseError_Title {
            get {
                return ResourceManager.GetString("Runtime_Error_LicenseError_Title", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Error_PortInUse {
            get {
                return ResourceManager.GetString("Runtime_Error_PortInUse", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Error_PortInUse_Msg {
            get {
                return ResourceManager.GetString("Runtime_Error_PortInUse_Msg", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Error_PortInUse_Title {
            get {
                return ResourceManager.GetString("Runtime_Error_PortInUse_Title", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Error_ProjectNotFound_Msg {
            get {
                return ResourceManager.GetString("Runtime_Error_ProjectNotFound_Msg", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Error_ProjectNotFound_Title {
            get {
                return ResourceManager.GetString("Runtime_Error_ProjectNotFound_Title", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Exited {
            get {
                return ResourceManager.GetString("Runtime_Exited", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Exiting {
            get {
                return ResourceManager.GetString("Runtime_Exiting", tCLgPv2USF);
            }
        }
        
        public static string Runtime_License_Changed {
            get {
                return ResourceManager.GetString("Runtime_License_Changed", tCLgPv2USF);
            }
        }
        
        public static string Runtime_license_error {
            get {
                return ResourceManager.GetString("Runtime_license_error", tCLgPv2USF);
            }
        }
        
        public static string Runtime_license_error_version {
            get {
                return ResourceManager.GetString("Runtime_license_error_version", tCLgPv2USF);
            }
        }
        
        public static string Runtime_license_error_viewers {
            get {
                return ResourceManager.GetString("Runtime_license_error_viewers", tCLgPv2USF);
            }
        }
        
        public static string Runtime_OpenGraphic {
            get {
                return ResourceManager.GetString("Runtime_OpenGraphic", tCLgPv2USF);
            }
        }
        
        public static string Runtime_RedundancyVersionConflit {
            get {
                return ResourceManager.GetString("Runtime_RedundancyVersionConflit", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Started {
            get {
                return ResourceManager.GetString("Runtime_Started", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Starting {
            get {
                return ResourceManager.GetString("Runtime_Starting", tCLgPv2USF);
            }
        }
        
        public static string Runtime_StartupScreen {
            get {
                return ResourceManager.GetString("Runtime_StartupScreen", tCLgPv2USF);
            }
        }
        
        public static string Runtime_SystemIntegrity_ConfigTampered {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_ConfigTampered", tCLgPv2USF);
            }
        }
        
        public static string Runtime_SystemIntegrity_FileIntegrityGeneric {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_FileIntegrityGeneric", tCLgPv2USF);
            }
        }
        
        public static string Runtime_SystemIntegrity_FileIntegrityWithFiles {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_FileIntegrityWithFiles", tCLgPv2USF);
            }
        }
        
        public static string Runtime_SystemIntegrity_ManifestInvalid {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_ManifestInvalid", tCLgPv2USF);
            }
        }
        
        public static string Runtime_SystemIntegrity_PeriodicFailure {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_PeriodicFailure", tCLgPv2USF);
            }
        }
        
        public static string Runtime_SystemIntegrity_PeriodicShutdown {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_PeriodicShutdown", tCLgPv2USF);
            }
        }
        
        public static string Runtime_SystemIntegrity_PeriodicStarted {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_PeriodicStarted", tCLgPv2USF);
            }
        }
        
        public static string Runtime_SystemIntegrity_PeriodicValidationStarted {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_PeriodicValidationStarted", tCLgPv2USF);
            }
        }
        
        public static string Runtime_SystemIntegrity_StartupError {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_StartupError", tCLgPv2USF);
            }
        }
        
        public static string Runtime_SystemIntegrity_ValidationError {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_ValidationError", tCLgPv2USF);
            }
        }
        
        public static string Runtime_SystemIntegrity_ValidationSuccess {
            get {
                return ResourceManager.GetString("Runtime_SystemIntegrity_ValidationSuccess", tCLgPv2USF);
            }
        }
        
        public static string RunTime_Text {
            get {
                return ResourceManager.GetString("RunTime_Text", tCLgPv2USF);
            }
        }
        
        public static string RunTime_Title {
            get {
                return ResourceManager.GetString("RunTime_Title", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Tray_Label {
            get {
                return ResourceManager.GetString("Runtime_Tray_Label", tCLgPv2USF);
            }
        }
        
        public static string Runtime_Tray_Label_BR {
            get {
                return ResourceManager.GetString("Runtime_Tray_Label_BR", tCLgPv2USF);
            }
        }
        
        public static string Runtime_UserWithoutGraphicsPermission {
            get {
                return ResourceManager.GetString("Runtime_UserWithoutGraphicsPermission", tCLgPv2USF);
            }
        }
        
        public static string Runtime_UserWithoutGraphicsPermission_Title {
            get {
                return ResourceManager.GetString("Runtime_UserWithoutGraphicsPermission_Title", tCLgPv2USF);
            }
        }
        
        public static string Runtime_ViewerConnected {
            get {
                return ResourceManager.GetString("Runtime_ViewerConnected", tCLgPv2USF);
            }
        }
        
        public static string Runtime_ViewerDisconnected {
            get {
                return ResourceManager.GetString("Runtime_ViewerDisconnected", tCLgPv2USF);
            }
        }
        
        public static string RuntimeApp_StartUnknownEngine {
            get {
                return ResourceManager.GetString("RuntimeApp_StartUnknownEngine", tCLgPv2USF);
            }
        }
        
        public static string RuntimeApp_StopUnknownEngine {
            get {
                return ResourceManager.GetString("RuntimeApp_StopUnknownEngine", tCLgPv2USF);
            }
        }
        
        public static string RuntimeLinux_IncompatibleVersion {
            get {
                return ResourceManager.GetString("RuntimeLinux_IncompatibleVersion", tCLgPv2USF);
            }
        }
    }
}
