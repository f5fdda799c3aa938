namespace ConfigSuite.Internationalization;

public partial class StringTable {

    public static string AppCommands_Report_InsertTrend_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Report_InsertTrend_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_Report_InsertTrend_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Report_InsertTrend_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_ResetLayout_Title {
        get {
            return ResourceManager.GetString("AppCommands_ResetLayout_Title", resourceCulture);
        }
    }

    public static string AppCommands_ResetLayout_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_ResetLayout_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_ResetLayout_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_ResetLayout_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_Restart_Title {
        get {
            return ResourceManager.GetString("AppCommands_Restart_Title", resourceCulture);
        }
    }

    public static string AppCommands_Restart_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Restart_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_Restart_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Restart_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_Run_Title {
        get {
            return ResourceManager.GetString("AppCommands_Run_Title", resourceCulture);
        }
    }

    public static string AppCommands_Run_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Run_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_Run_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Run_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_RunAsAdmin_Label {
        get {
            return ResourceManager.GetString("AppCommands_RunAsAdmin_Label", resourceCulture);
        }
    }

    public static string AppCommands_RunAsAdmin_Title {
        get {
            return ResourceManager.GetString("AppCommands_RunAsAdmin_Title", resourceCulture);
        }
    }

    public static string AppCommands_RunAsAdmin_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_RunAsAdmin_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_Save_Title {
        get {
            return ResourceManager.GetString("AppCommands_Save_Title", resourceCulture);
        }
    }

    public static string AppCommands_Save_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Save_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_Save_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Save_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_SaveAll_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SaveAll_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_SaveAll_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SaveAll_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_SaveEvents_Title {
        get {
            return ResourceManager.GetString("AppCommands_SaveEvents_Title", resourceCulture);
        }
    }

    public static string AppCommands_SaveEvents_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SaveEvents_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_SaveHTMLWithDoc_Title {
        get {
            return ResourceManager.GetString("AppCommands_SaveHTMLWithDoc_Title", resourceCulture);
        }
    }

    public static string AppCommands_SaveHTMLWithDoc_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SaveHTMLWithDoc_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_SearchTags_Title {
        get {
            return ResourceManager.GetString("AppCommands_SearchTags_Title", resourceCulture);
        }
    }

    public static string AppCommands_SearchTags_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SearchTags_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_SearchTags_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SearchTags_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_SearchWindow_Title {
        get {
            return ResourceManager.GetString("AppCommands_SearchWindow_Title", resourceCulture);
        }
    }

    public static string AppCommands_SearchWindow_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SearchWindow_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_SearchWindow_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SearchWindow_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_Security_Label {
        get {
            return ResourceManager.GetString("AppCommands_Security_Label", resourceCulture);
        }
    }

    public static string AppCommands_Security_Title {
        get {
            return ResourceManager.GetString("AppCommands_Security_Title", resourceCulture);
        }
    }

    public static string AppCommands_Security_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Security_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_SecuritySettings_Title {
        get {
            return ResourceManager.GetString("AppCommands_SecuritySettings_Title", resourceCulture);
        }
    }

    public static string AppCommands_SecuritySettings_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SecuritySettings_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_SecuritySettings_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SecuritySettings_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_SetBold_Title {
        get {
            return ResourceManager.GetString("AppCommands_SetBold_Title", resourceCulture);
        }
    }

    public static string AppCommands_SetBold_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SetBold_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_SetBold_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SetBold_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_SetBullets_Title {
        get {
            return ResourceManager.GetString("AppCommands_SetBullets_Title", resourceCulture);
        }
    }

    public static string AppCommands_SetBullets_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SetBullets_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_SetBullets_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SetBullets_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_SetColor_Title {
        get {
            return ResourceManager.GetString("AppCommands_SetColor_Title", resourceCulture);
        }
    }

