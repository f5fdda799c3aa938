namespace ConfigSuite.Internationalization {
    public partial class StringTable {

        public static string DynamicFill_Fill {
            get {
                return ResourceManager.GetString("DynamicFill_Fill", resourceCulture);
            }
        }
        
        public static string DynamicFill_Flip {
            get {
                return ResourceManager.GetString("DynamicFill_Flip", resourceCulture);
            }
        }
        
        public static string DynamicFill_MaxValue {
            get {
                return ResourceManager.GetString("DynamicFill_MaxValue", resourceCulture);
            }
        }

        public static string DynamicFill_MinValue {
            get {
                return ResourceManager.GetString("DynamicFill_MinValue", resourceCulture);
            }
        }
        
        public static string DynamicFill_Orientation {
            get {
                return ResourceManager.GetString("DynamicFill_Orientation", resourceCulture);
            }
        }
        
        public static string DynamicFill_Orientation_Angular {
            get {
                return ResourceManager.GetString("DynamicFill_Orientation_Angular", resourceCulture);
            }
        }
        
        public static string DynamicFill_Orientation_Horizontal {
            get {
                return ResourceManager.GetString("DynamicFill_Orientation_Horizontal", resourceCulture);
            }
        }
        
        public static string DynamicFill_Orientation_Vertical {
            get {
                return ResourceManager.GetString("DynamicFill_Orientation_Vertical", resourceCulture);
            }
        }
        
        public static string DynamicFill_Tag {
            get {
                return ResourceManager.GetString("DynamicFill_Tag", resourceCulture);
            }
        }
        
        public static string DynamicFill_UseTagLimit {
            get {
                return ResourceManager.GetString("DynamicFill_UseTagLimit", resourceCulture);
            }
        }
        
        public static string DynamicImageHeaderConfig {
            get {
                return ResourceManager.GetString("DynamicImageHeaderConfig", resourceCulture);
            }
        }
        
        public static string DynamicImagesHeader {
            get {
                return ResourceManager.GetString("DynamicImagesHeader", resourceCulture);
            }
        }
        
        public static string DynamicItemColor_DefaultColor {
            get {
                return ResourceManager.GetString("DynamicItemColor_DefaultColor", resourceCulture);
            }
        }
        
        public static string DynamicVectorAddError {
            get {
                return ResourceManager.GetString("DynamicVectorAddError", resourceCulture);
            }
        }
        
        public static string DynamicVectorRemoveError {
            get {
                return ResourceManager.GetString("DynamicVectorRemoveError", resourceCulture);
            }
        }
        
        public static string DynImageConfig_DefaultImage {
            get {
                return ResourceManager.GetString("DynImageConfig_DefaultImage", resourceCulture);
            }
        }
        
        public static string DynImageConfig_HeaderImage {
            get {
                return ResourceManager.GetString("DynImageConfig_HeaderImage", resourceCulture);
            }
        }
        
        public static string DynImageConfig_HeaderValue {
            get {
                return ResourceManager.GetString("DynImageConfig_HeaderValue", resourceCulture);
            }
        }
        
        public static string Edit_InvalidFrom_Message {
            get {
                return ResourceManager.GetString("Edit_InvalidFrom_Message", resourceCulture);
            }
        }
        
        public static string Edit_InvalidTo_Message {
            get {
                return ResourceManager.GetString("Edit_InvalidTo_Message", resourceCulture);
            }
        }
        
        public static string Editor_IsDeprecated {
            get {
                return ResourceManager.GetString("Editor_IsDeprecated", resourceCulture);
            }
        }
        
        public static string Editor_RelativePath {
            get {
                return ResourceManager.GetString("Editor_RelativePath", resourceCulture);
            }
        }
        
        public static string Editor_RelativePathDifferentDriver {
            get {
                return ResourceManager.GetString("Editor_RelativePathDifferentDriver", resourceCulture);
            }
        }
        
        public static string EducationalLicense {
            get {
                return ResourceManager.GetString("EducationalLicense", resourceCulture);
            }
        }
        
        public static string Email_ConfirmDelete {
            get {
                return ResourceManager.GetString("Email_ConfirmDelete", resourceCulture);
            }
        }
        
        public static string Email_EmailInfo {
            get {
                return ResourceManager.GetString("Email_EmailInfo", resourceCulture);
            }
        }
        
        public static string Email_Error_Alias {
            get {
                return ResourceManager.GetString("Email_Error_Alias", resourceCulture);
            }
        }
        
        public static string Email_Error_Email {
            get {
                return ResourceManager.GetString("Email_Error_Email", resourceCulture);
            }
        }
        
        public static string Email_Error_SmtpPort {
            get {
                return ResourceManager.GetString("Email_Error_SmtpPort", resourceCulture);
            }
        }
        
        public static string Email_Label_Alias {
            get {
                return ResourceManager.GetString("Email_Label_Alias", resourceCulture);
            }
        }
        
        public static string Email_Label_DisplayName {
            get {
                return ResourceManager.GetString("Email_Label_DisplayName", resourceCulture);
            }
        }
        
        public static string Email_Label_Email {
            get {
                return ResourceManager.GetString("Email_Label_Email", resourceCulture);
            }
        }
        
        public static string Email_Label_Password {
            get {
                return ResourceManager.GetString("Email_Label_Password", resourceCulture);
            }
        }
        
        public static string Email_Label_SmtpHost {
            get {
                return ResourceManager.GetString("Email_Label_SmtpHost", resourceCulture);
            }
        }
        
        public static string Email_Label_SmtpPort {
            get {
                return ResourceManager.GetString("Email_Label_SmtpPort", resourceCulture);
            }
        }
        
        public static string Email_Label_UserName {
            get {
                return ResourceManager.GetString("Email_Label_UserName", resourceCulture);
            }
        }
        
        public static string Email_Label_UserName_Tooltip {
            get {
                return ResourceManager.GetString("Email_Label_UserName_Tooltip", resourceCulture);
            }
        }
        
        public static string Email_ManageEmail {
            get {
                return ResourceManager.GetString("Email_ManageEmail", resourceCulture);
            }
        }
        
        public static string Email_WhatsappInfo {
            get {
                return ResourceManager.GetString("Email_WhatsappInfo", resourceCulture);
            }
        }
        
        public static string EndCompoundDo_Exception {
            get {
                return ResourceManager.GetString("EndCompoundDo_Exception", resourceCulture);
            }
        }
        
        public static string EngineeringAccess_Error_login {
            get {
                return ResourceManager.GetString("EngineeringAccess_Error_login", resourceCulture);
            }
        }
        
        public static string EngineeringAccess_Login_Cancel {
            get {
                return ResourceManager.GetString("EngineeringAccess_Login_Cancel", resourceCulture);
            }
        }
        
        public static string EngineeringAccess_Login_Header {
            get {
                return ResourceManager.GetString("EngineeringAccess_Login_Header", resourceCulture);
            }
        }
        
        public static string EngineeringAccess_Login_Login {
            get {
                return ResourceManager.GetString("EngineeringAccess_Login_Login", resourceCulture);
            }
        }
        
        public static string EngineeringAccess_Login_Password {
            get {
                return ResourceManager.GetString("EngineeringAccess_Login_Password", resourceCulture);
            }
        }
        
        public static string EngineeringAccess_Login_Title {
            get {
                return ResourceManager.GetString("EngineeringAccess_Login_Title", resourceCulture);
            }
        }
        
        public static string EngineeringAccess_Login_User {
            get {
                return ResourceManager.GetString("EngineeringAccess_Login_User", resourceCulture);
            }
        }
        
        public static string EngineeringNumberOfTags_CantCreateMoreTags {
            get {
                return ResourceManager.GetString("EngineeringNumberOfTags_CantCreateMoreTags", resourceCulture);
            }
        }
        
        public static string EngineService_EnginesExecutionPaused {
            get {
                return ResourceManager.GetString("EngineService_EnginesExecutionPaused", resourceCulture);
            }
        }
        
        public static string EngineService_EnginesExecutionUnpaused {
            get {
                return ResourceManager.GetString("EngineService_EnginesExecutionUnpaused", resourceCulture);
            }
        }
        
        public static string Enumeration_IsEnabled {
            get {
                return ResourceManager.GetString("Enumeration_IsEnabled", resourceCulture);
            }
        }
        
        public static string Enumeration_Name {
            get {
                return ResourceManager.GetString("Enumeration_Name", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string Error_DocumentHashDoesntMatch_DlgMsg {
            get {
                return ResourceManager.GetString("Error_DocumentHashDoesntMatch_DlgMsg", resourceCulture);
            }
        }
        
        public static string Error_DocumentHashDoesntMatch_DlgTitle {
            get {
                return ResourceManager.GetString("Error_DocumentHashDoesntMatch_DlgTitle", resourceCulture);
            }
        }
        
        public static string Error_DocumentNotFound {
            get {
                return ResourceManager.GetString("Error_DocumentNotFound", resourceCulture);
            }
        }
        
        public static string Error_DW_IpOrPort {
            get {
                return ResourceManager.GetString("Error_DW_IpOrPort", resourceCulture);
            }
        }
        
        public static string Error_DW_IpOrPort_Title {
            get {
                return ResourceManager.GetString("Error_DW_IpOrPort_Title", resourceCulture);
            }
        }
        
        public static string Error_HashDoesntMatch_DlgChangeEngPassMsg {
            get {
                return ResourceManager.GetString("Error_HashDoesntMatch_DlgChangeEngPassMsg", resourceCulture);
            }
        }
        
        public static string Error_HashDoesntMatch_DlgMsg {
            get {
                return ResourceManager.GetString("Error_HashDoesntMatch_DlgMsg", resourceCulture);
            }
        }
        
        public static string Error_HashDoesntMatch_DlgTitle {
            get {
                return ResourceManager.GetString("Error_HashDoesntMatch_DlgTitle", resourceCulture);
            }
        }
        
        public static string Error_IncorrectEngineeringPassword {
            get {
                return ResourceManager.GetString("Error_IncorrectEngineeringPassword", resourceCulture);
            }
        }
        
        public static string Error_InitialValueOutOfRange {
            get {
                return ResourceManager.GetString("Error_InitialValueOutOfRange", resourceCulture);
            }
        }
        
        public static string Error_MaxValueLessThanInitialValue {
            get {
                return ResourceManager.GetString("Error_MaxValueLessThanInitialValue", resourceCulture);
            }
        }
        
        public static string Error_MaxValueLessThanMinValue {
            get {
                return ResourceManager.GetString("Error_MaxValueLessThanMinValue", resourceCulture);
            }
        }
        
        public static string Error_MinValueGreaterThanInitialValue {
            get {
                return ResourceManager.GetString("Error_MinValueGreaterThanInitialValue", resourceCulture);
            }
        }
        
        public static string Error_MinValueGreaterThanMaxValue {
            get {
                return ResourceManager.GetString("Error_MinValueGreaterThanMaxValue", resourceCulture);
            }
        }
        
        public static string Error_NotSpecified {
            get {
                return ResourceManager.GetString("Error_NotSpecified", resourceCulture);
            }
        }
        
        public static string Error_ObjectNotFound {
            get {
                return ResourceManager.GetString("Error_ObjectNotFound", resourceCulture);
            }
        }
        
        public static string Error_Open_Document {
            get {
                return ResourceManager.GetString("Error_Open_Document", resourceCulture);
            }
        }
        
        public static string Error_Open_Document_Restore_Backup {
            get {
                return ResourceManager.GetString("Error_Open_Document_Restore_Backup", resourceCulture);
            }
        }
        
        public static string Error_Open_Retentive {
            get {
                return ResourceManager.GetString("Error_Open_Retentive", resourceCulture);
            }
        }
        
        public static string Error_Open_Retentive_Restore_Backup {
            get {
                return ResourceManager.GetString("Error_Open_Retentive_Restore_Backup", resourceCulture);
            }
        }
        
        public static string Error_ValueLessThanMinValue {
            get {
                return ResourceManager.GetString("Error_ValueLessThanMinValue", resourceCulture);
            }
        }
        
        public static string ErrorEmptyName {
            get {
                return ResourceManager.GetString("ErrorEmptyName", resourceCulture);
            }
        }
        
        public static string ErrorHTMLProcess {
            get {
                return ResourceManager.GetString("ErrorHTMLProcess", resourceCulture);
            }
        }
        
        public static string ErrorObjWithPointsSize {
            get {
                return ResourceManager.GetString("ErrorObjWithPointsSize", resourceCulture);
            }
        }
        
        public static string ErrorSaveListMTV {
            get {
                return ResourceManager.GetString("ErrorSaveListMTV", resourceCulture);
            }
        }
        
        public static string ErrorTag {
            get {
                return ResourceManager.GetString("ErrorTag", resourceCulture);
            }
        }
        
        public static string ErrorToCreateFolder {
            get {
                return ResourceManager.GetString("ErrorToCreateFolder", resourceCulture);
            }
        }
        
        public static string ESign {
            get {
                return ResourceManager.GetString("ESign", resourceCulture);
            }
        }
        
        public static string ESignFailed {
            get {
                return ResourceManager.GetString("ESignFailed", resourceCulture);
            }
        }
        
        public static string Event_Action {
            get {
                return ResourceManager.GetString("Event_Action", resourceCulture);
            }
        }
        
        public static string Event_Action_Type {
            get {
                return ResourceManager.GetString("Event_Action_Type", resourceCulture);
            }
        }
        
        public static string Event_April {
            get {
                return ResourceManager.GetString("Event_April", resourceCulture);
            }
        }
        
        public static string Event_August {
            get {
                return ResourceManager.GetString("Event_August", resourceCulture);
            }
        }
        
        public static string Event_Condition {
            get {
                return ResourceManager.GetString("Event_Condition", resourceCulture);
            }
        }
        
        public static string Event_Daily {
            get {
                return ResourceManager.GetString("Event_Daily", resourceCulture);
            }
        }
        
        public static string Event_Date {
            get {
                return ResourceManager.GetString("Event_Date", resourceCulture);
            }
        }
        
        public static string Event_DateTime {
            get {
                return ResourceManager.GetString("Event_DateTime", resourceCulture);
            }
        }
        
        public static string Event_Days {
            get {
                return ResourceManager.GetString("Event_Days", resourceCulture);
            }
        }
        
        public static string Event_DaysColon {
            get {
                return ResourceManager.GetString("Event_DaysColon", resourceCulture);
            }
        }
        
        public static string Event_DeadBand {
            get {
                return ResourceManager.GetString("Event_DeadBand", resourceCulture);
            }
        }
        
        public static string Event_December {
            get {
                return ResourceManager.GetString("Event_December", resourceCulture);
            }
        }
        
        public static string Event_Enable {
            get {
                return ResourceManager.GetString("Event_Enable", resourceCulture);
            }
        }
        
        public static string Event_Expression {
            get {
                return ResourceManager.GetString("Event_Expression", resourceCulture);
            }
        }
        
        public static string Event_February {
            get {
                return ResourceManager.GetString("Event_February", resourceCulture);
            }
        }
        
        public static string Event_First {
            get {
                return ResourceManager.GetString("Event_First", resourceCulture);
            }
        }
        
        public static string Event_Fourth {
            get {
                return ResourceManager.GetString("Event_Fourth", resourceCulture);
            }
        }
        
        public static string Event_Friday {
            get {
                return ResourceManager.GetString("Event_Friday", resourceCulture);
            }
        }
        
        public static string Event_Initial_Date {
            get {
                return ResourceManager.GetString("Event_Initial_Date", resourceCulture);
            }
        }
        
        public static string Event_Interval {
            get {
                return ResourceManager.GetString("Event_Interval", resourceCulture);
            }
        }
        
        public static string Event_January {
            get {
                return ResourceManager.GetString("Event_January", resourceCulture);
            }
        }
        
        public static string Event_July {
            get {
                return ResourceManager.GetString("Event_July", resourceCulture);
            }
        }
        
        public static string Event_June {
            get {
                return ResourceManager.GetString("Event_June", resourceCulture);
            }
        }
        
        public static string Event_Last {
            get {
                return ResourceManager.GetString("Event_Last", resourceCulture);
            }
        }
        
        public static string Event_March {
            get {
                return ResourceManager.GetString("Event_March", resourceCulture);
            }
        }
        
        public static string Event_May {
            get {
                return ResourceManager.GetString("Event_May", resourceCulture);
            }
        }
        
        public static string Event_Monday {
            get {
                return ResourceManager.GetString("Event_Monday", resourceCulture);
            }
        }
        
        public static string Event_Monthly {
            get {
                return ResourceManager.GetString("Event_Monthly", resourceCulture);
            }
        }
        
        public static string Event_Months {
            get {
                return ResourceManager.GetString("Event_Months", resourceCulture);
            }
        }
        
        public static string Event_NoDatabaseItem {
            get {
                return ResourceManager.GetString("Event_NoDatabaseItem", resourceCulture);
            }
        }
        
        public static string Event_November {
            get {
                return ResourceManager.GetString("Event_November", resourceCulture);
            }
        }
        
        public static string Event_October {
            get {
                return ResourceManager.GetString("Event_October", resourceCulture);
            }
        }
        
        public static string Event_On {
            get {
                return ResourceManager.GetString("Event_On", resourceCulture);
            }
        }
        
        public static string Event_RecurEvery {
            get {
                return ResourceManager.GetString("Event_RecurEvery", resourceCulture);
            }
        }
        
        public static string Event_Saturday {
            get {
                return ResourceManager.GetString("Event_Saturday", resourceCulture);
            }
        }
        
        public static string Event_Second {
            get {
                return ResourceManager.GetString("Event_Second", resourceCulture);
            }
        }
        
        public static string Event_SelectOne {
            get {
                return ResourceManager.GetString("Event_SelectOne", resourceCulture);
            }
        }
        
        public static string Event_September {
            get {
                return ResourceManager.GetString("Event_September", resourceCulture);
            }
        }
        
        public static string Event_Sunday {
            get {
                return ResourceManager.GetString("Event_Sunday", resourceCulture);
            }
        }
        
        public static string Event_Third {
            get {
                return ResourceManager.GetString("Event_Third", resourceCulture);
            }
        }
        
        public static string Event_Thursday {
            get {
                return ResourceManager.GetString("Event_Thursday", resourceCulture);
            }
        }
        
        public static string Event_Time {
            get {
                return ResourceManager.GetString("Event_Time", resourceCulture);
            }
        }
        
        public static string Event_Trigger {
            get {
                return ResourceManager.GetString("Event_Trigger", resourceCulture);
            }
        }
        
        public static string Event_Tuesday {
            get {
                return ResourceManager.GetString("Event_Tuesday", resourceCulture);
            }
        }
        
        public static string Event_Type {
            get {
                return ResourceManager.GetString("Event_Type", resourceCulture);
            }
        }
        
        public static string Event_Wednesday {
            get {
                return ResourceManager.GetString("Event_Wednesday", resourceCulture);
            }
        }
        
        public static string Event_Weekly {
            get {
                return ResourceManager.GetString("Event_Weekly", resourceCulture);
            }
        }
        
        public static string Event_WeeksOn {
            get {
                return ResourceManager.GetString("Event_WeeksOn", resourceCulture);
            }
        }
        
        public static string Events_Alias {
            get {
                return ResourceManager.GetString("Events_Alias", resourceCulture);
            }
        }
        
        public static string Events_ErrorFound {
            get {
                return ResourceManager.GetString("Events_ErrorFound", resourceCulture);
            }
        }
        
        public static string Events_ErrorLoad {
            get {
                return ResourceManager.GetString("Events_ErrorLoad", resourceCulture);
            }
        }
        
        public static string Events_SelectOne {
            get {
                return ResourceManager.GetString("Events_SelectOne", resourceCulture);
            }
        }
        
        public static string EventsCompile_Title {
            get {
                return ResourceManager.GetString("EventsCompile_Title", resourceCulture);
            }
        }
        
        public static string EventsEditor_Name {
            get {
                return ResourceManager.GetString("EventsEditor_Name", resourceCulture);
            }
        }
        
        public static string EventsFilter_Header {
            get {
                return ResourceManager.GetString("EventsFilter_Header", resourceCulture);
            }
        }
        
        public static string EventsManager_DebugLog_Database {
            get {
                return ResourceManager.GetString("EventsManager_DebugLog_Database", resourceCulture);
            }
        }
        
        public static string EventsManager_DebugLog_Database_Error {
            get {
                return ResourceManager.GetString("EventsManager_DebugLog_Database_Error", resourceCulture);
            }
        }
        
        public static string EventsManager_DebugLog_Disk {
            get {
                return ResourceManager.GetString("EventsManager_DebugLog_Disk", resourceCulture);
            }
        }
        
        public static string ExecutionFailed {
            get {
                return ResourceManager.GetString("ExecutionFailed", resourceCulture);
            }
        }
        
        public static string Expired_Password {
            get {
                return ResourceManager.GetString("Expired_Password", resourceCulture);
            }
        }
        
        public static string Export_Message {
            get {
                return ResourceManager.GetString("Export_Message", resourceCulture);
            }
        }
        
        public static string ExportBROptimus_AppNotFoundCaption {
            get {
                return ResourceManager.GetString("ExportBROptimus_AppNotFoundCaption", resourceCulture);
            }
        }
        
        public static string ExportBROptimus_AppNotFoundText {
            get {
                return ResourceManager.GetString("ExportBROptimus_AppNotFoundText", resourceCulture);
            }
        }
        
        public static string ExportBROptimus_AppReplaceCaption {
            get {
                return ResourceManager.GetString("ExportBROptimus_AppReplaceCaption", resourceCulture);
            }
        }
        
        public static string ExportBROptimus_AppReplaceText {
            get {
                return ResourceManager.GetString("ExportBROptimus_AppReplaceText", resourceCulture);
            }
        }
        
        public static string ExportFunctionLibrary_ChangePath {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_ChangePath", resourceCulture);
            }
        }
        
        public static string ExportFunctionLibrary_CompleteFileName_Title {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_CompleteFileName_Title", resourceCulture);
            }
        }
        
        public static string ExportFunctionLibrary_DefaultDocumentName {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_DefaultDocumentName", resourceCulture);
            }
        }
        
        public static string ExportFunctionLibrary_DocumentExtension {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_DocumentExtension", resourceCulture);
            }
        }
        
        public static string ExportFunctionLibrary_Replace_Message {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_Replace_Message", resourceCulture);
            }
        }
        
        public static string ExportFunctionLibrary_Replace_Title {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_Replace_Title", resourceCulture);
            }
        }
        
        public static string ExportFunctionLibrary_SelectedClassesFunctions_Title {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_SelectedClassesFunctions_Title", resourceCulture);
            }
        }
        
        public static string ExportFunctionLibrary_SelectedFileName_Title {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_SelectedFileName_Title", resourceCulture);
            }
        }
        
        public static string ExportFunctionLibrary_SelectedFolder {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_SelectedFolder", resourceCulture);
            }
        }
        
        public static string ExportFunctionLibrary_Success_Message {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_Success_Message", resourceCulture);
            }
        }
        
        public static string ExportFunctionLibrary_Success_Title {
            get {
                return ResourceManager.GetString("ExportFunctionLibrary_Success_Title", resourceCulture);
            }
        }
        
        public static string ExportImportFunctionDlg_ExportFunctions {
            get {
                return ResourceManager.GetString("ExportImportFunctionDlg_ExportFunctions", resourceCulture);
            }
        }
        
        public static string ExportImportFunctionDlg_ImportFunctions {
            get {
                return ResourceManager.GetString("ExportImportFunctionDlg_ImportFunctions", resourceCulture);
            }
        }
        
        public static string ExportTagsByTimestamp_Error_Directory {
            get {
                return ResourceManager.GetString("ExportTagsByTimestamp_Error_Directory", resourceCulture);
            }
        }
        
        public static string ExportTagsByTimestamp_Exception {
            get {
                return ResourceManager.GetString("ExportTagsByTimestamp_Exception", resourceCulture);
            }
        }
        
        public static string ExportTagsByTimestamp_WrongParameter {
            get {
                return ResourceManager.GetString("ExportTagsByTimestamp_WrongParameter", resourceCulture);
            }
        }
        
        public static string ExportUserObjects_DocumentExtension {
            get {
                return ResourceManager.GetString("ExportUserObjects_DocumentExtension", resourceCulture);
            }
        }
        
        public static string Expression {
            get {
                return ResourceManager.GetString("Expression", resourceCulture);
            }
        }
        
        public static string Expression_DynColor {
            get {
                return ResourceManager.GetString("Expression_DynColor", resourceCulture);
            }
        }
        
        public static string Expression_or_double_error {
            get {
                return ResourceManager.GetString("Expression_or_double_error", resourceCulture);
            }
        }
        
        public static string ExpressionArraySizeInvalid {
            get {
                return ResourceManager.GetString("ExpressionArraySizeInvalid", resourceCulture);
            }
        }
        
        public static string ExpressionBox_EmptyScript {
            get {
                return ResourceManager.GetString("ExpressionBox_EmptyScript", resourceCulture);
            }
        }
        
        public static string ExpressionIntegerSizeInvalid {
            get {
                return ResourceManager.GetString("ExpressionIntegerSizeInvalid", resourceCulture);
            }
        }
        
        public static string ExpressionSizeInvalid {
            get {
                return ResourceManager.GetString("ExpressionSizeInvalid", resourceCulture);
            }
        }
        
        public static string ExpressionSizeInvalidd {
            get {
                return ResourceManager.GetString("ExpressionSizeInvalidd", resourceCulture);
            }
        }
        
        public static string ExpressionSyntaxError {
            get {
                return ResourceManager.GetString("ExpressionSyntaxError", resourceCulture);
            }
        }
        
        public static string False_IsEnabled {
            get {
                return ResourceManager.GetString("False_IsEnabled", resourceCulture);
            }
        }
        
        public static string False_Message {
            get {
                return ResourceManager.GetString("False_Message", resourceCulture);
            }
        }
        
        public static string False_Priority {
            get {
                return ResourceManager.GetString("False_Priority", resourceCulture);
            }
        }
        
        public static string FileAlreadyExists {
            get {
                return ResourceManager.GetString("FileAlreadyExists", resourceCulture);
            }
        }
        
        public static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        public static string Files_DaysToKeep {
            get {
                return ResourceManager.GetString("Files_DaysToKeep", resourceCulture);
            }
        }
        
        public static string FileSaveError {
            get {
                return ResourceManager.GetString("FileSaveError", resourceCulture);
            }
        }
        
        public static string FileSaveSuccessfully {
            get {
                return ResourceManager.GetString("FileSaveSuccessfully", resourceCulture);
            }
        }
        
        public static string FileService_ErrorWrite {
            get {
                return ResourceManager.GetString("FileService_ErrorWrite", resourceCulture);
            }
        }
        
        public static string Filewithoutextension {
            get {
                return ResourceManager.GetString("Filewithoutextension", resourceCulture);
            }
        }
        
        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        
        public static string Filter_All {
            get {
                return ResourceManager.GetString("Filter_All", resourceCulture);
            }
        }
        
        public static string Filter_Json {
            get {
                return ResourceManager.GetString("Filter_Json", resourceCulture);
            }
        }
        
        public static string FilterText {
            get {
                return ResourceManager.GetString("FilterText", resourceCulture);
            }
        }
        
        public static string FilterTypeDlg_Boolean {
            get {
                return ResourceManager.GetString("FilterTypeDlg_Boolean", resourceCulture);
            }
        }
        
        public static string FilterTypeDlg_Clear {
            get {
                return ResourceManager.GetString("FilterTypeDlg_Clear", resourceCulture);
            }
        }
        
        public static string FilterTypeDlg_DateTime {
            get {
                return ResourceManager.GetString("FilterTypeDlg_DateTime", resourceCulture);
            }
        }
        
        public static string FilterTypeDlg_Float {
            get {
                return ResourceManager.GetString("FilterTypeDlg_Float", resourceCulture);
            }
        }
        
        public static string FilterTypeDlg_Integer {
            get {
                return ResourceManager.GetString("FilterTypeDlg_Integer", resourceCulture);
            }
        }
        
        public static string FilterTypeDlg_SelectAll {
            get {
                return ResourceManager.GetString("FilterTypeDlg_SelectAll", resourceCulture);
            }
        }
        
        public static string FilterTypeDlg_String {
            get {
                return ResourceManager.GetString("FilterTypeDlg_String", resourceCulture);
            }
        }
        
        public static string FindTags_btSearch {
            get {
                return ResourceManager.GetString("FindTags_btSearch", resourceCulture);
            }
        }
        
        public static string FindTags_cbAllFiles {
            get {
                return ResourceManager.GetString("FindTags_cbAllFiles", resourceCulture);
            }
        }
        
        public static string FindTags_cbBrowseForFolder {
            get {
                return ResourceManager.GetString("FindTags_cbBrowseForFolder", resourceCulture);
            }
        }
        
        public static string FindTags_cbCurrentFile {
            get {
                return ResourceManager.GetString("FindTags_cbCurrentFile", resourceCulture);
            }
        }
        
        public static string FindTags_chbMatchWords {
            get {
                return ResourceManager.GetString("FindTags_chbMatchWords", resourceCulture);
            }
        }
        
        public static string FindTags_FindTags {
            get {
                return ResourceManager.GetString("FindTags_FindTags", resourceCulture);
            }
        }
        
        public static string FindTags_Options {
            get {
                return ResourceManager.GetString("FindTags_Options", resourceCulture);
            }
        }
        
        public static string FindTags_SearchBy {
            get {
                return ResourceManager.GetString("FindTags_SearchBy", resourceCulture);
            }
        }
        
        public static string FindTags_SearchIn {
            get {
                return ResourceManager.GetString("FindTags_SearchIn", resourceCulture);
            }
        }
        
        public static string Flag_Stopped {
            get {
                return ResourceManager.GetString("Flag_Stopped", resourceCulture);
            }
        }
        
        public static string Flip_Both {
            get {
                return ResourceManager.GetString("Flip_Both", resourceCulture);
            }
        }
        
        public static string Flip_Horizontal {
            get {
                return ResourceManager.GetString("Flip_Horizontal", resourceCulture);
            }
        }
        
        public static string Flip_None {
            get {
                return ResourceManager.GetString("Flip_None", resourceCulture);
            }
        }
        
        public static string Flip_Vertical {
            get {
                return ResourceManager.GetString("Flip_Vertical", resourceCulture);
            }
        }
        
        public static string FontChooser_Baseline {
            get {
                return ResourceManager.GetString("FontChooser_Baseline", resourceCulture);
            }
        }
    }
}
