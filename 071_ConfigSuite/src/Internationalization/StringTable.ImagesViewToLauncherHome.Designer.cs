namespace ConfigSuite.Internationalization {
    public partial class StringTable {

        public static string ImagesView_Tolerance {
            get {
                return ResourceManager.GetString("ImagesView_Tolerance", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_ApplyCrop {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ApplyCrop", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_CancelCrop {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_CancelCrop", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_CropArea {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_CropArea", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_CurrentZoom {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_CurrentZoom", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_FlipHorizontal {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_FlipHorizontal", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_FlipVertical {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_FlipVertical", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_HideEditorCommands {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_HideEditorCommands", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_HideImageList {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_HideImageList", resourceCulture);
            }
        }

        public static string ImagesView_Tooltip_MakeTransparentPixels {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_MakeTransparentPixels", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_NoCropAreaActive {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_NoCropAreaActive", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_PickColor {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_PickColor", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_SelectEditableImage {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_SelectEditableImage", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_SelectImageFirst {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_SelectImageFirst", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_SelectSupportedImage {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_SelectSupportedImage", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_ShowEditorCommands {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ShowEditorCommands", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_ShowImageList {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ShowImageList", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_ShowImageListCompact {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ShowImageListCompact", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_SupportedRasterFormat {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_SupportedRasterFormat", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_ZoomActual {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ZoomActual", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_ZoomFit {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ZoomFit", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_ZoomFitted {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ZoomFitted", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_ZoomIn {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ZoomIn", resourceCulture);
            }
        }
        
        public static string ImagesView_Tooltip_ZoomOut {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ZoomOut", resourceCulture);
            }
        }
        
        public static string ImagesView_W {
            get {
                return ResourceManager.GetString("ImagesView_W", resourceCulture);
            }
        }
        
        public static string ImagesView_X {
            get {
                return ResourceManager.GetString("ImagesView_X", resourceCulture);
            }
        }
        
        public static string ImagesView_Y {
            get {
                return ResourceManager.GetString("ImagesView_Y", resourceCulture);
            }
        }
        
        public static string ImagesView_Zoom {
            get {
                return ResourceManager.GetString("ImagesView_Zoom", resourceCulture);
            }
        }
        
        public static string ImagesView_Zoom100Percent {
            get {
                return ResourceManager.GetString("ImagesView_Zoom100Percent", resourceCulture);
            }
        }
        
        public static string Import_Error_InvalidFormat {
            get {
                return ResourceManager.GetString("Import_Error_InvalidFormat", resourceCulture);
            }
        }
        
        public static string AlarmsConfigDialog_Import_InvalidFormat {
            get {
                return ResourceManager.GetString("AlarmsConfigDialog_Import_InvalidFormat", resourceCulture);
            }
        }
        
        public static string Import_Error_InvalidType {
            get {
                return ResourceManager.GetString("Import_Error_InvalidType", resourceCulture);
            }
        }
        
        public static string Import_ErrorCaption {
            get {
                return ResourceManager.GetString("Import_ErrorCaption", resourceCulture);
            }
        }
        
        public static string Import_ErrorMessage {
            get {
                return ResourceManager.GetString("Import_ErrorMessage", resourceCulture);
            }
        }
        
        public static string Import_Failed {
            get {
                return ResourceManager.GetString("Import_Failed", resourceCulture);
            }
        }
        
        public static string Import_FinishMessage {
            get {
                return ResourceManager.GetString("Import_FinishMessage", resourceCulture);
            }
        }
        
        public static string Import_LineErrorMessage {
            get {
                return ResourceManager.GetString("Import_LineErrorMessage", resourceCulture);
            }
        }
        
        public static string ImportCalviLin_AppFileNotFoundCaption {
            get {
                return ResourceManager.GetString("ImportCalviLin_AppFileNotFoundCaption", resourceCulture);
            }
        }
        
        public static string ImportCalviLin_AppFileNotFoundText {
            get {
                return ResourceManager.GetString("ImportCalviLin_AppFileNotFoundText", resourceCulture);
            }
        }
        
        public static string ImportCalviLin_AppSameNameCaption {
            get {
                return ResourceManager.GetString("ImportCalviLin_AppSameNameCaption", resourceCulture);
            }
        }
        
        public static string ImportCalviLin_AppSameNameText {
            get {
                return ResourceManager.GetString("ImportCalviLin_AppSameNameText", resourceCulture);
            }
        }
        
        public static string ImportExport_BrowseFilter {
            get {
                return ResourceManager.GetString("ImportExport_BrowseFilter", resourceCulture);
            }
        }
        
        public static string ImportExport_CsvFile {
            get {
                return ResourceManager.GetString("ImportExport_CsvFile", resourceCulture);
            }
        }
        
        public static string ImportExport_ExportTitle {
            get {
                return ResourceManager.GetString("ImportExport_ExportTitle", resourceCulture);
            }
        }
        
        public static string ImportExport_FileAlertCaption {
            get {
                return ResourceManager.GetString("ImportExport_FileAlertCaption", resourceCulture);
            }
        }
        
        public static string ImportExport_FileAlertText {
            get {
                return ResourceManager.GetString("ImportExport_FileAlertText", resourceCulture);
            }
        }
        
        public static string ImportExport_GenericError {
            get {
                return ResourceManager.GetString("ImportExport_GenericError", resourceCulture);
            }
        }
        
        public static string ImportExport_ImportingMessage {
            get {
                return ResourceManager.GetString("ImportExport_ImportingMessage", resourceCulture);
            }
        }
        
        public static string ImportExport_ImportTitle {
            get {
                return ResourceManager.GetString("ImportExport_ImportTitle", resourceCulture);
            }
        }
        
        public static string ImportExport_OkConfirmCaption {
            get {
                return ResourceManager.GetString("ImportExport_OkConfirmCaption", resourceCulture);
            }
        }
        
        public static string ImportExport_OkConfirmText {
            get {
                return ResourceManager.GetString("ImportExport_OkConfirmText", resourceCulture);
            }
        }
        
        public static string ImportExport_OkException {
            get {
                return ResourceManager.GetString("ImportExport_OkException", resourceCulture);
            }
        }
        
        public static string ImportExport_OkExportMessage {
            get {
                return ResourceManager.GetString("ImportExport_OkExportMessage", resourceCulture);
            }
        }
        
        public static string ImportExport_OkImportMessage {
            get {
                return ResourceManager.GetString("ImportExport_OkImportMessage", resourceCulture);
            }
        }
        
        public static string ImportFailed_Version {
            get {
                return ResourceManager.GetString("ImportFailed_Version", resourceCulture);
            }
        }
        
        public static string ImportFunctionLibrary_ConflictClasses_KeepProject {
            get {
                return ResourceManager.GetString("ImportFunctionLibrary_ConflictClasses_KeepProject", resourceCulture);
            }
        }
        
        public static string ImportFunctionLibrary_ConflictClasses_MessageIgnore {
            get {
                return ResourceManager.GetString("ImportFunctionLibrary_ConflictClasses_MessageIgnore", resourceCulture);
            }
        }
        
        public static string ImportFunctionLibrary_ConflictClasses_MessageReplace {
            get {
                return ResourceManager.GetString("ImportFunctionLibrary_ConflictClasses_MessageReplace", resourceCulture);
            }
        }
        
        public static string ImportFunctionLibrary_ConflictClasses_Title {
            get {
                return ResourceManager.GetString("ImportFunctionLibrary_ConflictClasses_Title", resourceCulture);
            }
        }
        
        public static string ImportFunctionLibrary_SelectedFile_Title {
            get {
                return ResourceManager.GetString("ImportFunctionLibrary_SelectedFile_Title", resourceCulture);
            }
        }
        
        public static string ImportFunctionLibrary_Success_Message {
            get {
                return ResourceManager.GetString("ImportFunctionLibrary_Success_Message", resourceCulture);
            }
        }
        
        public static string ImportH_Error {
            get {
                return ResourceManager.GetString("ImportH_Error", resourceCulture);
            }
        }
        
        public static string ImportH_Error_MaxDimension {
            get {
                return ResourceManager.GetString("ImportH_Error_MaxDimension", resourceCulture);
            }
        }
        
        public static string ImportH_Error_OpenedBranckets {
            get {
                return ResourceManager.GetString("ImportH_Error_OpenedBranckets", resourceCulture);
            }
        }
        
        public static string ImportHistory_Confirm {
            get {
                return ResourceManager.GetString("ImportHistory_Confirm", resourceCulture);
            }
        }
        
        public static string ImportHistory_Confirm_Caption {
            get {
                return ResourceManager.GetString("ImportHistory_Confirm_Caption", resourceCulture);
            }
        }
        
        public static string ImportTag_WrongVerion {
            get {
                return ResourceManager.GetString("ImportTag_WrongVerion", resourceCulture);
            }
        }
        
        public static string ImportUserObjects_ReplaceImage {
            get {
                return ResourceManager.GetString("ImportUserObjects_ReplaceImage", resourceCulture);
            }
        }
        
        public static string ImportUserObjects_ReplaceObject {
            get {
                return ResourceManager.GetString("ImportUserObjects_ReplaceObject", resourceCulture);
            }
        }

        public static string IndexOutsideBounds {
            get {
                return ResourceManager.GetString("IndexOutsideBounds", resourceCulture);
            }
        }
        
        public static string InfoAlarm {
            get {
                return ResourceManager.GetString("InfoAlarm", resourceCulture);
            }
        }
        
        public static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        public static string InitialUserDeleteDlgTittle {
            get {
                return ResourceManager.GetString("InitialUserDeleteDlgTittle", resourceCulture);
            }
        }
        
        public static string InitialUserDeleteLabel {
            get {
                return ResourceManager.GetString("InitialUserDeleteLabel", resourceCulture);
            }
        }
        
        public static string InsertImage_ConfirmReplace {
            get {
                return ResourceManager.GetString("InsertImage_ConfirmReplace", resourceCulture);
            }
        }
        
        public static string InsertTag_NewTag {
            get {
                return ResourceManager.GetString("InsertTag_NewTag", resourceCulture);
            }
        }
        
        public static string InsertVideo_ConfirmReplace {
            get {
                return ResourceManager.GetString("InsertVideo_ConfirmReplace", resourceCulture);
            }
        }
        
        public static string IntegerValidationRules_InvalidInteger {
            get {
                return ResourceManager.GetString("IntegerValidationRules_InvalidInteger", resourceCulture);
            }
        }
        
        public static string Invalid_DocumentName {
            get {
                return ResourceManager.GetString("Invalid_DocumentName", resourceCulture);
            }
        }
        
        public static string Invalid_DocumentName_Text {
            get {
                return ResourceManager.GetString("Invalid_DocumentName_Text", resourceCulture);
            }
        }
        
        public static string InvalidDimension_Message {
            get {
                return ResourceManager.GetString("InvalidDimension_Message", resourceCulture);
            }
        }
        
        public static string InvalidFilter_DateTime {
            get {
                return ResourceManager.GetString("InvalidFilter_DateTime", resourceCulture);
            }
        }
        
        public static string InvalidGenericAxis {
            get {
                return ResourceManager.GetString("InvalidGenericAxis", resourceCulture);
            }
        }
        
        public static string InvalidGenericPlotterHorizontalType {
            get {
                return ResourceManager.GetString("InvalidGenericPlotterHorizontalType", resourceCulture);
            }
        }
        
        public static string InvalidGenericPlotterVerticalType {
            get {
                return ResourceManager.GetString("InvalidGenericPlotterVerticalType", resourceCulture);
            }
        }
        
        public static string InvalidGraphicObjectHeightException_Number {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectHeightException_Number", resourceCulture);
            }
        }
        
        public static string InvalidGraphicObjectLeftException_Maximum {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectLeftException_Maximum", resourceCulture);
            }
        }
        
        public static string InvalidGraphicObjectLeftException_Minimum {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectLeftException_Minimum", resourceCulture);
            }
        }
        
        public static string InvalidGraphicObjectLeftException_Number {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectLeftException_Number", resourceCulture);
            }
        }
        
        public static string InvalidGraphicObjectMinHeightException_Number {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectMinHeightException_Number", resourceCulture);
            }
        }
        
        public static string InvalidGraphicObjectMinWidthException_Number {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectMinWidthException_Number", resourceCulture);
            }
        }
        
        public static string InvalidGraphicObjectNameException_Text {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectNameException_Text", resourceCulture);
            }
        }
        
        public static string InvalidGraphicObjectTopException_Maximum {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectTopException_Maximum", resourceCulture);
            }
        }
        
        public static string InvalidGraphicObjectTopException_Minimum {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectTopException_Minimum", resourceCulture);
            }
        }
        
        public static string InvalidGraphicObjectTopException_Number {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectTopException_Number", resourceCulture);
            }
        }
        
        public static string InvalidGraphicObjectWidthException_Number {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectWidthException_Number", resourceCulture);
            }
        }
        
        public static string InvalidGraphicWindowHeightException_Number {
            get {
                return ResourceManager.GetString("InvalidGraphicWindowHeightException_Number", resourceCulture);
            }
        }
        
        public static string InvalidGraphicWindowWidthException_Number {
            get {
                return ResourceManager.GetString("InvalidGraphicWindowWidthException_Number", resourceCulture);
            }
        }
        
        public static string InvalidHeightForms {
            get {
                return ResourceManager.GetString("InvalidHeightForms", resourceCulture);
            }
        }
        
        public static string InvalidIndex {
            get {
                return ResourceManager.GetString("InvalidIndex", resourceCulture);
            }
        }
        
        public static string InvalidIndex_Exception {
            get {
                return ResourceManager.GetString("InvalidIndex_Exception", resourceCulture);
            }
        }
        
        public static string InvalidItem {
            get {
                return ResourceManager.GetString("InvalidItem", resourceCulture);
            }
        }
        
        public static string InvalidLine {
            get {
                return ResourceManager.GetString("InvalidLine", resourceCulture);
            }
        }
        
        public static string InvalidOperator {
            get {
                return ResourceManager.GetString("InvalidOperator", resourceCulture);
            }
        }

        public static string InvalidParameter_ObjectOrProperty {
            get {
                return ResourceManager.GetString("InvalidParameter_ObjectOrProperty", resourceCulture);
            }
        }
        
        public static string InvalidScreenTag {
            get {
                return ResourceManager.GetString("InvalidScreenTag", resourceCulture);
            }
        }
        
        public static string InvalidSuffix {
            get {
                return ResourceManager.GetString("InvalidSuffix", resourceCulture);
            }
        }
        
        public static string InvalidSuffixName {
            get {
                return ResourceManager.GetString("InvalidSuffixName", resourceCulture);
            }
        }
        
        public static string InvalidTagName {
            get {
                return ResourceManager.GetString("InvalidTagName", resourceCulture);
            }
        }
        
        public static string InvalidTagName_Message {
            get {
                return ResourceManager.GetString("InvalidTagName_Message", resourceCulture);
            }
        }
        
        public static string InvalidTagRagerException_Number {
            get {
                return ResourceManager.GetString("InvalidTagRagerException_Number", resourceCulture);
            }
        }
        
        public static string InvalidType_Message {
            get {
                return ResourceManager.GetString("InvalidType_Message", resourceCulture);
            }
        }
        
        public static string InvalidUnit {
            get {
                return ResourceManager.GetString("InvalidUnit", resourceCulture);
            }
        }
        
        public static string InvalidWidthForms {
            get {
                return ResourceManager.GetString("InvalidWidthForms", resourceCulture);
            }
        }
        
        public static string IPValidationRules_InvalidIP {
            get {
                return ResourceManager.GetString("IPValidationRules_InvalidIP", resourceCulture);
            }
        }
        
        public static string IPValidationRules_IPNullOrEmpty {
            get {
                return ResourceManager.GetString("IPValidationRules_IPNullOrEmpty", resourceCulture);
            }
        }
        
        public static string IsDynamicColor {
            get {
                return ResourceManager.GetString("IsDynamicColor", resourceCulture);
            }
        }
        
        public static string ItemConfig_BackgroundColor {
            get {
                return ResourceManager.GetString("ItemConfig_BackgroundColor", resourceCulture);
            }
        }
        
        public static string ItemConfig_ColumnAppearance {
            get {
                return ResourceManager.GetString("ItemConfig_ColumnAppearance", resourceCulture);
            }
        }
        
        public static string ItemConfig_ColumnDetails {
            get {
                return ResourceManager.GetString("ItemConfig_ColumnDetails", resourceCulture);
            }
        }
        
        public static string ItemConfig_ColumnLogic {
            get {
                return ResourceManager.GetString("ItemConfig_ColumnLogic", resourceCulture);
            }
        }
        
        public static string ItemConfig_ColumnType {
            get {
                return ResourceManager.GetString("ItemConfig_ColumnType", resourceCulture);
            }
        }
        
        public static string ItemConfig_Header {
            get {
                return ResourceManager.GetString("ItemConfig_Header", resourceCulture);
            }
        }
        
        public static string ItemConfig_Height {
            get {
                return ResourceManager.GetString("ItemConfig_Height", resourceCulture);
            }
        }
        
        public static string ItemConfig_Path {
            get {
                return ResourceManager.GetString("ItemConfig_Path", resourceCulture);
            }
        }
        
        public static string ItemConfig_Width {
            get {
                return ResourceManager.GetString("ItemConfig_Width", resourceCulture);
            }
        }
        
        public static string ItemId_Exception {
            get {
                return ResourceManager.GetString("ItemId_Exception", resourceCulture);
            }
        }
        
        public static string ItemIds_Exception {
            get {
                return ResourceManager.GetString("ItemIds_Exception", resourceCulture);
            }
        }
        
        public static string ItemList_Text {
            get {
                return ResourceManager.GetString("ItemList_Text", resourceCulture);
            }
        }
        
        public static string ItemObject_Button {
            get {
                return ResourceManager.GetString("ItemObject_Button", resourceCulture);
            }
        }
        
        public static string ItemObject_CheckBox {
            get {
                return ResourceManager.GetString("ItemObject_CheckBox", resourceCulture);
            }
        }
        
        public static string ItemObject_Combobox {
            get {
                return ResourceManager.GetString("ItemObject_Combobox", resourceCulture);
            }
        }
        
        public static string ItemObject_Image {
            get {
                return ResourceManager.GetString("ItemObject_Image", resourceCulture);
            }
        }
        
        public static string ItemObject_Text {
            get {
                return ResourceManager.GetString("ItemObject_Text", resourceCulture);
            }
        }
        
        public static string Items_Exception {
            get {
                return ResourceManager.GetString("Items_Exception", resourceCulture);
            }
        }
        
        public static string Kernel_CantLoadFileBasicTypeName {
            get {
                return ResourceManager.GetString("Kernel_CantLoadFileBasicTypeName", resourceCulture);
            }
        }
        
        public static string KeyNotFound_Error {
            get {
                return ResourceManager.GetString("KeyNotFound_Error", resourceCulture);
            }
        }
        
        public static string Lanaguage_RemoveMainLanguage {
            get {
                return ResourceManager.GetString("Lanaguage_RemoveMainLanguage", resourceCulture);
            }
        }
        
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        public static string Language_ApplicationLanguage {
            get {
                return ResourceManager.GetString("Language_ApplicationLanguage", resourceCulture);
            }
        }
        
        public static string Language_Description {
            get {
                return ResourceManager.GetString("Language_Description", resourceCulture);
            }
        }
        
        public static string Language_Enable {
            get {
                return ResourceManager.GetString("Language_Enable", resourceCulture);
            }
        }
        
        public static string Language_Enable_NoLanguage {
            get {
                return ResourceManager.GetString("Language_Enable_NoLanguage", resourceCulture);
            }
        }
        
        public static string Language_ImportIsDirty {
            get {
                return ResourceManager.GetString("Language_ImportIsDirty", resourceCulture);
            }
        }
        
        public static string Language_ImportOverwrite {
            get {
                return ResourceManager.GetString("Language_ImportOverwrite", resourceCulture);
            }
        }
        
        public static string Language_InvalidRemove {
            get {
                return ResourceManager.GetString("Language_InvalidRemove", resourceCulture);
            }
        }
        
        public static string Language_IsDirtMessage {
            get {
                return ResourceManager.GetString("Language_IsDirtMessage", resourceCulture);
            }
        }
        
        public static string Language_Key {
            get {
                return ResourceManager.GetString("Language_Key", resourceCulture);
            }
        }
        
        public static string Language_KeyInUse {
            get {
                return ResourceManager.GetString("Language_KeyInUse", resourceCulture);
            }
        }
        
        public static string Language_LanguageChanged {
            get {
                return ResourceManager.GetString("Language_LanguageChanged", resourceCulture);
            }
        }
        
        public static string Language_LanguageDisabled {
            get {
                return ResourceManager.GetString("Language_LanguageDisabled", resourceCulture);
            }
        }
        
        public static string Language_LanguageNotFound {
            get {
                return ResourceManager.GetString("Language_LanguageNotFound", resourceCulture);
            }
        }
        
        public static string Language_LanguagesHeader {
            get {
                return ResourceManager.GetString("Language_LanguagesHeader", resourceCulture);
            }
        }
        
        public static string Language_Name {
            get {
                return ResourceManager.GetString("Language_Name", resourceCulture);
            }
        }
        
        public static string Language_Remove {
            get {
                return ResourceManager.GetString("Language_Remove", resourceCulture);
            }
        }
        
        public static string Language_Remove_Header {
            get {
                return ResourceManager.GetString("Language_Remove_Header", resourceCulture);
            }
        }
        
        public static string LanguageEditor_Name {
            get {
                return ResourceManager.GetString("LanguageEditor_Name", resourceCulture);
            }
        }

        public static string Languages_ExportError {
            get {
                return ResourceManager.GetString("Languages_ExportError", resourceCulture);
            }
        }
        
        public static string Languages_ExportSuccefully {
            get {
                return ResourceManager.GetString("Languages_ExportSuccefully", resourceCulture);
            }
        }
        
        public static string Launcher_AddOnWindowsStartup_Overwrite {
            get {
                return ResourceManager.GetString("Launcher_AddOnWindowsStartup_Overwrite", resourceCulture);
            }
        }
        
        public static string Launcher_Browser {
            get {
                return ResourceManager.GetString("Launcher_Browser", resourceCulture);
            }
        }
        
        public static string Launcher_Button_Desc_DataWatcher {
            get {
                return ResourceManager.GetString("Launcher_Button_Desc_DataWatcher", resourceCulture);
            }
        }
        
        public static string Launcher_Button_Desc_Designer {
            get {
                return ResourceManager.GetString("Launcher_Button_Desc_Designer", resourceCulture);
            }
        }
        
        public static string Launcher_Button_Desc_Licensing {
            get {
                return ResourceManager.GetString("Launcher_Button_Desc_Licensing", resourceCulture);
            }
        }
        
        public static string Launcher_Button_Desc_Redundancy {
            get {
                return ResourceManager.GetString("Launcher_Button_Desc_Redundancy", resourceCulture);
            }
        }
        
        public static string Launcher_Button_Desc_RemoteTools {
            get {
                return ResourceManager.GetString("Launcher_Button_Desc_RemoteTools", resourceCulture);
            }
        }
        
        public static string Launcher_Button_Desc_Runtime {
            get {
                return ResourceManager.GetString("Launcher_Button_Desc_Runtime", resourceCulture);
            }
        }
        
        public static string Launcher_Button_Desc_Viewer {
            get {
                return ResourceManager.GetString("Launcher_Button_Desc_Viewer", resourceCulture);
            }
        }
        
        public static string Launcher_Create {
            get {
                return ResourceManager.GetString("Launcher_Create", resourceCulture);
            }
        }
        
        public static string Launcher_DataWatcher {
            get {
                return ResourceManager.GetString("Launcher_DataWatcher", resourceCulture);
            }
        }
        
        public static string Launcher_DataWatcher2 {
            get {
                return ResourceManager.GetString("Launcher_DataWatcher2", resourceCulture);
            }
        }
        
        public static string Launcher_DataWathcer_Description {
            get {
                return ResourceManager.GetString("Launcher_DataWathcer_Description", resourceCulture);
            }
        }
        
        public static string Launcher_DataWathcer_SubTitle {
            get {
                return ResourceManager.GetString("Launcher_DataWathcer_SubTitle", resourceCulture);
            }
        }
        
        public static string Launcher_Designer {
            get {
                return ResourceManager.GetString("Launcher_Designer", resourceCulture);
            }
        }
        
        public static string Launcher_Designer_Description {
            get {
                return ResourceManager.GetString("Launcher_Designer_Description", resourceCulture);
            }
        }
        
        public static string Launcher_Designer_Subtitle1 {
            get {
                return ResourceManager.GetString("Launcher_Designer_Subtitle1", resourceCulture);
            }
        }
        
        public static string Launcher_Designer_Subtitle2 {
            get {
                return ResourceManager.GetString("Launcher_Designer_Subtitle2", resourceCulture);
            }
        }
        
        public static string Launcher_Error_Message_Runtime {
            get {
                return ResourceManager.GetString("Launcher_Error_Message_Runtime", resourceCulture);
            }
        }
        
        public static string Launcher_Error_Message_WebPage {
            get {
                return ResourceManager.GetString("Launcher_Error_Message_WebPage", resourceCulture);
            }
        }
        
        public static string Launcher_Execute_Viewer {
            get {
                return ResourceManager.GetString("Launcher_Execute_Viewer", resourceCulture);
            }
        }
        
        public static string Launcher_Helper {
            get {
                return ResourceManager.GetString("Launcher_Helper", resourceCulture);
            }
        }
        
        public static string Launcher_Helper_Description1 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Description1", resourceCulture);
            }
        }
        
        public static string Launcher_Helper_Description2 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Description2", resourceCulture);
            }
        }
        
        public static string Launcher_Helper_Description3 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Description3", resourceCulture);
            }
        }
        
        public static string Launcher_Helper_Description4 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Description4", resourceCulture);
            }
        }
        
        public static string Launcher_Helper_Option1 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Option1", resourceCulture);
            }
        }
        
        public static string Launcher_Helper_Option2 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Option2", resourceCulture);
            }
        }
        
        public static string Launcher_Helper_Option3 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Option3", resourceCulture);
            }
        }
        
        public static string Launcher_Helper_Subtitle1 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Subtitle1", resourceCulture);
            }
        }
        
        public static string Launcher_Helper_Subtitle2 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Subtitle2", resourceCulture);
            }
        }
        
        public static string Launcher_Helper_Subtitle3 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Subtitle3", resourceCulture);
            }
        }
        
        public static string Launcher_Helper_Subtitle4 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Subtitle4", resourceCulture);
            }
        }
        
        public static string Launcher_Home {
            get {
                return ResourceManager.GetString("Launcher_Home", resourceCulture);
            }
        }

        public static string Launcher_Home_Description {
            get {
                return ResourceManager.GetString("Launcher_Home_Description", resourceCulture);
            }
        }
    }
}