    public static string AppCommands_SetColor_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SetColor_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_SetColor_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SetColor_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_SetItalic_Title {
        get {
            return ResourceManager.GetString("AppCommands_SetItalic_Title", resourceCulture);
        }
    }

    public static string AppCommands_SetItalic_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SetItalic_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_SetItalic_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SetItalic_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_SetNumbering_Title {
        get {
            return ResourceManager.GetString("AppCommands_SetNumbering_Title", resourceCulture);
        }
    }

    public static string AppCommands_SetNumbering_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SetNumbering_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_SetNumbering_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SetNumbering_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_SetTagIndexToMax_Title {
        get {
            return ResourceManager.GetString("AppCommands_SetTagIndexToMax_Title", resourceCulture);
        }
    }

    public static string AppCommands_SetTagIndexToMax_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SetTagIndexToMax_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_SetTagIndexToMax_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SetTagIndexToMax_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_SetTagIndexToZero_Title {
        get {
            return ResourceManager.GetString("AppCommands_SetTagIndexToZero_Title", resourceCulture);
        }
    }

    public static string AppCommands_SetTagIndexToZero_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SetTagIndexToZero_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_SetTagIndexToZero_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SetTagIndexToZero_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_SetUnderline_Title {
        get {
            return ResourceManager.GetString("AppCommands_SetUnderline_Title", resourceCulture);
        }
    }

    public static string AppCommands_SetUnderline_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SetUnderline_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_SetUnderline_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SetUnderline_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_ShowLanguages_Title {
        get {
            return ResourceManager.GetString("AppCommands_ShowLanguages_Title", resourceCulture);
        }
    }

    public static string AppCommands_ShowLanguages_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_ShowLanguages_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_ShowScreen_Title {
        get {
            return ResourceManager.GetString("AppCommands_ShowScreen_Title", resourceCulture);
        }
    }

    public static string AppCommands_ShowScreen_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_ShowScreen_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_StartupGraphic_Title {
        get {
            return ResourceManager.GetString("AppCommands_StartupGraphic_Title", resourceCulture);
        }
    }

    public static string AppCommands_StartupGraphic_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_StartupGraphic_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_StartupGraphic_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_StartupGraphic_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_Stop_Title {
        get {
            return ResourceManager.GetString("AppCommands_Stop_Title", resourceCulture);
        }
    }

    public static string AppCommands_Stop_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Stop_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_Stop_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Stop_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_TemplateSecurity_Title {
        get {
            return ResourceManager.GetString("AppCommands_TemplateSecurity_Title", resourceCulture);
        }
    }

    public static string AppCommands_TemplateSecurity_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_TemplateSecurity_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_TemplateSecurity_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_TemplateSecurity_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_Undo_Title {
        get {
            return ResourceManager.GetString("AppCommands_Undo_Title", resourceCulture);
        }
    }

    public static string AppCommands_Undo_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Undo_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_Undo_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Undo_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_Users_Title {
        get {
            return ResourceManager.GetString("AppCommands_Users_Title", resourceCulture);
        }
    }

    public static string AppCommands_Users_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Users_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_Users_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Users_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_Validate_Application {
        get {
            return ResourceManager.GetString("AppCommands_Validate_Application", resourceCulture);
        }
    }

    public static string AppCommands_Validate_Application_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Validate_Application_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_Validate_Application_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Validate_Application_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_Validate_Detailed_Description {
        get {
            return ResourceManager.GetString("AppCommands_Validate_Detailed_Description", resourceCulture);
        }
    }

    public static string AppCommands_Validate_Detailed_Title {
        get {
            return ResourceManager.GetString("AppCommands_Validate_Detailed_Title", resourceCulture);
        }
    }

    public static string AppCommands_ValidateManifest_Title {
        get {
            return ResourceManager.GetString("AppCommands_ValidateManifest_Title", resourceCulture);
        }
    }

