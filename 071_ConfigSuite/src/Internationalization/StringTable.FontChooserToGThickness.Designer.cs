namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string FontChooser_Descriptive {
            get {
                return ResourceManager.GetString("FontChooser_Descriptive", resourceCulture);
            }
        }
        
        public static string FontChooser_Feature {
            get {
                return ResourceManager.GetString("FontChooser_Feature", resourceCulture);
            }
        }
        
        public static string FontChooser_FontDescription {
            get {
                return ResourceManager.GetString("FontChooser_FontDescription", resourceCulture);
            }
        }
        
        public static string FontChooser_FontFamily {
            get {
                return ResourceManager.GetString("FontChooser_FontFamily", resourceCulture);
            }
        }
        
        public static string FontChooser_License {
            get {
                return ResourceManager.GetString("FontChooser_License", resourceCulture);
            }
        }
        
        public static string FontChooser_Overline {
            get {
                return ResourceManager.GetString("FontChooser_Overline", resourceCulture);
            }
        }
        
        public static string FontChooser_Preview {
            get {
                return ResourceManager.GetString("FontChooser_Preview", resourceCulture);
            }
        }
        
        public static string FontChooser_Sample {
            get {
                return ResourceManager.GetString("FontChooser_Sample", resourceCulture);
            }
        }
        
        public static string FontChooser_Sample_FontFamily {
            get {
                return ResourceManager.GetString("FontChooser_Sample_FontFamily", resourceCulture);
            }
        }
        
        public static string FontChooser_Sample_Points {
            get {
                return ResourceManager.GetString("FontChooser_Sample_Points", resourceCulture);
            }
        }
        
        public static string FontChooser_Sample_Typeface {
            get {
                return ResourceManager.GetString("FontChooser_Sample_Typeface", resourceCulture);
            }
        }
        
        public static string FontChooser_Samples {
            get {
                return ResourceManager.GetString("FontChooser_Samples", resourceCulture);
            }
        }
        
        public static string FontChooser_Selection {
            get {
                return ResourceManager.GetString("FontChooser_Selection", resourceCulture);
            }
        }
        
        public static string FontChooser_Size {
            get {
                return ResourceManager.GetString("FontChooser_Size", resourceCulture);
            }
        }
        
        public static string FontChooser_Strikethrough {
            get {
                return ResourceManager.GetString("FontChooser_Strikethrough", resourceCulture);
            }
        }
        
        public static string FontChooser_Title {
            get {
                return ResourceManager.GetString("FontChooser_Title", resourceCulture);
            }
        }
        
        public static string FontChooser_TypeFace {
            get {
                return ResourceManager.GetString("FontChooser_TypeFace", resourceCulture);
            }
        }
        
        public static string FontChooser_Typographic {
            get {
                return ResourceManager.GetString("FontChooser_Typographic", resourceCulture);
            }
        }
        
        public static string FontChooser_Underline {
            get {
                return ResourceManager.GetString("FontChooser_Underline", resourceCulture);
            }
        }
        
        public static string Freeze_Deadband {
            get {
                return ResourceManager.GetString("Freeze_Deadband", resourceCulture);
            }
        }
        
        public static string Freeze_IsEnabled {
            get {
                return ResourceManager.GetString("Freeze_IsEnabled", resourceCulture);
            }
        }
        
        public static string Freeze_Message {
            get {
                return ResourceManager.GetString("Freeze_Message", resourceCulture);
            }
        }
        
        public static string Freeze_Priority {
            get {
                return ResourceManager.GetString("Freeze_Priority", resourceCulture);
            }
        }
        
        public static string FreezeAlarm_Header_DeadBand {
            get {
                return ResourceManager.GetString("FreezeAlarm_Header_DeadBand", resourceCulture);
            }
        }
        
        public static string FreezeWatchDogAlarm_Header_Enable {
            get {
                return ResourceManager.GetString("FreezeWatchDogAlarm_Header_Enable", resourceCulture);
            }
        }
        
        public static string FreezeWatchDogAlarm_Header_Time {
            get {
                return ResourceManager.GetString("FreezeWatchDogAlarm_Header_Time", resourceCulture);
            }
        }
        
        public static string FrequencyException {
            get {
                return ResourceManager.GetString("FrequencyException", resourceCulture);
            }
        }
        
        public static string Frozen {
            get {
                return ResourceManager.GetString("Frozen", resourceCulture);
            }
        }
        
        public static string FuncLibrary_CompilerError {
            get {
                return ResourceManager.GetString("FuncLibrary_CompilerError", resourceCulture);
            }
        }
        
        public static string FunctinLibrary_EndRegionExpected {
            get {
                return ResourceManager.GetString("FunctinLibrary_EndRegionExpected", resourceCulture);
            }
        }
        
        public static string FunctinLibrary_EndRegionUnexpected {
            get {
                return ResourceManager.GetString("FunctinLibrary_EndRegionUnexpected", resourceCulture);
            }
        }
        
        public static string FunctionLibrary_Error {
            get {
                return ResourceManager.GetString("FunctionLibrary_Error", resourceCulture);
            }
        }
        
        public static string FunctionLibrary_Error_NullDocument {
            get {
                return ResourceManager.GetString("FunctionLibrary_Error_NullDocument", resourceCulture);
            }
        }
        
        public static string FunctionLibrary_Import_DocumentAlreadyExist {
            get {
                return ResourceManager.GetString("FunctionLibrary_Import_DocumentAlreadyExist", resourceCulture);
            }
        }
        
        public static string FunctionLibrary_MethodError {
            get {
                return ResourceManager.GetString("FunctionLibrary_MethodError", resourceCulture);
            }
        }
        
        public static string FunctionLibrary_ParametersError {
            get {
                return ResourceManager.GetString("FunctionLibrary_ParametersError", resourceCulture);
            }
        }
        
        public static string FunctionLibraryEditor_Name {
            get {
                return ResourceManager.GetString("FunctionLibraryEditor_Name", resourceCulture);
            }
        }
        
        public static string FunctionLibraryException {
            get {
                return ResourceManager.GetString("FunctionLibraryException", resourceCulture);
            }
        }
        
        public static string G_ModeView {
            get {
                return ResourceManager.GetString("G_ModeView", resourceCulture);
            }
        }
        
        public static string GAbstractGraph_NegativeIntervalAxis {
            get {
                return ResourceManager.GetString("GAbstractGraph_NegativeIntervalAxis", resourceCulture);
            }
        }
        
        public static string GAlarm_DifferentTypes {
            get {
                return ResourceManager.GetString("GAlarm_DifferentTypes", resourceCulture);
            }
        }
        
        public static string GAlarm_NamePrefix {
            get {
                return ResourceManager.GetString("GAlarm_NamePrefix", resourceCulture);
            }
        }
        
        public static string GAlarm_StartGreaterThanEnd_Msg {
            get {
                return ResourceManager.GetString("GAlarm_StartGreaterThanEnd_Msg", resourceCulture);
            }
        }
        
        public static string GAlarm_StartGreaterThanEnd_Title {
            get {
                return ResourceManager.GetString("GAlarm_StartGreaterThanEnd_Title", resourceCulture);
            }
        }
        
        public static string GAlarmType_OptionEvent {
            get {
                return ResourceManager.GetString("GAlarmType_OptionEvent", resourceCulture);
            }
        }
        
        public static string GAlarmType_OptionEventAndHistory {
            get {
                return ResourceManager.GetString("GAlarmType_OptionEventAndHistory", resourceCulture);
            }
        }
        
        public static string GAlarmType_OptionHistory {
            get {
                return ResourceManager.GetString("GAlarmType_OptionHistory", resourceCulture);
            }
        }
        
        public static string GAlarmType_OptionOnline {
            get {
                return ResourceManager.GetString("GAlarmType_OptionOnline", resourceCulture);
            }
        }
        
        public static string GBarGraph_DefaultTitle {
            get {
                return ResourceManager.GetString("GBarGraph_DefaultTitle", resourceCulture);
            }
        }
        
        public static string GBarGraph_NamePrefix {
            get {
                return ResourceManager.GetString("GBarGraph_NamePrefix", resourceCulture);
            }
        }
        
        public static string GBitmap_Error_ExceptionInSetAccessor {
            get {
                return ResourceManager.GetString("GBitmap_Error_ExceptionInSetAccessor", resourceCulture);
            }
        }
        
        public static string GBitmap_Error_ImageAlreadyDefined {
            get {
                return ResourceManager.GetString("GBitmap_Error_ImageAlreadyDefined", resourceCulture);
            }
        }
        
        public static string GBitmap_Error_ImageIsDynamic {
            get {
                return ResourceManager.GetString("GBitmap_Error_ImageIsDynamic", resourceCulture);
            }
        }
        
        public static string GBitmap_Error_ImageLibraryNotFound {
            get {
                return ResourceManager.GetString("GBitmap_Error_ImageLibraryNotFound", resourceCulture);
            }
        }
        
        public static string GBitmap_Error_ImageNotExist {
            get {
                return ResourceManager.GetString("GBitmap_Error_ImageNotExist", resourceCulture);
            }
        }
        
        public static string GBitmap_Error_InvalidExtension {
            get {
                return ResourceManager.GetString("GBitmap_Error_InvalidExtension", resourceCulture);
            }
        }
        
        public static string GBitmap_NamePrefix {
            get {
                return ResourceManager.GetString("GBitmap_NamePrefix", resourceCulture);
            }
        }
        
        public static string GBrowser_NamePrefix {
            get {
                return ResourceManager.GetString("GBrowser_NamePrefix", resourceCulture);
            }
        }
        
        public static string GBrowserCtrl_NotLoad {
            get {
                return ResourceManager.GetString("GBrowserCtrl_NotLoad", resourceCulture);
            }
        }
        
        public static string GButton_NamePrefix {
            get {
                return ResourceManager.GetString("GButton_NamePrefix", resourceCulture);
            }
        }
        
        public static string GButton_TargetNotFound {
            get {
                return ResourceManager.GetString("GButton_TargetNotFound", resourceCulture);
            }
        }
        
        public static string GCheckBox_NamePrefix {
            get {
                return ResourceManager.GetString("GCheckBox_NamePrefix", resourceCulture);
            }
        }
        
        public static string GComboBox_NamePrefix {
            get {
                return ResourceManager.GetString("GComboBox_NamePrefix", resourceCulture);
            }
        }
        
        public static string GComboBox_NewItemContent {
            get {
                return ResourceManager.GetString("GComboBox_NewItemContent", resourceCulture);
            }
        }
        
        public static string GCornerRadius_InvalidValue {
            get {
                return ResourceManager.GetString("GCornerRadius_InvalidValue", resourceCulture);
            }
        }
        
        public static string GDashboard_InsertTemplate_Error_BlockedTemplate {
            get {
                return ResourceManager.GetString("GDashboard_InsertTemplate_Error_BlockedTemplate", resourceCulture);
            }
        }
        
        public static string GDashboard_TemplateLoad_Error_BlockedTemplate {
            get {
                return ResourceManager.GetString("GDashboard_TemplateLoad_Error_BlockedTemplate", resourceCulture);
            }
        }
        
        public static string GDashboard_TemplateLoad_Error_CyclicReference {
            get {
                return ResourceManager.GetString("GDashboard_TemplateLoad_Error_CyclicReference", resourceCulture);
            }
        }
        
        public static string GDashboard_TemplateLoad_Error_Validation {
            get {
                return ResourceManager.GetString("GDashboard_TemplateLoad_Error_Validation", resourceCulture);
            }
        }
        
        public static string GDashboard_TemplateLoad_Warning_IgnoredTemplate {
            get {
                return ResourceManager.GetString("GDashboard_TemplateLoad_Warning_IgnoredTemplate", resourceCulture);
            }
        }
        
        public static string GDashboard_InsertTemplate_Error_DocNotFound {
            get {
                return ResourceManager.GetString("GDashboard_InsertTemplate_Error_DocNotFound", resourceCulture);
            }
        }
        
        public static string GDashboard_InsertTemplate_Error_Exception {
            get {
                return ResourceManager.GetString("GDashboard_InsertTemplate_Error_Exception", resourceCulture);
            }
        }
        
        public static string GDashboard_InsertTemplate_Error_InvalidTag {
            get {
                return ResourceManager.GetString("GDashboard_InsertTemplate_Error_InvalidTag", resourceCulture);
            }
        }
        
        public static string GDashboard_NamePrefix {
            get {
                return ResourceManager.GetString("GDashboard_NamePrefix", resourceCulture);
            }
        }
        
        public static string GDataGrid_NamePrefix {
            get {
                return ResourceManager.GetString("GDataGrid_NamePrefix", resourceCulture);
            }
        }
        
        public static string GDocPropResizeMode_CanMinimize {
            get {
                return ResourceManager.GetString("GDocPropResizeMode_CanMinimize", resourceCulture);
            }
        }
        
        public static string GDocPropResizeMode_CanResize {
            get {
                return ResourceManager.GetString("GDocPropResizeMode_CanResize", resourceCulture);
            }
        }
        
        public static string GDocPropResizeMode_NoResize {
            get {
                return ResourceManager.GetString("GDocPropResizeMode_NoResize", resourceCulture);
            }
        }
        
        public static string GDocPropWindowsStartupLocation_CenterOwner {
            get {
                return ResourceManager.GetString("GDocPropWindowsStartupLocation_CenterOwner", resourceCulture);
            }
        }
        
        public static string GDocPropWindowsStartupLocation_CenterScreen {
            get {
                return ResourceManager.GetString("GDocPropWindowsStartupLocation_CenterScreen", resourceCulture);
            }
        }
        
        public static string GDocPropWindowsStartupLocation_Manual {
            get {
                return ResourceManager.GetString("GDocPropWindowsStartupLocation_Manual", resourceCulture);
            }
        }
        
        public static string GDocPropWindowsStyle_3DBorder {
            get {
                return ResourceManager.GetString("GDocPropWindowsStyle_3DBorder", resourceCulture);
            }
        }
        
        public static string GDocPropWindowsStyle_None {
            get {
                return ResourceManager.GetString("GDocPropWindowsStyle_None", resourceCulture);
            }
        }
        
        public static string GDocPropWindowsStyle_SingleBorder {
            get {
                return ResourceManager.GetString("GDocPropWindowsStyle_SingleBorder", resourceCulture);
            }
        }
        
        public static string GDocPropWindowsStyle_ToolWindow {
            get {
                return ResourceManager.GetString("GDocPropWindowsStyle_ToolWindow", resourceCulture);
            }
        }
        
        public static string GDocPropWindowType_Regular {
            get {
                return ResourceManager.GetString("GDocPropWindowType_Regular", resourceCulture);
            }
        }
        
        public static string GDocPropWindowType_WithTag {
            get {
                return ResourceManager.GetString("GDocPropWindowType_WithTag", resourceCulture);
            }
        }
        
        public static string GEllipse_NamePrefix {
            get {
                return ResourceManager.GetString("GEllipse_NamePrefix", resourceCulture);
            }
        }
        
        public static string GeneralValidation_Error {
            get {
                return ResourceManager.GetString("GeneralValidation_Error", resourceCulture);
            }
        }
        
        public static string GeneralValidation_FinalizeDocumentValidation {
            get {
                return ResourceManager.GetString("GeneralValidation_FinalizeDocumentValidation", resourceCulture);
            }
        }
        
        public static string GeneralValidation_FinalizeValidation {
            get {
                return ResourceManager.GetString("GeneralValidation_FinalizeValidation", resourceCulture);
            }
        }
        
        public static string GeneralValidation_IncrementalValidationSummary {
            get {
                return ResourceManager.GetString("GeneralValidation_IncrementalValidationSummary", resourceCulture);
            }
        }
        
        public static string GeneralValidation_InitializeDocumentValidation {
            get {
                return ResourceManager.GetString("GeneralValidation_InitializeDocumentValidation", resourceCulture);
            }
        }
        
        public static string GeneralValidation_InitializeValidation {
            get {
                return ResourceManager.GetString("GeneralValidation_InitializeValidation", resourceCulture);
            }
        }
        
        public static string GeneratePdfAsync_UnexpectedException {
            get {
                return ResourceManager.GetString("GeneratePdfAsync_UnexpectedException", resourceCulture);
            }
        }
        
        public static string GetDirectoriesError {
            get {
                return ResourceManager.GetString("GetDirectoriesError", resourceCulture);
            }
        }
        
        public static string GetKeys_Exception {
            get {
                return ResourceManager.GetString("GetKeys_Exception", resourceCulture);
            }
        }
        
        public static string GetTagAlarmStatus_Error_InvalidTag {
            get {
                return ResourceManager.GetString("GetTagAlarmStatus_Error_InvalidTag", resourceCulture);
            }
        }
        
        public static string GetTagAlarmStatus_Error_InvalidTagType {
            get {
                return ResourceManager.GetString("GetTagAlarmStatus_Error_InvalidTagType", resourceCulture);
            }
        }
        
        public static string GetTagAlarmStatus_Error_InvalidType {
            get {
                return ResourceManager.GetString("GetTagAlarmStatus_Error_InvalidType", resourceCulture);
            }
        }
        
        public static string GetTagProperty_InvalidTag {
            get {
                return ResourceManager.GetString("GetTagProperty_InvalidTag", resourceCulture);
            }
        }
        
        public static string GFont_BoldText {
            get {
                return ResourceManager.GetString("GFont_BoldText", resourceCulture);
            }
        }
        
        public static string GFont_BoldTooltip {
            get {
                return ResourceManager.GetString("GFont_BoldTooltip", resourceCulture);
            }
        }
        
        public static string GFont_FontSizeTooltip {
            get {
                return ResourceManager.GetString("GFont_FontSizeTooltip", resourceCulture);
            }
        }
        
        public static string GFont_ItalicTooltip {
            get {
                return ResourceManager.GetString("GFont_ItalicTooltip", resourceCulture);
            }
        }
        
        public static string GFont_UnderlineText {
            get {
                return ResourceManager.GetString("GFont_UnderlineText", resourceCulture);
            }
        }
        
        public static string GFont_UnderlineTooltip {
            get {
                return ResourceManager.GetString("GFont_UnderlineTooltip", resourceCulture);
            }
        }
        
        public static string GGroupBox_NamePrefix {
            get {
                return ResourceManager.GetString("GGroupBox_NamePrefix", resourceCulture);
            }
        }
        
        public static string GGrouping_NamePrefix {
            get {
                return ResourceManager.GetString("GGrouping_NamePrefix", resourceCulture);
            }
        }
        
        public static string GGroupScreen_Description_HorizontalScroll {
            get {
                return ResourceManager.GetString("GGroupScreen_Description_HorizontalScroll", resourceCulture);
            }
        }
        
        public static string GGroupScreen_Description_SelectedScreen {
            get {
                return ResourceManager.GetString("GGroupScreen_Description_SelectedScreen", resourceCulture);
            }
        }
        
        public static string GGroupScreen_Description_VerticalScroll {
            get {
                return ResourceManager.GetString("GGroupScreen_Description_VerticalScroll", resourceCulture);
            }
        }
        
        public static string GGroupScreen_Display_HorizontalScroll {
            get {
                return ResourceManager.GetString("GGroupScreen_Display_HorizontalScroll", resourceCulture);
            }
        }
        
        public static string GGroupScreen_Display_SelectedScreen {
            get {
                return ResourceManager.GetString("GGroupScreen_Display_SelectedScreen", resourceCulture);
            }
        }
        
        public static string GGroupScreen_Display_VerticalScroll {
            get {
                return ResourceManager.GetString("GGroupScreen_Display_VerticalScroll", resourceCulture);
            }
        }
        
        public static string GGroupScreen_InitialScreenCrossReference {
            get {
                return ResourceManager.GetString("GGroupScreen_InitialScreenCrossReference", resourceCulture);
            }
        }
        
        public static string GGroupScreen_InitialScreenDoesNotExist {
            get {
                return ResourceManager.GetString("GGroupScreen_InitialScreenDoesNotExist", resourceCulture);
            }
        }
        
        public static string GGroupScreen_NoneInitialScreen {
            get {
                return ResourceManager.GetString("GGroupScreen_NoneInitialScreen", resourceCulture);
            }
        }
        
        public static string GLabel_NamePrefix {
            get {
                return ResourceManager.GetString("GLabel_NamePrefix", resourceCulture);
            }
        }
        
        public static string GLine_NamePrefix {
            get {
                return ResourceManager.GetString("GLine_NamePrefix", resourceCulture);
            }
        }
        
        public static string GListBox_NamePrefix {
            get {
                return ResourceManager.GetString("GListBox_NamePrefix", resourceCulture);
            }
        }
        
        public static string GListBox_NewItemContent {
            get {
                return ResourceManager.GetString("GListBox_NewItemContent", resourceCulture);
            }
        }
        
        public static string GMenu_NamePrefix {
            get {
                return ResourceManager.GetString("GMenu_NamePrefix", resourceCulture);
            }
        }
        
        public static string GMenu_SampleMenuItemTile {
            get {
                return ResourceManager.GetString("GMenu_SampleMenuItemTile", resourceCulture);
            }
        }
        
        public static string GMenuItem_NewItem {
            get {
                return ResourceManager.GetString("GMenuItem_NewItem", resourceCulture);
            }
        }
        
        public static string GMenuOrientation_Horizontal {
            get {
                return ResourceManager.GetString("GMenuOrientation_Horizontal", resourceCulture);
            }
        }
        
        public static string GMenuOrientation_Vertical {
            get {
                return ResourceManager.GetString("GMenuOrientation_Vertical", resourceCulture);
            }
        }
        
        public static string GNetControl_NamePrefix {
            get {
                return ResourceManager.GetString("GNetControl_NamePrefix", resourceCulture);
            }
        }
        
        public static string GNetControl_ReplaceExistingLibrary {
            get {
                return ResourceManager.GetString("GNetControl_ReplaceExistingLibrary", resourceCulture);
            }
        }
        
        public static string GNetControl_ReplaceExistingLibrary_Caption {
            get {
                return ResourceManager.GetString("GNetControl_ReplaceExistingLibrary_Caption", resourceCulture);
            }
        }
        
        public static string GNetControl_WebNotSupported {
            get {
                return ResourceManager.GetString("GNetControl_WebNotSupported", resourceCulture);
            }
        }
        
        public static string GPieGraph_DefaultTitle {
            get {
                return ResourceManager.GetString("GPieGraph_DefaultTitle", resourceCulture);
            }
        }
        
        public static string GPieGraph_NamePrefix {
            get {
                return ResourceManager.GetString("GPieGraph_NamePrefix", resourceCulture);
            }
        }
        
        public static string GPolygon_NamePrefix {
            get {
                return ResourceManager.GetString("GPolygon_NamePrefix", resourceCulture);
            }
        }
        
        public static string GPolyline_NamePrefix {
            get {
                return ResourceManager.GetString("GPolyline_NamePrefix", resourceCulture);
            }
        }
        
        public static string GRadarGraph_DefaultTitle {
            get {
                return ResourceManager.GetString("GRadarGraph_DefaultTitle", resourceCulture);
            }
        }
        
        public static string GRadarGraph_NamePrefix {
            get {
                return ResourceManager.GetString("GRadarGraph_NamePrefix", resourceCulture);
            }
        }
        
        public static string GRadioButton_NamePrefix {
            get {
                return ResourceManager.GetString("GRadioButton_NamePrefix", resourceCulture);
            }
        }
        
        public static string Graphic_PrintTo_PrinterNotFound {
            get {
                return ResourceManager.GetString("Graphic_PrintTo_PrinterNotFound", resourceCulture);
            }
        }
        
        public static string GraphicDoesNotHaveScreenTag {
            get {
                return ResourceManager.GetString("GraphicDoesNotHaveScreenTag", resourceCulture);
            }
        }
        
        public static string Graphics_Alarm_RowRemoved {
            get {
                return ResourceManager.GetString("Graphics_Alarm_RowRemoved", resourceCulture);
            }
        }
        
        public static string Graphics_Chart_AxisLengthDoesntMatch {
            get {
                return ResourceManager.GetString("Graphics_Chart_AxisLengthDoesntMatch", resourceCulture);
            }
        }
        
        public static string Graphics_Chart_AxisXAsNumber {
            get {
                return ResourceManager.GetString("Graphics_Chart_AxisXAsNumber", resourceCulture);
            }
        }
        
        public static string Graphics_Chart_AxisXAsString {
            get {
                return ResourceManager.GetString("Graphics_Chart_AxisXAsString", resourceCulture);
            }
        }
        
        public static string Graphics_Chart_InvalidTagInCategory {
            get {
                return ResourceManager.GetString("Graphics_Chart_InvalidTagInCategory", resourceCulture);
            }
        }
        
        public static string Graphics_Chart_InvalidTagInSerie {
            get {
                return ResourceManager.GetString("Graphics_Chart_InvalidTagInSerie", resourceCulture);
            }
        }
        
        public static string Graphics_CouldnotFoundDll {
            get {
                return ResourceManager.GetString("Graphics_CouldnotFoundDll", resourceCulture);
            }
        }
        
        public static string Graphics_InvalidURL {
            get {
                return ResourceManager.GetString("Graphics_InvalidURL", resourceCulture);
            }
        }
        
        public static string Graphics_Line_CantRemovePoint {
            get {
                return ResourceManager.GetString("Graphics_Line_CantRemovePoint", resourceCulture);
            }
        }
        
        public static string Graphics_Save_Language_IsDirty {
            get {
                return ResourceManager.GetString("Graphics_Save_Language_IsDirty", resourceCulture);
            }
        }
        
        public static string Graphics_StartupScreenNotFound {
            get {
                return ResourceManager.GetString("Graphics_StartupScreenNotFound", resourceCulture);
            }
        }
        
        public static string GraphicsController_SymbolGenerateFile_LinuxNotImplemented {
            get {
                return ResourceManager.GetString("GraphicsController_SymbolGenerateFile_LinuxNotImplemented", resourceCulture);
            }
        }
        
        public static string GraphicsController_TryGenerateSymbol_WebPathError {
            get {
                return ResourceManager.GetString("GraphicsController_TryGenerateSymbol_WebPathError", resourceCulture);
            }
        }
        
        public static string GraphicsManager_ScreenClosed {
            get {
                return ResourceManager.GetString("GraphicsManager_ScreenClosed", resourceCulture);
            }
        }
        
        public static string GraphicsManager_ScreenOpened {
            get {
                return ResourceManager.GetString("GraphicsManager_ScreenOpened", resourceCulture);
            }
        }
        
        public static string GRectangle_NamePrefix {
            get {
                return ResourceManager.GetString("GRectangle_NamePrefix", resourceCulture);
            }
        }
        
        public static string Grid_Description {
            get {
                return ResourceManager.GetString("Grid_Description", resourceCulture);
            }
        }
        
        public static string Grid_File {
            get {
                return ResourceManager.GetString("Grid_File", resourceCulture);
            }
        }
        
        public static string Grid_Filter {
            get {
                return ResourceManager.GetString("Grid_Filter", resourceCulture);
            }
        }
        
        public static string Grid_Info {
            get {
                return ResourceManager.GetString("Grid_Info", resourceCulture);
            }
        }
        
        public static string Grid_IsDTE {
            get {
                return ResourceManager.GetString("Grid_IsDTE", resourceCulture);
            }
        }
        
        public static string Grid_IsUDT {
            get {
                return ResourceManager.GetString("Grid_IsUDT", resourceCulture);
            }
        }
        
        public static string Grid_Line {
            get {
                return ResourceManager.GetString("Grid_Line", resourceCulture);
            }
        }
        
        public static string Grid_Message {
            get {
                return ResourceManager.GetString("Grid_Message", resourceCulture);
            }
        }
        
        public static string Grid_Object {
            get {
                return ResourceManager.GetString("Grid_Object", resourceCulture);
            }
        }
        
        public static string Grid_Reference {
            get {
                return ResourceManager.GetString("Grid_Reference", resourceCulture);
            }
        }
        
        public static string Grid_TimeStamp {
            get {
                return ResourceManager.GetString("Grid_TimeStamp", resourceCulture);
            }
        }
        
        public static string Grid_Type {
            get {
                return ResourceManager.GetString("Grid_Type", resourceCulture);
            }
        }
        
        public static string Grid_Value {
            get {
                return ResourceManager.GetString("Grid_Value", resourceCulture);
            }
        }
        
        public static string GroupScreen_Error_Display {
            get {
                return ResourceManager.GetString("GroupScreen_Error_Display", resourceCulture);
            }
        }
        
        public static string GScatterGraph_DefaultTitle {
            get {
                return ResourceManager.GetString("GScatterGraph_DefaultTitle", resourceCulture);
            }
        }
        
        public static string GScatterGraph_NamePrefix {
            get {
                return ResourceManager.GetString("GScatterGraph_NamePrefix", resourceCulture);
            }
        }
        
        public static string GScreen_NamePrefix {
            get {
                return ResourceManager.GetString("GScreen_NamePrefix", resourceCulture);
            }
        }
        
        public static string GSlider_NamePrefix {
            get {
                return ResourceManager.GetString("GSlider_NamePrefix", resourceCulture);
            }
        }
        
        public static string GSmartMessage_NamePrefix {
            get {
                return ResourceManager.GetString("GSmartMessage_NamePrefix", resourceCulture);
            }
        }
        
        public static string GSymbol_Download_Log {
            get {
                return ResourceManager.GetString("GSymbol_Download_Log", resourceCulture);
            }
        }
        
        public static string GSymbol_Download_Tooltip {
            get {
                return ResourceManager.GetString("GSymbol_Download_Tooltip", resourceCulture);
            }
        }
        
        public static string GSymbol_NamePrefix {
            get {
                return ResourceManager.GetString("GSymbol_NamePrefix", resourceCulture);
            }
        }
        
        public static string GSymbol_OverrideImage {
            get {
                return ResourceManager.GetString("GSymbol_OverrideImage", resourceCulture);
            }
        }
        
        public static string GSymbol_OverrideImage_Title {
            get {
                return ResourceManager.GetString("GSymbol_OverrideImage_Title", resourceCulture);
            }
        }
        
        public static string GTab_ChildArealyUsedSaveHTMLError {
            get {
                return ResourceManager.GetString("GTab_ChildArealyUsedSaveHTMLError", resourceCulture);
            }
        }
        
        public static string GTab_ChildSaveHTMLError {
            get {
                return ResourceManager.GetString("GTab_ChildSaveHTMLError", resourceCulture);
            }
        }
        
        public static string GTab_NamePrefix {
            get {
                return ResourceManager.GetString("GTab_NamePrefix", resourceCulture);
            }
        }
        
        public static string GTab_NotFoundTab {
            get {
                return ResourceManager.GetString("GTab_NotFoundTab", resourceCulture);
            }
        }
        
        public static string GTab_SampleTabTitle {
            get {
                return ResourceManager.GetString("GTab_SampleTabTitle", resourceCulture);
            }
        }
        
        public static string GTabConfigDlg_Error {
            get {
                return ResourceManager.GetString("GTabConfigDlg_Error", resourceCulture);
            }
        }
        
        public static string GTabConfigDlg_Error_Title {
            get {
                return ResourceManager.GetString("GTabConfigDlg_Error_Title", resourceCulture);
            }
        }
        
        public static string GTextBox_NamePrefix {
            get {
                return ResourceManager.GetString("GTextBox_NamePrefix", resourceCulture);
            }
        }
        
        public static string GTextBox_OutOfLimits {
            get {
                return ResourceManager.GetString("GTextBox_OutOfLimits", resourceCulture);
            }
        }
        
        public static string GThickness_InvalidValue {
            get {
                return ResourceManager.GetString("GThickness_InvalidValue", resourceCulture);
            }
        }
    }
}
