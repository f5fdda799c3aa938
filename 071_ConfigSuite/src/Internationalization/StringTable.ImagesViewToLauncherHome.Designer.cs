namespace ConfigSuite.Internationalization {
    public partial class StringTable {

        public static string ImagesView_Tolerance {
            get {
                return ResourceManager.GetString("ImagesView_Tolerance", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_ApplyCrop {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ApplyCrop", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_CancelCrop {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_CancelCrop", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_CropArea {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_CropArea", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_CurrentZoom {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_CurrentZoom", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_FlipHorizontal {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_FlipHorizontal", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_FlipVertical {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_FlipVertical", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_HideEditorCommands {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_HideEditorCommands", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_HideImageList {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_HideImageList", tCLgPv2USF);
            }
        }

        public static string ImagesView_Tooltip_MakeTransparentPixels {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_MakeTransparentPixels", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_NoCropAreaActive {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_NoCropAreaActive", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_PickColor {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_PickColor", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_SelectEditableImage {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_SelectEditableImage", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_SelectImageFirst {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_SelectImageFirst", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_SelectSupportedImage {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_SelectSupportedImage", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_ShowEditorCommands {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ShowEditorCommands", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_ShowImageList {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ShowImageList", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_ShowImageListCompact {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ShowImageListCompact", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_SupportedRasterFormat {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_SupportedRasterFormat", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_ZoomActual {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ZoomActual", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_ZoomFit {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ZoomFit", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_ZoomFitted {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ZoomFitted", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_ZoomIn {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ZoomIn", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Tooltip_ZoomOut {
            get {
                return ResourceManager.GetString("ImagesView_Tooltip_ZoomOut", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_W {
            get {
                return ResourceManager.GetString("ImagesView_W", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_X {
            get {
                return ResourceManager.GetString("ImagesView_X", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Y {
            get {
                return ResourceManager.GetString("ImagesView_Y", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Zoom {
            get {
                return ResourceManager.GetString("ImagesView_Zoom", tCLgPv2USF);
            }
        }
        
        public static string ImagesView_Zoom100Percent {
            get {
                return ResourceManager.GetString("ImagesView_Zoom100Percent", tCLgPv2USF);
            }
        }
        
        public static string Import_Error_InvalidFormat {
            get {
                return ResourceManager.GetString("Import_Error_InvalidFormat", tCLgPv2USF);
            }
        }
        
        public static string AlarmsConfigDialog_Import_InvalidFormat {
            get {
                return ResourceManager.GetString("AlarmsConfigDialog_Import_InvalidFormat", tCLgPv2USF);
            }
        }
        
        public static string Import_Error_InvalidType {
            get {
                return ResourceManager.GetString("Import_Error_InvalidType", tCLgPv2USF);
            }
        }
        
        public static string Import_ErrorCaption {
            get {
                return ResourceManager.GetString("Import_ErrorCaption", tCLgPv2USF);
            }
        }
        
        public static string Import_ErrorMessage {
            get {
                return ResourceManager.GetString("Import_ErrorMessage", tCLgPv2USF);
            }
        }
        
        public static string Import_Failed {
            get {
                return ResourceManager.GetString("Import_Failed", tCLgPv2USF);
            }
        }
        
        public static string Import_FinishMessage {
            get {
                return ResourceManager.GetString("Import_FinishMessage", tCLgPv2USF);
            }
        }
        
        public static string Import_LineErrorMessage {
            get {
                return ResourceManager.GetString("Import_LineErrorMessage", tCLgPv2USF);
            }
        }
        
        public static string ImportCalviLin_AppFileNotFoundCaption {
            get {
                return ResourceManager.GetString("ImportCalviLin_AppFileNotFoundCaption", tCLgPv2USF);
            }
        }
        
        public static string ImportCalviLin_AppFileNotFoundText {
            get {
                return ResourceManager.GetString("ImportCalviLin_AppFileNotFoundText", tCLgPv2USF);
            }
        }
        
        public static string ImportCalviLin_AppSameNameCaption {
            get {
                return ResourceManager.GetString("ImportCalviLin_AppSameNameCaption", tCLgPv2USF);
            }
        }
        
        public static string ImportCalviLin_AppSameNameText {
            get {
                return ResourceManager.GetString("ImportCalviLin_AppSameNameText", tCLgPv2USF);
            }
        }
        
        public static string ImportExport_BrowseFilter {
            get {
                return ResourceManager.GetString("ImportExport_BrowseFilter", tCLgPv2USF);
            }
        }
        
        public static string ImportExport_CsvFile {
            get {
                return ResourceManager.GetString("ImportExport_CsvFile", tCLgPv2USF);
            }
        }
        
        public static string ImportExport_ExportTitle {
            get {
                return ResourceManager.GetString("ImportExport_ExportTitle", tCLgPv2USF);
            }
        }
        
        public static string ImportExport_FileAlertCaption {
            get {
                return ResourceManager.GetString("ImportExport_FileAlertCaption", tCLgPv2USF);
            }
        }
        
        public static string ImportExport_FileAlertText {
            get {
                return ResourceManager.GetString("ImportExport_FileAlertText", tCLgPv2USF);
            }
        }
        
        public static string ImportExport_GenericError {
            get {
                return ResourceManager.GetString("ImportExport_GenericError", tCLgPv2USF);
            }
        }
        
        public static string ImportExport_ImportingMessage {
            get {
                return ResourceManager.GetString("ImportExport_ImportingMessage", tCLgPv2USF);
            }
        }
        
        public static string ImportExport_ImportTitle {
            get {
                return ResourceManager.GetString("ImportExport_ImportTitle", tCLgPv2USF);
            }
        }
        
        public static string ImportExport_OkConfirmCaption {
            get {
                return ResourceManager.GetString("ImportExport_OkConfirmCaption", tCLgPv2USF);
            }
        }
        
        public static string ImportExport_OkConfirmText {
            get {
                return ResourceManager.GetString("ImportExport_OkConfirmText", tCLgPv2USF);
            }
        }
        
        public static string ImportExport_OkException {
            get {
                return ResourceManager.GetString("ImportExport_OkException", tCLgPv2USF);
            }
        }
        
        public static string ImportExport_OkExportMessage {
            get {
                return ResourceManager.GetString("ImportExport_OkExportMessage", tCLgPv2USF);
            }
        }
        
        public static string ImportExport_OkImportMessage {
            get {
                return ResourceManager.GetString("ImportExport_OkImportMessage", tCLgPv2USF);
            }
        }
        
        public static string ImportFailed_Version {
            get {
                return ResourceManager.GetString("ImportFailed_Version", tCLgPv2USF);
            }
        }
        
        public static string ImportFunctionLibrary_ConflictClasses_KeepProject {
            get {
                return ResourceManager.GetString("ImportFunctionLibrary_ConflictClasses_KeepProject", tCLgPv2USF);
            }
        }
        
        public static string ImportFunctionLibrary_ConflictClasses_MessageIgnore {
            get {
                return ResourceManager.GetString("ImportFunctionLibrary_ConflictClasses_MessageIgnore", tCLgPv2USF);
            }
        }
        
        public static string ImportFunctionLibrary_ConflictClasses_MessageReplace {
            get {
                return ResourceManager.GetString("ImportFunctionLibrary_ConflictClasses_MessageReplace", tCLgPv2USF);
            }
        }
        
        public static string ImportFunctionLibrary_ConflictClasses_Title {
            get {
                return ResourceManager.GetString("ImportFunctionLibrary_ConflictClasses_Title", tCLgPv2USF);
            }
        }
        
        public static string ImportFunctionLibrary_SelectedFile_Title {
            get {
                return ResourceManager.GetString("ImportFunctionLibrary_SelectedFile_Title", tCLgPv2USF);
            }
        }
        
        public static string ImportFunctionLibrary_Success_Message {
            get {
                return ResourceManager.GetString("ImportFunctionLibrary_Success_Message", tCLgPv2USF);
            }
        }
        
        public static string ImportH_Error {
            get {
                return ResourceManager.GetString("ImportH_Error", tCLgPv2USF);
            }
        }
        
        public static string ImportH_Error_MaxDimension {
            get {
                return ResourceManager.GetString("ImportH_Error_MaxDimension", tCLgPv2USF);
            }
        }
        
        public static string ImportH_Error_OpenedBranckets {
            get {
                return ResourceManager.GetString("ImportH_Error_OpenedBranckets", tCLgPv2USF);
            }
        }
        
        public static string ImportHistory_Confirm {
            get {
                return ResourceManager.GetString("ImportHistory_Confirm", tCLgPv2USF);
            }
        }
        
        public static string ImportHistory_Confirm_Caption {
            get {
                return ResourceManager.GetString("ImportHistory_Confirm_Caption", tCLgPv2USF);
            }
        }
        
        public static string ImportTag_WrongVerion {
            get {
                return ResourceManager.GetString("ImportTag_WrongVerion", tCLgPv2USF);
            }
        }
        
        public static string ImportUserObjects_ReplaceImage {
            get {
                return ResourceManager.GetString("ImportUserObjects_ReplaceImage", tCLgPv2USF);
            }
        }
        
        public static string ImportUserObjects_ReplaceObject {
            get {
                return ResourceManager.GetString("ImportUserObjects_ReplaceObject", tCLgPv2USF);
            }
        }

        public static string IndexOutsideBounds {
            get {
                return ResourceManager.GetString("IndexOutsideBounds", tCLgPv2USF);
            }
        }
        
        public static string InfoAlarm {
            get {
                return ResourceManager.GetString("InfoAlarm", tCLgPv2USF);
            }
        }
        
        public static string Information {
            get {
                return ResourceManager.GetString("Information", tCLgPv2USF);
            }
        }
        
        public static string InitialUserDeleteDlgTittle {
            get {
                return ResourceManager.GetString("InitialUserDeleteDlgTittle", tCLgPv2USF);
            }
        }
        
        public static string InitialUserDeleteLabel {
            get {
                return ResourceManager.GetString("InitialUserDeleteLabel", tCLgPv2USF);
            }
        }
        
        public static string InsertImage_ConfirmReplace {
            get {
                return ResourceManager.GetString("InsertImage_ConfirmReplace", tCLgPv2USF);
            }
        }
        
        public static string InsertTag_NewTag {
            get {
                return ResourceManager.GetString("InsertTag_NewTag", tCLgPv2USF);
            }
        }
        
        public static string InsertVideo_ConfirmReplace {
            get {
                return ResourceManager.GetString("InsertVideo_ConfirmReplace", tCLgPv2USF);
            }
        }
        
        public static string IntegerValidationRules_InvalidInteger {
            get {
                return ResourceManager.GetString("IntegerValidationRules_InvalidInteger", tCLgPv2USF);
            }
        }
        
        public static string Invalid_DocumentName {
            get {
                return ResourceManager.GetString("Invalid_DocumentName", tCLgPv2USF);
            }
        }
        
        public static string Invalid_DocumentName_Text {
            get {
                return ResourceManager.GetString("Invalid_DocumentName_Text", tCLgPv2USF);
            }
        }
        
        public static string InvalidDimension_Message {
            get {
                return ResourceManager.GetString("InvalidDimension_Message", tCLgPv2USF);
            }
        }
        
        public static string InvalidFilter_DateTime {
            get {
                return ResourceManager.GetString("InvalidFilter_DateTime", tCLgPv2USF);
            }
        }
        
        public static string InvalidGenericAxis {
            get {
                return ResourceManager.GetString("InvalidGenericAxis", tCLgPv2USF);
            }
        }
        
        public static string InvalidGenericPlotterHorizontalType {
            get {
                return ResourceManager.GetString("InvalidGenericPlotterHorizontalType", tCLgPv2USF);
            }
        }
        
        public static string InvalidGenericPlotterVerticalType {
            get {
                return ResourceManager.GetString("InvalidGenericPlotterVerticalType", tCLgPv2USF);
            }
        }
        
        public static string InvalidGraphicObjectHeightException_Number {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectHeightException_Number", tCLgPv2USF);
            }
        }
        
        public static string InvalidGraphicObjectLeftException_Maximum {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectLeftException_Maximum", tCLgPv2USF);
            }
        }
        
        public static string InvalidGraphicObjectLeftException_Minimum {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectLeftException_Minimum", tCLgPv2USF);
            }
        }
        
        public static string InvalidGraphicObjectLeftException_Number {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectLeftException_Number", tCLgPv2USF);
            }
        }
        
        public static string InvalidGraphicObjectMinHeightException_Number {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectMinHeightException_Number", tCLgPv2USF);
            }
        }
        
        public static string InvalidGraphicObjectMinWidthException_Number {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectMinWidthException_Number", tCLgPv2USF);
            }
        }
        
        public static string InvalidGraphicObjectNameException_Text {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectNameException_Text", tCLgPv2USF);
            }
        }
        
        public static string InvalidGraphicObjectTopException_Maximum {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectTopException_Maximum", tCLgPv2USF);
            }
        }
        
        public static string InvalidGraphicObjectTopException_Minimum {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectTopException_Minimum", tCLgPv2USF);
            }
        }
        
        public static string InvalidGraphicObjectTopException_Number {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectTopException_Number", tCLgPv2USF);
            }
        }
        
        public static string InvalidGraphicObjectWidthException_Number {
            get {
                return ResourceManager.GetString("InvalidGraphicObjectWidthException_Number", tCLgPv2USF);
            }
        }
        
        public static string InvalidGraphicWindowHeightException_Number {
            get {
                return ResourceManager.GetString("InvalidGraphicWindowHeightException_Number", tCLgPv2USF);
            }
        }
        
        public static string InvalidGraphicWindowWidthException_Number {
            get {
                return ResourceManager.GetString("InvalidGraphicWindowWidthException_Number", tCLgPv2USF);
            }
        }
        
        public static string InvalidHeightForms {
            get {
                return ResourceManager.GetString("InvalidHeightForms", tCLgPv2USF);
            }
        }
        
        public static string InvalidIndex {
            get {
                return ResourceManager.GetString("InvalidIndex", tCLgPv2USF);
            }
        }
        
        public static string InvalidIndex_Exception {
            get {
                return ResourceManager.GetString("InvalidIndex_Exception", tCLgPv2USF);
            }
        }
        
        public static string InvalidItem {
            get {
                return ResourceManager.GetString("InvalidItem", tCLgPv2USF);
            }
        }
        
        public static string InvalidLine {
            get {
                return ResourceManager.GetString("InvalidLine", tCLgPv2USF);
            }
        }
        
        public static string InvalidOperator {
            get {
                return ResourceManager.GetString("InvalidOperator", tCLgPv2USF);
            }
        }

        public static string InvalidParameter_ObjectOrProperty {
            get {
                return ResourceManager.GetString("InvalidParameter_ObjectOrProperty", tCLgPv2USF);
            }
        }
        
        public static string InvalidScreenTag {
            get {
                return ResourceManager.GetString("InvalidScreenTag", tCLgPv2USF);
            }
        }
        
        public static string InvalidSuffix {
            get {
                return ResourceManager.GetString("InvalidSuffix", tCLgPv2USF);
            }
        }
        
        public static string InvalidSuffixName {
            get {
                return ResourceManager.GetString("InvalidSuffixName", tCLgPv2USF);
            }
        }
        
        public static string InvalidTagName {
            get {
                return ResourceManager.GetString("InvalidTagName", tCLgPv2USF);
            }
        }
        
        public static string InvalidTagName_Message {
            get {
                return ResourceManager.GetString("InvalidTagName_Message", tCLgPv2USF);
            }
        }
        
        public static string InvalidTagRagerException_Number {
            get {
                return ResourceManager.GetString("InvalidTagRagerException_Number", tCLgPv2USF);
            }
        }
        
        public static string InvalidType_Message {
            get {
                return ResourceManager.GetString("InvalidType_Message", tCLgPv2USF);
            }
        }
        
        public static string InvalidUnit {
            get {
                return ResourceManager.GetString("InvalidUnit", tCLgPv2USF);
            }
        }
        
        public static string InvalidWidthForms {
            get {
                return ResourceManager.GetString("InvalidWidthForms", tCLgPv2USF);
            }
        }
        
        public static string IPValidationRules_InvalidIP {
            get {
                return ResourceManager.GetString("IPValidationRules_InvalidIP", tCLgPv2USF);
            }
        }
        
        public static string IPValidationRules_IPNullOrEmpty {
            get {
                return ResourceManager.GetString("IPValidationRules_IPNullOrEmpty", tCLgPv2USF);
            }
        }
        
        public static string IsDynamicColor {
            get {
                return ResourceManager.GetString("IsDynamicColor", tCLgPv2USF);
            }
        }
        
        public static string ItemConfig_BackgroundColor {
            get {
                return ResourceManager.GetString("ItemConfig_BackgroundColor", tCLgPv2USF);
            }
        }
        
        public static string ItemConfig_ColumnAppearance {
            get {
                return ResourceManager.GetString("ItemConfig_ColumnAppearance", tCLgPv2USF);
            }
        }
        
        public static string ItemConfig_ColumnDetails {
            get {
                return ResourceManager.GetString("ItemConfig_ColumnDetails", tCLgPv2USF);
            }
        }
        
        public static string ItemConfig_ColumnLogic {
            get {
                return ResourceManager.GetString("ItemConfig_ColumnLogic", tCLgPv2USF);
            }
        }
        
        public static string ItemConfig_ColumnType {
            get {
                return ResourceManager.GetString("ItemConfig_ColumnType", tCLgPv2USF);
            }
        }
        
        public static string ItemConfig_Header {
            get {
                return ResourceManager.GetString("ItemConfig_Header", tCLgPv2USF);
            }
        }
        
        public static string ItemConfig_Height {
            get {
                return ResourceManager.GetString("ItemConfig_Height", tCLgPv2USF);
            }
        }
        
        public static string ItemConfig_Path {
            get {
                return ResourceManager.GetString("ItemConfig_Path", tCLgPv2USF);
            }
        }
        
        public static string ItemConfig_Width {
            get {
                return ResourceManager.GetString("ItemConfig_Width", tCLgPv2USF);
            }
        }
        
        public static string ItemId_Exception {
            get {
                return ResourceManager.GetString("ItemId_Exception", tCLgPv2USF);
            }
        }
        
        public static string ItemIds_Exception {
            get {
                return ResourceManager.GetString("ItemIds_Exception", tCLgPv2USF);
            }
        }
        
        public static string ItemList_Text {
            get {
                return ResourceManager.GetString("ItemList_Text", tCLgPv2USF);
            }
        }
        
        public static string ItemObject_Button {
            get {
                return ResourceManager.GetString("ItemObject_Button", tCLgPv2USF);
            }
        }
        
        public static string ItemObject_CheckBox {
            get {
                return ResourceManager.GetString("ItemObject_CheckBox", tCLgPv2USF);
            }
        }
        
        public static string ItemObject_Combobox {
            get {
                return ResourceManager.GetString("ItemObject_Combobox", tCLgPv2USF);
            }
        }
        
        public static string ItemObject_Image {
            get {
                return ResourceManager.GetString("ItemObject_Image", tCLgPv2USF);
            }
        }
        
        public static string ItemObject_Text {
            get {
                return ResourceManager.GetString("ItemObject_Text", tCLgPv2USF);
            }
        }
        
        public static string Items_Exception {
            get {
                return ResourceManager.GetString("Items_Exception", tCLgPv2USF);
            }
        }
        
        public static string Kernel_CantLoadFileBasicTypeName {
            get {
                return ResourceManager.GetString("Kernel_CantLoadFileBasicTypeName", tCLgPv2USF);
            }
        }
        
        public static string KeyNotFound_Error {
            get {
                return ResourceManager.GetString("KeyNotFound_Error", tCLgPv2USF);
            }
        }
        
        public static string Lanaguage_RemoveMainLanguage {
            get {
                return ResourceManager.GetString("Lanaguage_RemoveMainLanguage", tCLgPv2USF);
            }
        }
        
        public static string Language {
            get {
                return ResourceManager.GetString("Language", tCLgPv2USF);
            }
        }
        
        public static string Language_ApplicationLanguage {
            get {
                return ResourceManager.GetString("Language_ApplicationLanguage", tCLgPv2USF);
            }
        }
        
        public static string Language_Description {
            get {
                return ResourceManager.GetString("Language_Description", tCLgPv2USF);
            }
        }
        
        public static string Language_Enable {
            get {
                return ResourceManager.GetString("Language_Enable", tCLgPv2USF);
            }
        }
        
        public static string Language_Enable_NoLanguage {
            get {
                return ResourceManager.GetString("Language_Enable_NoLanguage", tCLgPv2USF);
            }
        }
        
        public static string Language_ImportIsDirty {
            get {
                return ResourceManager.GetString("Language_ImportIsDirty", tCLgPv2USF);
            }
        }
        
        public static string Language_ImportOverwrite {
            get {
                return ResourceManager.GetString("Language_ImportOverwrite", tCLgPv2USF);
            }
        }
        
        public static string Language_InvalidRemove {
            get {
                return ResourceManager.GetString("Language_InvalidRemove", tCLgPv2USF);
            }
        }
        
        public static string Language_IsDirtMessage {
            get {
                return ResourceManager.GetString("Language_IsDirtMessage", tCLgPv2USF);
            }
        }
        
        public static string Language_Key {
            get {
                return ResourceManager.GetString("Language_Key", tCLgPv2USF);
            }
        }
        
        public static string Language_KeyInUse {
            get {
                return ResourceManager.GetString("Language_KeyInUse", tCLgPv2USF);
            }
        }
        
        public static string Language_LanguageChanged {
            get {
                return ResourceManager.GetString("Language_LanguageChanged", tCLgPv2USF);
            }
        }
        
        public static string Language_LanguageDisabled {
            get {
                return ResourceManager.GetString("Language_LanguageDisabled", tCLgPv2USF);
            }
        }
        
        public static string Language_LanguageNotFound {
            get {
                return ResourceManager.GetString("Language_LanguageNotFound", tCLgPv2USF);
            }
        }
        
        public static string Language_LanguagesHeader {
            get {
                return ResourceManager.GetString("Language_LanguagesHeader", tCLgPv2USF);
            }
        }
        
        public static string Language_Name {
            get {
                return ResourceManager.GetString("Language_Name", tCLgPv2USF);
            }
        }
        
        public static string Language_Remove {
            get {
                return ResourceManager.GetString("Language_Remove", tCLgPv2USF);
            }
        }
        
        public static string Language_Remove_Header {
            get {
                return ResourceManager.GetString("Language_Remove_Header", tCLgPv2USF);
            }
        }
        
        public static string LanguageEditor_Name {
            get {
                return ResourceManager.GetString("LanguageEditor_Name", tCLgPv2USF);
            }
        }

        public static string Languages_ExportError {
            get {
                return ResourceManager.GetString("Languages_ExportError", tCLgPv2USF);
            }
        }
        
        public static string Languages_ExportSuccefully {
            get {
                return ResourceManager.GetString("Languages_ExportSuccefully", tCLgPv2USF);
            }
        }
        
        public static string Launcher_AddOnWindowsStartup_Overwrite {
            get {
                return ResourceManager.GetString("Launcher_AddOnWindowsStartup_Overwrite", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Browser {
            get {
                return ResourceManager.GetString("Launcher_Browser", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Button_Desc_DataWatcher {
            get {
                return ResourceManager.GetString("Launcher_Button_Desc_DataWatcher", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Button_Desc_Designer {
            get {
                return ResourceManager.GetString("Launcher_Button_Desc_Designer", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Button_Desc_Licensing {
            get {
                return ResourceManager.GetString("Launcher_Button_Desc_Licensing", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Button_Desc_Redundancy {
            get {
                return ResourceManager.GetString("Launcher_Button_Desc_Redundancy", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Button_Desc_RemoteTools {
            get {
                return ResourceManager.GetString("Launcher_Button_Desc_RemoteTools", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Button_Desc_Runtime {
            get {
                return ResourceManager.GetString("Launcher_Button_Desc_Runtime", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Button_Desc_Viewer {
            get {
                return ResourceManager.GetString("Launcher_Button_Desc_Viewer", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Create {
            get {
                return ResourceManager.GetString("Launcher_Create", tCLgPv2USF);
            }
        }
        
        public static string Launcher_DataWatcher {
            get {
                return ResourceManager.GetString("Launcher_DataWatcher", tCLgPv2USF);
            }
        }
        
        public static string Launcher_DataWatcher2 {
            get {
                return ResourceManager.GetString("Launcher_DataWatcher2", tCLgPv2USF);
            }
        }
        
        public static string Launcher_DataWathcer_Description {
            get {
                return ResourceManager.GetString("Launcher_DataWathcer_Description", tCLgPv2USF);
            }
        }
        
        public static string Launcher_DataWathcer_SubTitle {
            get {
                return ResourceManager.GetString("Launcher_DataWathcer_SubTitle", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Designer {
            get {
                return ResourceManager.GetString("Launcher_Designer", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Designer_Description {
            get {
                return ResourceManager.GetString("Launcher_Designer_Description", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Designer_Subtitle1 {
            get {
                return ResourceManager.GetString("Launcher_Designer_Subtitle1", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Designer_Subtitle2 {
            get {
                return ResourceManager.GetString("Launcher_Designer_Subtitle2", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Error_Message_Runtime {
            get {
                return ResourceManager.GetString("Launcher_Error_Message_Runtime", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Error_Message_WebPage {
            get {
                return ResourceManager.GetString("Launcher_Error_Message_WebPage", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Execute_Viewer {
            get {
                return ResourceManager.GetString("Launcher_Execute_Viewer", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Helper {
            get {
                return ResourceManager.GetString("Launcher_Helper", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Helper_Description1 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Description1", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Helper_Description2 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Description2", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Helper_Description3 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Description3", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Helper_Description4 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Description4", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Helper_Option1 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Option1", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Helper_Option2 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Option2", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Helper_Option3 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Option3", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Helper_Subtitle1 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Subtitle1", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Helper_Subtitle2 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Subtitle2", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Helper_Subtitle3 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Subtitle3", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Helper_Subtitle4 {
            get {
                return ResourceManager.GetString("Launcher_Helper_Subtitle4", tCLgPv2USF);
            }
        }
        
        public static string Launcher_Home {
            get {
                return ResourceManager.GetString("Launcher_Home", tCLgPv2USF);
            }
        }

        public static string Launcher_Home_Description {
            get {
                return ResourceManager.GetString("Launcher_Home_Description", tCLgPv2USF);
            }
        }
    }
}
