namespace ConfigSuite.Internationalization {
    public partial class StringTable {

        public static string MachineLearning_Training_GuidanceTextCsv {
            get {
                return ResourceManager.GetString("MachineLearning_Training_GuidanceTextCsv", tCLgPv2USF);
            }
        }

        public static string MachineLearning_Training_GuidanceTextDatabase {
            get {
                return ResourceManager.GetString("MachineLearning_Training_GuidanceTextDatabase", tCLgPv2USF);
            }
        }

        public static string MachineLearning_Training_InvalidValueAtRow {
            get {
                return ResourceManager.GetString("MachineLearning_Training_InvalidValueAtRow", tCLgPv2USF);
            }
        }

        public static string MachineLearning_Training_NoFeatureColumn {
            get {
                return ResourceManager.GetString("MachineLearning_Training_NoFeatureColumn", tCLgPv2USF);
            }
        }

        public static string MachineLearning_Training_NoTargetLabelColumn {
            get {
                return ResourceManager.GetString("MachineLearning_Training_NoTargetLabelColumn", tCLgPv2USF);
            }
        }

        public static string MachineLearning_Training_NoTimestampColumn {
            get {
                return ResourceManager.GetString("MachineLearning_Training_NoTimestampColumn", tCLgPv2USF);
            }
        }

        public static string MachineLearning_Training_NoValueColumn {
            get {
                return ResourceManager.GetString("MachineLearning_Training_NoValueColumn", tCLgPv2USF);
            }
        }

        public static string MachineLearning_TrainingWindowSize {
            get {
                return ResourceManager.GetString("MachineLearning_TrainingWindowSize", tCLgPv2USF);
            }
        }

        public static string MachineLearning_TrainModel {
            get {
                return ResourceManager.GetString("MachineLearning_TrainModel", tCLgPv2USF);
            }
        }

        public static string MachineLearning_TrainSize {
            get {
                return ResourceManager.GetString("MachineLearning_TrainSize", tCLgPv2USF);
            }
        }

        public static string MachineLearning_Trigger {
            get {
                return ResourceManager.GetString("MachineLearning_Trigger", tCLgPv2USF);
            }
        }

        public static string MachineLearning_UnexpectedErrorInitializing {
            get {
                return ResourceManager.GetString("MachineLearning_UnexpectedErrorInitializing", tCLgPv2USF);
            }
        }

        public static string MachineLearning_UseRealValues {
            get {
                return ResourceManager.GetString("MachineLearning_UseRealValues", tCLgPv2USF);
            }
        }

        public static string MachineLearning_ValueColumnLabel {
            get {
                return ResourceManager.GetString("MachineLearning_ValueColumnLabel", tCLgPv2USF);
            }
        }

        public static string MachineLearning_ValueColumnName {
            get {
                return ResourceManager.GetString("MachineLearning_ValueColumnName", tCLgPv2USF);
            }
        }

        public static string MachineLearning_WindowSize {
            get {
                return ResourceManager.GetString("MachineLearning_WindowSize", tCLgPv2USF);
            }
        }

        public static string MachineLearningLogsConfig_Description {
            get {
                return ResourceManager.GetString("MachineLearningLogsConfig_Description", tCLgPv2USF);
            }
        }

        public static string MachineLearningLogsConfig_Title {
            get {
                return ResourceManager.GetString("MachineLearningLogsConfig_Title", tCLgPv2USF);
            }
        }

