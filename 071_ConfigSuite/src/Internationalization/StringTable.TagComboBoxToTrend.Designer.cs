namespace ConfigSuite.Internationalization {
    
    
    public partial class StringTable {
        
        public static string TagComboBoxDim1 {
            get {
                return ResourceManager.GetString("TagComboBoxDim1", resourceCulture);
            }
        }
        
        public static string TagComboBoxDim2 {
            get {
                return ResourceManager.GetString("TagComboBoxDim2", resourceCulture);
            }
        }
        
        public static string TagComboBoxDim3 {
            get {
                return ResourceManager.GetString("TagComboBoxDim3", resourceCulture);
            }
        }
        
        public static string TagDirty_Question {
            get {
                return ResourceManager.GetString("TagDirty_Question", resourceCulture);
            }
        }
        
        public static string TagException_DoNotAcepptGeneric {
            get {
                return ResourceManager.GetString("TagException_DoNotAcepptGeneric", resourceCulture);
            }
        }
        
        public static string TagException_Exception {
            get {
                return ResourceManager.GetString("TagException_Exception", resourceCulture);
            }
        }
        
        public static string TagException_InvalidIndex {
            get {
                return ResourceManager.GetString("TagException_InvalidIndex", resourceCulture);
            }
        }
        
        public static string TagException_InvalidMatrixIndex {
            get {
                return ResourceManager.GetString("TagException_InvalidMatrixIndex", resourceCulture);
            }
        }
        
        public static string TagException_InvalidMember {
            get {
                return ResourceManager.GetString("TagException_InvalidMember", resourceCulture);
            }
        }
        
        public static string TagException_InvalidProperty {
            get {
                return ResourceManager.GetString("TagException_InvalidProperty", resourceCulture);
            }
        }
        
        public static string TagException_InvalidVectorIndex {
            get {
                return ResourceManager.GetString("TagException_InvalidVectorIndex", resourceCulture);
            }
        }
        
        public static string TagFinder_BtnFindText {
            get {
                return ResourceManager.GetString("TagFinder_BtnFindText", resourceCulture);
            }
        }
        
        public static string TagFinder_BtnStopText {
            get {
                return ResourceManager.GetString("TagFinder_BtnStopText", resourceCulture);
            }
        }
        
        public static string TagFinder_CaseSensitive {
            get {
                return ResourceManager.GetString("TagFinder_CaseSensitive", resourceCulture);
            }
        }
        
        public static string TagFinder_MatchWholeWord {
            get {
                return ResourceManager.GetString("TagFinder_MatchWholeWord", resourceCulture);
            }
        }
        
        public static string TagFinder_ToolTip_CurentFile {
            get {
                return ResourceManager.GetString("TagFinder_ToolTip_CurentFile", resourceCulture);
            }
        }
        
        public static string TagFinder_ToolTip_OpenedFiles {
            get {
                return ResourceManager.GetString("TagFinder_ToolTip_OpenedFiles", resourceCulture);
            }
        }
        
        public static string TagFinder_ToolTip_ProjectFiles {
            get {
                return ResourceManager.GetString("TagFinder_ToolTip_ProjectFiles", resourceCulture);
            }
        }
        
        public static string TagImporter_ErrorInvalidFormat {
            get {
                return ResourceManager.GetString("TagImporter_ErrorInvalidFormat", resourceCulture);
            }
        }
        
        public static string TagImporter_ErrorOpeningFile {
            get {
                return ResourceManager.GetString("TagImporter_ErrorOpeningFile", resourceCulture);
            }
        }
        
        public static string TagIntegration {
            get {
                return ResourceManager.GetString("TagIntegration", resourceCulture);
            }
        }
        
        public static string TagIntegration_Delete {
            get {
                return ResourceManager.GetString("TagIntegration_Delete", resourceCulture);
            }
        }
        
        public static string TagIntegration_DeleteSelectedLines {
            get {
                return ResourceManager.GetString("TagIntegration_DeleteSelectedLines", resourceCulture);
            }
        }
        
        public static string TagIntegration_Item {
            get {
                return ResourceManager.GetString("TagIntegration_Item", resourceCulture);
            }
        }
        
        public static string TagIntegration_MoveToDatagrid {
            get {
                return ResourceManager.GetString("TagIntegration_MoveToDatagrid", resourceCulture);
            }
        }
        
        public static string TagIntegration_MultiMove {
            get {
                return ResourceManager.GetString("TagIntegration_MultiMove", resourceCulture);
            }
        }
        
        public static string TagIntegration_NoTagDocument {
            get {
                return ResourceManager.GetString("TagIntegration_NoTagDocument", resourceCulture);
            }
        }
        
        public static string TagIntegration_RemoveFromName {
            get {
                return ResourceManager.GetString("TagIntegration_RemoveFromName", resourceCulture);
            }
        }
        
        public static string TagIntegration_RemoveFromNameButton {
            get {
                return ResourceManager.GetString("TagIntegration_RemoveFromNameButton", resourceCulture);
            }
        }
        
        public static string TagIntegration_SelectDocument {
            get {
                return ResourceManager.GetString("TagIntegration_SelectDocument", resourceCulture);
            }
        }
        
        public static string TagIntegration_SVType {
            get {
                return ResourceManager.GetString("TagIntegration_SVType", resourceCulture);
            }
        }
        
        public static string TagIntegration_TagName {
            get {
                return ResourceManager.GetString("TagIntegration_TagName", resourceCulture);
            }
        }
        
        public static string TagIntegration_VariableType {
            get {
                return ResourceManager.GetString("TagIntegration_VariableType", resourceCulture);
            }
        }
        
        public static string TagIntegrationDlg_BrowseErrorMessageFormat {
            get {
                return ResourceManager.GetString("TagIntegrationDlg_BrowseErrorMessageFormat", resourceCulture);
            }
        }
        
        public static string TagIntegrationDlg_BrowseTimeoutMessage {
            get {
                return ResourceManager.GetString("TagIntegrationDlg_BrowseTimeoutMessage", resourceCulture);
            }
        }
        
        public static string TagIntegrationDlg_PreviousSessionClosing {
            get {
                return ResourceManager.GetString("TagIntegrationDlg_PreviousSessionClosing", resourceCulture);
            }
        }
        
        public static string TagIntegrationDlg_TagLimitTitle {
            get {
                return ResourceManager.GetString("TagIntegrationDlg_TagLimitTitle", resourceCulture);
            }
        }
        
        public static string TagIntegrationDlg_TagLimitWarning {
            get {
                return ResourceManager.GetString("TagIntegrationDlg_TagLimitWarning", resourceCulture);
            }
        }
        
        public static string TagItemSelection_ArrayIndex {
            get {
                return ResourceManager.GetString("TagItemSelection_ArrayIndex", resourceCulture);
            }
        }
        
        public static string TagItemSelection_Member {
            get {
                return ResourceManager.GetString("TagItemSelection_Member", resourceCulture);
            }
        }
        
        public static string TagManager_EnableAlarm_NotBoolean {
            get {
                return ResourceManager.GetString("TagManager_EnableAlarm_NotBoolean", resourceCulture);
            }
        }
        
        public static string TagManager_EnableAlarm_NotNumeric {
            get {
                return ResourceManager.GetString("TagManager_EnableAlarm_NotNumeric", resourceCulture);
            }
        }
        
        public static string TagManager_ErrorAddTagDynamicVector {
            get {
                return ResourceManager.GetString("TagManager_ErrorAddTagDynamicVector", resourceCulture);
            }
        }
        
        public static string TagManager_GetError {
            get {
                return ResourceManager.GetString("TagManager_GetError", resourceCulture);
            }
        }
        
        public static string TagManager_GetTagError {
            get {
                return ResourceManager.GetString("TagManager_GetTagError", resourceCulture);
            }
        }
        
        public static string TagManager_InvalidTag {
            get {
                return ResourceManager.GetString("TagManager_InvalidTag", resourceCulture);
            }
        }
        
        public static string TagName_InvalidTagName_ReservedWord {
            get {
                return ResourceManager.GetString("TagName_InvalidTagName_ReservedWord", resourceCulture);
            }
        }
        
        public static string TagNameProperty_Value_Error {
            get {
                return ResourceManager.GetString("TagNameProperty_Value_Error", resourceCulture);
            }
        }
        
        public static string TagNumeric_Description_EngUnits {
            get {
                return ResourceManager.GetString("TagNumeric_Description_EngUnits", resourceCulture);
            }
        }
        
        public static string TagNumeric_Header_EngUnits {
            get {
                return ResourceManager.GetString("TagNumeric_Header_EngUnits", resourceCulture);
            }
        }
        
        public static string TagNumeric_Header_MaxEng {
            get {
                return ResourceManager.GetString("TagNumeric_Header_MaxEng", resourceCulture);
            }
        }
        
        public static string TagNumeric_Header_MaxValue {
            get {
                return ResourceManager.GetString("TagNumeric_Header_MaxValue", resourceCulture);
            }
        }
        
        public static string TagNumeric_Header_MinEng {
            get {
                return ResourceManager.GetString("TagNumeric_Header_MinEng", resourceCulture);
            }
        }
        
        public static string TagNumeric_Header_MinValue {
            get {
                return ResourceManager.GetString("TagNumeric_Header_MinValue", resourceCulture);
            }
        }
        
        public static string Tags_EnableMessage {
            get {
                return ResourceManager.GetString("Tags_EnableMessage", resourceCulture);
            }
        }
        
        public static string Tags_Name {
            get {
                return ResourceManager.GetString("Tags_Name", resourceCulture);
            }
        }
        
        public static string Tags_SelectOne {
            get {
                return ResourceManager.GetString("Tags_SelectOne", resourceCulture);
            }
        }
        
        public static string TagScriptError {
            get {
                return ResourceManager.GetString("TagScriptError", resourceCulture);
            }
        }
        
        public static string TagScriptIntegerError {
            get {
                return ResourceManager.GetString("TagScriptIntegerError", resourceCulture);
            }
        }
        
        public static string TagScriptSyntaxError {
            get {
                return ResourceManager.GetString("TagScriptSyntaxError", resourceCulture);
            }
        }
        
        public static string TagsGrid_ClipboardMoreThanTwoColumns {
            get {
                return ResourceManager.GetString("TagsGrid_ClipboardMoreThanTwoColumns", resourceCulture);
            }
        }
        
        public static string TagsGrid_CommConfiguredAnotherDocument {
            get {
                return ResourceManager.GetString("TagsGrid_CommConfiguredAnotherDocument", resourceCulture);
            }
        }
        
        public static string TagsGrid_CommConfiguredAnotherServer {
            get {
                return ResourceManager.GetString("TagsGrid_CommConfiguredAnotherServer", resourceCulture);
            }
        }
        
        public static string TagsGrid_Message {
            get {
                return ResourceManager.GetString("TagsGrid_Message", resourceCulture);
            }
        }
        
        public static string TagsGrid_ReplaceComm {
            get {
                return ResourceManager.GetString("TagsGrid_ReplaceComm", resourceCulture);
            }
        }
        
        public static string TagsGrid_TagAlreadyIn {
            get {
                return ResourceManager.GetString("TagsGrid_TagAlreadyIn", resourceCulture);
            }
        }
        
        public static string TagsGrid_TagAlreadyInUse {
            get {
                return ResourceManager.GetString("TagsGrid_TagAlreadyInUse", resourceCulture);
            }
        }
        
        public static string TagsGrid_TagEmpty {
            get {
                return ResourceManager.GetString("TagsGrid_TagEmpty", resourceCulture);
            }
        }
        
        public static string TagsGrid_TagError {
            get {
                return ResourceManager.GetString("TagsGrid_TagError", resourceCulture);
            }
        }
        
        public static string TagsGrid_TagPropertyError {
            get {
                return ResourceManager.GetString("TagsGrid_TagPropertyError", resourceCulture);
            }
        }
        
        public static string TagsGrid_TagsModifiedError {
            get {
                return ResourceManager.GetString("TagsGrid_TagsModifiedError", resourceCulture);
            }
        }
        
        public static string TagsGroup_Caption_TagDuplicate {
            get {
                return ResourceManager.GetString("TagsGroup_Caption_TagDuplicate", resourceCulture);
            }
        }
        
        public static string TagsGroup_Error_TagDuplicate {
            get {
                return ResourceManager.GetString("TagsGroup_Error_TagDuplicate", resourceCulture);
            }
        }
        
        public static string TagsGroup_Import_AlarmNotificationHeaderError {
            get {
                return ResourceManager.GetString("TagsGroup_Import_AlarmNotificationHeaderError", resourceCulture);
            }
        }
        
        public static string TagsGroup_Import_TagsGridHeaderError {
            get {
                return ResourceManager.GetString("TagsGroup_Import_TagsGridHeaderError", resourceCulture);
            }
        }
        
        public static string TagsGroup_Tags {
            get {
                return ResourceManager.GetString("TagsGroup_Tags", resourceCulture);
            }
        }
        
        public static string TagsGroup_Tags1 {
            get {
                return ResourceManager.GetString("TagsGroup_Tags1", resourceCulture);
            }
        }
        
        public static string TagsLoggerFilterDlg_Title {
            get {
                return ResourceManager.GetString("TagsLoggerFilterDlg_Title", resourceCulture);
            }
        }
        
        public static string TagsObject_Array {
            get {
                return ResourceManager.GetString("TagsObject_Array", resourceCulture);
            }
        }
        
        public static string TagsObject_ColumnX {
            get {
                return ResourceManager.GetString("TagsObject_ColumnX", resourceCulture);
            }
        }
        
        public static string TagsObject_Dynamic {
            get {
                return ResourceManager.GetString("TagsObject_Dynamic", resourceCulture);
            }
        }
        
        public static string TagsObject_Name {
            get {
                return ResourceManager.GetString("TagsObject_Name", resourceCulture);
            }
        }
        
        public static string TagsObject_PlainZ {
            get {
                return ResourceManager.GetString("TagsObject_PlainZ", resourceCulture);
            }
        }
        
        public static string TagsObject_RowY {
            get {
                return ResourceManager.GetString("TagsObject_RowY", resourceCulture);
            }
        }
        
        public static string TagsObject_Type {
            get {
                return ResourceManager.GetString("TagsObject_Type", resourceCulture);
            }
        }
        
        public static string TagsService_TagIsNotDynamicVector {
            get {
                return ResourceManager.GetString("TagsService_TagIsNotDynamicVector", resourceCulture);
            }
        }
        
        public static string TagView_LimitSizeExceded {
            get {
                return ResourceManager.GetString("TagView_LimitSizeExceded", resourceCulture);
            }
        }
        
        public static string TagViewerDlgTitle {
            get {
                return ResourceManager.GetString("TagViewerDlgTitle", resourceCulture);
            }
        }
        
        public static string TDocument_NameError_PredefinedType {
            get {
                return ResourceManager.GetString("TDocument_NameError_PredefinedType", resourceCulture);
            }
        }
        
        public static string Temp_AnswerNo {
            get {
                return ResourceManager.GetString("Temp_AnswerNo", resourceCulture);
            }
        }
        
        public static string Temp_CouldnotRemove {
            get {
                return ResourceManager.GetString("Temp_CouldnotRemove", resourceCulture);
            }
        }
        
        public static string Temp_RemoveAsk {
            get {
                return ResourceManager.GetString("Temp_RemoveAsk", resourceCulture);
            }
        }
        
        public static string Template {
            get {
                return ResourceManager.GetString("Template", resourceCulture);
            }
        }
        
        public static string Template_CreateIcon {
            get {
                return ResourceManager.GetString("Template_CreateIcon", resourceCulture);
            }
        }
        
        public static string Template_NavigationTree_NoPermission {
            get {
                return ResourceManager.GetString("Template_NavigationTree_NoPermission", resourceCulture);
            }
        }
        
        public static string Template_OnTagChangedDebugLog {
            get {
                return ResourceManager.GetString("Template_OnTagChangedDebugLog", resourceCulture);
            }
        }
        
        public static string Template_Subscribe_Error {
            get {
                return ResourceManager.GetString("Template_Subscribe_Error", resourceCulture);
            }
        }
        
        public static string TemplateEdit_Config {
            get {
                return ResourceManager.GetString("TemplateEdit_Config", resourceCulture);
            }
        }
        
        public static string TemplateEdit_Height {
            get {
                return ResourceManager.GetString("TemplateEdit_Height", resourceCulture);
            }
        }
        
        public static string TemplateEdit_Stretch {
            get {
                return ResourceManager.GetString("TemplateEdit_Stretch", resourceCulture);
            }
        }
        
        public static string TemplateEdit_Width {
            get {
                return ResourceManager.GetString("TemplateEdit_Width", resourceCulture);
            }
        }
        
        public static string TemplateEdit_ZIndex {
            get {
                return ResourceManager.GetString("TemplateEdit_ZIndex", resourceCulture);
            }
        }
        
        public static string TemplateLicense_IsDirtyDocument {
            get {
                return ResourceManager.GetString("TemplateLicense_IsDirtyDocument", resourceCulture);
            }
        }
        
        public static string TemplateLicenses {
            get {
                return ResourceManager.GetString("TemplateLicenses", resourceCulture);
            }
        }
        
        public static string TemplateNotFoundException {
            get {
                return ResourceManager.GetString("TemplateNotFoundException", resourceCulture);
            }
        }
        
        public static string Templates {
            get {
                return ResourceManager.GetString("Templates", resourceCulture);
            }
        }
        
        public static string Templates_GoTo {
            get {
                return ResourceManager.GetString("Templates_GoTo", resourceCulture);
            }
        }
        
        public static string TemplateSecurity {
            get {
                return ResourceManager.GetString("TemplateSecurity", resourceCulture);
            }
        }
        
        public static string TemplateSecurity_Export_Error {
            get {
                return ResourceManager.GetString("TemplateSecurity_Export_Error", resourceCulture);
            }
        }
        
        public static string TemplateSecurity_Export_Successfully {
            get {
                return ResourceManager.GetString("TemplateSecurity_Export_Successfully", resourceCulture);
            }
        }
        
        public static string TemplateSecurity_Import_Error {
            get {
                return ResourceManager.GetString("TemplateSecurity_Import_Error", resourceCulture);
            }
        }
        
        public static string TemplateSecurity_Import_Successfully {
            get {
                return ResourceManager.GetString("TemplateSecurity_Import_Successfully", resourceCulture);
            }
        }
        
        public static string TemplateSecurity_Locked {
            get {
                return ResourceManager.GetString("TemplateSecurity_Locked", resourceCulture);
            }
        }
        
        public static string TemplateSecurity_SureDelete {
            get {
                return ResourceManager.GetString("TemplateSecurity_SureDelete", resourceCulture);
            }
        }
        
        public static string TemplateSecurity_TemplatesImported {
            get {
                return ResourceManager.GetString("TemplateSecurity_TemplatesImported", resourceCulture);
            }
        }
        
        public static string TemplateSecurity_Tooltip_CreateLicense {
            get {
                return ResourceManager.GetString("TemplateSecurity_Tooltip_CreateLicense", resourceCulture);
            }
        }
        
        public static string TemplateSecurity_Tooltip_Edit {
            get {
                return ResourceManager.GetString("TemplateSecurity_Tooltip_Edit", resourceCulture);
            }
        }
        
        public static string TemplateSecurity_Tooltip_Open {
            get {
                return ResourceManager.GetString("TemplateSecurity_Tooltip_Open", resourceCulture);
            }
        }
        
        public static string TemplateSecurity_WithoutPermission {
            get {
                return ResourceManager.GetString("TemplateSecurity_WithoutPermission", resourceCulture);
            }
        }
        
        public static string TemplateTagsGrid_Header_OnChange {
            get {
                return ResourceManager.GetString("TemplateTagsGrid_Header_OnChange", resourceCulture);
            }
        }
        
        public static string TextAlignBottom {
            get {
                return ResourceManager.GetString("TextAlignBottom", resourceCulture);
            }
        }
        
        public static string TextAlignCenter {
            get {
                return ResourceManager.GetString("TextAlignCenter", resourceCulture);
            }
        }
        
        public static string TextAlignJustify {
            get {
                return ResourceManager.GetString("TextAlignJustify", resourceCulture);
            }
        }
        
        public static string TextAlignLeft {
            get {
                return ResourceManager.GetString("TextAlignLeft", resourceCulture);
            }
        }
        
        public static string TextAlignRight {
            get {
                return ResourceManager.GetString("TextAlignRight", resourceCulture);
            }
        }
        
        public static string TextAlignTop {
            get {
                return ResourceManager.GetString("TextAlignTop", resourceCulture);
            }
        }
        
        public static string TextWrappingNoWrap {
            get {
                return ResourceManager.GetString("TextWrappingNoWrap", resourceCulture);
            }
        }
        
        public static string TextWrappingWrap {
            get {
                return ResourceManager.GetString("TextWrappingWrap", resourceCulture);
            }
        }
        
        public static string TextWrappingWrapWithOverflow {
            get {
                return ResourceManager.GetString("TextWrappingWrapWithOverflow", resourceCulture);
            }
        }
        
        public static string This_License_doesn_t_have_permission_to_use_this_template {
            get {
                return ResourceManager.GetString("This License doesn\'t have permission to use this template", resourceCulture);
            }
        }
        
        public static string TimeStamp {
            get {
                return ResourceManager.GetString("TimeStamp", resourceCulture);
            }
        }
        
        public static string TitleHorizontalAlignment_InvalidValue {
            get {
                return ResourceManager.GetString("TitleHorizontalAlignment_InvalidValue", resourceCulture);
            }
        }
        
        public static string TOTPConiguration_Description {
            get {
                return ResourceManager.GetString("TOTPConiguration_Description", resourceCulture);
            }
        }
        
        public static string TOTPConiguration_ManualSetup {
            get {
                return ResourceManager.GetString("TOTPConiguration_ManualSetup", resourceCulture);
            }
        }
        
        public static string TOTPConiguration_Title {
            get {
                return ResourceManager.GetString("TOTPConiguration_Title", resourceCulture);
            }
        }
        
        public static string tpErrorDataType {
            get {
                return ResourceManager.GetString("tpErrorDataType", resourceCulture);
            }
        }
        
        public static string tpErrorDynamicVector {
            get {
                return ResourceManager.GetString("tpErrorDynamicVector", resourceCulture);
            }
        }
        
        public static string tpErrorIndex {
            get {
                return ResourceManager.GetString("tpErrorIndex", resourceCulture);
            }
        }
        
        public static string tpErrorMember {
            get {
                return ResourceManager.GetString("tpErrorMember", resourceCulture);
            }
        }
        
        public static string tpErrorPath {
            get {
                return ResourceManager.GetString("tpErrorPath", resourceCulture);
            }
        }
        
        public static string tpErrorProperty {
            get {
                return ResourceManager.GetString("tpErrorProperty", resourceCulture);
            }
        }
        
        public static string tpErrorSintax {
            get {
                return ResourceManager.GetString("tpErrorSintax", resourceCulture);
            }
        }
        
        public static string tpErrorTag {
            get {
                return ResourceManager.GetString("tpErrorTag", resourceCulture);
            }
        }
        
        public static string tpErrorTagScrenTag {
            get {
                return ResourceManager.GetString("tpErrorTagScrenTag", resourceCulture);
            }
        }
        
        public static string TreeView_DragandDrop {
            get {
                return ResourceManager.GetString("TreeView_DragandDrop", resourceCulture);
            }
        }
        
        public static string TreeView_NodeWithReservedWords {
            get {
                return ResourceManager.GetString("TreeView_NodeWithReservedWords", resourceCulture);
            }
        }
        
        public static string TreeView_SortBy {
            get {
                return ResourceManager.GetString("TreeView_SortBy", resourceCulture);
            }
        }
        
        public static string TreeView_SortByName {
            get {
                return ResourceManager.GetString("TreeView_SortByName", resourceCulture);
            }
        }
        
        public static string TreeView_SortByType {
            get {
                return ResourceManager.GetString("TreeView_SortByType", resourceCulture);
            }
        }
        
        public static string Trend_ContextMenu_Filter1d {
            get {
                return ResourceManager.GetString("Trend_ContextMenu_Filter1d", resourceCulture);
            }
        }
        
        public static string Trend_ContextMenu_Filter1h {
            get {
                return ResourceManager.GetString("Trend_ContextMenu_Filter1h", resourceCulture);
            }
        }
        
        public static string Trend_ContextMenu_Filter1w {
            get {
                return ResourceManager.GetString("Trend_ContextMenu_Filter1w", resourceCulture);
            }
        }
        
        public static string Trend_ContextMenu_Filter30m {
            get {
                return ResourceManager.GetString("Trend_ContextMenu_Filter30m", resourceCulture);
            }
        }
        
        public static string Trend_ContextMenu_Filter30s {
            get {
                return ResourceManager.GetString("Trend_ContextMenu_Filter30s", resourceCulture);
            }
        }
        
        public static string Trend_Customize {
            get {
                return ResourceManager.GetString("Trend_Customize", resourceCulture);
            }
        }
        
        public static string Trend_Duration_OutOfRange {
            get {
                return ResourceManager.GetString("Trend_Duration_OutOfRange", resourceCulture);
            }
        }
        
        public static string Trend_Edit_SameName {
            get {
                return ResourceManager.GetString("Trend_Edit_SameName", resourceCulture);
            }
        }
        
        public static string Trend_EmptyPenParameter {
            get {
                return ResourceManager.GetString("Trend_EmptyPenParameter", resourceCulture);
            }
        }
        
        public static string Trend_Error_Parse_EndDate {
            get {
                return ResourceManager.GetString("Trend_Error_Parse_EndDate", resourceCulture);
            }
        }
        
        public static string Trend_Error_Parse_InitialDate {
            get {
                return ResourceManager.GetString("Trend_Error_Parse_InitialDate", resourceCulture);
            }
        }
        
        public static string Trend_ExportCsv_Error_Exception {
            get {
                return ResourceManager.GetString("Trend_ExportCsv_Error_Exception", resourceCulture);
            }
        }
        
        public static string Trend_ExportCsv_Error_Extension {
            get {
                return ResourceManager.GetString("Trend_ExportCsv_Error_Extension", resourceCulture);
            }
        }
        
        public static string Trend_ExportCsv_Error_Path {
            get {
                return ResourceManager.GetString("Trend_ExportCsv_Error_Path", resourceCulture);
            }
        }
        
        public static string Trend_Function_Error_NoPen {
            get {
                return ResourceManager.GetString("Trend_Function_Error_NoPen", resourceCulture);
            }
        }
        
        public static string Trend_Grid_CursorValue {
            get {
                return ResourceManager.GetString("Trend_Grid_CursorValue", resourceCulture);
            }
        }
        
        public static string Trend_Grid_Description {
            get {
                return ResourceManager.GetString("Trend_Grid_Description", resourceCulture);
            }
        }
        
        public static string Trend_Grid_Hide {
            get {
                return ResourceManager.GetString("Trend_Grid_Hide", resourceCulture);
            }
        }
        
        public static string Trend_Grid_Interpolated {
            get {
                return ResourceManager.GetString("Trend_Grid_Interpolated", resourceCulture);
            }
        }
        
        public static string Trend_Grid_LineStyle {
            get {
                return ResourceManager.GetString("Trend_Grid_LineStyle", resourceCulture);
            }
        }
        
        public static string Trend_Grid_MarkerType {
            get {
                return ResourceManager.GetString("Trend_Grid_MarkerType", resourceCulture);
            }
        }
        
        public static string Trend_Grid_Max {
            get {
                return ResourceManager.GetString("Trend_Grid_Max", resourceCulture);
            }
        }
        
        public static string Trend_Grid_Min {
            get {
                return ResourceManager.GetString("Trend_Grid_Min", resourceCulture);
            }
        }
        
        public static string Trend_Grid_PenColor {
            get {
                return ResourceManager.GetString("Trend_Grid_PenColor", resourceCulture);
            }
        }
        
        public static string Trend_Grid_RenderType {
            get {
                return ResourceManager.GetString("Trend_Grid_RenderType", resourceCulture);
            }
        }
        
        public static string Trend_Grid_Reset {
            get {
                return ResourceManager.GetString("Trend_Grid_Reset", resourceCulture);
            }
        }
        
        public static string Trend_Grid_Sample {
            get {
                return ResourceManager.GetString("Trend_Grid_Sample", resourceCulture);
            }
        }
        
        public static string Trend_Grid_ShowLegend {
            get {
                return ResourceManager.GetString("Trend_Grid_ShowLegend", resourceCulture);
            }
        }
        
        public static string Trend_Grid_Tag {
            get {
                return ResourceManager.GetString("Trend_Grid_Tag", resourceCulture);
            }
        }
        
        public static string Trend_Grid_TagValue {
            get {
                return ResourceManager.GetString("Trend_Grid_TagValue", resourceCulture);
            }
        }
        
        public static string Trend_Grid_Thickness {
            get {
                return ResourceManager.GetString("Trend_Grid_Thickness", resourceCulture);
            }
        }
        
        public static string Trend_InvalidParameter {
            get {
                return ResourceManager.GetString("Trend_InvalidParameter", resourceCulture);
            }
        }
        
        public static string Trend_InvalidParameterCreate {
            get {
                return ResourceManager.GetString("Trend_InvalidParameterCreate", resourceCulture);
            }
        }
        
        public static string Trend_InvalidPenParameter {
            get {
                return ResourceManager.GetString("Trend_InvalidPenParameter", resourceCulture);
            }
        }
        
        public static string Trend_LegendPosition {
            get {
                return ResourceManager.GetString("Trend_LegendPosition", resourceCulture);
            }
        }
        
        public static string Trend_LegendPosition_BottomCenter {
            get {
                return ResourceManager.GetString("Trend_LegendPosition_BottomCenter", resourceCulture);
            }
        }
        
        public static string Trend_LegendPosition_BottomLeft {
            get {
                return ResourceManager.GetString("Trend_LegendPosition_BottomLeft", resourceCulture);
            }
        }
        
        public static string Trend_LegendPosition_BottomRight {
            get {
                return ResourceManager.GetString("Trend_LegendPosition_BottomRight", resourceCulture);
            }
        }
        
        public static string Trend_LegendPosition_MiddleLeft {
            get {
                return ResourceManager.GetString("Trend_LegendPosition_MiddleLeft", resourceCulture);
            }
        }
        
        public static string Trend_LegendPosition_MiddleRight {
            get {
                return ResourceManager.GetString("Trend_LegendPosition_MiddleRight", resourceCulture);
            }
        }
        
        public static string Trend_LegendPosition_TopCenter {
            get {
                return ResourceManager.GetString("Trend_LegendPosition_TopCenter", resourceCulture);
            }
        }
        
        public static string Trend_LegendPosition_TopLeft {
            get {
                return ResourceManager.GetString("Trend_LegendPosition_TopLeft", resourceCulture);
            }
        }
        
        public static string Trend_LegendPosition_TopRight {
            get {
                return ResourceManager.GetString("Trend_LegendPosition_TopRight", resourceCulture);
            }
        }
        
        public static string Trend_LineStyleParameter {
            get {
                return ResourceManager.GetString("Trend_LineStyleParameter", resourceCulture);
            }
        }
        
        public static string Trend_LoadConfig_Exception {
            get {
                return ResourceManager.GetString("Trend_LoadConfig_Exception", resourceCulture);
            }
        }
        
        public static string Trend_LoadConfig_NoFile {
            get {
                return ResourceManager.GetString("Trend_LoadConfig_NoFile", resourceCulture);
            }
        }
        
        public static string Trend_MarkerParameter {
            get {
                return ResourceManager.GetString("Trend_MarkerParameter", resourceCulture);
            }
        }
    }
}
