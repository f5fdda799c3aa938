namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string GTreeView_NamePrefix {
            get {
                return ResourceManager.GetString("GTreeView_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GTreeView_SampleItemTitle {
            get {
                return ResourceManager.GetString("GTreeView_SampleItemTitle", tCLgPv2USF);
            }
        }
        
        public static string GTrend_Convert_Ask {
            get {
                return ResourceManager.GetString("GTrend_Convert_Ask", tCLgPv2USF);
            }
        }
        
        public static string GTrend_ConvertToNewTrend {
            get {
                return ResourceManager.GetString("GTrend_ConvertToNewTrend", tCLgPv2USF);
            }
        }
        
        public static string GTrend_NamePrefix {
            get {
                return ResourceManager.GetString("GTrend_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GUserObject_NamePrefix {
            get {
                return ResourceManager.GetString("GUserObject_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GUserObject_TemplateDocumentNotFound {
            get {
                return ResourceManager.GetString("GUserObject_TemplateDocumentNotFound", tCLgPv2USF);
            }
        }
        
        public static string GUserObject_TemplateNotFound {
            get {
                return ResourceManager.GetString("GUserObject_TemplateNotFound", tCLgPv2USF);
            }
        }
        
        public static string GVideoPlayer_Error_CopyVideoTryCatch {
            get {
                return ResourceManager.GetString("GVideoPlayer_Error_CopyVideoTryCatch", tCLgPv2USF);
            }
        }
        
        public static string GVideoPlayer_NamePrefix {
            get {
                return ResourceManager.GetString("GVideoPlayer_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GView_Clone_Exception {
            get {
                return ResourceManager.GetString("GView_Clone_Exception", tCLgPv2USF);
            }
        }
        
        public static string GView_CollapseGrid {
            get {
                return ResourceManager.GetString("GView_CollapseGrid", tCLgPv2USF);
            }
        }
        
        public static string GView_CollapsePane {
            get {
                return ResourceManager.GetString("GView_CollapsePane", tCLgPv2USF);
            }
        }
        
        public static string GView_ContextMenuItem_AddPoint {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_AddPoint", tCLgPv2USF);
            }
        }
        
        public static string GView_ContextMenuItem_BottomMost {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_BottomMost", tCLgPv2USF);
            }
        }
        
        public static string GView_ContextMenuItem_Copy {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_Copy", tCLgPv2USF);
            }
        }
        
        public static string GView_ContextMenuItem_Cut {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_Cut", tCLgPv2USF);
            }
        }
        
        public static string GView_ContextMenuItem_Delete {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_Delete", tCLgPv2USF);
            }
        }
        
        public static string GView_ContextMenuItem_HideCenterMarker {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_HideCenterMarker", tCLgPv2USF);
            }
        }
        
        public static string GView_ContextMenuItem_MoveToBack {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_MoveToBack", tCLgPv2USF);
            }
        }
        
        public static string GView_ContextMenuItem_MoveToFront {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_MoveToFront", tCLgPv2USF);
            }
        }
        
        public static string GView_ContextMenuItem_NoObjSelected {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_NoObjSelected", tCLgPv2USF);
            }
        }
        
        public static string GView_ContextMenuItem_Paste {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_Paste", tCLgPv2USF);
            }
        }
        
        public static string GView_ContextMenuItem_RemovePoint {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_RemovePoint", tCLgPv2USF);
            }
        }
        
        public static string GView_ContextMenuItem_ResetCenterMarkerPosition {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_ResetCenterMarkerPosition", tCLgPv2USF);
            }
        }
        
        public static string GView_ContextMenuItem_ShowCenterMarker {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_ShowCenterMarker", tCLgPv2USF);
            }
        }
        
        public static string GView_ContextMenuItem_TopMost {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_TopMost", tCLgPv2USF);
            }
        }
        
        public static string Gview_Design {
            get {
                return ResourceManager.GetString("Gview_Design", tCLgPv2USF);
            }
        }
        
        public static string Gview_Design_ToolTip {
            get {
                return ResourceManager.GetString("Gview_Design_ToolTip", tCLgPv2USF);
            }
        }
        
        public static string Gview_DLLError {
            get {
                return ResourceManager.GetString("Gview_DLLError", tCLgPv2USF);
            }
        }
        
        public static string GView_GraphicItems {
            get {
                return ResourceManager.GetString("GView_GraphicItems", tCLgPv2USF);
            }
        }
        
        public static string GView_GridSize_Tooltip {
            get {
                return ResourceManager.GetString("GView_GridSize_Tooltip", tCLgPv2USF);
            }
        }
        
        public static string GView_InsertObject_Exception {
            get {
                return ResourceManager.GetString("GView_InsertObject_Exception", tCLgPv2USF);
            }
        }
        
        public static string GView_LockGroupChildren {
            get {
                return ResourceManager.GetString("GView_LockGroupChildren", tCLgPv2USF);
            }
        }
        
        public static string Gview_Script {
            get {
                return ResourceManager.GetString("Gview_Script", tCLgPv2USF);
            }
        }
        
        public static string Gview_Script_ToolTip {
            get {
                return ResourceManager.GetString("Gview_Script_ToolTip", tCLgPv2USF);
            }
        }
        
        public static string GView_SinglePointObjectError {
            get {
                return ResourceManager.GetString("GView_SinglePointObjectError", tCLgPv2USF);
            }
        }
        
        public static string Gview_Split {
            get {
                return ResourceManager.GetString("Gview_Split", tCLgPv2USF);
            }
        }
        
        public static string Gview_Split_ToolTip {
            get {
                return ResourceManager.GetString("Gview_Split_ToolTip", tCLgPv2USF);
            }
        }
        
        public static string GView_SwapViews {
            get {
                return ResourceManager.GetString("GView_SwapViews", tCLgPv2USF);
            }
        }
        
        public static string GView_UnlockGroupChildren {
            get {
                return ResourceManager.GetString("GView_UnlockGroupChildren", tCLgPv2USF);
            }
        }
        
        public static string GViewer_Close {
            get {
                return ResourceManager.GetString("GViewer_Close", tCLgPv2USF);
            }
        }
        
        public static string GViewer_Open {
            get {
                return ResourceManager.GetString("GViewer_Open", tCLgPv2USF);
            }
        }
        
        public static string GViewer_Open_Filter {
            get {
                return ResourceManager.GetString("GViewer_Open_Filter", tCLgPv2USF);
            }
        }
        
        public static string GViewer_Title {
            get {
                return ResourceManager.GetString("GViewer_Title", tCLgPv2USF);
            }
        }
        
        public static string HDA_NumValueError {
            get {
                return ResourceManager.GetString("HDA_NumValueError", tCLgPv2USF);
            }
        }
        
        public static string HDA_ResampleMessage {
            get {
                return ResourceManager.GetString("HDA_ResampleMessage", tCLgPv2USF);
            }
        }
        
        public static string HdaCompetitionsItemsOPCHDADoc {
            get {
                return ResourceManager.GetString("HdaCompetitionsItemsOPCHDADoc", tCLgPv2USF);
            }
        }
        
        public static string HdaCompetitionsItemsTDoc {
            get {
                return ResourceManager.GetString("HdaCompetitionsItemsTDoc", tCLgPv2USF);
            }
        }
        
        public static string HDADimensionError {
            get {
                return ResourceManager.GetString("HDADimensionError", tCLgPv2USF);
            }
        }
        
        public static string Help_Expression_Box_Message {
            get {
                return ResourceManager.GetString("Help_Expression_Box_Message", tCLgPv2USF);
            }
        }
        
        public static string Help_Expression_Box_Title {
            get {
                return ResourceManager.GetString("Help_Expression_Box_Title", tCLgPv2USF);
            }
        }
        
        public static string Help_Expression_Box_Tooltip {
            get {
                return ResourceManager.GetString("Help_Expression_Box_Tooltip", tCLgPv2USF);
            }
        }
        
        public static string Hi_IsEnabled {
            get {
                return ResourceManager.GetString("Hi_IsEnabled", tCLgPv2USF);
            }
        }
        
        public static string Hi_Limit {
            get {
                return ResourceManager.GetString("Hi_Limit", tCLgPv2USF);
            }
        }
        
        public static string Hi_Message {
            get {
                return ResourceManager.GetString("Hi_Message", tCLgPv2USF);
            }
        }
        
        public static string Hi_Priority {
            get {
                return ResourceManager.GetString("Hi_Priority", tCLgPv2USF);
            }
        }
        
        public static string HiHi_IsEnabled {
            get {
                return ResourceManager.GetString("HiHi_IsEnabled", tCLgPv2USF);
            }
        }
        
        public static string HiHi_Limit {
            get {
                return ResourceManager.GetString("HiHi_Limit", tCLgPv2USF);
            }
        }
        
        public static string HiHi_Message {
            get {
                return ResourceManager.GetString("HiHi_Message", tCLgPv2USF);
            }
        }
        
        public static string HiHi_Priority {
            get {
                return ResourceManager.GetString("HiHi_Priority", tCLgPv2USF);
            }
        }
        
        public static string Hist_Error_PasteInvalidTagName {
            get {
                return ResourceManager.GetString("Hist_Error_PasteInvalidTagName", tCLgPv2USF);
            }
        }
        
        public static string Hist_Error_SameName {
            get {
                return ResourceManager.GetString("Hist_Error_SameName", tCLgPv2USF);
            }
        }
        
        public static string History_ChangeType_Question {
            get {
                return ResourceManager.GetString("History_ChangeType_Question", tCLgPv2USF);
            }
        }
        
        public static string History_ChangeType_Title {
            get {
                return ResourceManager.GetString("History_ChangeType_Title", tCLgPv2USF);
            }
        }
        
        public static string History_Database {
            get {
                return ResourceManager.GetString("History_Database", tCLgPv2USF);
            }
        }
        
        public static string History_Debug_Query {
            get {
                return ResourceManager.GetString("History_Debug_Query", tCLgPv2USF);
            }
        }
        
        public static string History_EnableExpr_Error {
            get {
                return ResourceManager.GetString("History_EnableExpr_Error", tCLgPv2USF);
            }
        }
        
        public static string History_FormattedTsDisabled {
            get {
                return ResourceManager.GetString("History_FormattedTsDisabled", tCLgPv2USF);
            }
        }
        
        public static string History_FormattedTsGMT {
            get {
                return ResourceManager.GetString("History_FormattedTsGMT", tCLgPv2USF);
            }
        }
        
        public static string History_FormattedTsLocal {
            get {
                return ResourceManager.GetString("History_FormattedTsLocal", tCLgPv2USF);
            }
        }
        
        public static string History_Frequency_under {
            get {
                return ResourceManager.GetString("History_Frequency_under", tCLgPv2USF);
            }
        }
        
        public static string History_HistoryType {
            get {
                return ResourceManager.GetString("History_HistoryType", tCLgPv2USF);
            }
        }
        
        public static string History_ImportFail {
            get {
                return ResourceManager.GetString("History_ImportFail", tCLgPv2USF);
            }
        }
        
        public static string History_Items {
            get {
                return ResourceManager.GetString("History_Items", tCLgPv2USF);
            }
        }
        
        public static string History_Migrate_NoConnection {
            get {
                return ResourceManager.GetString("History_Migrate_NoConnection", tCLgPv2USF);
            }
        }
        
        public static string History_NoDatabaseItem {
            get {
                return ResourceManager.GetString("History_NoDatabaseItem", tCLgPv2USF);
            }
        }
        
        public static string History_Owner {
            get {
                return ResourceManager.GetString("History_Owner", tCLgPv2USF);
            }
        }
        
        public static string History_SelectOne {
            get {
                return ResourceManager.GetString("History_SelectOne", tCLgPv2USF);
            }
        }
        
        public static string History_SingleTable_CreateTable {
            get {
                return ResourceManager.GetString("History_SingleTable_CreateTable", tCLgPv2USF);
            }
        }
        
        public static string History_Type {
            get {
                return ResourceManager.GetString("History_Type", tCLgPv2USF);
            }
        }
        
        public static string HistoryEditor_Name {
            get {
                return ResourceManager.GetString("HistoryEditor_Name", tCLgPv2USF);
            }
        }
        
        public static string HistoryFrequencyInvalidTagValue {
            get {
                return ResourceManager.GetString("HistoryFrequencyInvalidTagValue", tCLgPv2USF);
            }
        }
        
        public static string HistoryItem_TsFormatIndex_WarningDescription {
            get {
                return ResourceManager.GetString("HistoryItem_TsFormatIndex_WarningDescription", tCLgPv2USF);
            }
        }
        
        public static string HistoryItem_TsFormatIndex_WarningTitle {
            get {
                return ResourceManager.GetString("HistoryItem_TsFormatIndex_WarningTitle", tCLgPv2USF);
            }
        }
        
        public static string HistoryItem_TsType_None {
            get {
                return ResourceManager.GetString("HistoryItem_TsType_None", tCLgPv2USF);
            }
        }
        
        public static string HistoryItem_TsType_TsGmt0 {
            get {
                return ResourceManager.GetString("HistoryItem_TsType_TsGmt0", tCLgPv2USF);
            }
        }
        
        public static string HistoryItem_TsType_TsLocal {
            get {
                return ResourceManager.GetString("HistoryItem_TsType_TsLocal", tCLgPv2USF);
            }
        }
        
        public static string HistoryManager_DataType_Not_Allowed {
            get {
                return ResourceManager.GetString("HistoryManager_DataType_Not_Allowed", tCLgPv2USF);
            }
        }
        
        public static string HistoryManager_Debug_Save_Database {
            get {
                return ResourceManager.GetString("HistoryManager_Debug_Save_Database", tCLgPv2USF);
            }
        }
        
        public static string HistoryManager_DebugHistorySave_Database {
            get {
                return ResourceManager.GetString("HistoryManager_DebugHistorySave_Database", tCLgPv2USF);
            }
        }
        
        public static string HistoryManager_DebugHistorySave_Database_Error {
            get {
                return ResourceManager.GetString("HistoryManager_DebugHistorySave_Database_Error", tCLgPv2USF);
            }
        }
        
        public static string HistoryManager_DebugHistorySave_Disk {
            get {
                return ResourceManager.GetString("HistoryManager_DebugHistorySave_Disk", tCLgPv2USF);
            }
        }
        
        public static string HistoryManager_DebugLog {
            get {
                return ResourceManager.GetString("HistoryManager_DebugLog", tCLgPv2USF);
            }
        }
        
        public static string HistoryManager_DocumentSkipped_SystemOverload {
            get {
                return ResourceManager.GetString("HistoryManager_DocumentSkipped_SystemOverload", tCLgPv2USF);
            }
        }
        
        public static string HistoryManager_InvalidTag {
            get {
                return ResourceManager.GetString("HistoryManager_InvalidTag", tCLgPv2USF);
            }
        }
        
        public static string HistoryManager_OverloadSkip {
            get {
                return ResourceManager.GetString("HistoryManager_OverloadSkip", tCLgPv2USF);
            }
        }
        
        public static string HistoryManager_StartupDatabaseSchemaCheckFailed {
            get {
                return ResourceManager.GetString("HistoryManager_StartupDatabaseSchemaCheckFailed", tCLgPv2USF);
            }
        }
        
        public static string HistoryManager_ValueSkipped_SystemOverload {
            get {
                return ResourceManager.GetString("HistoryManager_ValueSkipped_SystemOverload", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_ChangingHistoryType_NewStructure {
            get {
                return ResourceManager.GetString("HistoryView_ChangingHistoryType_NewStructure", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_CheckTablesOnStart {
            get {
                return ResourceManager.GetString("HistoryView_CheckTablesOnStart", tCLgPv2USF);
            }
        }
        
        public static string HIstoryView_Data_Integrity {
            get {
                return ResourceManager.GetString("HIstoryView_Data Integrity", tCLgPv2USF);
            }
        }
        
        public static string HIstoryView_Data_Integrity1 {
            get {
                return ResourceManager.GetString("HIstoryView_Data Integrity1", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_DatabaseLimitation {
            get {
                return ResourceManager.GetString("HistoryView_DatabaseLimitation", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_DatabaseLimitation1 {
            get {
                return ResourceManager.GetString("HistoryView_DatabaseLimitation1", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_DatabaseLimitation2 {
            get {
                return ResourceManager.GetString("HistoryView_DatabaseLimitation2", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_DaysToKeep {
            get {
                return ResourceManager.GetString("HistoryView_DaysToKeep", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_DefaultConfig {
            get {
                return ResourceManager.GetString("HistoryView_DefaultConfig", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_DocumentSettings {
            get {
                return ResourceManager.GetString("HistoryView_DocumentSettings", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_DuplicatedTableName {
            get {
                return ResourceManager.GetString("HistoryView_DuplicatedTableName", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_DuplicatedTags {
            get {
                return ResourceManager.GetString("HistoryView_DuplicatedTags", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_EnableSave {
            get {
                return ResourceManager.GetString("HistoryView_EnableSave", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_Frequency {
            get {
                return ResourceManager.GetString("HistoryView_Frequency", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_HistorySettings {
            get {
                return ResourceManager.GetString("HistoryView_HistorySettings", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_NeverDeleteHistory {
            get {
                return ResourceManager.GetString("HistoryView_NeverDeleteHistory", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_OneTablePerTag {
            get {
                return ResourceManager.GetString("HistoryView_OneTablePerTag", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_OnTagChange {
            get {
                return ResourceManager.GetString("HistoryView_OnTagChange", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_SaveAs_Error {
            get {
                return ResourceManager.GetString("HistoryView_SaveAs_Error", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_SaveMode {
            get {
                return ResourceManager.GetString("HistoryView_SaveMode", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_SaveSettings {
            get {
                return ResourceManager.GetString("HistoryView_SaveSettings", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_SaveTimestampFormatted {
            get {
                return ResourceManager.GetString("HistoryView_SaveTimestampFormatted", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_SaveToDisk {
            get {
                return ResourceManager.GetString("HistoryView_SaveToDisk", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_SingleTable {
            get {
                return ResourceManager.GetString("HistoryView_SingleTable", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_StoreQuality {
            get {
                return ResourceManager.GetString("HistoryView_StoreQuality", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_TableName {
            get {
                return ResourceManager.GetString("HistoryView_TableName", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_Tag {
            get {
                return ResourceManager.GetString("HistoryView_Tag", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_TagChangeDeadBand {
            get {
                return ResourceManager.GetString("HistoryView_TagChangeDeadBand", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_TagError {
            get {
                return ResourceManager.GetString("HistoryView_TagError", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_TimeFrequency {
            get {
                return ResourceManager.GetString("HistoryView_TimeFrequency", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_Trigger {
            get {
                return ResourceManager.GetString("HistoryView_Trigger", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_TsFormatComboBox_12HourFormat {
            get {
                return ResourceManager.GetString("HistoryView_TsFormatComboBox_12HourFormat", tCLgPv2USF);
            }
        }
        
        public static string HistoryView_TsFormatComboBox_24HourFormat {
            get {
                return ResourceManager.GetString("HistoryView_TsFormatComboBox_24HourFormat", tCLgPv2USF);
            }
        }
        
        public static string HistoryWarning {
            get {
                return ResourceManager.GetString("HistoryWarning", tCLgPv2USF);
            }
        }
        
        public static string HistView_ImportExport_OkImportMessage {
            get {
                return ResourceManager.GetString("HistView_ImportExport_OkImportMessage", tCLgPv2USF);
            }
        }
        
        public static string Home_AddWindowsStartup {
            get {
                return ResourceManager.GetString("Home_AddWindowsStartup", tCLgPv2USF);
            }
        }
        
        public static string HotKey_Invalid {
            get {
                return ResourceManager.GetString("HotKey_Invalid", tCLgPv2USF);
            }
        }
        
        public static string HotKeyConfig_HasAltMod {
            get {
                return ResourceManager.GetString("HotKeyConfig_HasAltMod", tCLgPv2USF);
            }
        }
        
        public static string HotKeyConfig_HasCtrlMod {
            get {
                return ResourceManager.GetString("HotKeyConfig_HasCtrlMod", tCLgPv2USF);
            }
        }
        
        public static string HotKeyConfig_HasShiftMod {
            get {
                return ResourceManager.GetString("HotKeyConfig_HasShiftMod", tCLgPv2USF);
            }
        }
        
        public static string HotKeyConfig_Header {
            get {
                return ResourceManager.GetString("HotKeyConfig_Header", tCLgPv2USF);
            }
        }
        
        public static string HotKeyConfig_Key {
            get {
                return ResourceManager.GetString("HotKeyConfig_Key", tCLgPv2USF);
            }
        }
        
        public static string HotKeysConfig_False {
            get {
                return ResourceManager.GetString("HotKeysConfig_False", tCLgPv2USF);
            }
        }
        
        public static string HotKeysConfig_True {
            get {
                return ResourceManager.GetString("HotKeysConfig_True", tCLgPv2USF);
            }
        }
        
        public static string HTMLFileError {
            get {
                return ResourceManager.GetString("HTMLFileError", tCLgPv2USF);
            }
        }
        
        public static string HTMLFileObjectError {
            get {
                return ResourceManager.GetString("HTMLFileObjectError", tCLgPv2USF);
            }
        }
        
        public static string HTMLFileSaveSuccessfully {
            get {
                return ResourceManager.GetString("HTMLFileSaveSuccessfully", tCLgPv2USF);
            }
        }
        
        public static string HTMLSave_ExprException {
            get {
                return ResourceManager.GetString("HTMLSave_ExprException", tCLgPv2USF);
            }
        }
        
        public static string HTMLSave_ScriptSyntaxMessage {
            get {
                return ResourceManager.GetString("HTMLSave_ScriptSyntaxMessage", tCLgPv2USF);
            }
        }
        
        public static string HTMLSaveAll_Finished {
            get {
                return ResourceManager.GetString("HTMLSaveAll_Finished", tCLgPv2USF);
            }
        }
        
        public static string HTMLSaveAll_Started {
            get {
                return ResourceManager.GetString("HTMLSaveAll_Started", tCLgPv2USF);
            }
        }
        
        public static string HtmlScriptError {
            get {
                return ResourceManager.GetString("HtmlScriptError", tCLgPv2USF);
            }
        }
        
        public static string Image_Browser_Error_Int {
            get {
                return ResourceManager.GetString("Image_Browser_Error_Int", tCLgPv2USF);
            }
        }
        
        public static string Image_DoesntExists {
            get {
                return ResourceManager.GetString("Image_DoesntExists", tCLgPv2USF);
            }
        }
        
        public static string Image_SourceNotFound {
            get {
                return ResourceManager.GetString("Image_SourceNotFound", tCLgPv2USF);
            }
        }
        
        public static string ImageDoesnotExist {
            get {
                return ResourceManager.GetString("ImageDoesnotExist", tCLgPv2USF);
            }
        }
        
        public static string ImageError {
            get {
                return ResourceManager.GetString("ImageError", tCLgPv2USF);
            }
        }
        
        public static string ImageExtInvalid {
            get {
                return ResourceManager.GetString("ImageExtInvalid", tCLgPv2USF);
            }
        }
        
        public static string ImageFilenameChooseAnother {
            get {
                return ResourceManager.GetString("ImageFilenameChooseAnother", tCLgPv2USF);
            }
        }
        
        public static string ImageFilenameError {
            get {
                return ResourceManager.GetString("ImageFilenameError", tCLgPv2USF);
            }
        }
        
        public static string ImageFilenameErrorTitle {
            get {
                return ResourceManager.GetString("ImageFilenameErrorTitle", tCLgPv2USF);
            }
        }
        
        public static string ImageFilter {
            get {
                return ResourceManager.GetString("ImageFilter", tCLgPv2USF);
            }
        }
        
        public static string ImageFilter_NoGif {
            get {
                return ResourceManager.GetString("ImageFilter_NoGif", tCLgPv2USF);
            }
        }
        
        public static string ImagePicker_DefaultImage {
            get {
                return ResourceManager.GetString("ImagePicker_DefaultImage", tCLgPv2USF);
            }
        }
        
        public static string Images_Delete_Confirm_Caption {
            get {
                return ResourceManager.GetString("Images_Delete_Confirm_Caption", tCLgPv2USF);
            }
        }
        
        public static string Images_Delete_Confirm_Text {
            get {
                return ResourceManager.GetString("Images_Delete_Confirm_Text", tCLgPv2USF);
            }
        }
        
        public static string Images_NoImage {
            get {
                return ResourceManager.GetString("Images_NoImage", tCLgPv2USF);
            }
        }
        
        public static string ImagesBrowser_NewImage {
            get {
                return ResourceManager.GetString("ImagesBrowser_NewImage", tCLgPv2USF);
            }
        }
        
        public static string ImagesBrowser_Title {
            get {
                return ResourceManager.GetString("ImagesBrowser_Title", tCLgPv2USF);
            }
        }
        
        public static string ImagesEditor_Name {
            get {
                return ResourceManager.GetString("ImagesEditor_Name", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Apply {
            get {
                return ResourceManager.GetString("ImagesView_Apply", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_ApplyButton {
            get {
                return ResourceManager.GetString("ImagesView_ApplyButton", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_ApplyChangesToolTip {
            get {
                return ResourceManager.GetString("ImagesView_ApplyChangesToolTip", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_ApplyError {
            get {
                return ResourceManager.GetString("ImagesView_ApplyError", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Background {
            get {
                return ResourceManager.GetString("ImagesView_Background", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_BackgroundPngOnlyTooltip {
            get {
                return ResourceManager.GetString("ImagesView_BackgroundPngOnlyTooltip", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_BackgroundToolsTooltip {
            get {
                return ResourceManager.GetString("ImagesView_BackgroundToolsTooltip", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Border {
            get {
                return ResourceManager.GetString("ImagesView_Border", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_ClearBackground {
            get {
                return ResourceManager.GetString("ImagesView_ClearBackground", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Commands {
            get {
                return ResourceManager.GetString("ImagesView_Commands", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Crop {
            get {
                return ResourceManager.GetString("ImagesView_Crop", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_DiscardChangesToolTip {
            get {
                return ResourceManager.GetString("ImagesView_DiscardChangesToolTip", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_DiscardError {
            get {
                return ResourceManager.GetString("ImagesView_DiscardError", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Error_Crop {
            get {
                return ResourceManager.GetString("ImagesView_Error_Crop", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Error_Flip {
            get {
                return ResourceManager.GetString("ImagesView_Error_Flip", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Error_PickColor {
            get {
                return ResourceManager.GetString("ImagesView_Error_PickColor", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Error_TransparentBackground {
            get {
                return ResourceManager.GetString("ImagesView_Error_TransparentBackground", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Fit {
            get {
                return ResourceManager.GetString("ImagesView_Fit", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Flip {
            get {
                return ResourceManager.GetString("ImagesView_Flip", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_FlipH {
            get {
                return ResourceManager.GetString("ImagesView_FlipH", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_FlipV {
            get {
                return ResourceManager.GetString("ImagesView_FlipV", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_H {
            get {
                return ResourceManager.GetString("ImagesView_H", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_ImageInUse {
            get {
                return ResourceManager.GetString("ImagesView_ImageInUse", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_ImagePreview {
            get {
                return ResourceManager.GetString("ImagesView_ImagePreview", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Images {
            get {
                return ResourceManager.GetString("ImagesView_Images", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Log_ConvertedToPng {
            get {
                return ResourceManager.GetString("ImagesView_Log_ConvertedToPng", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_PendingChangesCaption {
            get {
                return ResourceManager.GetString("ImagesView_PendingChangesCaption", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_PendingChangesMessage {
            get {
                return ResourceManager.GetString("ImagesView_PendingChangesMessage", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_PendingChangesStatus {
            get {
                return ResourceManager.GetString("ImagesView_PendingChangesStatus", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Pick {
            get {
                return ResourceManager.GetString("ImagesView_Pick", tCLgPv2USF);
            }
        }
    }
}