        public static string Main_AddScriptRefCommand_Label {
            get {
                return ResourceManager.GetString("Main_AddScriptRefCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_AlarmNotificationCommand_Label {
            get {
                return ResourceManager.GetString("Main_AlarmNotificationCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_AlarmNotitication_Label {
            get {
                return ResourceManager.GetString("Main_AlarmNotitication_Label", tCLgPv2USF);
            }
        }

        public static string Main_Alarms_Label {
            get {
                return ResourceManager.GetString("Main_Alarms_Label", tCLgPv2USF);
            }
        }

        public static string Main_AlarmsCommand_Label {
            get {
                return ResourceManager.GetString("Main_AlarmsCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_AlwaysRunAsAdmin_CantLoadConfig {
            get {
                return ResourceManager.GetString("Main_AlwaysRunAsAdmin_CantLoadConfig", tCLgPv2USF);
            }
        }

        public static string Main_AlwaysRunAsAdmin_InvalidConfig {
            get {
                return ResourceManager.GetString("Main_AlwaysRunAsAdmin_InvalidConfig", tCLgPv2USF);
            }
        }

        public static string Main_AlwaysRunAsAdmin_InvalidConfigTitle {
            get {
                return ResourceManager.GetString("Main_AlwaysRunAsAdmin_InvalidConfigTitle", tCLgPv2USF);
            }
        }

        public static string Main_AlwaysRunAsAdmin_RestartPopupMessage {
            get {
                return ResourceManager.GetString("Main_AlwaysRunAsAdmin_RestartPopupMessage", tCLgPv2USF);
            }
        }

        public static string Main_AlwaysRunAsAdmin_RestartPopupTitle {
            get {
                return ResourceManager.GetString("Main_AlwaysRunAsAdmin_RestartPopupTitle", tCLgPv2USF);
            }
        }

        public static string Main_AlwaysRunAsAdmin_SaveErrorTitle {
            get {
                return ResourceManager.GetString("Main_AlwaysRunAsAdmin_SaveErrorTitle", tCLgPv2USF);
            }
        }

        public static string Main_AutoScreenScaling {
            get {
                return ResourceManager.GetString("Main_AutoScreenScaling", tCLgPv2USF);
            }
        }

        public static string Main_Backup_Title {
            get {
                return ResourceManager.GetString("Main_Backup_Title", tCLgPv2USF);
            }
        }

        public static string Main_BROptimus_Label {
            get {
                return ResourceManager.GetString("Main_BROptimus_Label", tCLgPv2USF);
            }
        }

        public static string Main_BROptimusCommand_Label {
            get {
                return ResourceManager.GetString("Main_BROptimusCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_Build_Label {
            get {
                return ResourceManager.GetString("Main_Build_Label", tCLgPv2USF);
            }
        }

        public static string Main_BuildCommand_Label {
            get {
                return ResourceManager.GetString("Main_BuildCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_Close_Confirm_Caption {
            get {
                return ResourceManager.GetString("Main_Close_Confirm_Caption", tCLgPv2USF);
            }
        }

        public static string Main_Close_Confirm_Text_First {
            get {
                return ResourceManager.GetString("Main_Close_Confirm_Text_First", tCLgPv2USF);
            }
        }

        public static string Main_CustomSize {
            get {
                return ResourceManager.GetString("Main_CustomSize", tCLgPv2USF);
            }
        }

        public static string Main_Database_Label {
            get {
                return ResourceManager.GetString("Main_Database_Label", tCLgPv2USF);
            }
        }

        public static string Main_DatabaseCommand_Label {
            get {
                return ResourceManager.GetString("Main_DatabaseCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_DataTypes_Label {
            get {
                return ResourceManager.GetString("Main_DataTypes_Label", tCLgPv2USF);
            }
        }

        public static string Main_DataTypesCommand_Label {
            get {
                return ResourceManager.GetString("Main_DataTypesCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_DataWatcher_Alert_Text {
            get {
                return ResourceManager.GetString("Main_DataWatcher_Alert_Text", tCLgPv2USF);
            }
        }

        public static string Main_DBConnectionsDlgCheckSave_Msg {
            get {
                return ResourceManager.GetString("Main_DBConnectionsDlgCheckSave_Msg", tCLgPv2USF);
            }
        }

        public static string Main_DBConnectionsDlgCheckSave_Title {
            get {
                return ResourceManager.GetString("Main_DBConnectionsDlgCheckSave_Title", tCLgPv2USF);
            }
        }

        public static string Main_DefaultRuntimeImage {
            get {
                return ResourceManager.GetString("Main_DefaultRuntimeImage", tCLgPv2USF);
            }
        }

        public static string Main_DefaultSettings {
            get {
                return ResourceManager.GetString("Main_DefaultSettings", tCLgPv2USF);
            }
        }

        public static string Main_DefaultWebFolder {
            get {
                return ResourceManager.GetString("Main_DefaultWebFolder", tCLgPv2USF);
            }
        }

        public static string Main_Driver_Label {
            get {
                return ResourceManager.GetString("Main_Driver_Label", tCLgPv2USF);
            }
        }

        public static string Main_DriverCommand_Label {
            get {
                return ResourceManager.GetString("Main_DriverCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_Events_Label {
            get {
                return ResourceManager.GetString("Main_Events_Label", tCLgPv2USF);
            }
        }

        public static string Main_EventsCommand_Label {
            get {
                return ResourceManager.GetString("Main_EventsCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_FailedToFindLastProject {
            get {
                return ResourceManager.GetString("Main_FailedToFindLastProject", tCLgPv2USF);
            }
        }

        public static string Main_FailedToFindLastProject_Caption {
            get {
                return ResourceManager.GetString("Main_FailedToFindLastProject_Caption", tCLgPv2USF);
            }
        }

        public static string Main_Find_Label {
            get {
                return ResourceManager.GetString("Main_Find_Label", tCLgPv2USF);
            }
        }

        public static string Main_FindCommand_Label {
            get {
                return ResourceManager.GetString("Main_FindCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_FuncLibraryCommand_Label {
            get {
                return ResourceManager.GetString("Main_FuncLibraryCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_GraphicDocumentsCheckSave_Msg {
            get {
                return ResourceManager.GetString("Main_GraphicDocumentsCheckSave_Msg", tCLgPv2USF);
            }
        }

        public static string Main_Graphics_Align_Label {
            get {
                return ResourceManager.GetString("Main_Graphics_Align_Label", tCLgPv2USF);
            }
        }

        public static string Main_Graphics_EventFallThrough {
            get {
                return ResourceManager.GetString("Main_Graphics_EventFallThrough", tCLgPv2USF);
            }
        }

        public static string Main_Graphics_Label {
            get {
                return ResourceManager.GetString("Main_Graphics_Label", tCLgPv2USF);
            }
        }

        public static string Main_Graphics_Objects_Label_Advanced {
            get {
                return ResourceManager.GetString("Main_Graphics_Objects_Label_Advanced", tCLgPv2USF);
            }
        }

        public static string Main_Graphics_Objects_Label_Basic {
            get {
                return ResourceManager.GetString("Main_Graphics_Objects_Label_Basic", tCLgPv2USF);
            }
        }

        public static string Main_Graphics_Objects_Label_Charts {
            get {
                return ResourceManager.GetString("Main_Graphics_Objects_Label_Charts", tCLgPv2USF);
            }
        }

        public static string Main_Graphics_Objects_Label_Geometric {
            get {
                return ResourceManager.GetString("Main_Graphics_Objects_Label_Geometric", tCLgPv2USF);
            }
        }

        public static string Main_Graphics_Objects_Label_Group {
            get {
                return ResourceManager.GetString("Main_Graphics_Objects_Label_Group", tCLgPv2USF);
            }
        }

        public static string Main_Graphics_Objects_Label_Interface {
            get {
                return ResourceManager.GetString("Main_Graphics_Objects_Label_Interface", tCLgPv2USF);
            }
        }

        public static string Main_Graphics_Resize_Label {
            get {
                return ResourceManager.GetString("Main_Graphics_Resize_Label", tCLgPv2USF);
            }
        }

        public static string Main_Graphics_ShowLanguages {
            get {
                return ResourceManager.GetString("Main_Graphics_ShowLanguages", tCLgPv2USF);
            }
        }

        public static string Main_Graphics_Spacing_Label {
            get {
                return ResourceManager.GetString("Main_Graphics_Spacing_Label", tCLgPv2USF);
            }
        }

        public static string Main_Graphics_ZIndex_Label {
            get {
                return ResourceManager.GetString("Main_Graphics_ZIndex_Label", tCLgPv2USF);
            }
        }

        public static string Main_GraphicsCommand_Label {
            get {
                return ResourceManager.GetString("Main_GraphicsCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_History_Label {
            get {
                return ResourceManager.GetString("Main_History_Label", tCLgPv2USF);
            }
        }

        public static string Main_HistoryCommand_Label {
            get {
                return ResourceManager.GetString("Main_HistoryCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_Images_Label {
            get {
                return ResourceManager.GetString("Main_Images_Label", tCLgPv2USF);
            }
        }

        public static string Main_ImagesCommand_Label {
            get {
                return ResourceManager.GetString("Main_ImagesCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_KeepAspectRatio {
            get {
                return ResourceManager.GetString("Main_KeepAspectRatio", tCLgPv2USF);
            }
        }

        public static string Main_Label_SecurityOff {
            get {
                return ResourceManager.GetString("Main_Label_SecurityOff", tCLgPv2USF);
            }
        }

        public static string Main_Language_Label {
            get {
                return ResourceManager.GetString("Main_Language_Label", tCLgPv2USF);
            }
        }

        public static string Main_LanguageCommand_Label {
            get {
                return ResourceManager.GetString("Main_LanguageCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_Layout_Title {
            get {
                return ResourceManager.GetString("Main_Layout_Title", tCLgPv2USF);
            }
        }

        public static string Main_License_Deactive {
            get {
                return ResourceManager.GetString("Main_License_Deactive", tCLgPv2USF);
            }
        }

        public static string Main_License_Id {
            get {
                return ResourceManager.GetString("Main_License_Id", tCLgPv2USF);
            }
        }

        public static string Main_License_Label {
            get {
                return ResourceManager.GetString("Main_License_Label", tCLgPv2USF);
            }
        }

        public static string Main_License_SerialNumber {
            get {
                return ResourceManager.GetString("Main_License_SerialNumber", tCLgPv2USF);
            }
        }

        public static string Main_License_Status {
            get {
                return ResourceManager.GetString("Main_License_Status", tCLgPv2USF);
            }
        }

        public static string Main_License_TagsClients {
            get {
                return ResourceManager.GetString("Main_License_TagsClients", tCLgPv2USF);
            }
        }

        public static string Main_License_Type {
            get {
                return ResourceManager.GetString("Main_License_Type", tCLgPv2USF);
            }
        }

        public static string Main_LicenseCommand_Label {
            get {
                return ResourceManager.GetString("Main_LicenseCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_LogicalTree {
            get {
                return ResourceManager.GetString("Main_LogicalTree", tCLgPv2USF);
            }
        }

        public static string Main_ManageDBConnCommand_Label {
            get {
                return ResourceManager.GetString("Main_ManageDBConnCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_ManageNotificationsCommand_Label {
            get {
                return ResourceManager.GetString("Main_ManageNotificationsCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_Menu_Description {
            get {
                return ResourceManager.GetString("Main_Menu_Description", tCLgPv2USF);
            }
        }

        public static string Main_Menu_Exit_Description {
            get {
                return ResourceManager.GetString("Main_Menu_Exit_Description", tCLgPv2USF);
            }
        }

        public static string Main_Menu_Exit_Title {
            get {
                return ResourceManager.GetString("Main_Menu_Exit_Title", tCLgPv2USF);
            }
        }

        public static string Main_Menu_Exit_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_Exit_ToolTipTitle", tCLgPv2USF);
            }
        }

        public static string Main_Menu_ImportProject_Title {
            get {
                return ResourceManager.GetString("Main_Menu_ImportProject_Title", tCLgPv2USF);
            }
        }

        public static string Main_Menu_New_Description {
            get {
                return ResourceManager.GetString("Main_Menu_New_Description", tCLgPv2USF);
            }
        }

        public static string Main_Menu_New_Title {
            get {
                return ResourceManager.GetString("Main_Menu_New_Title", tCLgPv2USF);
            }
        }

        public static string Main_Menu_New_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_New_ToolTipTitle", tCLgPv2USF);
            }
        }

        public static string Main_Menu_Open_Description {
            get {
                return ResourceManager.GetString("Main_Menu_Open_Description", tCLgPv2USF);
            }
        }

        public static string Main_Menu_Open_Title {
            get {
                return ResourceManager.GetString("Main_Menu_Open_Title", tCLgPv2USF);
            }
        }

        public static string Main_Menu_Open_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_Open_ToolTipTitle", tCLgPv2USF);
            }
        }

        public static string Main_Menu_Options_Description {
            get {
                return ResourceManager.GetString("Main_Menu_Options_Description", tCLgPv2USF);
            }
        }

        public static string Main_Menu_Options_Title {
            get {
                return ResourceManager.GetString("Main_Menu_Options_Title", tCLgPv2USF);
            }
        }

        public static string Main_Menu_Options_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_Options_ToolTipTitle", tCLgPv2USF);
            }
        }

        public static string Main_Menu_ProjectPathNotFound {
            get {
                return ResourceManager.GetString("Main_Menu_ProjectPathNotFound", tCLgPv2USF);
            }
        }

        public static string Main_Menu_RecentProjects {
            get {
                return ResourceManager.GetString("Main_Menu_RecentProjects", tCLgPv2USF);
            }
        }

        public static string Main_Menu_Redundancy_TestConnection_Title {
            get {
                return ResourceManager.GetString("Main_Menu_Redundancy_TestConnection_Title", tCLgPv2USF);
            }
        }

        public static string Main_Menu_Save_Description {
            get {
                return ResourceManager.GetString("Main_Menu_Save_Description", tCLgPv2USF);
            }
        }

        public static string Main_Menu_Save_Title {
            get {
                return ResourceManager.GetString("Main_Menu_Save_Title", tCLgPv2USF);
            }
        }

        public static string Main_Menu_Save_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_Save_ToolTipTitle", tCLgPv2USF);
            }
        }

        public static string Main_Menu_SaveAll_Description {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAll_Description", tCLgPv2USF);
            }
        }

        public static string Main_Menu_SaveAll_Title {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAll_Title", tCLgPv2USF);
            }
        }

        public static string Main_Menu_SaveAll_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAll_ToolTipTitle", tCLgPv2USF);
            }
        }

        public static string Main_Menu_SaveAllForWeb_Description {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAllForWeb_Description", tCLgPv2USF);
            }
        }

        public static string Main_Menu_SaveAllForWeb_Title {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAllForWeb_Title", tCLgPv2USF);
            }
        }

        public static string Main_Menu_SaveAllForWeb_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAllForWeb_ToolTipTitle", tCLgPv2USF);
            }
        }

        public static string Main_Menu_SaveAllWeb_Description {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAllWeb_Description", tCLgPv2USF);
            }
        }

        public static string Main_Menu_SaveAllWeb_Title {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAllWeb_Title", tCLgPv2USF);
            }
        }

        public static string Main_Menu_SaveAllWeb_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAllWeb_ToolTipTitle", tCLgPv2USF);
            }
        }

        public static string Main_Menu_SaveAs_Description {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAs_Description", tCLgPv2USF);
            }
        }

        public static string Main_Menu_SaveAs_Title {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAs_Title", tCLgPv2USF);
            }
        }

        public static string Main_Menu_SaveAs_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAs_ToolTipTitle", tCLgPv2USF);
            }
        }

        public static string Main_Menu_Title {
            get {
                return ResourceManager.GetString("Main_Menu_Title", tCLgPv2USF);
            }
        }

        public static string Main_Menu_ToolTip {
            get {
                return ResourceManager.GetString("Main_Menu_ToolTip", tCLgPv2USF);
            }
        }

        public static string Main_Menu_ToolTipDescription {
            get {
                return ResourceManager.GetString("Main_Menu_ToolTipDescription", tCLgPv2USF);
            }
        }

        public static string Main_NavigationTree {
            get {
                return ResourceManager.GetString("Main_NavigationTree", tCLgPv2USF);
            }
        }

        public static string Main_NewProject_Confirm_Caption {
            get {
                return ResourceManager.GetString("Main_NewProject_Confirm_Caption", tCLgPv2USF);
            }
        }

        public static string Main_NewProject_Confirm_Text {
            get {
                return ResourceManager.GetString("Main_NewProject_Confirm_Text", tCLgPv2USF);
            }
        }

        public static string Main_ObjectBrowser {
            get {
                return ResourceManager.GetString("Main_ObjectBrowser", tCLgPv2USF);
            }
        }

        public static string Main_OPC_Label {
            get {
                return ResourceManager.GetString("Main_OPC_Label", tCLgPv2USF);
            }
        }

        public static string Main_OPCCommand_Label {
            get {
                return ResourceManager.GetString("Main_OPCCommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_OPCHDA_Label {
            get {
                return ResourceManager.GetString("Main_OPCHDA_Label", tCLgPv2USF);
            }
        }

        public static string Main_OPCHDACommand_Label {
            get {
                return ResourceManager.GetString("Main_OPCHDACommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_OPCHDACommand_Label1 {
            get {
                return ResourceManager.GetString("Main_OPCHDACommand_Label1", tCLgPv2USF);
            }
        }

        public static string Main_OpenProject_Confirm_Caption {
            get {
                return ResourceManager.GetString("Main_OpenProject_Confirm_Caption", tCLgPv2USF);
            }
        }

        public static string Main_OpenProject_Confirm_Text {
            get {
                return ResourceManager.GetString("Main_OpenProject_Confirm_Text", tCLgPv2USF);
            }
        }

        public static string Main_OpenProject_Filter {
            get {
                return ResourceManager.GetString("Main_OpenProject_Filter", tCLgPv2USF);
            }
        }

        public static string Main_PI_Label {
            get {
                return ResourceManager.GetString("Main_PI_Label", tCLgPv2USF);
            }
        }

        public static string Main_PICommand_Label {
            get {
                return ResourceManager.GetString("Main_PICommand_Label", tCLgPv2USF);
            }
        }

        public static string Main_ProjectBackup_Message {
            get {
                return ResourceManager.GetString("Main_ProjectBackup_Message", tCLgPv2USF);
            }
        }

        public static string Main_ProjectBackup_MessageFailed {
            get {
                return ResourceManager.GetString("Main_ProjectBackup_MessageFailed", tCLgPv2USF);
            }
        }

        public static string Main_ProjectBackup_MessageFailedTitle {
            get {
                return ResourceManager.GetString("Main_ProjectBackup_MessageFailedTitle", tCLgPv2USF);
            }
        }

        public static string Main_ProjectBackup_MessageTitle {
            get {
                return ResourceManager.GetString("Main_ProjectBackup_MessageTitle", tCLgPv2USF);
            }
        }

        public static string Main_ProjectBackup_ProjectBackupFound {
            get {
                return ResourceManager.GetString("Main_ProjectBackup_ProjectBackupFound", tCLgPv2USF);
            }
        }

        public static string Main_ProjectBackup_ProjectBackupFoundTitle {
            get {
                return ResourceManager.GetString("Main_ProjectBackup_ProjectBackupFoundTitle", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Background_Background {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Background_Background", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_BackupDirectoryName {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_BackupDirectoryName", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_CreateBackup {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_CreateBackup", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_DateTimeFormat_Label {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_DateTimeFormat_Label", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Events_DaysToKeepEvents {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Events_DaysToKeepEvents", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Events_Label {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Events_Label", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Events_NeverDeleteEventsHistory {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Events_NeverDeleteEventsHistory", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Events_SaveEventsToDisk {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Events_SaveEventsToDisk", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Export_Separator {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Export_Separator", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Height {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Height", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Label {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Label", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_LogLevel_Label {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_LogLevel_Label", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Numbers_Label {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Numbers_Label", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Redundancy_DefaultMainServer {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Redundancy_DefaultMainServer", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Redundancy_Port {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Redundancy_Port", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Redundancy_RedundantProject {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Redundancy_RedundantProject", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Redundancy_Server1 {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Redundancy_Server1", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Redundancy_Server1_Combo {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Redundancy_Server1_Combo", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Redundancy_Server2 {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Redundancy_Server2", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Redundancy_Server2_Combo {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Redundancy_Server2_Combo", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Redundancy_Title {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Redundancy_Title", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Remote {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Remote", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Resolution {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Resolution", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_RuntimeProgressBarColor {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_RuntimeProgressBarColor", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_ScalingModifier {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_ScalingModifier", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Setting_Label {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Setting_Label", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_UseScalingModifier {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_UseScalingModifier", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Viewer_Port {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Viewer_Port", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Viewer_RefreshRate {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Viewer_RefreshRate", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Viewer_ServiceType {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Viewer_ServiceType", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Viewer_StartLocalViewer {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Viewer_StartLocalViewer", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Viewer_Title {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Viewer_Title", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Web_CertificateType {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Web_CertificateType", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Web_CertPathCrt {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Web_CertPathCrt", tCLgPv2USF);
            }
        }

        public static string Main_ProjectSettings_Web_CertPathKey {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Web_CertPathKey", tCLgPv2USF);
            }
        }
    }
}
