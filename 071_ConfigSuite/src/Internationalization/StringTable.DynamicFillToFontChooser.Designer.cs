namespace ConfigSuite.Internationalization {
    public partial class StringTable {

        public static string DynamicFill_Fill {
            get {
                return ResourceManager.GetString("DynamicFill_Fill", tCLgPv2USF);
            }
        }
        
        public static string DynamicFill_Flip {
            get {
                return ResourceManager.GetString("DynamicFill_Flip", tCLgPv2USF);
            }
        }
        
        public static string DynamicFill_MaxValue {
            get {
                return ResourceManager.GetString("DynamicFill_MaxValue", tCLgPv2USF);
            }
        }

        public static string DynamicFill_MinValue {
            get {
                return ResourceManager.GetString("DynamicFill_MinValue", tCLgPv2USF);
            }
        }
        
        public static string DynamicFill_Orientation {
            get {
                return ResourceManager.GetString("DynamicFill_Orientation", tCLgPv2USF);
            }
        }
        
        public static string DynamicFill_Orientation_Angular {
            get {
                return ResourceManager.GetString("DynamicFill_Orientation_Angular", tCLgPv2USF);
            }
        }
        
        public static string DynamicFill_Orientation_Horizontal {
            get {
                return ResourceManager.GetString("DynamicFill_Orientation_Horizontal", tCLgPv2USF);
            }
        }
        
        public static string DynamicFill_Orientation_Vertical {
            get {
                return ResourceManager.GetString("DynamicFill_Orientation_Vertical", tCLgPv2USF);
            }
        }
        
        public static string DynamicFill_Tag {
            get {
                return ResourceManager.GetString("DynamicFill_Tag", tCLgPv2USF);
            }
        }
        
        public static string DynamicFill_UseTagLimit {
            get {
                return ResourceManager.GetString("DynamicFill_UseTagLimit", tCLgPv2USF);
            }
        }
        
        public static string DynamicImageHeaderConfig {
            get {
                return ResourceManager.GetString("DynamicImageHeaderConfig", tCLgPv2USF);
            }
        }
        
        public static string DynamicImagesHeader {
            get {
                return ResourceManager.GetString("DynamicImagesHeader", tCLgPv2USF);
            }
        }
        
        public static string DynamicItemColor_DefaultColor {
            get {
                return ResourceManager.GetString("DynamicItemColor_DefaultColor", tCLgPv2USF);
            }
        }
        
        public static string DynamicVectorAddError {
            get {
                return ResourceManager.GetString("DynamicVectorAddError", tCLgPv2USF);
            }
        }
        
        public static string DynamicVectorRemoveError {
            get {
                return ResourceManager.GetString("DynamicVectorRemoveError", tCLgPv2USF);
            }
        }
        
        public static string DynImageConfig_DefaultImage {
            get {
                return ResourceManager.GetString("DynImageConfig_DefaultImage", tCLgPv2USF);
            }
        }
        
        public static string DynImageConfig_HeaderImage {
            get {
                return ResourceManager.GetString("DynImageConfig_HeaderImage", tCLgPv2USF);
            }
        }
        
        public static string DynImageConfig_HeaderValue {
            get {
                return ResourceManager.GetString("DynImageConfig_HeaderValue", tCLgPv2USF);
            }
        }
        
        public static string Edit_InvalidFrom_Message {
            get {
                return ResourceManager.GetString("Edit_InvalidFrom_Message", tCLgPv2USF);
            }
        }
        
        public static string Edit_InvalidTo_Message {
            get {
                return ResourceManager.GetString("Edit_InvalidTo_Message", tCLgPv2USF);
            }
        }
        
        public static string Editor_IsDeprecated {
            get {
                return ResourceManager.GetString("Editor_IsDeprecated", tCLgPv2USF);
            }
        }
        
        public static string Editor_RelativePath {
            get {
                return ResourceManager.GetString("Editor_RelativePath", tCLgPv2USF);
            }
        }
        
        public static string Editor_RelativePathDifferentDriver {
            get {
                return ResourceManager.GetString("Editor_RelativePathDifferentDriver", tCLgPv2USF);
            }
        }
        
        public static string EducationalLicense {
            get {
                return ResourceManager.GetString("EducationalLicense", tCLgPv2USF);
            }
        }
        
        public static string Email_ConfirmDelete {
            get {
                return ResourceManager.GetString("Email_ConfirmDelete", tCLgPv2USF);
            }
        }
        
        public static string Email_EmailInfo {
            get {
                return ResourceManager.GetString("Email_EmailInfo", tCLgPv2USF);
            }
        }
        
        public static string Email_Error_Alias {
            get {
                return ResourceManager.GetString("Email_Error_Alias", tCLgPv2USF);
            }
        }
        
        public static string Email_Error_Email {
            get {
                return ResourceManager.GetString("Email_Error_Email", tCLgPv2USF);
            }
        }
        
        public static string Email_Error_SmtpPort {
            get {
                return ResourceManager.GetString("Email_Error_SmtpPort", tCLgPv2USF);
            }
        }
        
        public static string Email_Label_Alias {
            get {
                return ResourceManager.GetString("Email_Label_Alias", tCLgPv2USF);
            }
        }
        
        public static string Email_Label_DisplayName {
            get {
                return ResourceManager.GetString("Email_Label_DisplayName", tCLgPv2USF);
            }
        }
        
        public static string Email_Label_Email {
            get {
                return ResourceManager.GetString("Email_Label_Email", tCLgPv2USF);
            }
        }
        
        public static string Email_Label_Password {
            get {
                return ResourceManager.GetString("Email_Label_Password", tCLgPv2USF);
            }
        }
        
        public static string Email_Label_SmtpHost {
            get {
                return ResourceManager.GetString("Email_Label_SmtpHost", tCLgPv2USF);
            }
        }
        
        public static string Email_Label_SmtpPort {
            get {
                return ResourceManager.GetString("Email_Label_SmtpPort", tCLgPv2USF);
            }
        }
        
        public static string Email_Label_UserName {
            get {
                return ResourceManager.GetString("Email_Label_UserName", tCLgPv2USF);
            }
        }
        
        public static string Email_Label_UserName_Tooltip {
            get {
                return ResourceManager.GetString("Email_Label_UserName_Tooltip", tCLgPv2USF);
            }
        }
        
        public static string Email_ManageEmail {
            get {
                return ResourceManager.GetString("Email_ManageEmail", tCLgPv2USF);
            }
        }
        
        public static string Email_WhatsappInfo {
            get {
                return ResourceManager.GetString("Email_WhatsappInfo", tCLgPv2USF);
            }
        }
        
        public static string EndCompoundDo_Exception {
            get {
                return ResourceManager.GetString("EndCompoundDo_Exception", tCLgPv2USF);
            }
        }
        
        public static string EngineeringAccess_Error_login {
            get {
                return ResourceManager.GetString("EngineeringAccess_Error_login", tCLgPv2USF);
            }
        }
        
        public static string EngineeringAccess_Login_Cancel {
            get {
                return ResourceManager.GetString("EngineeringAccess_Login_Cancel", tCLgPv2USF);
            }
        }
        
        public static string EngineeringAccess_Login_Header {
            get {
                return ResourceManager.GetString("EngineeringAccess_Login_Header", tCLgPv2USF);
            }
        }
        
        public static string EngineeringAccess_Login_Login {
            get {
                return ResourceManager.GetString("EngineeringAccess_Login_Login", tCLgPv2USF);
            }
        }
        
        public static string EngineeringAccess_Login_Password {
            get {
                return ResourceManager.GetString("EngineeringAccess_Login_Password", tCLgPv2USF);
            }
        }
        
        public static string EngineeringAccess_Login_Title {
            get {
                return ResourceManager.GetString("EngineeringAccess_Login_Title", tCLgPv2USF);
            }
        }
        
        public static string EngineeringAccess_Login_User {
            get {
                return ResourceManager.GetString("EngineeringAccess_Login_User", tCLgPv2USF);
            }
        }
        
        public static string EngineeringNumberOfTags_CantCreateMoreTags {
            get {
                return ResourceManager.GetString("EngineeringNumberOfTags_CantCreateMoreTags", tCLgPv2USF);
            }
        }
        
        public static string EngineService_EnginesExecutionPaused {
            get {
                return ResourceManager.GetString("EngineService_EnginesExecutionPaused", tCLgPv2USF);
            }
        }
        
        public static string EngineService_EnginesExecutionUnpaused {
            get {
                return ResourceManager.GetString("EngineService_EnginesExecutionUnpaused", tCLgPv2USF);
            }
        }
        
        public static string Enumeration_IsEnabled {
            get {
                return ResourceManager.GetString("Enumeration_IsEnabled", tCLgPv2USF);
            }
        }
        
        public static string Enumeration_Name {
            get {
                return ResourceManager.GetString("Enumeration_Name", tCLgPv2USF);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", tCLgPv2USF);
            }
        }
        
        public static string Error_DocumentHashDoesntMatch_DlgMsg {
            get {
                return ResourceManager.GetString("Error_DocumentHashDoesntMatch_DlgMsg", tCLgPv2USF);
            }
        }
        
        public static string Error_DocumentHashDoesntMatch_DlgTitle {
            get {
                return ResourceManager.GetString("Error_DocumentHashDoesntMatch_DlgTitle", tCLgPv2USF);
            }
        }
        
        public static string Error_DocumentNotFound {
            get {
                return ResourceManager.GetString("Error_DocumentNotFound", tCLgPv2USF);
            }
        }
        
        public static string Error_DW_IpOrPort {
            get {
                return ResourceManager.GetString("Error_DW_IpOrPort", tCLgPv2USF);
            }
        }
        
        public static string Error_DW_IpOrPort_Title {
            get {
                return ResourceManager.GetString("Error_DW_IpOrPort_Title", tCLgPv2USF);
            }
        }
        
        public static string Error_HashDoesntMatch_DlgChangeEngPassMsg {
            get {
                return ResourceManager.GetString("Error_HashDoesntMatch_DlgChangeEngPassMsg", tCLgPv2USF);
            }
        }
        
        public static string Error_HashDoesntMatch_DlgMsg {
            get {
                return ResourceManager.GetString("Error_HashDoesntMatch_DlgMsg", tCLgPv2USF);
            }
        }
        
        public static string Error_HashDoesntMatch_DlgTitle {
            get {
                return ResourceManager.GetString("Error_HashDoesntMatch_DlgTitle", tCLgPv2USF);
            }
        }
        
        public static string Error_IncorrectEngineeringPassword {
            get {
                return ResourceManager.GetString("Error_IncorrectEngineeringPassword", tCLgPv2USF);
            }
        }
        
        public static string Error_InitialValueOutOfRange {
            get {
                return ResourceManager.GetString("Error_InitialValueOutOfRange", tCLgPv2USF);
            }
        }
        
        public static string Error_MaxValueLessThanInitialValue {
            get {
                return ResourceManager.GetString("Error_MaxValueLessThanInitialValue", tCLgPv2USF);
            }
        }
        
        public static string Error_MaxValueLessThanMinValue {
            get {
                return ResourceManager.GetString("Error_MaxValueLessThanMinValue", tCLgPv2USF);
            }
        }
        
        public static string Error_MinValueGreaterThanInitialValue {
            get {
                return ResourceManager.GetString("Error_MinValueGreaterThanInitialValue", tCLgPv2USF);
            }
        }
        
        public static string Error_MinValueGreaterThanMaxValue {
            get {
                return ResourceManager.GetString("Error_MinValueGreaterThanMaxValue", tCLgPv2USF);
            }
        }
        
        public static string Error_NotSpecified {
            get {
                return ResourceManager.GetString("Error_NotSpecified", tCLgPv2USF);
            }
        }
        
        public static string Error_ObjectNotFound {
            get {
                return ResourceManager.GetString("Error_ObjectNotFound", tCLgPv2USF);
            }
        }
        
        public static string Error_Open_Document {
            get {
                return ResourceManager.GetString("Error_Open_Document", tCLgPv2USF);
            }
        }
        
        public static string Error_Open_Document_Restore_Backup {
            get {
                return ResourceManager.GetString("Error_Open_Document_Restore_Backup", tCLgPv2USF);
            }
        }
        
        public static string Error_Open_Retentive {
            get {
                return ResourceManager.GetString("Error_Open_Retentive", tCLgPv2USF);
            }
        }
        
        public static string Error_Open_Retentive_Restore_Backup {
            get {
                return ResourceManager.GetString("Error_Open_Retentive_Restore_Backup", tCLgPv2USF);
            }
        }
        
        public static string Error_ValueLessThanMinValue {
            get {
                return ResourceManager.GetString("Error_ValueLessThanMinValue", tCLgPv2USF);
            }
        }
        
        public static string ErrorEmptyName {
            get {
                return ResourceManager.GetString("ErrorEmptyName", tCLgPv2USF);
            }
        }
        
        public static string ErrorHTMLProcess {
            get {
                return ResourceManager.GetString("ErrorHTMLProcess", tCLgPv2USF);
            }
        }
        
        public static string ErrorObjWithPointsSize {
            get {
                return ResourceManager.GetString("ErrorObjWithPointsSize", tCLgPv2USF);
            }
        }
        
        public static string ErrorSaveListMTV {
            get {
                return ResourceManager.GetString("ErrorSaveListMTV", tCLgPv2USF);
            }
        }
        
        public static string ErrorTag {
            get {
                return ResourceManager.GetString("ErrorTag", tCLgPv2USF);
            }
        }
        
        public static string ErrorToCreateFolder {
            get {
                return ResourceManager.GetString("ErrorToCreateFolder", tCLgPv2USF);
            }
        }
        
        public static string ESign {
            get {
                return ResourceManager.GetString("ESign", tCLgPv2USF);
            }
        }
        
        public static string ESignFailed {
            get {
                return ResourceManager.GetString("ESignFailed", tCLgPv2USF);
            }
        }
        
        public static string Event_Action {
            get {
                return ResourceManager.GetString("Event_Action", tCLgPv2USF);
            }
        }
        
        public static string Event_Action_Type {
            get {
                return ResourceManager.GetString("Event_Action_Type", tCLgPv2USF);
            }
        }
        
        public static string Event_April {
            get {
                return ResourceManager.GetString("Event_April", tCLgPv2USF);
            }
        }
        
        public static string Event_August {
            get {
                return ResourceManager.GetString("Event_August", tCLgPv2USF);
            }
        }
        
        public static string Event_Condition {
            get {
                return ResourceManager.GetString("Event_Condition", tCLgPv2USF);
            }
        }
        
        public static string Event_Daily {
            get {
                return ResourceManager.GetString("Event_Daily", tCLgPv2USF);
            }
        }
        
        public static string Event_Date {
            get {
                return ResourceManager.GetString("Event_Date", tCLgPv2USF);
            }
        }
        
        public static string Event_DateTime {
            get {
                return ResourceManager.GetString("Event_DateTime", tCLgPv2USF);
            }
        }
        
        public static string Event_Days {
            get {
                return ResourceManager.GetString("Event_Days", tCLgPv2USF);
            }
        }
        
        public static string Event_DaysColon {
            get {
                return ResourceManager.GetString("Event_DaysColon", tCLgPv2USF);
            }
        }
        
        public static string Event_DeadBand {
            get {
                return ResourceManager.GetString("Event_DeadBand", tCLgPv2USF);
            }
        }
        
        public static string Event_December {
            get {
                return ResourceManager.GetString("Event_December", tCLgPv2USF);
            }
        }
        
        public static string Event_Enable {
            get {
                return ResourceManager.GetString("Event_Enable", tCLgPv2USF);
            }
        }
        
        public static string Event_Expression {
            get {
                return ResourceManager.GetString("Event_Expression", tCLgPv2USF);
            }
        }
        
        public static string Event_February {
            get {
                return ResourceManager.GetString("Event_February", tCLgPv2USF);
            }
        }
        
        public static string Event_First {
            get {
                return ResourceManager.GetString("Event_First", tCLgPv2USF);
            }
        }
        
        public static string Event_Fourth {
            get {
                return ResourceManager.GetString("Event_Fourth", tCLgPv2USF);
            }
        }
        
        public static string Event_Friday {
            get {
                return ResourceManager.GetString("Event_Friday", tCLgPv2USF);
            }
        }
        
        public static string Event_Initial_Date {
            get {
                return ResourceManager.GetString("Event_Initial_Date", tCLgPv2USF);
            }
        }
        
        public static string Event_Interval {
            get {
                return ResourceManager.GetString("Event_Interval", tCLgPv2USF);
            }
        }
        
        public static string Event_January {
            get {
                return ResourceManager.GetString("Event_January", tCLgPv2USF);
            }
        }
        
        public static string Event_July {
            get {
                return ResourceManager.GetString("Event_July", tCLgPv2USF);
            }
        }
        
        public static string Event_June {
            get {
                return ResourceManager.GetString("Event_June", tCLgPv2USF);
            }
        }
        
        public static string Event_Last {
            get {
                return ResourceManager.GetString("Event_Last", tCLgPv2USF);
            }
        }
        
        public static string Event_March {
            get {
                return ResourceManager.GetString("Event_March", tCLgPv2USF);
            }
        }
        
        public static string Event_May {
            get {
                return ResourceManager.GetString("Event_May", tCLgPv2USF);
            }
        }
        
        public static string Event_Monday {
            get {
                return ResourceManager.GetString("Event_Monday", tCLgPv2USF);
            }
        }
        
        public static string Event_Monthly {
            get {
                return ResourceManager.GetString("Event_Monthly", tCLgPv2USF);
            }
        }
        
        public static string Event_Months {
            get {
                return ResourceManager.GetString("Event_Months", tCLgPv2USF);
            }
        }
        
        public static string Event_NoDatabaseItem {
            get {
                return ResourceManager.GetString("Event_NoDatabaseItem", tCLgPv2USF);
            }
        }
        
        public static string Event_November {
            get {
                return ResourceManager.GetString("Event_November", tCLgPv2USF);
            }
        }
        
        public static string Event_October {
            get {
                return ResourceManager.GetString("Event_October", tCLgPv2USF);
            }
        }
        
        public static string Event_On {
            get {
                return ResourceManager.GetString("Event_On", tCLgPv2USF);
            }
        }
        
        public static string Event_RecurEvery {
            get {
                return ResourceManager.GetString("Event_RecurEvery", tCLgPv2USF);
            }
        }
        
        public static string Event_Saturday {
            get {
                return ResourceManager.GetString("Event_Saturday", tCLgPv2USF);
            }
        }
        
        public static string Event_Second {
            get {
                return ResourceManager.GetString("Event_Second", tCLgPv2USF);
            }
        }
        
        public static string Event_SelectOne {
            get {
                return ResourceManager.GetString("Event_SelectOne", tCLgPv2USF);
            }
        }
        
        public static string Event_September {
            get {
                return ResourceManager.GetString("Event_September", tCLgPv2USF);
            }
        }
        
        public static string Event_Sunday {
            get {
                return ResourceManager.GetString("Event_Sunday", tCLgPv2USF);
            }
        }
        
        public static string Event_Third {
            get {
                return ResourceManager.GetString("Event_Third", tCLgPv2USF);
            }
        }
        
        public static string Event_Thursday {
            get {
                return ResourceManager.GetString("Event_Thursday", tCLgPv2USF);
            }
        }
        
        public static string Event_Time {
            get {
                return ResourceManager.GetString("Event_Time", tCLgPv2USF);
            }
        }
        
        public static string Event_Trigger {
            get {
                return ResourceManager.GetString("Event_Trigger", tCLgPv2USF);
            }
        }
        
        public static string Event_Tuesday {
            get {
                return ResourceManager.GetString("Event_Tuesday", tCLgPv2USF);
            }
        }
        
        public static string Event_Type {
            get {
                return ResourceManager.GetString("Event_Type", tCLgPv2USF);
            }
        }
        
        public static string Event_Wednesday {
            get {
                return ResourceManager.GetString("Event_Wednesday", tCLgPv2USF);
            }
        }
        
        public static string Event_Weekly {
            get {
                return ResourceManager.GetString("Event_Weekly", tCLgPv2USF);
            }
        }
        
        public static string Event_WeeksOn {
            get {
                return ResourceManager.GetString("Event_WeeksOn", tCLgPv2USF);
            }
        }
        
        public static string Events_Alias {
            get {
                return ResourceManager.GetString("Events_Alias", tCLgPv2USF);
            }
        }
        
        public static string Events_ErrorFound {
            get {
                return ResourceManager.GetString("Events_ErrorFound", tCLgPv2USF);
            }
        }
        
        public static string Events_ErrorLoad {
            get {
                return ResourceManager.GetString("Events_ErrorLoad", tCLgPv2USF);
            }
        }
        
        public static string Events_SelectOne {
            get {
                return ResourceManager.GetString("Events_SelectOne", tCLgPv2USF);
            }
        }
        
        public static string EventsCompile_Title {
            get {
                return ResourceManager.GetString("EventsCompile_Title", tCLgPv2USF);
            }
        }
        
        public static string EventsEditor_Name {
            get {
                return ResourceManager.GetString("EventsEditor_Name", tCLgPv2USF);
            }
        }
        
        public static string EventsFilter_Header {
            get {
                return ResourceManager.GetString("EventsFilter_Header", tCLgPv2USF);
            }
        }
        
        public static string EventsManager_DebugLog_Database {
            get {
                return ResourceManager.GetString("EventsManager_DebugLog_Database", tCLgPv2USF);
            }
        }
        
        public static string EventsManager_DebugLog_Database_Error {
            get {
                return ResourceManager.GetString("EventsManager_DebugLog_Database_Error", tCLgPv2USF);
            }
        }
        
        public static string EventsManager_DebugLog_Disk {
            get {
                return ResourceManager.GetString("EventsManager_DebugLog_Disk", tCLgPv2USF);
            }
        }
        
        public static string ExecutionFailed {
            get {
                return ResourceManager.GetString("ExecutionFailed", tCLgPv2USF);
            }
        }
        
        public static string Expired_Password {
            get {
                return ResourceManager.GetString("Expired_Password", tCLgPv2USF);
            }
        }
        
        public static string Export_Message {
            get {
                return ResourceManager.GetString("Export_Message", tCLgPv2USF);
            }
        }
        
        public static string ExportBROptimus_AppNotFoundCaption {
            get {
                return ResourceManager.GetString("ExportBROptimus_AppNotFoundCaption", tCLgPv2USF);
            }
        }
        
        public static string ExportBROptimus_AppNotFoundText {
            get {
                return ResourceManager.GetString("ExportBROptimus_AppNotFoundText", tCLgPv2USF);
            }
        }
        
        public static string ExportBROptimus_AppReplaceCaption {
            get {
                return ResourceManager.GetString("ExportBROptimus_AppReplaceCaption", tCLgPv2USF);
            }
        }
        
        public static string ExportBROptimus_AppReplaceText {
            get {
                return ResourceManager.GetString("ExportBROptimus_AppReplaceText", tCLgPv2USF);
            }
        }
        
        public static string ExportFunctionLibrary_ChangePath {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_ChangePath", tCLgPv2USF);
            }
        }
        
        public static string ExportFunctionLibrary_CompleteFileName_Title {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_CompleteFileName_Title", tCLgPv2USF);
            }
        }
        
        public static string ExportFunctionLibrary_DefaultDocumentName {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_DefaultDocumentName", tCLgPv2USF);
            }
        }
        
        public static string ExportFunctionLibrary_DocumentExtension {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_DocumentExtension", tCLgPv2USF);
            }
        }
        
        public static string ExportFunctionLibrary_Replace_Message {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_Replace_Message", tCLgPv2USF);
            }
        }
        
        public static string ExportFunctionLibrary_Replace_Title {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_Replace_Title", tCLgPv2USF);
            }
        }
        
        public static string ExportFunctionLibrary_SelectedClassesFunctions_Title {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_SelectedClassesFunctions_Title", tCLgPv2USF);
            }
        }
        
        public static string ExportFunctionLibrary_SelectedFileName_Title {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_SelectedFileName_Title", tCLgPv2USF);
            }
        }
        
        public static string ExportFunctionLibrary_SelectedFolder {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_SelectedFolder", tCLgPv2USF);
            }
        }
        
        public static string ExportFunctionLibrary_Success_Message {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_Success_Message", tCLgPv2USF);
            }
        }
        
        public static string ExportFunctionLibrary_Success_Title {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_Success_Title", tCLgPv2USF);
            }
        }
        
        public static string ExportImportFunctionDlg_ExportFunctions {
            get {
                return ResourceManager.GetString("ExportImportFunctionDlg_ExportFunctions", tCLgPv2USF);
            }
        }
        
        public static string ExportImportFunctionDlg_ImportFunctions {
            get {
                return ResourceManager.GetString("ExportImportFunctionDlg_ImportFunctions", tCLgPv2USF);
            }
        }
        
        public static string ExportTagsByTimestamp_Error_Directory {
            get {
                return ResourceManager.GetString("ExportTagsByTimestamp_Error_Directory", tCLgPv2USF);
            }
        }
        
        public static string ExportTagsByTimestamp_Exception {
            get {
                return ResourceManager.GetString("ExportTagsByTimestamp_Exception", tCLgPv2USF);
            }
        }
        
        public static string ExportTagsByTimestamp_WrongParameter {
            get {
                return ResourceManager.GetString("ExportTagsByTimestamp_WrongParameter", tCLgPv2USF);
            }
        }
        
        public static string ExportUserObjects_DocumentExtension {
            get {
                return ResourceManager.GetString("ExportUserObjects_DocumentExtension", tCLgPv2USF);
            }
        }
        
        public static string Expression {
            get {
                return ResourceManager.GetString("Expression", tCLgPv2USF);
            }
        }
        
        public static string Expression_DynColor {
            get {
                return ResourceManager.GetString("Expression_DynColor", tCLgPv2USF);
            }
        }
        
        public static string Expression_or_double_error {
            get {
                return ResourceManager.GetString("Expression_or_double_error", tCLgPv2USF);
            }
        }
        
        public static string ExpressionArraySizeInvalid {
            get {
                return ResourceManager.GetString("ExpressionArraySizeInvalid", tCLgPv2USF);
            }
        }
        
        public static string ExpressionBox_EmptyScript {
            get {
                return ResourceManager.GetString("ExpressionBox_EmptyScript", tCLgPv2USF);
            }
        }
        
        public static string ExpressionIntegerSizeInvalid {
            get {
                return ResourceManager.GetString("ExpressionIntegerSizeInvalid", tCLgPv2USF);
            }
        }
        
        public static string ExpressionSizeInvalid {
            get {
                return ResourceManager.GetString("ExpressionSizeInvalid", tCLgPv2USF);
            }
        }
        
        public static string ExpressionSizeInvalidd {
            get {
                return ResourceManager.GetString("ExpressionSizeInvalidd", tCLgPv2USF);
            }
        }
        
        public static string ExpressionSyntaxError {
            get {
                return ResourceManager.GetString("ExpressionSyntaxError", tCLgPv2USF);
            }
        }
        
        public static string False_IsEnabled {
            get {
                return ResourceManager.GetString("False_IsEnabled", tCLgPv2USF);
            }
        }
        
        public static string False_Message {
            get {
                return ResourceManager.GetString("False_Message", tCLgPv2USF);
            }
        }
        
        public static string False_Priority {
            get {
                return ResourceManager.GetString("False_Priority", tCLgPv2USF);
            }
        }
        
        public static string FileAlreadyExists {
            get {
                return ResourceManager.GetString("FileAlreadyExists", tCLgPv2USF);
            }
        }
        
        public static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", tCLgPv2USF);
            }
        }
        
        public static string Files_DaysToKeep {
            get {
                return ResourceManager.GetString("Files_DaysToKeep", tCLgPv2USF);
            }
        }
        
        public static string FileSaveError {
            get {
                return ResourceManager.GetString("FileSaveError", tCLgPv2USF);
            }
        }
        
        public static string FileSaveSuccessfully {
            get {
                return ResourceManager.GetString("FileSaveSuccessfully", tCLgPv2USF);
            }
        }
        
        public static string FileService_ErrorWrite {
            get {
                return ResourceManager.GetString("FileService_ErrorWrite", tCLgPv2USF);
            }
        }
        
        public static string Filewithoutextension {
            get {
                return ResourceManager.GetString("Filewithoutextension", tCLgPv2USF);
            }
        }
        
        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", tCLgPv2USF);
            }
        }
        
        public static string Filter_All {
            get {
                return ResourceManager.GetString("Filter_All", tCLgPv2USF);
            }
        }
        
        public static string Filter_Json {
            get {
                return ResourceManager.GetString("Filter_Json", tCLgPv2USF);
            }
        }
        
        public static string FilterText {
            get {
                return ResourceManager.GetString("FilterText", tCLgPv2USF);
            }
        }
        
        public static string FilterTypeDlg_Boolean {
            get {
                return ResourceManager.GetString("FilterTypeDlg_Boolean", tCLgPv2USF);
            }
        }
        
        public static string FilterTypeDlg_Clear {
            get {
                return ResourceManager.GetString("FilterTypeDlg_Clear", tCLgPv2USF);
            }
        }
        
        public static string FilterTypeDlg_DateTime {
            get {
                return ResourceManager.GetString("FilterTypeDlg_DateTime", tCLgPv2USF);
            }
        }
        
        public static string FilterTypeDlg_Float {
            get {
                return ResourceManager.GetString("FilterTypeDlg_Float", tCLgPv2USF);
            }
        }
        
        public static string FilterTypeDlg_Integer {
            get {
                return ResourceManager.GetString("FilterTypeDlg_Integer", tCLgPv2USF);
            }
        }
        
        public static string FilterTypeDlg_SelectAll {
            get {
                return ResourceManager.GetString("FilterTypeDlg_SelectAll", tCLgPv2USF);
            }
        }
        
        public static string FilterTypeDlg_String {
            get {
                return ResourceManager.GetString("FilterTypeDlg_String", tCLgPv2USF);
            }
        }
        
        public static string FindTags_btSearch {
            get {
                return ResourceManager.GetString("FindTags_btSearch", tCLgPv2USF);
            }
        }
        
        public static string FindTags_cbAllFiles {
            get {
                return ResourceManager.GetString("FindTags_cbAllFiles", tCLgPv2USF);
            }
        }
        
        public static string FindTags_cbBrowseForFolder {
            get {
                return ResourceManager.GetString("FindTags_cbBrowseForFolder", tCLgPv2USF);
            }
        }
        
        public static string FindTags_cbCurrentFile {
            get {
                return ResourceManager.GetString("FindTags_cbCurrentFile", tCLgPv2USF);
            }
        }
        
        public static string FindTags_chbMatchWords {
            get {
                return ResourceManager.GetString("FindTags_chbMatchWords", tCLgPv2USF);
            }
        }
        
        public static string FindTags_FindTags {
            get {
                return ResourceManager.GetString("FindTags_FindTags", tCLgPv2USF);
            }
        }
        
        public static string FindTags_Options {
            get {
                return ResourceManager.GetString("FindTags_Options", tCLgPv2USF);
            }
        }
        
        public static string FindTags_SearchBy {
            get {
                return ResourceManager.GetString("FindTags_SearchBy", tCLgPv2USF);
            }
        }
        
        public static string FindTags_SearchIn {
            get {
                return ResourceManager.GetString("FindTags_SearchIn", tCLgPv2USF);
            }
        }
        
        public static string Flag_Stopped {
            get {
                return ResourceManager.GetString("Flag_Stopped", tCLgPv2USF);
            }
        }
        
        public static string Flip_Both {
            get {
                return ResourceManager.GetString("Flip_Both", tCLgPv2USF);
            }
        }
        
        public static string Flip_Horizontal {
            get {
                return ResourceManager.GetString("Flip_Horizontal", tCLgPv2USF);
            }
        }
        
        public static string Flip_None {
            get {
                return ResourceManager.GetString("Flip_None", tCLgPv2USF);
            }
        }
        
        public static string Flip_Vertical {
            get {
                return ResourceManager.GetString("Flip_Vertical", tCLgPv2USF);
            }
        }
        
        public static string FontChooser_Baseline {
            get {
                return ResourceManager.GetString("FontChooser_Baseline", tCLgPv2USF);
            }
        }
    }
}