    public static string AppCommands_ValidateManifest_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_ValidateManifest_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_ValidateManifest_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_ValidateManifest_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCommands_Verify_Title {
        get {
            return ResourceManager.GetString("AppCommands_Verify_Title", resourceCulture);
        }
    }

    public static string AppCommands_Verify_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Verify_TooltipDescription", resourceCulture);
        }
    }

    public static string AppCommands_Verify_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Verify_TooltipTitle", resourceCulture);
        }
    }

    public static string AppCrash_AttachmentExceedLimitSize {
        get {
            return ResourceManager.GetString("AppCrash_AttachmentExceedLimitSize", resourceCulture);
        }
    }

    public static string AppCrash_AttachmentExceedLimitSizeTitle {
        get {
            return ResourceManager.GetString("AppCrash_AttachmentExceedLimitSizeTitle", resourceCulture);
        }
    }

    public static string AppCrash_Contact {
        get {
            return ResourceManager.GetString("AppCrash_Contact", resourceCulture);
        }
    }

    public static string AppCrash_ContactData {
        get {
            return ResourceManager.GetString("AppCrash_ContactData", resourceCulture);
        }
    }

    public static string AppCrash_ContactTooltip {
        get {
            return ResourceManager.GetString("AppCrash_ContactTooltip", resourceCulture);
        }
    }

    public static string AppCrash_CopyStackTrace {
        get {
            return ResourceManager.GetString("AppCrash_CopyStackTrace", resourceCulture);
        }
    }

    public static string AppCrash_CreateZipFileCommand {
        get {
            return ResourceManager.GetString("AppCrash_CreateZipFileCommand", resourceCulture);
        }
    }

    public static string AppCrash_Describe {
        get {
            return ResourceManager.GetString("AppCrash_Describe", resourceCulture);
        }
    }

    public static string AppCrash_DescribeTooltip {
        get {
            return ResourceManager.GetString("AppCrash_DescribeTooltip", resourceCulture);
        }
    }

    public static string AppCrash_EmailBody {
        get {
            return ResourceManager.GetString("AppCrash_EmailBody", resourceCulture);
        }
    }

    public static string AppCrash_EmailBodyWithAttachment {
        get {
            return ResourceManager.GetString("AppCrash_EmailBodyWithAttachment", resourceCulture);
        }
    }

    public static string AppCrash_EMailSubject {
        get {
            return ResourceManager.GetString("AppCrash_EMailSubject", resourceCulture);
        }
    }

    public static string AppCrash_EmptyMandatoryFieldsMessage {
        get {
            return ResourceManager.GetString("AppCrash_EmptyMandatoryFieldsMessage", resourceCulture);
        }
    }

    public static string AppCrash_EmptyMandatoryFieldsTitle {
        get {
            return ResourceManager.GetString("AppCrash_EmptyMandatoryFieldsTitle", resourceCulture);
        }
    }

    public static string AppCrash_FileName {
        get {
            return ResourceManager.GetString("AppCrash_FileName", resourceCulture);
        }
    }

    public static string AppCrash_FileSaved {
        get {
            return ResourceManager.GetString("AppCrash_FileSaved", resourceCulture);
        }
    }

    public static string AppCrash_FileSavedTitle {
        get {
            return ResourceManager.GetString("AppCrash_FileSavedTitle", resourceCulture);
        }
    }

    public static string AppCrash_InvalidSendMailSenderMessage {
        get {
            return ResourceManager.GetString("AppCrash_InvalidSendMailSenderMessage", resourceCulture);
        }
    }

    public static string AppCrash_InvalidSendMailSenderTitle {
        get {
            return ResourceManager.GetString("AppCrash_InvalidSendMailSenderTitle", resourceCulture);
        }
    }

    public static string AppCrash_Option_SaveToFile {
        get {
            return ResourceManager.GetString("AppCrash_Option_SaveToFile", resourceCulture);
        }
    }

    public static string AppCrash_Option_SendMail {
        get {
            return ResourceManager.GetString("AppCrash_Option_SendMail", resourceCulture);
        }
    }

    public static string AppCrash_Optional {
        get {
            return ResourceManager.GetString("AppCrash_Optional", resourceCulture);
        }
    }

    public static string AppCrash_PleaseSelectOneOption {
        get {
            return ResourceManager.GetString("AppCrash_PleaseSelectOneOption", resourceCulture);
        }
    }

    public static string AppCrash_PleaseSelectOneOptionTitle {
        get {
            return ResourceManager.GetString("AppCrash_PleaseSelectOneOptionTitle", resourceCulture);
        }
    }

    public static string AppCrash_SelectedFolder {
        get {
            return ResourceManager.GetString("AppCrash_SelectedFolder", resourceCulture);
        }
    }

    public static string AppCrash_SelectedFolderTooltip {
        get {
            return ResourceManager.GetString("AppCrash_SelectedFolderTooltip", resourceCulture);
        }
    }

    public static string AppCrash_SendEmail {
        get {
            return ResourceManager.GetString("AppCrash_SendEmail", resourceCulture);
        }
    }

    public static string AppCrash_SendError {
        get {
            return ResourceManager.GetString("AppCrash_SendError", resourceCulture);
        }
    }

    public static string AppCrash_SendMailAttachment {
        get {
            return ResourceManager.GetString("AppCrash_SendMailAttachment", resourceCulture);
        }
    }

    public static string AppCrash_SendMailAttachmentTooltip {
        get {
            return ResourceManager.GetString("AppCrash_SendMailAttachmentTooltip", resourceCulture);
        }
    }

    public static string AppCrash_SendMailFailed {
        get {
            return ResourceManager.GetString("AppCrash_SendMailFailed", resourceCulture);
        }
    }

    public static string AppCrash_SendMailFailedTitle {
        get {
            return ResourceManager.GetString("AppCrash_SendMailFailedTitle", resourceCulture);
        }
    }

    public static string AppCrash_SendMailSenderEmail {
        get {
            return ResourceManager.GetString("AppCrash_SendMailSenderEmail", resourceCulture);
        }
    }

    public static string AppCrash_SendMailSenderEmail1 {
        get {
            return ResourceManager.GetString("AppCrash_SendMailSenderEmail1", resourceCulture);
        }
    }

    public static string AppCrash_SendMailSenderName {
        get {
            return ResourceManager.GetString("AppCrash_SendMailSenderName", resourceCulture);
        }
    }

    public static string AppCrash_SendMailSenderNameTooltip {
        get {
            return ResourceManager.GetString("AppCrash_SendMailSenderNameTooltip", resourceCulture);
        }
    }

    public static string AppCrash_SendMailSenderTooltip {
        get {
            return ResourceManager.GetString("AppCrash_SendMailSenderTooltip", resourceCulture);
        }
    }

    public static string AppCrash_StackTrace {
        get {
            return ResourceManager.GetString("AppCrash_StackTrace", resourceCulture);
        }
    }

    public static string AppCrash_StoppedWorking {
        get {
            return ResourceManager.GetString("AppCrash_StoppedWorking", resourceCulture);
        }
    }

    public static string AppendTagsFromRecipe_AddAlreadyIncludedTag {
        get {
            return ResourceManager.GetString("AppendTagsFromRecipe_AddAlreadyIncludedTag", resourceCulture);
        }
    }

    public static string AppendTagsFromRecipe_DebugLog {
        get {
            return ResourceManager.GetString("AppendTagsFromRecipe_DebugLog", resourceCulture);
        }
    }

    public static string Apply_To_All_Members_Caption {
        get {
            return ResourceManager.GetString("Apply_To_All_Members_Caption", resourceCulture);
        }
    }

    public static string Apply_To_All_Members_Confirm {
        get {
            return ResourceManager.GetString("Apply_To_All_Members_Confirm", resourceCulture);
        }
    }

    public static string ApplyingEngineeringPassword_Caption {
        get {
            return ResourceManager.GetString("ApplyingEngineeringPassword_Caption", resourceCulture);
        }
    }

    public static string ApplyingEngineeringPassword_Msg {
        get {
            return ResourceManager.GetString("ApplyingEngineeringPassword_Msg", resourceCulture);
        }
    }

    public static string AppServer_Engine {
        get {
            return ResourceManager.GetString("AppServer_Engine", resourceCulture);
        }
    }

    public static string AssemblyLoadError {
        get {
            return ResourceManager.GetString("AssemblyLoadError", resourceCulture);
        }
    }

    public static string Audit_Database {
        get {
            return ResourceManager.GetString("Audit_Database", resourceCulture);
        }
    }

    public static string Audit_Disabled {
        get {
            return ResourceManager.GetString("Audit_Disabled", resourceCulture);
        }
    }

    public static string Audit_Enabled {
        get {
            return ResourceManager.GetString("Audit_Enabled", resourceCulture);
        }
    }

    public static string Audit_Logout_ESignTries {
        get {
            return ResourceManager.GetString("Audit_Logout_ESignTries", resourceCulture);
        }
    }

    public static string Audit_Logout_InativeTime {
        get {
            return ResourceManager.GetString("Audit_Logout_InativeTime", resourceCulture);
        }
    }

    public static string Audit_NewEntry {
        get {
            return ResourceManager.GetString("Audit_NewEntry", resourceCulture);
        }
    }

    public static string AutomaticOPCServerInit_Description {
        get {
            return ResourceManager.GetString("AutomaticOPCServerInit_Description", resourceCulture);
        }
    }

    public static string AutomaticOPCServerInit_Label {
        get {
            return ResourceManager.GetString("AutomaticOPCServerInit_Label", resourceCulture);
        }
    }

    public static string AutomaticOPCServerInit_Tooltip {
        get {
            return ResourceManager.GetString("AutomaticOPCServerInit_Tooltip", resourceCulture);
        }
    }

    public static string Backup_Error {
        get {
            return ResourceManager.GetString("Backup_Error", resourceCulture);
        }
    }

    public static string BadFormat {
        get {
            return ResourceManager.GetString("BadFormat", resourceCulture);
        }
    }

    public static string BeginCompoundDo_Exception {
        get {
            return ResourceManager.GetString("BeginCompoundDo_Exception", resourceCulture);
        }
    }

    public static string Bitmap_StretchType_Fill {
        get {
            return ResourceManager.GetString("Bitmap_StretchType_Fill", resourceCulture);
        }
    }

    public static string Bitmap_StretchType_None {
        get {
            return ResourceManager.GetString("Bitmap_StretchType_None", resourceCulture);
        }
    }

    public static string Bitmap_StretchType_Uniform {
        get {
            return ResourceManager.GetString("Bitmap_StretchType_Uniform", resourceCulture);
        }
    }

    public static string Bitmap_StretchType_UniformToFill {
        get {
            return ResourceManager.GetString("Bitmap_StretchType_UniformToFill", resourceCulture);
        }
    }

    public static string BitmapProperty_Header {
        get {
            return ResourceManager.GetString("BitmapProperty_Header", resourceCulture);
        }
    }

    public static string BoolAlarm_None {
        get {
            return ResourceManager.GetString("BoolAlarm_None", resourceCulture);
        }
    }

    public static string BoolAlarm_Off {
        get {
            return ResourceManager.GetString("BoolAlarm_Off", resourceCulture);
        }
    }

    public static string BoolAlarm_On {
        get {
            return ResourceManager.GetString("BoolAlarm_On", resourceCulture);
        }
    }

    public static string BooleanAlarm_Header {
        get {
            return ResourceManager.GetString("BooleanAlarm_Header", resourceCulture);
        }
    }

    public static string BooleanAlarm_Header_Enable {
        get {
            return ResourceManager.GetString("BooleanAlarm_Header_Enable", resourceCulture);
        }
    }

    public static string BooleanType_False {
        get {
            return ResourceManager.GetString("BooleanType_False", resourceCulture);
        }
    }

    public static string BooleanType_True {
        get {
            return ResourceManager.GetString("BooleanType_True", resourceCulture);
        }
    }

    public static string BoolParameter_OffMessage {
        get {
            return ResourceManager.GetString("BoolParameter_OffMessage", resourceCulture);
        }
    }

    public static string BoolParameter_OnMessage {
        get {
            return ResourceManager.GetString("BoolParameter_OnMessage", resourceCulture);
        }
    }

    public static string BrowsePath_Exception {
        get {
            return ResourceManager.GetString("BrowsePath_Exception", resourceCulture);
        }
    }

    public static string Browser_NonEdgeInstalled {
        get {
            return ResourceManager.GetString("Browser_NonEdgeInstalled", resourceCulture);
        }
    }

    public static string BrushDialog_Alignment {
        get {
            return ResourceManager.GetString("BrushDialog_Alignment", resourceCulture);
        }
    }

    public static string BrushDialog_BasicColors {
        get {
            return ResourceManager.GetString("BrushDialog_BasicColors", resourceCulture);
        }
    }

    public static string BrushDialog_CustomColors {
        get {
            return ResourceManager.GetString("BrushDialog_CustomColors", resourceCulture);
        }
    }

    public static string BrushDialog_Dynamic {
        get {
            return ResourceManager.GetString("BrushDialog_Dynamic", resourceCulture);
        }
    }

    public static string BrushDialog_DynamicError {
        get {
            return ResourceManager.GetString("BrushDialog_DynamicError", resourceCulture);
        }
    }

    public static string BrushDialog_Fill {
        get {
            return ResourceManager.GetString("BrushDialog_Fill", resourceCulture);
        }
    }

    public static string BrushDialog_FlipX {
        get {
            return ResourceManager.GetString("BrushDialog_FlipX", resourceCulture);
        }
    }

    public static string BrushDialog_FlipXY {
        get {
            return ResourceManager.GetString("BrushDialog_FlipXY", resourceCulture);
        }
    }

    public static string BrushDialog_FlipY {
        get {
            return ResourceManager.GetString("BrushDialog_FlipY", resourceCulture);
        }
    }

    public static string BrushDialog_Gradient {
        get {
            return ResourceManager.GetString("BrushDialog_Gradient", resourceCulture);
        }
    }

    public static string BrushDialog_ImageError {
        get {
            return ResourceManager.GetString("BrushDialog_ImageError", resourceCulture);
        }
    }

    public static string BrushDialog_None {
        get {
            return ResourceManager.GetString("BrushDialog_None", resourceCulture);
        }
    }

    public static string BrushDialog_Picture {
        get {
            return ResourceManager.GetString("BrushDialog_Picture", resourceCulture);
        }
    }

    public static string BrushDialog_PictureProperties {
        get {
            return ResourceManager.GetString("BrushDialog_PictureProperties", resourceCulture);
        }
    }

    public static string BrushDialog_Preview {
        get {
            return ResourceManager.GetString("BrushDialog_Preview", resourceCulture);
        }
    }

    public static string BrushDialog_StretchMode {
        get {
            return ResourceManager.GetString("BrushDialog_StretchMode", resourceCulture);
        }
    }

    public static string BrushDialog_Tile {
        get {
            return ResourceManager.GetString("BrushDialog_Tile", resourceCulture);
        }
    }

    public static string BrushDialog_TileMode {
        get {
            return ResourceManager.GetString("BrushDialog_TileMode", resourceCulture);
        }
    }

    public static string BrushDialog_Tiles {
        get {
            return ResourceManager.GetString("BrushDialog_Tiles", resourceCulture);
        }
    }
}
