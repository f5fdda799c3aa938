namespace ConfigSuite.Internationalization {
    
    
    public partial class StringTable {
        
        public static string TagComboBoxDim1 {
            get {
                return ResourceManager.GetString("TagComboBoxDim1", tCLgPv2USF);
            }
        }
        
        public static string TagComboBoxDim2 {
            get {
                return ResourceManager.GetString("TagComboBoxDim2", tCLgPv2USF);
            }
        }
        
        public static string TagComboBoxDim3 {
            get {
                return ResourceManager.GetString("TagComboBoxDim3", tCLgPv2USF);
            }
        }
        
        public static string TagDirty_Question {
            get {
                return ResourceManager.GetString("TagDirty_Question", tCLgPv2USF);
            }
        }
        
        public static string TagException_DoNotAcepptGeneric {
            get {
                return ResourceManager.GetString("TagException_DoNotAcepptGeneric", tCLgPv2USF);
            }
        }
        
        public static string TagException_Exception {
            get {
                return ResourceManager.GetString("TagException_Exception", tCLgPv2USF);
            }
        }
        
        public static string TagException_InvalidIndex {
            get {
                return ResourceManager.GetString("TagException_InvalidIndex", tCLgPv2USF);
            }
        }
        
        public static string TagException_InvalidMatrixIndex {
            get {
                return ResourceManager.GetString("TagException_InvalidMatrixIndex", tCLgPv2USF);
            }
        }
        
        public static string TagException_InvalidMember {
            get {
                return ResourceManager.GetString("TagException_InvalidMember", tCLgPv2USF);
            }
        }
        
        public static string TagException_InvalidProperty {
            get {
                return ResourceManager.GetString("TagException_InvalidProperty", tCLgPv2USF);
            }
        }
        
        public static string TagException_InvalidVectorIndex {
            get {
                return ResourceManager.GetString("TagException_InvalidVectorIndex", tCLgPv2USF);
            }
        }
        
        public static string TagFinder_BtnFindText {
            get {
                return ResourceManager.GetString("TagFinder_BtnFindText", tCLgPv2USF);
            }
        }
        
        public static string TagFinder_BtnStopText {
            get {
                return ResourceManager.GetString("TagFinder_BtnStopText", tCLgPv2USF);
            }
        }
        
        public static string TagFinder_CaseSensitive {
            get {
                return ResourceManager.GetString("TagFinder_CaseSensitive", tCLgPv2USF);
            }
        }
        
        public static string TagFinder_MatchWholeWord {
            get {
                return ResourceManager.GetString("TagFinder_MatchWholeWord", tCLgPv2USF);
            }
        }
        
        public static string TagFinder_ToolTip_CurentFile {
            get {
                return ResourceManager.GetString("TagFinder_ToolTip_CurentFile", tCLgPv2USF);
            }
        }
        
        public static string TagFinder_ToolTip_OpenedFiles {
            get {
                return ResourceManager.GetString("TagFinder_ToolTip_OpenedFiles", tCLgPv2USF);
            }
        }
        
        public static string TagFinder_ToolTip_ProjectFiles {
            get {
                return ResourceManager.GetString("TagFinder_ToolTip_ProjectFiles", tCLgPv2USF);
            }
        }
        
        public static string TagImporter_ErrorInvalidFormat {
            get {
                return ResourceManager.GetString("TagImporter_ErrorInvalidFormat", tCLgPv2USF);
            }
        }
        
        public static string TagImporter_ErrorOpeningFile {
            get {
                return ResourceManager.GetString("TagImporter_ErrorOpeningFile", tCLgPv2USF);
            }
        }
        
        public static string TagIntegration {
            get {
                return ResourceManager.GetString("TagIntegration", tCLgPv2USF);
            }
        }
        
        public static string TagIntegration_Delete {
            get {
                return ResourceManager.GetString("TagIntegration_Delete", tCLgPv2USF);
            }
        }
        
        public static string TagIntegration_DeleteSelectedLines {
            get {
                return ResourceManager.GetString("TagIntegration_DeleteSelectedLines", tCLgPv2USF);
            }
        }
        
        public static string TagIntegration_Item {
            get {
                return ResourceManager.GetString("TagIntegration_Item", tCLgPv2USF);
            }
        }
        
        public static string TagIntegration_MoveToDatagrid {
            get {
                return ResourceManager.GetString("TagIntegration_MoveToDatagrid", tCLgPv2USF);
            }
        }
        
        public static string TagIntegration_MultiMove {
            get {
                return ResourceManager.GetString("TagIntegration_MultiMove", tCLgPv2USF);
            }
        }
        
        public static string TagIntegration_NoTagDocument {
            get {
                return ResourceManager.GetString("TagIntegration_NoTagDocument", tCLgPv2USF);
            }
        }
        
        public static string TagIntegration_RemoveFromName {
            get {
                return ResourceManager.GetString("TagIntegration_RemoveFromName", tCLgPv2USF);
            }
        }
        
        public static string TagIntegration_RemoveFromNameButton {
            get {
                return ResourceManager.GetString("TagIntegration_RemoveFromNameButton", tCLgPv2USF);
            }
        }
        
        public static string TagIntegration_SelectDocument {
            get {
                return ResourceManager.GetString("TagIntegration_SelectDocument", tCLgPv2USF);
            }
        }
        
        public static string TagIntegration_SVType {
            get {
                return ResourceManager.GetString("TagIntegration_SVType", tCLgPv2USF);
            }
        }
        
        public static string TagIntegration_TagName {
            get {
                return ResourceManager.GetString("TagIntegration_TagName", tCLgPv2USF);
            }
        }
        
        public static string TagIntegration_VariableType {
            get {
                return ResourceManager.GetString("TagIntegration_VariableType", tCLgPv2USF);
            }
        }
        
        public static string TagIntegrationDlg_BrowseErrorMessageFormat {
            get {
                return ResourceManager.GetString("TagIntegrationDlg_BrowseErrorMessageFormat", tCLgPv2USF);
            }
        }
        
        public static string TagIntegrationDlg_BrowseTimeoutMessage {
            get {
                return ResourceManager.GetString("TagIntegrationDlg_BrowseTimeoutMessage", tCLgPv2USF);
            }
        }
        
        public static string TagIntegrationDlg_PreviousSessionClosing {
            get {
                return ResourceManager.GetString("TagIntegrationDlg_PreviousSessionClosing", tCLgPv2USF);
            }
        }
        
        public static string TagIntegrationDlg_TagLimitTitle {
            get {
                return ResourceManager.GetString("TagIntegrationDlg_TagLimitTitle", tCLgPv2USF);
            }
        }
        
        public static string TagIntegrationDlg_TagLimitWarning {
            get {
                return ResourceManager.GetString("TagIntegrationDlg_TagLimitWarning", tCLgPv2USF);
            }
        }
        
        public static string TagItemSelection_ArrayIndex {
            get {
                return ResourceManager.GetString("TagItemSelection_ArrayIndex", tCLgPv2USF);
            }
        }
        
        public static string TagItemSelection_Member {
            get {
                return ResourceManager.GetString("TagItemSelection_Member", tCLgPv2USF);
            }
        }
        
        public static string TagManager_EnableAlarm_NotBoolean {
            get {
                return ResourceManager.GetString("TagManager_EnableAlarm_NotBoolean", tCLgPv2USF);
            }
        }
        
        public static string TagManager_EnableAlarm_NotNumeric {
            get {
                return ResourceManager.GetString("TagManager_EnableAlarm_NotNumeric", tCLgPv2USF);
            }
        }
        
        public static string TagManager_ErrorAddTagDynamicVector {
            get {
                return ResourceManager.GetString("TagManager_ErrorAddTagDynamicVector", tCLgPv2USF);
            }
        }
        
        public static string TagManager_GetError {
            get {
                return ResourceManager.GetString("TagManager_GetError", tCLgPv2USF);
            }
        }
        
        public static string TagManager_GetTagError {
            get {
                return ResourceManager.GetString("TagManager_GetTagError", tCLgPv2USF);
            }
        }
        
        public static string TagManager_InvalidTag {
            get {
                return ResourceManager.GetString("TagManager_InvalidTag", tCLgPv2USF);
            }
        }
        
        public static string TagName_InvalidTagName_ReservedWord {
            get {
                return ResourceManager.GetString("TagName_InvalidTagName_ReservedWord", tCLgPv2USF);
            }
        }
        
        public static string TagNameProperty_Value_Error {
            get {
                return ResourceManager.GetString("TagNameProperty_Value_Error", tCLgPv2USF);
            }
        }
        
        public static string TagNumeric_Description_EngUnits {
            get {
                return ResourceManager.GetString("TagNumeric_Description_EngUnits", tCLgPv2USF);
            }
        }
        
        public static string TagNumeric_Header_EngUnits {
            get {
                return ResourceManager.GetString("TagNumeric_Header_EngUnits", tCLgPv2USF);
            }
        }
        
        public static string TagNumeric_Header_MaxEng {
            get {
                return ResourceManager.GetString("TagNumeric_Header_MaxEng", tCLgPv2USF);
            }
        }
        
        public static string TagNumeric_Header_MaxValue {
            get {
                return ResourceManager.GetString("TagNumeric_Header_MaxValue", tCLgPv2USF);
            }
        }
        
        public static string TagNumeric_Header_MinEng {
            get {
                return ResourceManager.GetString("TagNumeric_Header_MinEng", tCLgPv2USF);
            }
        }
        
        public static string TagNumeric_Header_MinValue {
            get {
                return ResourceManager.GetString("TagNumeric_Header_MinValue", tCLgPv2USF);
            }
        }
        
        public static string Tags_EnableMessage {
            get {
                return ResourceManager.GetString("Tags_EnableMessage", tCLgPv2USF);
            }
        }
        
        public static string Tags_Name {
            get {
                return ResourceManager.GetString("Tags_Name", tCLgPv2USF);
            }
        }
        
        public static string Tags_SelectOne {
            get {
                return ResourceManager.GetString("Tags_SelectOne", tCLgPv2USF);
            }
        }
        
        public static string TagScriptError {
            get {
                return ResourceManager.GetString("TagScriptError", tCLgPv2USF);
            }
        }
        
        public static string TagScriptIntegerError {
            get {
                return ResourceManager.GetString("TagScriptIntegerError", tCLgPv2USF);
            }
        }
        
        public static string TagScriptSyntaxError {
            get {
                return ResourceManager.GetString("TagScriptSyntaxError", tCLgPv2USF);
            }
        }
        
        public static string TagsGrid_ClipboardMoreThanTwoColumns {
            get {
                return ResourceManager.GetString("TagsGrid_ClipboardMoreThanTwoColumns", tCLgPv2USF);
            }
        }
        
        public static string TagsGrid_CommConfiguredAnotherDocument {
            get {
                return ResourceManager.GetString("TagsGrid_CommConfiguredAnotherDocument", tCLgPv2USF);
            }
        }
        
        public static string TagsGrid_CommConfiguredAnotherServer {
            get {
                return ResourceManager.GetString("TagsGrid_CommConfiguredAnotherServer", tCLgPv2USF);
            }
        }
        
        public static string TagsGrid_Message {
            get {
                return ResourceManager.GetString("TagsGrid_Message", tCLgPv2USF);
            }
        }
        
        public static string TagsGrid_ReplaceComm {
            get {
                return ResourceManager.GetString("TagsGrid_ReplaceComm", tCLgPv2USF);
            }
        }
        
        public static string TagsGrid_TagAlreadyIn {
            get {
                return ResourceManager.GetString("TagsGrid_TagAlreadyIn", tCLgPv2USF);
            }
        }
        
        public static string TagsGrid_TagAlreadyInUse {
            get {
                return ResourceManager.GetString("TagsGrid_TagAlreadyInUse", tCLgPv2USF);
            }
        }
        
        public static string TagsGrid_TagEmpty {
            get {
                return ResourceManager.GetString("TagsGrid_TagEmpty", tCLgPv2USF);
            }
        }
        
        public static string TagsGrid_TagError {
            get {
                return ResourceManager.GetString("TagsGrid_TagError", tCLgPv2USF);
            }
        }
        
        public static string TagsGrid_TagPropertyError {
            get {
                return ResourceManager.GetString("TagsGrid_TagPropertyError", tCLgPv2USF);
            }
        }
        
        public static string TagsGrid_TagsModifiedError {
            get {
                return ResourceManager.GetString("TagsGrid_TagsModifiedError", tCLgPv2USF);
            }
        }
        
        public static string TagsGroup_Caption_TagDuplicate {
            get {
                return ResourceManager.GetString("TagsGroup_Caption_TagDuplicate", tCLgPv2USF);
            }
        }
        
        public static string TagsGroup_Error_TagDuplicate {
            get {
                return ResourceManager.GetString("TagsGroup_Error_TagDuplicate", tCLgPv2USF);
            }
        }
        
        public static string TagsGroup_Import_AlarmNotificationHeaderError {
            get {
                return ResourceManager.GetString("TagsGroup_Import_AlarmNotificationHeaderError", tCLgPv2USF);
            }
        }
        
        public static string TagsGroup_Import_TagsGridHeaderError {
            get {
                return ResourceManager.GetString("TagsGroup_Import_TagsGridHeaderError", tCLgPv2USF);
            }
        }
        
        public static string TagsGroup_Tags {
            get {
                return ResourceManager.GetString("TagsGroup_Tags", tCLgPv2USF);
            }
        }
        
        public static string TagsGroup_Tags1 {
            get {
                return ResourceManager.GetString("TagsGroup_Tags1", tCLgPv2USF);
            }
        }
        
        public static string TagsLoggerFilterDlg_Title {
            get {
                return ResourceManager.GetString("TagsLoggerFilterDlg_Title", tCLgPv2USF);
            }
        }
        
        public static string TagsObject_Array {
            get {
                return ResourceManager.GetString("TagsObject_Array", tCLgPv2USF);
            }
        }
        
        public static string TagsObject_ColumnX {
            get {
                return ResourceManager.GetString("TagsObject_ColumnX", tCLgPv2USF);
            }
        }
        
        public static string TagsObject_Dynamic {
            get {
                return ResourceManager.GetString("TagsObject_Dynamic", tCLgPv2USF);
            }
        }
        
        public static string TagsObject_Name {
            get {
                return ResourceManager.GetString("TagsObject_Name", tCLgPv2USF);
            }
        }
        
        public static string TagsObject_PlainZ {
            get {
                return ResourceManager.GetString("TagsObject_PlainZ", tCLgPv2USF);
            }
        }
        
        public static string TagsObject_RowY {
            get {
                return ResourceManager.GetString("TagsObject_RowY", tCLgPv2USF);
            }
        }
        
        public static string TagsObject_Type {
            get {
                return ResourceManager.GetString("TagsObject_Type", tCLgPv2USF);
            }
        }
        
        public static string TagsService_TagIsNotDynamicVector {
            get {
                return ResourceManager.GetString("TagsService_TagIsNotDynamicVector", tCLgPv2USF);
            }
        }
        
        public static string TagView_LimitSizeExceded {
            get {
                return ResourceManager.GetString("TagView_LimitSizeExceded", tCLgPv2USF);
            }
        }
        
        public static string TagViewerDlgTitle {
            get {
                return ResourceManager.GetString("TagViewerDlgTitle", tCLgPv2USF);
            }
        }
        
        public static string TDocument_NameError_PredefinedType {
            get {
                return ResourceManager.GetString("TDocument_NameError_PredefinedType", tCLgPv2USF);
            }
        }
        
        public static string Temp_AnswerNo {
            get {
                return ResourceManager.GetString("Temp_AnswerNo", tCLgPv2USF);
            }
        }
        
        public static string Temp_CouldnotRemove {
            get {
                return ResourceManager.GetString("Temp_CouldnotRemove", tCLgPv2USF);
            }
        }
        
        public static string Temp_RemoveAsk {
            get {
                return ResourceManager.GetString("Temp_RemoveAsk", tCLgPv2USF);
            }
        }
        
        public static string Template {
            get {
                return ResourceManager.GetString("Template", tCLgPv2USF);
            }
        }
        
        public static string Template_CreateIcon {
            get {
                return ResourceManager.GetString("Template_CreateIcon", tCLgPv2USF);
            }
        }
        
        public static string Template_NavigationTree_NoPermission {
            get {
                return ResourceManager.GetString("Template_NavigationTree_NoPermission", tCLgPv2USF);
            }
        }
        
        public static string Template_OnTagChangedDebugLog {
            get {
                return ResourceManager.GetString("Template_OnTagChangedDebugLog", tCLgPv2USF);
            }
        }
        
        public static string Template_Subscribe_Error {
            get {
                return ResourceManager.GetString("Template_Subscribe_Error", tCLgPv2USF);
            }
        }
        
        public static string TemplateEdit_Config {
            get {
                return ResourceManager.GetString("TemplateEdit_Config", tCLgPv2USF);
            }
        }
        
        public static string TemplateEdit_Height {
            get {
                return ResourceManager.GetString("TemplateEdit_Height", tCLgPv2USF);
            }
        }
        
        public static string TemplateEdit_Stretch {
            get {
                return ResourceManager.GetString("TemplateEdit_Stretch", tCLgPv2USF);
            }
        }
        
        public static string TemplateEdit_Width {
            get {
                return ResourceManager.GetString("TemplateEdit_Width", tCLgPv2USF);
            }
        }
        
        public static string TemplateEdit_ZIndex {
            get {
                return ResourceManager.GetString("TemplateEdit_ZIndex", tCLgPv2USF);
            }
        }
        
        public static string TemplateLicense_IsDirtyDocument {
            get {
                return ResourceManager.GetString("TemplateLicense_IsDirtyDocument", tCLgPv2USF);
            }
        }
        
        public static string TemplateLicenses {
            get {
                return ResourceManager.GetString("TemplateLicenses", tCLgPv2USF);
            }
        }
        
        public static string TemplateNotFoundException {
            get {
                return ResourceManager.GetString("TemplateNotFoundException", tCLgPv2USF);
            }
        }
        
        public static string Templates {
            get {
                return ResourceManager.GetString("Templates", tCLgPv2USF);
            }
        }
        
        public static string Templates_GoTo {
            get {
                return ResourceManager.GetString("Templates_GoTo", tCLgPv2USF);
            }
        }
        
        public static string TemplateSecurity {
            get {
                return ResourceManager.GetString("TemplateSecurity", tCLgPv2USF);
            }
        }
        
        public static string TemplateSecurity_Export_Error {
            get {
                return ResourceManager.GetString("TemplateSecurity_Export_Error", tCLgPv2USF);
            }
        }
        
        public static string TemplateSecurity_Export_Successfully {
            get {
                return ResourceManager.GetString("TemplateSecurity_Export_Successfully", tCLgPv2USF);
            }
        }
        
        public static string TemplateSecurity_Import_Error {
            get {
                return ResourceManager.GetString("TemplateSecurity_Import_Error", tCLgPv2USF);
            }
        }
        
        public static string TemplateSecurity_Import_Successfully {
            get {
                return ResourceManager.GetString("TemplateSecurity_Import_Successfully", tCLgPv2USF);
            }
        }
        
        public static string TemplateSecurity_Locked {
            get {
                return ResourceManager.GetString("TemplateSecurity_Locked", tCLgPv2USF);
            }
        }
        
        public static string TemplateSecurity_SureDelete {
            get {
                return ResourceManager.GetString("TemplateSecurity_SureDelete", tCLgPv2USF);
            }
        }
        
        public static string TemplateSecurity_TemplatesImported {
            get {
                return ResourceManager.GetString("TemplateSecurity_TemplatesImported", tCLgPv2USF);
            }
        }
        
        public static string TemplateSecurity_Tooltip_CreateLicense {
            get {
                return ResourceManager.GetString("TemplateSecurity_Tooltip_CreateLicense", tCLgPv2USF);
            }
        }
        
        public static string TemplateSecurity_Tooltip_Edit {
            get {
                return ResourceManager.GetString("TemplateSecurity_Tooltip_Edit", tCLgPv2USF);
            }
        }
        
        public static string TemplateSecurity_Tooltip_Open {
            get {
                return ResourceManager.GetString("TemplateSecurity_Tooltip_Open", tCLgPv2USF);
            }
        }
        
        public static string TemplateSecurity_WithoutPermission {
            get {
                return ResourceManager.GetString("TemplateSecurity_WithoutPermission", tCLgPv2USF);
            }
        }
        
        public static string TemplateTagsGrid_Header_OnChange {
            get {
                return ResourceManager.GetString("TemplateTagsGrid_Header_OnChange", tCLgPv2USF);
            }
        }
        
        public static string TextAlignBottom {
            get {
                return ResourceManager.GetString("TextAlignBottom", tCLgPv2USF);
            }
        }
        
        public static string TextAlignCenter {
            get {
                return ResourceManager.GetString("TextAlignCenter", tCLgPv2USF);
            }
        }
        
        public static string TextAlignJustify {
            get {
                return ResourceManager.GetString("TextAlignJustify", tCLgPv2USF);
            }
        }
        
        public static string TextAlignLeft {
            get {
                return ResourceManager.GetString("TextAlignLeft", tCLgPv2USF);
            }
        }
        
        public static string TextAlignRight {
            get {
                return ResourceManager.GetString("TextAlignRight", tCLgPv2USF);
            }
        }
        
        public static string TextAlignTop {
            get {
                return ResourceManager.GetString("TextAlignTop", tCLgPv2USF);
            }
        }
        
        public static string TextWrappingNoWrap {
            get {
                return ResourceManager.GetString("TextWrappingNoWrap", tCLgPv2USF);
            }
        }
        
        public static string TextWrappingWrap {
            get {
                return ResourceManager.GetString("TextWrappingWrap", tCLgPv2USF);
            }
        }
        
        public static string TextWrappingWrapWithOverflow {
            get {
                return ResourceManager.GetString("TextWrappingWrapWithOverflow", tCLgPv2USF);
            }
        }
        
        public static string This_License_doesn_t_have_permission_to_use_this_template {
            get {
                return ResourceManager.GetString("This License doesn\'t have permission to use this template", tCLgPv2USF);
            }
        }
        
        public static string TimeStamp {
            get {
                return ResourceManager.GetString("TimeStamp", tCLgPv2USF);
            }
        }
        
        public static string TitleHorizontalAlignment_InvalidValue {
            get {
                return ResourceManager.GetString("TitleHorizontalAlignment_InvalidValue", tCLgPv2USF);
            }
        }
        
        public static string TOTPConiguration_Description {
            get {
                return ResourceManager.GetString("TOTPConiguration_Description", tCLgPv2USF);
            }
        }
        
        public static string TOTPConiguration_ManualSetup {
            get {
                return ResourceManager.GetString("TOTPConiguration_ManualSetup", tCLgPv2USF);
            }
        }
        
        public static string TOTPConiguration_Title {
            get {
                return ResourceManager.GetString("TOTPConiguration_Title", tCLgPv2USF);
            }
        }
        
        public static string tpErrorDataType {
            get {
                return ResourceManager.GetString("tpErrorDataType", tCLgPv2USF);
            }
        }
        
        public static string tpErrorDynamicVector {
            get {
                return ResourceManager.GetString("tpErrorDynamicVector", tCLgPv2USF);
            }
        }
        
        public static string tpErrorIndex {
            get {
                return ResourceManager.GetString("tpErrorIndex", tCLgPv2USF);
            }
        }
        
        public static string tpErrorMember {
            get {
                return ResourceManager.GetString("tpErrorMember", tCLgPv2USF);
            }
        }
        
        public static string tpErrorPath {
            get {
                return ResourceManager.GetString("tpErrorPath", tCLgPv2USF);
            }
        }
        
        public static string tpErrorProperty {
            get {
                return ResourceManager.GetString("tpErrorProperty", tCLgPv2USF);
            }
        }
        
        public static string tpErrorSintax {
            get {
                return ResourceManager.GetString("tpErrorSintax", tCLgPv2USF);
            }
        }
        
        public static string tpErrorTag {
            get {
                return ResourceManager.GetString("tpErrorTag", tCLgPv2USF);
            }
        }
        
        public static string tpErrorTagScrenTag {
            get {
                return ResourceManager.GetString("tpErrorTagScrenTag", tCLgPv2USF);
            }
        }
        
        public static string TreeView_DragandDrop {
            get {
                return ResourceManager.GetString("TreeView_DragandDrop", tCLgPv2USF);
            }
        }
        
        public static string TreeView_NodeWithReservedWords {
            get {
                return ResourceManager.GetString("TreeView_NodeWithReservedWords", tCLgPv2USF);
            }
        }
        
        public static string TreeView_SortBy {
            get {
                return ResourceManager.GetString("TreeView_SortBy", tCLgPv2USF);
            }
        }
        
        public static string TreeView_SortByName {
            get {
                return ResourceManager.GetString("TreeView_SortByName", tCLgPv2USF);
            }
        }
        
        public static string TreeView_SortByType {
            get {
                return ResourceManager.GetString("TreeView_SortByType", tCLgPv2USF);
            }
        }
        
        public static string Trend_ContextMenu_Filter1d {
            get {
                return ResourceManager.GetString("Trend_ContextMenu_Filter1d", tCLgPv2USF);
            }
        }
        
        public static string Trend_ContextMenu_Filter1h {
            get {
                return ResourceManager.GetString("Trend_ContextMenu_Filter1h", tCLgPv2USF);
            }
        }
        
        public static string Trend_ContextMenu_Filter1w {
            get {
                return ResourceManager.GetString("Trend_ContextMenu_Filter1w", tCLgPv2USF);
            }
        }
        
        public static string Trend_ContextMenu_Filter30m {
            get {
                return ResourceManager.GetString("Trend_ContextMenu_Filter30m", tCLgPv2USF);
            }
        }
        
        public static string Trend_ContextMenu_Filter30s {
            get {
                return ResourceManager.GetString("Trend_ContextMenu_Filter30s", tCLgPv2USF);
            }
        }
        
        public static string Trend_Customize {
            get {
                return ResourceManager.GetString("Trend_Customize", tCLgPv2USF);
            }
        }
        
        public static string Trend_Duration_OutOfRange {
            get {
                return ResourceManager.GetString("Trend_Duration_OutOfRange", tCLgPv2USF);
            }
        }
        
        public static string Trend_Edit_SameName {
            get {
                return ResourceManager.GetString("Trend_Edit_SameName", tCLgPv2USF);
            }
        }
        
        public static string Trend_EmptyPenParameter {
            get {
                return ResourceManager.GetString("Trend_EmptyPenParameter", tCLgPv2USF);
            }
        }
        
        public static string Trend_Error_Parse_EndDate {
            get {
                return ResourceManager.GetString("Trend_Error_Parse_EndDate", tCLgPv2USF);
            }
        }
        
        public static string Trend_Error_Parse_InitialDate {
            get {
                return ResourceManager.GetString("Trend_Error_Parse_InitialDate", tCLgPv2USF);
            }
        }
        
        public static string Trend_ExportCsv_Error_Exception {
            get {
                return ResourceManager.GetString("Trend_ExportCsv_Error_Exception", tCLgPv2USF);
            }
        }
        
        public static string Trend_ExportCsv_Error_Extension {
            get {
                return ResourceManager.GetString("Trend_ExportCsv_Error_Extension", tCLgPv2USF);
            }
        }
        
        public static string Trend_ExportCsv_Error_Path {
            get {
                return ResourceManager.GetString("Trend_ExportCsv_Error_Path", tCLgPv2USF);
            }
        }
        
        public static string Trend_Function_Error_NoPen {
            get {
                return ResourceManager.GetString("Trend_Function_Error_NoPen", tCLgPv2USF);
            }
        }
        
        public static string Trend_Grid_CursorValue {
            get {
                return ResourceManager.GetString("Trend_Grid_CursorValue", tCLgPv2USF);
            }
        }
        
        public static string Trend_Grid_Description {
            get {
                return ResourceManager.GetString("Trend_Grid_Description", tCLgPv2USF);
            }
        }
        
        public static string Trend_Grid_Hide {
            get {
                return ResourceManager.GetString("Trend_Grid_Hide", tCLgPv2USF);
            }
        }
        
        public static string Trend_Grid_Interpolated {
            get {
                return ResourceManager.GetString("Trend_Grid_Interpolated", tCLgPv2USF);
            }
        }
        
        public static string Trend_Grid_LineStyle {
            get {
                return ResourceManager.GetString("Trend_Grid_LineStyle", tCLgPv2USF);
            }
        }
        
        public static string Trend_Grid_MarkerType {
            get {
                return ResourceManager.GetString("Trend_Grid_MarkerType", tCLgPv2USF);
            }
        }
        
        public static string Trend_Grid_Max {
            get {
                return ResourceManager.GetString("Trend_Grid_Max", tCLgPv2USF);
            }
        }
        
        public static string Trend_Grid_Min {
            get {
                return ResourceManager.GetString("Trend_Grid_Min", tCLgPv2USF);
            }
        }
        
        public static string Trend_Grid_PenColor {
            get {
                return ResourceManager.GetString("Trend_Grid_PenColor", tCLgPv2USF);
            }
        }
        
        public static string Trend_Grid_RenderType {
            get {
                return ResourceManager.GetString("Trend_Grid_RenderType", tCLgPv2USF);
            }
        }
        
        public static string Trend_Grid_Reset {
            get {
                return ResourceManager.GetString("Trend_Grid_Reset", tCLgPv2USF);
            }
        }
        
        public static string Trend_Grid_Sample {
            get {
                return ResourceManager.GetString("Trend_Grid_Sample", tCLgPv2USF);
            }
        }
        
        public static string Trend_Grid_ShowLegend {
            get {
                return ResourceManager.GetString("Trend_Grid_ShowLegend", tCLgPv2USF);
            }
        }
        
        public static string Trend_Grid_Tag {
            get {
                return ResourceManager.GetString("Trend_Grid_Tag", tCLgPv2USF);
            }
        }
        
        public static string Trend_Grid_TagValue {
            get {
                return ResourceManager.GetString("Trend_Grid_TagValue", tCLgPv2USF);
            }
        }
        
        public static string Trend_Grid_Thickness {
            get {
                return ResourceManager.GetString("Trend_Grid_Thickness", tCLgPv2USF);
            }
        }
        
        public static string Trend_InvalidParameter {
            get {
                return ResourceManager.GetString("Trend_InvalidParameter", tCLgPv2USF);
            }
        }
        
        public static string Trend_InvalidParameterCreate {
            get {
                return ResourceManager.GetString("Trend_InvalidParameterCreate", tCLgPv2USF);
            }
        }
        
        public static string Trend_InvalidPenParameter {
            get {
                return ResourceManager.GetString("Trend_InvalidPenParameter", tCLgPv2USF);
            }
        }
        
        public static string Trend_LegendPosition {
            get {
                return ResourceManager.GetString("Trend_LegendPosition", tCLgPv2USF);
            }
        }
        
        public static string Trend_LegendPosition_BottomCenter {
            get {
                return ResourceManager.GetString("Trend_LegendPosition_BottomCenter", tCLgPv2USF);
            }
        }
        
        public static string Trend_LegendPosition_BottomLeft {
            get {
                return ResourceManager.GetString("Trend_LegendPosition_BottomLeft", tCLgPv2USF);
            }
        }
        
        public static string Trend_LegendPosition_BottomRight {
            get {
                return ResourceManager.GetString("Trend_LegendPosition_BottomRight", tCLgPv2USF);
            }
        }
        
        public static string Trend_LegendPosition_MiddleLeft {
            get {
                return ResourceManager.GetString("Trend_LegendPosition_MiddleLeft", tCLgPv2USF);
            }
        }
        
        public static string Trend_LegendPosition_MiddleRight {
            get {
                return ResourceManager.GetString("Trend_LegendPosition_MiddleRight", tCLgPv2USF);
            }
        }
        
        public static string Trend_LegendPosition_TopCenter {
            get {
                return ResourceManager.GetString("Trend_LegendPosition_TopCenter", tCLgPv2USF);
            }
        }
        
        public static string Trend_LegendPosition_TopLeft {
            get {
                return ResourceManager.GetString("Trend_LegendPosition_TopLeft", tCLgPv2USF);
            }
        }
        
        public static string Trend_LegendPosition_TopRight {
            get {
                return ResourceManager.GetString("Trend_LegendPosition_TopRight", tCLgPv2USF);
            }
        }
        
        public static string Trend_LineStyleParameter {
            get {
                return ResourceManager.GetString("Trend_LineStyleParameter", tCLgPv2USF);
            }
        }
        
        public static string Trend_LoadConfig_Exception {
            get {
                return ResourceManager.GetString("Trend_LoadConfig_Exception", tCLgPv2USF);
            }
        }
        
        public static string Trend_LoadConfig_NoFile {
            get {
                return ResourceManager.GetString("Trend_LoadConfig_NoFile", tCLgPv2USF);
            }
        }
        
        public static string Trend_MarkerParameter {
            get {
                return ResourceManager.GetString("Trend_MarkerParameter", tCLgPv2USF);
            }
        }
    }
}
