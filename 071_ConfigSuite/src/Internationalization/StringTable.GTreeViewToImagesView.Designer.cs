namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string GTreeView_NamePrefix {
            get {
                return ResourceManager.GetString("GTreeView_NamePrefix", resourceCulture);
            }
        }
        
        public static string GTreeView_SampleItemTitle {
            get {
                return ResourceManager.GetString("GTreeView_SampleItemTitle", resourceCulture);
            }
        }
        
        public static string GTrend_Convert_Ask {
            get {
                return ResourceManager.GetString("GTrend_Convert_Ask", resourceCulture);
            }
        }
        
        public static string GTrend_ConvertToNewTrend {
            get {
                return ResourceManager.GetString("GTrend_ConvertToNewTrend", resourceCulture);
            }
        }
        
        public static string GTrend_NamePrefix {
            get {
                return ResourceManager.GetString("GTrend_NamePrefix", resourceCulture);
            }
        }
        
        public static string GUserObject_NamePrefix {
            get {
                return ResourceManager.GetString("GUserObject_NamePrefix", resourceCulture);
            }
        }
        
        public static string GUserObject_TemplateDocumentNotFound {
            get {
                return ResourceManager.GetString("GUserObject_TemplateDocumentNotFound", resourceCulture);
            }
        }
        
        public static string GUserObject_TemplateNotFound {
            get {
                return ResourceManager.GetString("GUserObject_TemplateNotFound", resourceCulture);
            }
        }
        
        public static string GVideoPlayer_Error_CopyVideoTryCatch {
            get {
                return ResourceManager.GetString("GVideoPlayer_Error_CopyVideoTryCatch", resourceCulture);
            }
        }
        
        public static string GVideoPlayer_NamePrefix {
            get {
                return ResourceManager.GetString("GVideoPlayer_NamePrefix", resourceCulture);
            }
        }
        
        public static string GView_Clone_Exception {
            get {
                return ResourceManager.GetString("GView_Clone_Exception", resourceCulture);
            }
        }
        
        public static string GView_CollapseGrid {
            get {
                return ResourceManager.GetString("GView_CollapseGrid", resourceCulture);
            }
        }
        
        public static string GView_CollapsePane {
            get {
                return ResourceManager.GetString("GView_CollapsePane", resourceCulture);
            }
        }
        
        public static string GView_ContextMenuItem_AddPoint {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_AddPoint", resourceCulture);
            }
        }
        
        public static string GView_ContextMenuItem_BottomMost {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_BottomMost", resourceCulture);
            }
        }
        
        public static string GView_ContextMenuItem_Copy {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_Copy", resourceCulture);
            }
        }
        
        public static string GView_ContextMenuItem_Cut {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_Cut", resourceCulture);
            }
        }
        
        public static string GView_ContextMenuItem_Delete {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_Delete", resourceCulture);
            }
        }
        
        public static string GView_ContextMenuItem_HideCenterMarker {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_HideCenterMarker", resourceCulture);
            }
        }
        
        public static string GView_ContextMenuItem_MoveToBack {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_MoveToBack", resourceCulture);
            }
        }
        
        public static string GView_ContextMenuItem_MoveToFront {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_MoveToFront", resourceCulture);
            }
        }
        
        public static string GView_ContextMenuItem_NoObjSelected {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_NoObjSelected", resourceCulture);
            }
        }
        
        public static string GView_ContextMenuItem_Paste {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_Paste", resourceCulture);
            }
        }
        
        public static string GView_ContextMenuItem_RemovePoint {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_RemovePoint", resourceCulture);
            }
        }
        
        public static string GView_ContextMenuItem_ResetCenterMarkerPosition {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_ResetCenterMarkerPosition", resourceCulture);
            }
        }
        
        public static string GView_ContextMenuItem_ShowCenterMarker {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_ShowCenterMarker", resourceCulture);
            }
        }
        
        public static string GView_ContextMenuItem_TopMost {
            get {
                return ResourceManager.GetString("GView_ContextMenuItem_TopMost", resourceCulture);
            }
        }
        
        public static string Gview_Design {
            get {
                return ResourceManager.GetString("Gview_Design", resourceCulture);
            }
        }
        
        public static string Gview_Design_ToolTip {
            get {
                return ResourceManager.GetString("Gview_Design_ToolTip", resourceCulture);
            }
        }
        
        public static string Gview_DLLError {
            get {
                return ResourceManager.GetString("Gview_DLLError", resourceCulture);
            }
        }
        
        public static string GView_GraphicItems {
            get {
                return ResourceManager.GetString("GView_GraphicItems", resourceCulture);
            }
        }
        
        public static string GView_GridSize_Tooltip {
            get {
                return ResourceManager.GetString("GView_GridSize_Tooltip", resourceCulture);
            }
        }
        
        public static string GView_InsertObject_Exception {
            get {
                return ResourceManager.GetString("GView_InsertObject_Exception", resourceCulture);
            }
        }
        
        public static string GView_LockGroupChildren {
            get {
                return ResourceManager.GetString("GView_LockGroupChildren", resourceCulture);
            }
        }
        
        public static string Gview_Script {
            get {
                return ResourceManager.GetString("Gview_Script", resourceCulture);
            }
        }
        
        public static string Gview_Script_ToolTip {
            get {
                return ResourceManager.GetString("Gview_Script_ToolTip", resourceCulture);
            }
        }
        
        public static string GView_SinglePointObjectError {
            get {
                return ResourceManager.GetString("GView_SinglePointObjectError", resourceCulture);
            }
        }
        
        public static string Gview_Split {
            get {
                return ResourceManager.GetString("Gview_Split", resourceCulture);
            }
        }
        
        public static string Gview_Split_ToolTip {
            get {
                return ResourceManager.GetString("Gview_Split_ToolTip", resourceCulture);
            }
        }
        
        public static string GView_SwapViews {
            get {
                return ResourceManager.GetString("GView_SwapViews", resourceCulture);
            }
        }
        
        public static string GView_UnlockGroupChildren {
            get {
                return ResourceManager.GetString("GView_UnlockGroupChildren", resourceCulture);
            }
        }
        
        public static string GViewer_Close {
            get {
                return ResourceManager.GetString("GViewer_Close", resourceCulture);
            }
        }
        
        public static string GViewer_Open {
            get {
                return ResourceManager.GetString("GViewer_Open", resourceCulture);
            }
        }
        
        public static string GViewer_Open_Filter {
            get {
                return ResourceManager.GetString("GViewer_Open_Filter", resourceCulture);
            }
        }
        
        public static string GViewer_Title {
            get {
                return ResourceManager.GetString("GViewer_Title", resourceCulture);
            }
        }
        
        public static string HDA_NumValueError {
            get {
                return ResourceManager.GetString("HDA_NumValueError", resourceCulture);
            }
        }
        
        public static string HDA_ResampleMessage {
            get {
                return ResourceManager.GetString("HDA_ResampleMessage", resourceCulture);
            }
        }
        
        public static string HdaCompetitionsItemsOPCHDADoc {
            get {
                return ResourceManager.GetString("HdaCompetitionsItemsOPCHDADoc", resourceCulture);
            }
        }
        
        public static string HdaCompetitionsItemsTDoc {
            get {
                return ResourceManager.GetString("HdaCompetitionsItemsTDoc", resourceCulture);
            }
        }
        
        public static string HDADimensionError {
            get {
                return ResourceManager.GetString("HDADimensionError", resourceCulture);
            }
        }
        
        public static string Help_Expression_Box_Message {
            get {
                return ResourceManager.GetString("Help_Expression_Box_Message", resourceCulture);
            }
        }
        
        public static string Help_Expression_Box_Title {
            get {
                return ResourceManager.GetString("Help_Expression_Box_Title", resourceCulture);
            }
        }
        
        public static string Help_Expression_Box_Tooltip {
            get {
                return ResourceManager.GetString("Help_Expression_Box_Tooltip", resourceCulture);
            }
        }
        
        public static string Hi_IsEnabled {
            get {
                return ResourceManager.GetString("Hi_IsEnabled", resourceCulture);
            }
        }
        
        public static string Hi_Limit {
            get {
                return ResourceManager.GetString("Hi_Limit", resourceCulture);
            }
        }
        
        public static string Hi_Message {
            get {
                return ResourceManager.GetString("Hi_Message", resourceCulture);
            }
        }
        
        public static string Hi_Priority {
            get {
                return ResourceManager.GetString("Hi_Priority", resourceCulture);
            }
        }
        
        public static string HiHi_IsEnabled {
            get {
                return ResourceManager.GetString("HiHi_IsEnabled", resourceCulture);
            }
        }
        
        public static string HiHi_Limit {
            get {
                return ResourceManager.GetString("HiHi_Limit", resourceCulture);
            }
        }
        
        public static string HiHi_Message {
            get {
                return ResourceManager.GetString("HiHi_Message", resourceCulture);
            }
        }
        
        public static string HiHi_Priority {
            get {
                return ResourceManager.GetString("HiHi_Priority", resourceCulture);
            }
        }
        
        public static string Hist_Error_PasteInvalidTagName {
            get {
                return ResourceManager.GetString("Hist_Error_PasteInvalidTagName", resourceCulture);
            }
        }
        
        public static string Hist_Error_SameName {
            get {
                return ResourceManager.GetString("Hist_Error_SameName", resourceCulture);
            }
        }
        
        public static string History_ChangeType_Question {
            get {
                return ResourceManager.GetString("History_ChangeType_Question", resourceCulture);
            }
        }
        
        public static string History_ChangeType_Title {
            get {
                return ResourceManager.GetString("History_ChangeType_Title", resourceCulture);
            }
        }
        
        public static string History_Database {
            get {
                return ResourceManager.GetString("History_Database", resourceCulture);
            }
        }
        
        public static string History_Debug_Query {
            get {
                return ResourceManager.GetString("History_Debug_Query", resourceCulture);
            }
        }
        
        public static string History_EnableExpr_Error {
            get {
                return ResourceManager.GetString("History_EnableExpr_Error", resourceCulture);
            }
        }
        
        public static string History_FormattedTsDisabled {
            get {
                return ResourceManager.GetString("History_FormattedTsDisabled", resourceCulture);
            }
        }
        
        public static string History_FormattedTsGMT {
            get {
                return ResourceManager.GetString("History_FormattedTsGMT", resourceCulture);
            }
        }
        
        public static string History_FormattedTsLocal {
            get {
                return ResourceManager.GetString("History_FormattedTsLocal", resourceCulture);
            }
        }
        
        public static string History_Frequency_under {
            get {
                return ResourceManager.GetString("History_Frequency_under", resourceCulture);
            }
        }
        
        public static string History_HistoryType {
            get {
                return ResourceManager.GetString("History_HistoryType", resourceCulture);
            }
        }
        
        public static string History_ImportFail {
            get {
                return ResourceManager.GetString("History_ImportFail", resourceCulture);
            }
        }
        
        public static string History_Items {
            get {
                return ResourceManager.GetString("History_Items", resourceCulture);
            }
        }
        
        public static string History_Migrate_NoConnection {
            get {
                return ResourceManager.GetString("History_Migrate_NoConnection", resourceCulture);
            }
        }
        
        public static string History_NoDatabaseItem {
            get {
                return ResourceManager.GetString("History_NoDatabaseItem", resourceCulture);
            }
        }
        
        public static string History_Owner {
            get {
                return ResourceManager.GetString("History_Owner", resourceCulture);
            }
        }
        
        public static string History_SelectOne {
            get {
                return ResourceManager.GetString("History_SelectOne", resourceCulture);
            }
        }
        
        public static string History_SingleTable_CreateTable {
            get {
                return ResourceManager.GetString("History_SingleTable_CreateTable", resourceCulture);
            }
        }
        
        public static string History_Type {
            get {
                return ResourceManager.GetString("History_Type", resourceCulture);
            }
        }
        
        public static string HistoryEditor_Name {
            get {
                return ResourceManager.GetString("HistoryEditor_Name", resourceCulture);
            }
        }
        
        public static string HistoryFrequencyInvalidTagValue {
            get {
                return ResourceManager.GetString("HistoryFrequencyInvalidTagValue", resourceCulture);
            }
        }
        
        public static string HistoryItem_TsFormatIndex_WarningDescription {
            get {
                return ResourceManager.GetString("HistoryItem_TsFormatIndex_WarningDescription", resourceCulture);
            }
        }
        
        public static string HistoryItem_TsFormatIndex_WarningTitle {
            get {
                return ResourceManager.GetString("HistoryItem_TsFormatIndex_WarningTitle", resourceCulture);
            }
        }
        
        public static string HistoryItem_TsType_None {
            get {
                return ResourceManager.GetString("HistoryItem_TsType_None", resourceCulture);
            }
        }
        
        public static string HistoryItem_TsType_TsGmt0 {
            get {
                return ResourceManager.GetString("HistoryItem_TsType_TsGmt0", resourceCulture);
            }
        }
        
        public static string HistoryItem_TsType_TsLocal {
            get {
                return ResourceManager.GetString("HistoryItem_TsType_TsLocal", resourceCulture);
            }
        }
        
        public static string HistoryManager_DataType_Not_Allowed {
            get {
                return ResourceManager.GetString("HistoryManager_DataType_Not_Allowed", resourceCulture);
            }
        }
        
        public static string HistoryManager_Debug_Save_Database {
            get {
                return ResourceManager.GetString("HistoryManager_Debug_Save_Database", resourceCulture);
            }
        }
        
        public static string HistoryManager_DebugHistorySave_Database {
            get {
                return ResourceManager.GetString("HistoryManager_DebugHistorySave_Database", resourceCulture);
            }
        }
        
        public static string HistoryManager_DebugHistorySave_Database_Error {
            get {
                return ResourceManager.GetString("HistoryManager_DebugHistorySave_Database_Error", resourceCulture);
            }
        }
        
        public static string HistoryManager_DebugHistorySave_Disk {
            get {
                return ResourceManager.GetString("HistoryManager_DebugHistorySave_Disk", resourceCulture);
            }
        }
        
        public static string HistoryManager_DebugLog {
            get {
                return ResourceManager.GetString("HistoryManager_DebugLog", resourceCulture);
            }
        }
        
        public static string HistoryManager_DocumentSkipped_SystemOverload {
            get {
                return ResourceManager.GetString("HistoryManager_DocumentSkipped_SystemOverload", resourceCulture);
            }
        }
        
        public static string HistoryManager_InvalidTag {
            get {
                return ResourceManager.GetString("HistoryManager_InvalidTag", resourceCulture);
            }
        }
        
        public static string HistoryManager_OverloadSkip {
            get {
                return ResourceManager.GetString("HistoryManager_OverloadSkip", resourceCulture);
            }
        }
        
        public static string HistoryManager_StartupDatabaseSchemaCheckFailed {
            get {
                return ResourceManager.GetString("HistoryManager_StartupDatabaseSchemaCheckFailed", resourceCulture);
            }
        }
        
        public static string HistoryManager_ValueSkipped_SystemOverload {
            get {
                return ResourceManager.GetString("HistoryManager_ValueSkipped_SystemOverload", resourceCulture);
            }
        }
        
        public static string HistoryView_ChangingHistoryType_NewStructure {
            get {
                return ResourceManager.GetString("HistoryView_ChangingHistoryType_NewStructure", resourceCulture);
            }
        }
        
        public static string HistoryView_CheckTablesOnStart {
            get {
                return ResourceManager.GetString("HistoryView_CheckTablesOnStart", resourceCulture);
            }
        }
        
        public static string HIstoryView_Data_Integrity {
            get {
                return ResourceManager.GetString("HIstoryView_Data Integrity", resourceCulture);
            }
        }
        
        public static string HIstoryView_Data_Integrity1 {
            get {
                return ResourceManager.GetString("HIstoryView_Data Integrity1", resourceCulture);
            }
        }
        
        public static string HistoryView_DatabaseLimitation {
            get {
                return ResourceManager.GetString("HistoryView_DatabaseLimitation", resourceCulture);
            }
        }
        
        public static string HistoryView_DatabaseLimitation1 {
            get {
                return ResourceManager.GetString("HistoryView_DatabaseLimitation1", resourceCulture);
            }
        }
        
        public static string HistoryView_DatabaseLimitation2 {
            get {
                return ResourceManager.GetString("HistoryView_DatabaseLimitation2", resourceCulture);
            }
        }
        
        public static string HistoryView_DaysToKeep {
            get {
                return ResourceManager.GetString("HistoryView_DaysToKeep", resourceCulture);
            }
        }
        
        public static string HistoryView_DefaultConfig {
            get {
                return ResourceManager.GetString("HistoryView_DefaultConfig", resourceCulture);
            }
        }
        
        public static string HistoryView_DocumentSettings {
            get {
                return ResourceManager.GetString("HistoryView_DocumentSettings", resourceCulture);
            }
        }
        
        public static string HistoryView_DuplicatedTableName {
            get {
                return ResourceManager.GetString("HistoryView_DuplicatedTableName", resourceCulture);
            }
        }
        
        public static string HistoryView_DuplicatedTags {
            get {
                return ResourceManager.GetString("HistoryView_DuplicatedTags", resourceCulture);
            }
        }
        
        public static string HistoryView_EnableSave {
            get {
                return ResourceManager.GetString("HistoryView_EnableSave", resourceCulture);
            }
        }
        
        public static string HistoryView_Frequency {
            get {
                return ResourceManager.GetString("HistoryView_Frequency", resourceCulture);
            }
        }
        
        public static string HistoryView_HistorySettings {
            get {
                return ResourceManager.GetString("HistoryView_HistorySettings", resourceCulture);
            }
        }
        
        public static string HistoryView_NeverDeleteHistory {
            get {
                return ResourceManager.GetString("HistoryView_NeverDeleteHistory", resourceCulture);
            }
        }
        
        public static string HistoryView_OneTablePerTag {
            get {
                return ResourceManager.GetString("HistoryView_OneTablePerTag", resourceCulture);
            }
        }
        
        public static string HistoryView_OnTagChange {
            get {
                return ResourceManager.GetString("HistoryView_OnTagChange", resourceCulture);
            }
        }
        
        public static string HistoryView_SaveAs_Error {
            get {
                return ResourceManager.GetString("HistoryView_SaveAs_Error", resourceCulture);
            }
        }
        
        public static string HistoryView_SaveMode {
            get {
                return ResourceManager.GetString("HistoryView_SaveMode", resourceCulture);
            }
        }
        
        public static string HistoryView_SaveSettings {
            get {
                return ResourceManager.GetString("HistoryView_SaveSettings", resourceCulture);
            }
        }
        
        public static string HistoryView_SaveTimestampFormatted {
            get {
                return ResourceManager.GetString("HistoryView_SaveTimestampFormatted", resourceCulture);
            }
        }
        
        public static string HistoryView_SaveToDisk {
            get {
                return ResourceManager.GetString("HistoryView_SaveToDisk", resourceCulture);
            }
        }
        
        public static string HistoryView_SingleTable {
            get {
                return ResourceManager.GetString("HistoryView_SingleTable", resourceCulture);
            }
        }
        
        public static string HistoryView_StoreQuality {
            get {
                return ResourceManager.GetString("HistoryView_StoreQuality", resourceCulture);
            }
        }
        
        public static string HistoryView_TableName {
            get {
                return ResourceManager.GetString("HistoryView_TableName", resourceCulture);
            }
        }
        
        public static string HistoryView_Tag {
            get {
                return ResourceManager.GetString("HistoryView_Tag", resourceCulture);
            }
        }
        
        public static string HistoryView_TagChangeDeadBand {
            get {
                return ResourceManager.GetString("HistoryView_TagChangeDeadBand", resourceCulture);
            }
        }
        
        public static string HistoryView_TagError {
            get {
                return ResourceManager.GetString("HistoryView_TagError", resourceCulture);
            }
        }
        
        public static string HistoryView_TimeFrequency {
            get {
                return ResourceManager.GetString("HistoryView_TimeFrequency", resourceCulture);
            }
        }
        
        public static string HistoryView_Trigger {
            get {
                return ResourceManager.GetString("HistoryView_Trigger", resourceCulture);
            }
        }
        
        public static string HistoryView_TsFormatComboBox_12HourFormat {
            get {
                return ResourceManager.GetString("HistoryView_TsFormatComboBox_12HourFormat", resourceCulture);
            }
        }
        
        public static string HistoryView_TsFormatComboBox_24HourFormat {
            get {
                return ResourceManager.GetString("HistoryView_TsFormatComboBox_24HourFormat", resourceCulture);
            }
        }
        
        public static string HistoryWarning {
            get {
                return ResourceManager.GetString("HistoryWarning", resourceCulture);
            }
        }
        
        public static string HistView_ImportExport_OkImportMessage {
            get {
                return ResourceManager.GetString("HistView_ImportExport_OkImportMessage", resourceCulture);
            }
        }
        
        public static string Home_AddWindowsStartup {
            get {
                return ResourceManager.GetString("Home_AddWindowsStartup", resourceCulture);
            }
        }
        
        public static string HotKey_Invalid {
            get {
                return ResourceManager.GetString("HotKey_Invalid", resourceCulture);
            }
        }
        
        public static string HotKeyConfig_HasAltMod {
            get {
                return ResourceManager.GetString("HotKeyConfig_HasAltMod", resourceCulture);
            }
        }
        
        public static string HotKeyConfig_HasCtrlMod {
            get {
                return ResourceManager.GetString("HotKeyConfig_HasCtrlMod", resourceCulture);
            }
        }
        
        public static string HotKeyConfig_HasShiftMod {
            get {
                return ResourceManager.GetString("HotKeyConfig_HasShiftMod", resourceCulture);
            }
        }
        
        public static string HotKeyConfig_Header {
            get {
                return ResourceManager.GetString("HotKeyConfig_Header", resourceCulture);
            }
        }
        
        public static string HotKeyConfig_Key {
            get {
                return ResourceManager.GetString("HotKeyConfig_Key", resourceCulture);
            }
        }
        
        public static string HotKeysConfig_False {
            get {
                return ResourceManager.GetString("HotKeysConfig_False", resourceCulture);
            }
        }
        
        public static string HotKeysConfig_True {
            get {
                return ResourceManager.GetString("HotKeysConfig_True", resourceCulture);
            }
        }
        
        public static string HTMLFileError {
            get {
                return ResourceManager.GetString("HTMLFileError", resourceCulture);
            }
        }
        
        public static string HTMLFileObjectError {
            get {
                return ResourceManager.GetString("HTMLFileObjectError", resourceCulture);
            }
        }
        
        public static string HTMLFileSaveSuccessfully {
            get {
                return ResourceManager.GetString("HTMLFileSaveSuccessfully", resourceCulture);
            }
        }
        
        public static string HTMLSave_ExprException {
            get {
                return ResourceManager.GetString("HTMLSave_ExprException", resourceCulture);
            }
        }
        
        public static string HTMLSave_ScriptSyntaxMessage {
            get {
                return ResourceManager.GetString("HTMLSave_ScriptSyntaxMessage", resourceCulture);
            }
        }
        
        public static string HTMLSaveAll_Finished {
            get {
                return ResourceManager.GetString("HTMLSaveAll_Finished", resourceCulture);
            }
        }
        
        public static string HTMLSaveAll_Started {
            get {
                return ResourceManager.GetString("HTMLSaveAll_Started", resourceCulture);
            }
        }
        
        public static string HtmlScriptError {
            get {
                return ResourceManager.GetString("HtmlScriptError", resourceCulture);
            }
        }
        
        public static string Image_Browser_Error_Int {
            get {
                return ResourceManager.GetString("Image_Browser_Error_Int", resourceCulture);
            }
        }
        
        public static string Image_DoesntExists {
            get {
                return ResourceManager.GetString("Image_DoesntExists", resourceCulture);
            }
        }
        
        public static string Image_SourceNotFound {
            get {
                return ResourceManager.GetString("Image_SourceNotFound", resourceCulture);
            }
        }
        
        public static string ImageDoesnotExist {
            get {
                return ResourceManager.GetString("ImageDoesnotExist", resourceCulture);
            }
        }
        
        public static string ImageError {
            get {
                return ResourceManager.GetString("ImageError", resourceCulture);
            }
        }
        
        public static string ImageExtInvalid {
            get {
                return ResourceManager.GetString("ImageExtInvalid", resourceCulture);
            }
        }
        
        public static string ImageFilenameChooseAnother {
            get {
                return ResourceManager.GetString("ImageFilenameChooseAnother", resourceCulture);
            }
        }
        
        public static string ImageFilenameError {
            get {
                return ResourceManager.GetString("ImageFilenameError", resourceCulture);
            }
        }
        
        public static string ImageFilenameErrorTitle {
            get {
                return ResourceManager.GetString("ImageFilenameErrorTitle", resourceCulture);
            }
        }
        
        public static string ImageFilter {
            get {
                return ResourceManager.GetString("ImageFilter", resourceCulture);
            }
        }
        
        public static string ImageFilter_NoGif {
            get {
                return ResourceManager.GetString("ImageFilter_NoGif", resourceCulture);
            }
        }
        
        public static string ImagePicker_DefaultImage {
            get {
                return ResourceManager.GetString("ImagePicker_DefaultImage", resourceCulture);
            }
        }
        
        public static string Images_Delete_Confirm_Caption {
            get {
                return ResourceManager.GetString("Images_Delete_Confirm_Caption", resourceCulture);
            }
        }
        
        public static string Images_Delete_Confirm_Text {
            get {
                return ResourceManager.GetString("Images_Delete_Confirm_Text", resourceCulture);
            }
        }
        
        public static string Images_NoImage {
            get {
                return ResourceManager.GetString("Images_NoImage", resourceCulture);
            }
        }
        
        public static string ImagesBrowser_NewImage {
            get {
                return ResourceManager.GetString("ImagesBrowser_NewImage", resourceCulture);
            }
        }
        
        public static string ImagesBrowser_Title {
            get {
                return ResourceManager.GetString("ImagesBrowser_Title", resourceCulture);
            }
        }
        
        public static string ImagesEditor_Name {
            get {
                return ResourceManager.GetString("ImagesEditor_Name", resourceCulture);
            }
        }
        
        public static string ImagesView_Apply {
            get {
                return ResourceManager.GetString("ImagesView_Apply", resourceCulture);
            }
        }
        
        public static string ImagesView_ApplyButton {
            get {
                return ResourceManager.GetString("ImagesView_ApplyButton", resourceCulture);
            }
        }
        
        public static string ImagesView_ApplyChangesToolTip {
            get {
                return ResourceManager.GetString("ImagesView_ApplyChangesToolTip", resourceCulture);
            }
        }
        
        public static string ImagesView_ApplyError {
            get {
                return ResourceManager.GetString("ImagesView_ApplyError", resourceCulture);
            }
        }
        
        public static string ImagesView_Background {
            get {
                return ResourceManager.GetString("ImagesView_Background", resourceCulture);
            }
        }
        
        public static string ImagesView_BackgroundPngOnlyTooltip {
            get {
                return ResourceManager.GetString("ImagesView_BackgroundPngOnlyTooltip", resourceCulture);
            }
        }
        
        public static string ImagesView_BackgroundToolsTooltip {
            get {
                return ResourceManager.GetString("ImagesView_BackgroundToolsTooltip", resourceCulture);
            }
        }
        
        public static string ImagesView_Border {
            get {
                return ResourceManager.GetString("ImagesView_Border", resourceCulture);
            }
        }
        
        public static string ImagesView_ClearBackground {
            get {
                return ResourceManager.GetString("ImagesView_ClearBackground", resourceCulture);
            }
        }
        
        public static string ImagesView_Commands {
            get {
                return ResourceManager.GetString("ImagesView_Commands", resourceCulture);
            }
        }
        
        public static string ImagesView_Crop {
            get {
                return ResourceManager.GetString("ImagesView_Crop", resourceCulture);
            }
        }
        
        public static string ImagesView_DiscardChangesToolTip {
            get {
                return ResourceManager.GetString("ImagesView_DiscardChangesToolTip", resourceCulture);
            }
        }
        
        public static string ImagesView_DiscardError {
            get {
                return ResourceManager.GetString("ImagesView_DiscardError", resourceCulture);
            }
        }
        
        public static string ImagesView_Error_Crop {
            get {
                return ResourceManager.GetString("ImagesView_Error_Crop", resourceCulture);
            }
        }
        
        public static string ImagesView_Error_Flip {
            get {
                return ResourceManager.GetString("ImagesView_Error_Flip", resourceCulture);
            }
        }
        
        public static string ImagesView_Error_PickColor {
            get {
                return ResourceManager.GetString("ImagesView_Error_PickColor", resourceCulture);
            }
        }
        
        public static string ImagesView_Error_TransparentBackground {
            get {
                return ResourceManager.GetString("ImagesView_Error_TransparentBackground", resourceCulture);
            }
        }
        
        public static string ImagesView_Fit {
            get {
                return ResourceManager.GetString("ImagesView_Fit", resourceCulture);
            }
        }
        
        public static string ImagesView_Flip {
            get {
                return ResourceManager.GetString("ImagesView_Flip", resourceCulture);
            }
        }
        
        public static string ImagesView_FlipH {
            get {
                return ResourceManager.GetString("ImagesView_FlipH", resourceCulture);
            }
        }
        
        public static string ImagesView_FlipV {
            get {
                return ResourceManager.GetString("ImagesView_FlipV", resourceCulture);
            }
        }
        
        public static string ImagesView_H {
            get {
                return ResourceManager.GetString("ImagesView_H", resourceCulture);
            }
        }
        
        public static string ImagesView_ImageInUse {
            get {
                return ResourceManager.GetString("ImagesView_ImageInUse", resourceCulture);
            }
        }
        
        public static string ImagesView_ImagePreview {
            get {
                return ResourceManager.GetString("ImagesView_ImagePreview", resourceCulture);
            }
        }
        
        public static string ImagesView_Images {
            get {
                return ResourceManager.GetString("ImagesView_Images", resourceCulture);
            }
        }
        
        public static string ImagesView_Log_ConvertedToPng {
            get {
                return ResourceManager.GetString("ImagesView_Log_ConvertedToPng", resourceCulture);
            }
        }
        
        public static string ImagesView_PendingChangesCaption {
            get {
                return ResourceManager.GetString("ImagesView_PendingChangesCaption", resourceCulture);
            }
        }
        
        public static string ImagesView_PendingChangesMessage {
            get {
                return ResourceManager.GetString("ImagesView_PendingChangesMessage", resourceCulture);
            }
        }
        
        public static string ImagesView_PendingChangesStatus {
            get {
                return ResourceManager.GetString("ImagesView_PendingChangesStatus", resourceCulture);
            }
        }
        
        public static string ImagesView_Pick {
            get {
                return ResourceManager.GetString("ImagesView_Pick", resourceCulture);
            }
        }
    }
}
