namespace ConfigSuite.Internationalization;

public partial class StringTable {

    public static string AppCommands_Report_InsertTrend_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Report_InsertTrend_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_Report_InsertTrend_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Report_InsertTrend_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_ResetLayout_Title {
        get {
            return ResourceManager.GetString("AppCommands_ResetLayout_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_ResetLayout_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_ResetLayout_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_ResetLayout_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_ResetLayout_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_Restart_Title {
        get {
            return ResourceManager.GetString("AppCommands_Restart_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_Restart_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Restart_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_Restart_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Restart_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_Run_Title {
        get {
            return ResourceManager.GetString("AppCommands_Run_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_Run_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Run_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_Run_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Run_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_RunAsAdmin_Label {
        get {
            return ResourceManager.GetString("AppCommands_RunAsAdmin_Label", tCLgPv2USF);
        }
    }

    public static string AppCommands_RunAsAdmin_Title {
        get {
            return ResourceManager.GetString("AppCommands_RunAsAdmin_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_RunAsAdmin_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_RunAsAdmin_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_Save_Title {
        get {
            return ResourceManager.GetString("AppCommands_Save_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_Save_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Save_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_Save_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Save_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_SaveAll_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SaveAll_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_SaveAll_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SaveAll_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_SaveEvents_Title {
        get {
            return ResourceManager.GetString("AppCommands_SaveEvents_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_SaveEvents_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SaveEvents_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_SaveHTMLWithDoc_Title {
        get {
            return ResourceManager.GetString("AppCommands_SaveHTMLWithDoc_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_SaveHTMLWithDoc_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SaveHTMLWithDoc_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_SearchTags_Title {
        get {
            return ResourceManager.GetString("AppCommands_SearchTags_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_SearchTags_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SearchTags_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_SearchTags_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SearchTags_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_SearchWindow_Title {
        get {
            return ResourceManager.GetString("AppCommands_SearchWindow_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_SearchWindow_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SearchWindow_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_SearchWindow_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SearchWindow_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_Security_Label {
        get {
            return ResourceManager.GetString("AppCommands_Security_Label", tCLgPv2USF);
        }
    }

    public static string AppCommands_Security_Title {
        get {
            return ResourceManager.GetString("AppCommands_Security_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_Security_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Security_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_SecuritySettings_Title {
        get {
            return ResourceManager.GetString("AppCommands_SecuritySettings_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_SecuritySettings_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SecuritySettings_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_SecuritySettings_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SecuritySettings_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetBold_Title {
        get {
            return ResourceManager.GetString("AppCommands_SetBold_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetBold_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SetBold_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetBold_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SetBold_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetBullets_Title {
        get {
            return ResourceManager.GetString("AppCommands_SetBullets_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetBullets_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SetBullets_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetBullets_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SetBullets_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetColor_Title {
        get {
            return ResourceManager.GetString("AppCommands_SetColor_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetColor_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SetColor_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetColor_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SetColor_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetItalic_Title {
        get {
            return ResourceManager.GetString("AppCommands_SetItalic_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetItalic_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SetItalic_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetItalic_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SetItalic_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetNumbering_Title {
        get {
            return ResourceManager.GetString("AppCommands_SetNumbering_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetNumbering_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SetNumbering_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetNumbering_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SetNumbering_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetTagIndexToMax_Title {
        get {
            return ResourceManager.GetString("AppCommands_SetTagIndexToMax_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetTagIndexToMax_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SetTagIndexToMax_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetTagIndexToMax_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SetTagIndexToMax_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetTagIndexToZero_Title {
        get {
            return ResourceManager.GetString("AppCommands_SetTagIndexToZero_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetTagIndexToZero_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SetTagIndexToZero_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetTagIndexToZero_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SetTagIndexToZero_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetUnderline_Title {
        get {
            return ResourceManager.GetString("AppCommands_SetUnderline_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetUnderline_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_SetUnderline_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_SetUnderline_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_SetUnderline_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_ShowLanguages_Title {
        get {
            return ResourceManager.GetString("AppCommands_ShowLanguages_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_ShowLanguages_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_ShowLanguages_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_ShowScreen_Title {
        get {
            return ResourceManager.GetString("AppCommands_ShowScreen_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_ShowScreen_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_ShowScreen_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_StartupGraphic_Title {
        get {
            return ResourceManager.GetString("AppCommands_StartupGraphic_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_StartupGraphic_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_StartupGraphic_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_StartupGraphic_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_StartupGraphic_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_Stop_Title {
        get {
            return ResourceManager.GetString("AppCommands_Stop_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_Stop_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Stop_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_Stop_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Stop_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_TemplateSecurity_Title {
        get {
            return ResourceManager.GetString("AppCommands_TemplateSecurity_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_TemplateSecurity_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_TemplateSecurity_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_TemplateSecurity_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_TemplateSecurity_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_Undo_Title {
        get {
            return ResourceManager.GetString("AppCommands_Undo_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_Undo_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Undo_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_Undo_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Undo_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_Users_Title {
        get {
            return ResourceManager.GetString("AppCommands_Users_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_Users_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Users_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_Users_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Users_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_Validate_Application {
        get {
            return ResourceManager.GetString("AppCommands_Validate_Application", tCLgPv2USF);
        }
    }

    public static string AppCommands_Validate_Application_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Validate_Application_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_Validate_Application_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Validate_Application_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_Validate_Detailed_Description {
        get {
            return ResourceManager.GetString("AppCommands_Validate_Detailed_Description", tCLgPv2USF);
        }
    }

    public static string AppCommands_Validate_Detailed_Title {
        get {
            return ResourceManager.GetString("AppCommands_Validate_Detailed_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_ValidateManifest_Title {
        get {
            return ResourceManager.GetString("AppCommands_ValidateManifest_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_ValidateManifest_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_ValidateManifest_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_ValidateManifest_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_ValidateManifest_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCommands_Verify_Title {
        get {
            return ResourceManager.GetString("AppCommands_Verify_Title", tCLgPv2USF);
        }
    }

    public static string AppCommands_Verify_TooltipDescription {
        get {
            return ResourceManager.GetString("AppCommands_Verify_TooltipDescription", tCLgPv2USF);
        }
    }

    public static string AppCommands_Verify_TooltipTitle {
        get {
            return ResourceManager.GetString("AppCommands_Verify_TooltipTitle", tCLgPv2USF);
        }
    }

    public static string AppCrash_AttachmentExceedLimitSize {
        get {
            return ResourceManager.GetString("AppCrash_AttachmentExceedLimitSize", tCLgPv2USF);
        }
    }

    public static string AppCrash_AttachmentExceedLimitSizeTitle {
        get {
            return ResourceManager.GetString("AppCrash_AttachmentExceedLimitSizeTitle", tCLgPv2USF);
        }
    }

    public static string AppCrash_Contact {
        get {
            return ResourceManager.GetString("AppCrash_Contact", tCLgPv2USF);
        }
    }

    public static string AppCrash_ContactData {
        get {
            return ResourceManager.GetString("AppCrash_ContactData", tCLgPv2USF);
        }
    }

    public static string AppCrash_ContactTooltip {
        get {
            return ResourceManager.GetString("AppCrash_ContactTooltip", tCLgPv2USF);
        }
    }

    public static string AppCrash_CopyStackTrace {
        get {
            return ResourceManager.GetString("AppCrash_CopyStackTrace", tCLgPv2USF);
        }
    }

    public static string AppCrash_CreateZipFileCommand {
        get {
            return ResourceManager.GetString("AppCrash_CreateZipFileCommand", tCLgPv2USF);
        }
    }

    public static string AppCrash_Describe {
        get {
            return ResourceManager.GetString("AppCrash_Describe", tCLgPv2USF);
        }
    }

    public static string AppCrash_DescribeTooltip {
        get {
            return ResourceManager.GetString("AppCrash_DescribeTooltip", tCLgPv2USF);
        }
    }

    public static string AppCrash_EmailBody {
        get {
            return ResourceManager.GetString("AppCrash_EmailBody", tCLgPv2USF);
        }
    }

    public static string AppCrash_EmailBodyWithAttachment {
        get {
            return ResourceManager.GetString("AppCrash_EmailBodyWithAttachment", tCLgPv2USF);
        }
    }

    public static string AppCrash_EMailSubject {
        get {
            return ResourceManager.GetString("AppCrash_EMailSubject", tCLgPv2USF);
        }
    }

    public static string AppCrash_EmptyMandatoryFieldsMessage {
        get {
            return ResourceManager.GetString("AppCrash_EmptyMandatoryFieldsMessage", tCLgPv2USF);
        }
    }

    public static string AppCrash_EmptyMandatoryFieldsTitle {
        get {
            return ResourceManager.GetString("AppCrash_EmptyMandatoryFieldsTitle", tCLgPv2USF);
        }
    }

    public static string AppCrash_FileName {
        get {
            return ResourceManager.GetString("AppCrash_FileName", tCLgPv2USF);
        }
    }

    public static string AppCrash_FileSaved {
        get {
            return ResourceManager.GetString("AppCrash_FileSaved", tCLgPv2USF);
        }
    }

    public static string AppCrash_FileSavedTitle {
        get {
            return ResourceManager.GetString("AppCrash_FileSavedTitle", tCLgPv2USF);
        }
    }

    public static string AppCrash_InvalidSendMailSenderMessage {
        get {
            return ResourceManager.GetString("AppCrash_InvalidSendMailSenderMessage", tCLgPv2USF);
        }
    }

    public static string AppCrash_InvalidSendMailSenderTitle {
        get {
            return ResourceManager.GetString("AppCrash_InvalidSendMailSenderTitle", tCLgPv2USF);
        }
    }

    public static string AppCrash_Option_SaveToFile {
        get {
            return ResourceManager.GetString("AppCrash_Option_SaveToFile", tCLgPv2USF);
        }
    }

    public static string AppCrash_Option_SendMail {
        get {
            return ResourceManager.GetString("AppCrash_Option_SendMail", tCLgPv2USF);
        }
    }

    public static string AppCrash_Optional {
        get {
            return ResourceManager.GetString("AppCrash_Optional", tCLgPv2USF);
        }
    }

    public static string AppCrash_PleaseSelectOneOption {
        get {
            return ResourceManager.GetString("AppCrash_PleaseSelectOneOption", tCLgPv2USF);
        }
    }

    public static string AppCrash_PleaseSelectOneOptionTitle {
        get {
            return ResourceManager.GetString("AppCrash_PleaseSelectOneOptionTitle", tCLgPv2USF);
        }
    }

    public static string AppCrash_SelectedFolder {
        get {
            return ResourceManager.GetString("AppCrash_SelectedFolder", tCLgPv2USF);
        }
    }

    public static string AppCrash_SelectedFolderTooltip {
        get {
            return ResourceManager.GetString("AppCrash_SelectedFolderTooltip", tCLgPv2USF);
        }
    }

    public static string AppCrash_SendEmail {
        get {
            return ResourceManager.GetString("AppCrash_SendEmail", tCLgPv2USF);
        }
    }

    public static string AppCrash_SendError {
        get {
            return ResourceManager.GetString("AppCrash_SendError", tCLgPv2USF);
        }
    }

    public static string AppCrash_SendMailAttachment {
        get {
            return ResourceManager.GetString("AppCrash_SendMailAttachment", tCLgPv2USF);
        }
    }

    public static string AppCrash_SendMailAttachmentTooltip {
        get {
            return ResourceManager.GetString("AppCrash_SendMailAttachmentTooltip", tCLgPv2USF);
        }
    }

    public static string AppCrash_SendMailFailed {
        get {
            return ResourceManager.GetString("AppCrash_SendMailFailed", tCLgPv2USF);
        }
    }

    public static string AppCrash_SendMailFailedTitle {
        get {
            return ResourceManager.GetString("AppCrash_SendMailFailedTitle", tCLgPv2USF);
        }
    }

    public static string AppCrash_SendMailSenderEmail {
        get {
            return ResourceManager.GetString("AppCrash_SendMailSenderEmail", tCLgPv2USF);
        }
    }

    public static string AppCrash_SendMailSenderEmail1 {
        get {
            return ResourceManager.GetString("AppCrash_SendMailSenderEmail1", tCLgPv2USF);
        }
    }

    public static string AppCrash_SendMailSenderName {
        get {
            return ResourceManager.GetString("AppCrash_SendMailSenderName", tCLgPv2USF);
        }
    }

    public static string AppCrash_SendMailSenderNameTooltip {
        get {
            return ResourceManager.GetString("AppCrash_SendMailSenderNameTooltip", tCLgPv2USF);
        }
    }

    public static string AppCrash_SendMailSenderTooltip {
        get {
            return ResourceManager.GetString("AppCrash_SendMailSenderTooltip", tCLgPv2USF);
        }
    }

    public static string AppCrash_StackTrace {
        get {
            return ResourceManager.GetString("AppCrash_StackTrace", tCLgPv2USF);
        }
    }

    public static string AppCrash_StoppedWorking {
        get {
            return ResourceManager.GetString("AppCrash_StoppedWorking", tCLgPv2USF);
        }
    }

    public static string AppendTagsFromRecipe_AddAlreadyIncludedTag {
        get {
            return ResourceManager.GetString("AppendTagsFromRecipe_AddAlreadyIncludedTag", tCLgPv2USF);
        }
    }

    public static string AppendTagsFromRecipe_DebugLog {
        get {
            return ResourceManager.GetString("AppendTagsFromRecipe_DebugLog", tCLgPv2USF);
        }
    }

    public static string Apply_To_All_Members_Caption {
        get {
            return ResourceManager.GetString("Apply_To_All_Members_Caption", tCLgPv2USF);
        }
    }

    public static string Apply_To_All_Members_Confirm {
        get {
            return ResourceManager.GetString("Apply_To_All_Members_Confirm", tCLgPv2USF);
        }
    }

    public static string ApplyingEngineeringPassword_Caption {
        get {
            return ResourceManager.GetString("ApplyingEngineeringPassword_Caption", tCLgPv2USF);
        }
    }

    public static string ApplyingEngineeringPassword_Msg {
        get {
            return ResourceManager.GetString("ApplyingEngineeringPassword_Msg", tCLgPv2USF);
        }
    }

    public static string AppServer_Engine {
        get {
            return ResourceManager.GetString("AppServer_Engine", tCLgPv2USF);
        }
    }

    public static string AssemblyLoadError {
        get {
            return ResourceManager.GetString("AssemblyLoadError", tCLgPv2USF);
        }
    }

    public static string Audit_Database {
        get {
            return ResourceManager.GetString("Audit_Database", tCLgPv2USF);
        }
    }

    public static string Audit_Disabled {
        get {
            return ResourceManager.GetString("Audit_Disabled", tCLgPv2USF);
        }
    }

    public static string Audit_Enabled {
        get {
            return ResourceManager.GetString("Audit_Enabled", tCLgPv2USF);
        }
    }

    public static string Audit_Logout_ESignTries {
        get {
            return ResourceManager.GetString("Audit_Logout_ESignTries", tCLgPv2USF);
        }
    }

    public static string Audit_Logout_InativeTime {
        get {
            return ResourceManager.GetString("Audit_Logout_InativeTime", tCLgPv2USF);
        }
    }

    public static string Audit_NewEntry {
        get {
            return ResourceManager.GetString("Audit_NewEntry", tCLgPv2USF);
        }
    }

    public static string AutomaticOPCServerInit_Description {
        get {
            return ResourceManager.GetString("AutomaticOPCServerInit_Description", tCLgPv2USF);
        }
    }

    public static string AutomaticOPCServerInit_Label {
        get {
            return ResourceManager.GetString("AutomaticOPCServerInit_Label", tCLgPv2USF);
        }
    }

    public static string AutomaticOPCServerInit_Tooltip {
        get {
            return ResourceManager.GetString("AutomaticOPCServerInit_Tooltip", tCLgPv2USF);
        }
    }

    public static string Backup_Error {
        get {
            return ResourceManager.GetString("Backup_Error", tCLgPv2USF);
        }
    }

    public static string BadFormat {
        get {
            return ResourceManager.GetString("BadFormat", tCLgPv2USF);
        }
    }

    public static string BeginCompoundDo_Exception {
        get {
            return ResourceManager.GetString("BeginCompoundDo_Exception", tCLgPv2USF);
        }
    }

    public static string Bitmap_StretchType_Fill {
        get {
            return ResourceManager.GetString("Bitmap_StretchType_Fill", tCLgPv2USF);
        }
    }

    public static string Bitmap_StretchType_None {
        get {
            return ResourceManager.GetString("Bitmap_StretchType_None", tCLgPv2USF);
        }
    }

    public static string Bitmap_StretchType_Uniform {
        get {
            return ResourceManager.GetString("Bitmap_StretchType_Uniform", tCLgPv2USF);
        }
    }

    public static string Bitmap_StretchType_UniformToFill {
        get {
            return ResourceManager.GetString("Bitmap_StretchType_UniformToFill", tCLgPv2USF);
        }
    }

    public static string BitmapProperty_Header {
        get {
            return ResourceManager.GetString("BitmapProperty_Header", tCLgPv2USF);
        }
    }

    public static string BoolAlarm_None {
        get {
            return ResourceManager.GetString("BoolAlarm_None", tCLgPv2USF);
        }
    }

    public static string BoolAlarm_Off {
        get {
            return ResourceManager.GetString("BoolAlarm_Off", tCLgPv2USF);
        }
    }

    public static string BoolAlarm_On {
        get {
            return ResourceManager.GetString("BoolAlarm_On", tCLgPv2USF);
        }
    }

    public static string BooleanAlarm_Header {
        get {
            return ResourceManager.GetString("BooleanAlarm_Header", tCLgPv2USF);
        }
    }

    public static string BooleanAlarm_Header_Enable {
        get {
            return ResourceManager.GetString("BooleanAlarm_Header_Enable", tCLgPv2USF);
        }
    }

    public static string BooleanType_False {
        get {
            return ResourceManager.GetString("BooleanType_False", tCLgPv2USF);
        }
    }

    public static string BooleanType_True {
        get {
            return ResourceManager.GetString("BooleanType_True", tCLgPv2USF);
        }
    }

    public static string BoolParameter_OffMessage {
        get {
            return ResourceManager.GetString("BoolParameter_OffMessage", tCLgPv2USF);
        }
    }

    public static string BoolParameter_OnMessage {
        get {
            return ResourceManager.GetString("BoolParameter_OnMessage", tCLgPv2USF);
        }
    }

    public static string BrowsePath_Exception {
        get {
            return ResourceManager.GetString("BrowsePath_Exception", tCLgPv2USF);
        }
    }

    public static string Browser_NonEdgeInstalled {
        get {
            return ResourceManager.GetString("Browser_NonEdgeInstalled", tCLgPv2USF);
        }
    }

    public static string BrushDialog_Alignment {
        get {
            return ResourceManager.GetString("BrushDialog_Alignment", tCLgPv2USF);
        }
    }

    public static string BrushDialog_BasicColors {
        get {
            return ResourceManager.GetString("BrushDialog_BasicColors", tCLgPv2USF);
        }
    }

    public static string BrushDialog_CustomColors {
        get {
            return ResourceManager.GetString("BrushDialog_CustomColors", tCLgPv2USF);
        }
    }

    public static string BrushDialog_Dynamic {
        get {
            return ResourceManager.GetString("BrushDialog_Dynamic", tCLgPv2USF);
        }
    }

    public static string BrushDialog_DynamicError {
        get {
            return ResourceManager.GetString("BrushDialog_DynamicError", tCLgPv2USF);
        }
    }

    public static string BrushDialog_Fill {
        get {
            return ResourceManager.GetString("BrushDialog_Fill", tCLgPv2USF);
        }
    }

    public static string BrushDialog_FlipX {
        get {
            return ResourceManager.GetString("BrushDialog_FlipX", tCLgPv2USF);
        }
    }

    public static string BrushDialog_FlipXY {
        get {
            return ResourceManager.GetString("BrushDialog_FlipXY", tCLgPv2USF);
        }
    }

    public static string BrushDialog_FlipY {
        get {
            return ResourceManager.GetString("BrushDialog_FlipY", tCLgPv2USF);
        }
    }

    public static string BrushDialog_Gradient {
        get {
            return ResourceManager.GetString("BrushDialog_Gradient", tCLgPv2USF);
        }
    }

    public static string BrushDialog_ImageError {
        get {
            return ResourceManager.GetString("BrushDialog_ImageError", tCLgPv2USF);
        }
    }

    public static string BrushDialog_None {
        get {
            return ResourceManager.GetString("BrushDialog_None", tCLgPv2USF);
        }
    }

    public static string BrushDialog_Picture {
        get {
            return ResourceManager.GetString("BrushDialog_Picture", tCLgPv2USF);
        }
    }

    public static string BrushDialog_PictureProperties {
        get {
            return ResourceManager.GetString("BrushDialog_PictureProperties", tCLgPv2USF);
        }
    }

    public static string BrushDialog_Preview {
        get {
            return ResourceManager.GetString("BrushDialog_Preview", tCLgPv2USF);
        }
    }

    public static string BrushDialog_StretchMode {
        get {
            return ResourceManager.GetString("BrushDialog_StretchMode", tCLgPv2USF);
        }
    }

    public static string BrushDialog_Tile {
        get {
            return ResourceManager.GetString("BrushDialog_Tile", tCLgPv2USF);
        }
    }

    public static string BrushDialog_TileMode {
        get {
            return ResourceManager.GetString("BrushDialog_TileMode", tCLgPv2USF);
        }
    }

    public static string BrushDialog_Tiles {
        get {
            return ResourceManager.GetString("BrushDialog_Tiles", tCLgPv2USF);
        }
    }
}
