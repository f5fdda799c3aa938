namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string FontChooser_Descriptive {
            get {
                return ResourceManager.GetString("FontChooser_Descriptive", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_Feature {
            get {
                return ResourceManager.GetString("FontChooser_Feature", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_FontDescription {
            get {
                return ResourceManager.GetString("FontChooser_FontDescription", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_FontFamily {
            get {
                return ResourceManager.GetString("FontChooser_FontFamily", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_License {
            get {
                return ResourceManager.GetString("FontChooser_License", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_Overline {
            get {
                return ResourceManager.GetString("FontChooser_Overline", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_Preview {
            get {
                return ResourceManager.GetString("FontChooser_Preview", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_Sample {
            get {
                return ResourceManager.GetString("FontChooser_Sample", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_Sample_FontFamily {
            get {
                return ResourceManager.GetString("FontChooser_Sample_FontFamily", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_Sample_Points {
            get {
                return ResourceManager.GetString("FontChooser_Sample_Points", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_Sample_Typeface {
            get {
                return ResourceManager.GetString("FontChooser_Sample_Typeface", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_Samples {
            get {
                return ResourceManager.GetString("FontChooser_Samples", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_Selection {
            get {
                return ResourceManager.GetString("FontChooser_Selection", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_Size {
            get {
                return ResourceManager.GetString("FontChooser_Size", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_Strikethrough {
            get {
                return ResourceManager.GetString("FontChooser_Strikethrough", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_Title {
            get {
                return ResourceManager.GetString("FontChooser_Title", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_TypeFace {
            get {
                return ResourceManager.GetString("FontChooser_TypeFace", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_Typographic {
            get {
                return ResourceManager.GetString("FontChooser_Typographic", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_Underline {
            get {
                return ResourceManager.GetString("FontChooser_Underline", tCLgPv2USF);
            }
        }
        
        public static string Freeze_Deadband {
            get {
                return ResourceManager.GetString("Freeze_Deadband", tCLgPv2USF);
            }
        }
        
        public static string Freeze_IsEnabled {
            get {
                return ResourceManager.GetString("Freeze_IsEnabled", tCLgPv2USF);
            }
        }
        
        public static string Freeze_Message {
            get {
                return ResourceManager.GetString("Freeze_Message", tCLgPv2USF);
            }
        }
        
        public static string Freeze_Priority {
            get {
                return ResourceManager.GetString("Freeze_Priority", tCLgPv2USF);
            }
        }
        
        public static string FreezeAlarm_Header_DeadBand {
            get {
                return ResourceManager.GetString("FreezeAlarm_Header_DeadBand", tCLgPv2USF);
            }
        }
        
        public static string FreezeWatchDogAlarm_Header_Enable {
            get {
                return ResourceManager.GetString("FreezeWatchDogAlarm_Header_Enable", tCLgPv2USF);
            }
        }
        
        public static string FreezeWatchDogAlarm_Header_Time {
            get {
                return ResourceManager.GetString("FreezeWatchDogAlarm_Header_Time", tCLgPv2USF);
            }
        }
        
        public static string FrequencyException {
            get {
                return ResourceManager.GetString("FrequencyException", tCLgPv2USF);
            }
        }
        
        public static string Frozen {
            get {
                return ResourceManager.GetString("Frozen", tCLgPv2USF);
            }
        }
        
        public static string FuncLibrary_CompilerError {
            get {
                return ResourceManager.GetString("FuncLibrary_CompilerError", tCLgPv2USF);
            }
        }
        
        public static string FunctinLibrary_EndRegionExpected {
            get {
                return ResourceManager.GetString("FunctinLibrary_EndRegionExpected", tCLgPv2USF);
            }
        }
        
        public static string FunctinLibrary_EndRegionUnexpected {
            get {
                return ResourceManager.GetString("FunctinLibrary_EndRegionUnexpected", tCLgPv2USF);
            }
        }
        
        public static string FunctionLibrary_Error {
            get {
                return ResourceManager.GetString("FunctionLibrary_Error", tCLgPv2USF);
            }
        }
        
        public static string FunctionLibrary_Error_NullDocument {
            get {
                return ResourceManager.GetString("FunctionLibrary_Error_NullDocument", tCLgPv2USF);
            }
        }
        
        public static string FunctionLibrary_Import_DocumentAlreadyExist {
            get {
                return ResourceManager.GetString("FunctionLibrary_Import_DocumentAlreadyExist", tCLgPv2USF);
            }
        }
        
        public static string FunctionLibrary_MethodError {
            get {
                return ResourceManager.GetString("FunctionLibrary_MethodError", tCLgPv2USF);
            }
        }
        
        public static string FunctionLibrary_ParametersError {
            get {
                return ResourceManager.GetString("FunctionLibrary_ParametersError", tCLgPv2USF);
            }
        }
        
        public static string FunctionLibraryEditor_Name {
            get {
                return ResourceManager.GetString("FunctionLibraryEditor_Name", tCLgPv2USF);
            }
        }
        
        public static string FunctionLibraryException {
            get {
                return ResourceManager.GetString("FunctionLibraryException", tCLgPv2USF);
            }
        }
        
        public static string G_ModeView {
            get {
                return ResourceManager.GetString("G_ModeView", tCLgPv2USF);
            }
        }
        
        public static string GAbstractGraph_NegativeIntervalAxis {
            get {
                return ResourceManager.GetString("GAbstractGraph_NegativeIntervalAxis", tCLgPv2USF);
            }
        }
        
        public static string GAlarm_DifferentTypes {
            get {
                return ResourceManager.GetString("GAlarm_DifferentTypes", tCLgPv2USF);
            }
        }
        
        public static string GAlarm_NamePrefix {
            get {
                return ResourceManager.GetString("GAlarm_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GAlarm_StartGreaterThanEnd_Msg {
            get {
                return ResourceManager.GetString("GAlarm_StartGreaterThanEnd_Msg", tCLgPv2USF);
            }
        }
        
        public static string GAlarm_StartGreaterThanEnd_Title {
            get {
                return ResourceManager.GetString("GAlarm_StartGreaterThanEnd_Title", tCLgPv2USF);
            }
        }
        
        public static string GAlarmType_OptionEvent {
            get {
                return ResourceManager.GetString("GAlarmType_OptionEvent", tCLgPv2USF);
            }
        }
        
        public static string GAlarmType_OptionEventAndHistory {
            get {
                return ResourceManager.GetString("GAlarmType_OptionEventAndHistory", tCLgPv2USF);
            }
        }
        
        public static string GAlarmType_OptionHistory {
            get {
                return ResourceManager.GetString("GAlarmType_OptionHistory", tCLgPv2USF);
            }
        }
        
        public static string GAlarmType_OptionOnline {
            get {
                return ResourceManager.GetString("GAlarmType_OptionOnline", tCLgPv2USF);
            }
        }
        
        public static string GBarGraph_DefaultTitle {
            get {
                return ResourceManager.GetString("GBarGraph_DefaultTitle", tCLgPv2USF);
            }
        }
        
        public static string GBarGraph_NamePrefix {
            get {
                return ResourceManager.GetString("GBarGraph_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GBitmap_Error_ExceptionInSetAccessor {
            get {
                return ResourceManager.GetString("GBitmap_Error_ExceptionInSetAccessor", tCLgPv2USF);
            }
        }
        
        public static string GBitmap_Error_ImageAlreadyDefined {
            get {
                return ResourceManager.GetString("GBitmap_Error_ImageAlreadyDefined", tCLgPv2USF);
            }
        }
        
        public static string GBitmap_Error_ImageIsDynamic {
            get {
                return ResourceManager.GetString("GBitmap_Error_ImageIsDynamic", tCLgPv2USF);
            }
        }
        
        public static string GBitmap_Error_ImageLibraryNotFound {
            get {
                return ResourceManager.GetString("GBitmap_Error_ImageLibraryNotFound", tCLgPv2USF);
            }
        }
        
        public static string GBitmap_Error_ImageNotExist {
            get {
                return ResourceManager.GetString("GBitmap_Error_ImageNotExist", tCLgPv2USF);
            }
        }
        
        public static string GBitmap_Error_InvalidExtension {
            get {
                return ResourceManager.GetString("GBitmap_Error_InvalidExtension", tCLgPv2USF);
            }
        }
        
        public static string GBitmap_NamePrefix {
            get {
                return ResourceManager.GetString("GBitmap_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GBrowser_NamePrefix {
            get {
                return ResourceManager.GetString("GBrowser_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GBrowserCtrl_NotLoad {
            get {
                return ResourceManager.GetString("GBrowserCtrl_NotLoad", tCLgPv2USF);
            }
        }
        
        public static string GButton_NamePrefix {
            get {
                return ResourceManager.GetString("GButton_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GButton_TargetNotFound {
            get {
                return ResourceManager.GetString("GButton_TargetNotFound", tCLgPv2USF);
            }
        }
        
        public static string GCheckBox_NamePrefix {
            get {
                return ResourceManager.GetString("GCheckBox_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GComboBox_NamePrefix {
            get {
                return ResourceManager.GetString("GComboBox_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GComboBox_NewItemContent {
            get {
                return ResourceManager.GetString("GComboBox_NewItemContent", tCLgPv2USF);
            }
        }
        
        public static string GCornerRadius_InvalidValue {
            get {
                return ResourceManager.GetString("GCornerRadius_InvalidValue", tCLgPv2USF);
            }
        }
        
        public static string GDashboard_InsertTemplate_Error_BlockedTemplate {
            get {
                return ResourceManager.GetString("GDashboard_InsertTemplate_Error_BlockedTemplate", tCLgPv2USF);
            }
        }
        
        public static string GDashboard_TemplateLoad_Error_BlockedTemplate {
            get {
                return ResourceManager.GetString("GDashboard_TemplateLoad_Error_BlockedTemplate", tCLgPv2USF);
            }
        }
        
        public static string GDashboard_TemplateLoad_Error_CyclicReference {
            get {
                return ResourceManager.GetString("GDashboard_TemplateLoad_Error_CyclicReference", tCLgPv2USF);
            }
        }
        
        public static string GDashboard_TemplateLoad_Error_Validation {
            get {
                return ResourceManager.GetString("GDashboard_TemplateLoad_Error_Validation", tCLgPv2USF);
            }
        }
        
        public static string GDashboard_TemplateLoad_Warning_IgnoredTemplate {
            get {
                return ResourceManager.GetString("GDashboard_TemplateLoad_Warning_IgnoredTemplate", tCLgPv2USF);
            }
        }
        
        public static string GDashboard_InsertTemplate_Error_DocNotFound {
            get {
                return ResourceManager.GetString("GDashboard_InsertTemplate_Error_DocNotFound", tCLgPv2USF);
            }
        }
        
        public static string GDashboard_InsertTemplate_Error_Exception {
            get {
                return ResourceManager.GetString("GDashboard_InsertTemplate_Error_Exception", tCLgPv2USF);
            }
        }
        
        public static string GDashboard_InsertTemplate_Error_InvalidTag {
            get {
                return ResourceManager.GetString("GDashboard_InsertTemplate_Error_InvalidTag", tCLgPv2USF);
            }
        }
        
        public static string GDashboard_NamePrefix {
            get {
                return ResourceManager.GetString("GDashboard_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GDataGrid_NamePrefix {
            get {
                return ResourceManager.GetString("GDataGrid_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GDocPropResizeMode_CanMinimize {
            get {
                return ResourceManager.GetString("GDocPropResizeMode_CanMinimize", tCLgPv2USF);
            }
        }
        
        public static string GDocPropResizeMode_CanResize {
            get {
                return ResourceManager.GetString("GDocPropResizeMode_CanResize", tCLgPv2USF);
            }
        }
        
        public static string GDocPropResizeMode_NoResize {
            get {
                return ResourceManager.GetString("GDocPropResizeMode_NoResize", tCLgPv2USF);
            }
        }
        
        public static string GDocPropWindowsStartupLocation_CenterOwner {
            get {
                return ResourceManager.GetString("GDocPropWindowsStartupLocation_CenterOwner", tCLgPv2USF);
            }
        }
        
        public static string GDocPropWindowsStartupLocation_CenterScreen {
            get {
                return ResourceManager.GetString("GDocPropWindowsStartupLocation_CenterScreen", tCLgPv2USF);
            }
        }
        
        public static string GDocPropWindowsStartupLocation_Manual {
            get {
                return ResourceManager.GetString("GDocPropWindowsStartupLocation_Manual", tCLgPv2USF);
            }
        }
        
        public static string GDocPropWindowsStyle_3DBorder {
            get {
                return ResourceManager.GetString("GDocPropWindowsStyle_3DBorder", tCLgPv2USF);
            }
        }
        
        public static string GDocPropWindowsStyle_None {
            get {
                return ResourceManager.GetString("GDocPropWindowsStyle_None", tCLgPv2USF);
            }
        }
        
        public static string GDocPropWindowsStyle_SingleBorder {
            get {
                return ResourceManager.GetString("GDocPropWindowsStyle_SingleBorder", tCLgPv2USF);
            }
        }
        
        public static string GDocPropWindowsStyle_ToolWindow {
            get {
                return ResourceManager.GetString("GDocPropWindowsStyle_ToolWindow", tCLgPv2USF);
            }
        }
        
        public static string GDocPropWindowType_Regular {
            get {
                return ResourceManager.GetString("GDocPropWindowType_Regular", tCLgPv2USF);
            }
        }
        
        public static string GDocPropWindowType_WithTag {
            get {
                return ResourceManager.GetString("GDocPropWindowType_WithTag", tCLgPv2USF);
            }
        }
        
        public static string GEllipse_NamePrefix {
            get {
                return ResourceManager.GetString("GEllipse_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GeneralValidation_Error {
            get {
                return ResourceManager.GetString("GeneralValidation_Error", tCLgPv2USF);
            }
        }
        
        public static string GeneralValidation_FinalizeDocumentValidation {
            get {
                return ResourceManager.GetString("GeneralValidation_FinalizeDocumentValidation", tCLgPv2USF);
            }
        }
        
        public static string GeneralValidation_FinalizeValidation {
            get {
                return ResourceManager.GetString("GeneralValidation_FinalizeValidation", tCLgPv2USF);
            }
        }
        
        public static string GeneralValidation_IncrementalValidationSummary {
            get {
                return ResourceManager.GetString("GeneralValidation_IncrementalValidationSummary", tCLgPv2USF);
            }
        }
        
        public static string GeneralValidation_InitializeDocumentValidation {
            get {
                return ResourceManager.GetString("GeneralValidation_InitializeDocumentValidation", tCLgPv2USF);
            }
        }
        
        public static string GeneralValidation_InitializeValidation {
            get {
                return ResourceManager.GetString("GeneralValidation_InitializeValidation", tCLgPv2USF);
            }
        }
        
        public static string GeneratePdfAsync_UnexpectedException {
            get {
                return ResourceManager.GetString("GeneratePdfAsync_UnexpectedException", tCLgPv2USF);
            }
        }
        
        public static string GetDirectoriesError {
            get {
                return ResourceManager.GetString("GetDirectoriesError", tCLgPv2USF);
            }
        }
        
        public static string GetKeys_Exception {
            get {
                return ResourceManager.GetString("GetKeys_Exception", tCLgPv2USF);
            }
        }
        
        public static string GetTagAlarmStatus_Error_InvalidTag {
            get {
                return ResourceManager.GetString("GetTagAlarmStatus_Error_InvalidTag", tCLgPv2USF);
            }
        }
        
        public static string GetTagAlarmStatus_Error_InvalidTagType {
            get {
                return ResourceManager.GetString("GetTagAlarmStatus_Error_InvalidTagType", tCLgPv2USF);
            }
        }
        
        public static string GetTagAlarmStatus_Error_InvalidType {
            get {
                return ResourceManager.GetString("GetTagAlarmStatus_Error_InvalidType", tCLgPv2USF);
            }
        }
        
        public static string GetTagProperty_InvalidTag {
            get {
                return ResourceManager.GetString("GetTagProperty_InvalidTag", tCLgPv2USF);
            }
        }
        
        public static string GFont_BoldText {
            get {
                return ResourceManager.GetString("GFont_BoldText", tCLgPv2USF);
            }
        }
        
        public static string GFont_BoldTooltip {
            get {
                return ResourceManager.GetString("GFont_BoldTooltip", tCLgPv2USF);
            }
        }
        
        public static string GFont_FontSizeTooltip {
            get {
                return ResourceManager.GetString("GFont_FontSizeTooltip", tCLgPv2USF);
            }
        }
        
        public static string GFont_ItalicTooltip {
            get {
                return ResourceManager.GetString("GFont_ItalicTooltip", tCLgPv2USF);
            }
        }
        
        public static string GFont_UnderlineText {
            get {
                return ResourceManager.GetString("GFont_UnderlineText", tCLgPv2USF);
            }
        }
        
        public static string GFont_UnderlineTooltip {
            get {
                return ResourceManager.GetString("GFont_UnderlineTooltip", tCLgPv2USF);
            }
        }
        
        public static string GGroupBox_NamePrefix {
            get {
                return ResourceManager.GetString("GGroupBox_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GGrouping_NamePrefix {
            get {
                return ResourceManager.GetString("GGrouping_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GGroupScreen_Description_HorizontalScroll {
            get {
                return ResourceManager.GetString("GGroupScreen_Description_HorizontalScroll", tCLgPv2USF);
            }
        }
        
        public static string GGroupScreen_Description_SelectedScreen {
            get {
                return ResourceManager.GetString("GGroupScreen_Description_SelectedScreen", tCLgPv2USF);
            }
        }
        
        public static string GGroupScreen_Description_VerticalScroll {
            get {
                return ResourceManager.GetString("GGroupScreen_Description_VerticalScroll", tCLgPv2USF);
            }
        }
        
        public static string GGroupScreen_Display_HorizontalScroll {
            get {
                return ResourceManager.GetString("GGroupScreen_Display_HorizontalScroll", tCLgPv2USF);
            }
        }
        
        public static string GGroupScreen_Display_SelectedScreen {
            get {
                return ResourceManager.GetString("GGroupScreen_Display_SelectedScreen", tCLgPv2USF);
            }
        }
        
        public static string GGroupScreen_Display_VerticalScroll {
            get {
                return ResourceManager.GetString("GGroupScreen_Display_VerticalScroll", tCLgPv2USF);
            }
        }
        
        public static string GGroupScreen_InitialScreenCrossReference {
            get {
                return ResourceManager.GetString("GGroupScreen_InitialScreenCrossReference", tCLgPv2USF);
            }
        }
        
        public static string GGroupScreen_InitialScreenDoesNotExist {
            get {
                return ResourceManager.GetString("GGroupScreen_InitialScreenDoesNotExist", tCLgPv2USF);
            }
        }
        
        public static string GGroupScreen_NoneInitialScreen {
            get {
                return ResourceManager.GetString("GGroupScreen_NoneInitialScreen", tCLgPv2USF);
            }
        }
        
        public static string GLabel_NamePrefix {
            get {
                return ResourceManager.GetString("GLabel_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GLine_NamePrefix {
            get {
                return ResourceManager.GetString("GLine_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GListBox_NamePrefix {
            get {
                return ResourceManager.GetString("GListBox_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GListBox_NewItemContent {
            get {
                return ResourceManager.GetString("GListBox_NewItemContent", tCLgPv2USF);
            }
        }
        
        public static string GMenu_NamePrefix {
            get {
                return ResourceManager.GetString("GMenu_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GMenu_SampleMenuItemTile {
            get {
                return ResourceManager.GetString("GMenu_SampleMenuItemTile", tCLgPv2USF);
            }
        }
        
        public static string GMenuItem_NewItem {
            get {
                return ResourceManager.GetString("GMenuItem_NewItem", tCLgPv2USF);
            }
        }
        
        public static string GMenuOrientation_Horizontal {
            get {
                return ResourceManager.GetString("GMenuOrientation_Horizontal", tCLgPv2USF);
            }
        }
        
        public static string GMenuOrientation_Vertical {
            get {
                return ResourceManager.GetString("GMenuOrientation_Vertical", tCLgPv2USF);
            }
        }
        
        public static string GNetControl_NamePrefix {
            get {
                return ResourceManager.GetString("GNetControl_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GNetControl_ReplaceExistingLibrary {
            get {
                return ResourceManager.GetString("GNetControl_ReplaceExistingLibrary", tCLgPv2USF);
            }
        }
        
        public static string GNetControl_ReplaceExistingLibrary_Caption {
            get {
                return ResourceManager.GetString("GNetControl_ReplaceExistingLibrary_Caption", tCLgPv2USF);
            }
        }
        
        public static string GNetControl_WebNotSupported {
            get {
                return ResourceManager.GetString("GNetControl_WebNotSupported", tCLgPv2USF);
            }
        }
        
        public static string GPieGraph_DefaultTitle {
            get {
                return ResourceManager.GetString("GPieGraph_DefaultTitle", tCLgPv2USF);
            }
        }
        
        public static string GPieGraph_NamePrefix {
            get {
                return ResourceManager.GetString("GPieGraph_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GPolygon_NamePrefix {
            get {
                return ResourceManager.GetString("GPolygon_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GPolyline_NamePrefix {
            get {
                return ResourceManager.GetString("GPolyline_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GRadarGraph_DefaultTitle {
            get {
                return ResourceManager.GetString("GRadarGraph_DefaultTitle", tCLgPv2USF);
            }
        }
        
        public static string GRadarGraph_NamePrefix {
            get {
                return ResourceManager.GetString("GRadarGraph_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GRadioButton_NamePrefix {
            get {
                return ResourceManager.GetString("GRadioButton_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string Graphic_PrintTo_PrinterNotFound {
            get {
                return ResourceManager.GetString("Graphic_PrintTo_PrinterNotFound", tCLgPv2USF);
            }
        }
        
        public static string GraphicDoesNotHaveScreenTag {
            get {
                return ResourceManager.GetString("GraphicDoesNotHaveScreenTag", tCLgPv2USF);
            }
        }
        
        public static string Graphics_Alarm_RowRemoved {
            get {
                return ResourceManager.GetString("Graphics_Alarm_RowRemoved", tCLgPv2USF);
            }
        }
        
        public static string Graphics_Chart_AxisLengthDoesntMatch {
            get {
                return ResourceManager.GetString("Graphics_Chart_AxisLengthDoesntMatch", tCLgPv2USF);
            }
        }
        
        public static string Graphics_Chart_AxisXAsNumber {
            get {
                return ResourceManager.GetString("Graphics_Chart_AxisXAsNumber", tCLgPv2USF);
            }
        }
        
        public static string Graphics_Chart_AxisXAsString {
            get {
                return ResourceManager.GetString("Graphics_Chart_AxisXAsString", tCLgPv2USF);
            }
        }
        
        public static string Graphics_Chart_InvalidTagInCategory {
            get {
                return ResourceManager.GetString("Graphics_Chart_InvalidTagInCategory", tCLgPv2USF);
            }
        }
        
        public static string Graphics_Chart_InvalidTagInSerie {
            get {
                return ResourceManager.GetString("Graphics_Chart_InvalidTagInSerie", tCLgPv2USF);
            }
        }
        
        public static string Graphics_CouldnotFoundDll {
            get {
                return ResourceManager.GetString("Graphics_CouldnotFoundDll", tCLgPv2USF);
            }
        }
        
        public static string Graphics_InvalidURL {
            get {
                return ResourceManager.GetString("Graphics_InvalidURL", tCLgPv2USF);
            }
        }
        
        public static string Graphics_Line_CantRemovePoint {
            get {
                return ResourceManager.GetString("Graphics_Line_CantRemovePoint", tCLgPv2USF);
            }
        }
        
        public static string Graphics_Save_Language_IsDirty {
            get {
                return ResourceManager.GetString("Graphics_Save_Language_IsDirty", tCLgPv2USF);
            }
        }
        
        public static string Graphics_StartupScreenNotFound {
            get {
                return ResourceManager.GetString("Graphics_StartupScreenNotFound", tCLgPv2USF);
            }
        }
        
        public static string GraphicsController_SymbolGenerateFile_LinuxNotImplemented {
            get {
                return ResourceManager.GetString("GraphicsController_SymbolGenerateFile_LinuxNotImplemented", tCLgPv2USF);
            }
        }
        
        public static string GraphicsController_TryGenerateSymbol_WebPathError {
            get {
                return ResourceManager.GetString("GraphicsController_TryGenerateSymbol_WebPathError", tCLgPv2USF);
            }
        }
        
        public static string GraphicsManager_ScreenClosed {
            get {
                return ResourceManager.GetString("GraphicsManager_ScreenClosed", tCLgPv2USF);
            }
        }
        
        public static string GraphicsManager_ScreenOpened {
            get {
                return ResourceManager.GetString("GraphicsManager_ScreenOpened", tCLgPv2USF);
            }
        }
        
        public static string GRectangle_NamePrefix {
            get {
                return ResourceManager.GetString("GRectangle_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string Grid_Description {
            get {
                return ResourceManager.GetString("Grid_Description", tCLgPv2USF);
            }
        }
        
        public static string Grid_File {
            get {
                return ResourceManager.GetString("Grid_File", tCLgPv2USF);
            }
        }
        
        public static string Grid_Filter {
            get {
                return ResourceManager.GetString("Grid_Filter", tCLgPv2USF);
            }
        }
        
        public static string Grid_Info {
            get {
                return ResourceManager.GetString("Grid_Info", tCLgPv2USF);
            }
        }
        
        public static string Grid_IsDTE {
            get {
                return ResourceManager.GetString("Grid_IsDTE", tCLgPv2USF);
            }
        }
        
        public static string Grid_IsUDT {
            get {
                return ResourceManager.GetString("Grid_IsUDT", tCLgPv2USF);
            }
        }
        
        public static string Grid_Line {
            get {
                return ResourceManager.GetString("Grid_Line", tCLgPv2USF);
            }
        }
        
        public static string Grid_Message {
            get {
                return ResourceManager.GetString("Grid_Message", tCLgPv2USF);
            }
        }
        
        public static string Grid_Object {
            get {
                return ResourceManager.GetString("Grid_Object", tCLgPv2USF);
            }
        }
        
        public static string Grid_Reference {
            get {
                return ResourceManager.GetString("Grid_Reference", tCLgPv2USF);
            }
        }
        
        public static string Grid_TimeStamp {
            get {
                return ResourceManager.GetString("Grid_TimeStamp", tCLgPv2USF);
            }
        }
        
        public static string Grid_Type {
            get {
                return ResourceManager.GetString("Grid_Type", tCLgPv2USF);
            }
        }
        
        public static string Grid_Value {
            get {
                return ResourceManager.GetString("Grid_Value", tCLgPv2USF);
            }
        }
        
        public static string GroupScreen_Error_Display {
            get {
                return ResourceManager.GetString("GroupScreen_Error_Display", tCLgPv2USF);
            }
        }
        
        public static string GScatterGraph_DefaultTitle {
            get {
                return ResourceManager.GetString("GScatterGraph_DefaultTitle", tCLgPv2USF);
            }
        }
        
        public static string GScatterGraph_NamePrefix {
            get {
                return ResourceManager.GetString("GScatterGraph_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GScreen_NamePrefix {
            get {
                return ResourceManager.GetString("GScreen_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GSlider_NamePrefix {
            get {
                return ResourceManager.GetString("GSlider_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GSmartMessage_NamePrefix {
            get {
                return ResourceManager.GetString("GSmartMessage_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GSymbol_Download_Log {
            get {
                return ResourceManager.GetString("GSymbol_Download_Log", tCLgPv2USF);
            }
        }
        
        public static string GSymbol_Download_Tooltip {
            get {
                return ResourceManager.GetString("GSymbol_Download_Tooltip", tCLgPv2USF);
            }
        }
        
        public static string GSymbol_NamePrefix {
            get {
                return ResourceManager.GetString("GSymbol_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GSymbol_OverrideImage {
            get {
                return ResourceManager.GetString("GSymbol_OverrideImage", tCLgPv2USF);
            }
        }
        
        public static string GSymbol_OverrideImage_Title {
            get {
                return ResourceManager.GetString("GSymbol_OverrideImage_Title", tCLgPv2USF);
            }
        }
        
        public static string GTab_ChildArealyUsedSaveHTMLError {
            get {
                return ResourceManager.GetString("GTab_ChildArealyUsedSaveHTMLError", tCLgPv2USF);
            }
        }
        
        public static string GTab_ChildSaveHTMLError {
            get {
                return ResourceManager.GetString("GTab_ChildSaveHTMLError", tCLgPv2USF);
            }
        }
        
        public static string GTab_NamePrefix {
            get {
                return ResourceManager.GetString("GTab_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GTab_NotFoundTab {
            get {
                return ResourceManager.GetString("GTab_NotFoundTab", tCLgPv2USF);
            }
        }
        
        public static string GTab_SampleTabTitle {
            get {
                return ResourceManager.GetString("GTab_SampleTabTitle", tCLgPv2USF);
            }
        }
        
        public static string GTabConfigDlg_Error {
            get {
                return ResourceManager.GetString("GTabConfigDlg_Error", tCLgPv2USF);
            }
        }
        
        public static string GTabConfigDlg_Error_Title {
            get {
                return ResourceManager.GetString("GTabConfigDlg_Error_Title", tCLgPv2USF);
            }
        }
        
        public static string GTextBox_NamePrefix {
            get {
                return ResourceManager.GetString("GTextBox_NamePrefix", tCLgPv2USF);
            }
        }
        
        public static string GTextBox_OutOfLimits {
            get {
                return ResourceManager.GetString("GTextBox_OutOfLimits", tCLgPv2USF);
            }
        }
        
        public static string GThickness_InvalidValue {
            get {
                return ResourceManager.GetString("GThickness_InvalidValue", tCLgPv2USF);
            }
        }
    }
}
