namespace ConfigSuite.Internationalization {
    public partial class StringTable {

        public static string MachineLearning_Training_GuidanceTextCsv {
            get {
                return ResourceManager.GetString("MachineLearning_Training_GuidanceTextCsv", resourceCulture);
            }
        }

        public static string MachineLearning_Training_GuidanceTextDatabase {
            get {
                return ResourceManager.GetString("MachineLearning_Training_GuidanceTextDatabase", resourceCulture);
            }
        }

        public static string MachineLearning_Training_InvalidValueAtRow {
            get {
                return ResourceManager.GetString("MachineLearning_Training_InvalidValueAtRow", resourceCulture);
            }
        }

        public static string MachineLearning_Training_NoFeatureColumn {
            get {
                return ResourceManager.GetString("MachineLearning_Training_NoFeatureColumn", resourceCulture);
            }
        }

        public static string MachineLearning_Training_NoTargetLabelColumn {
            get {
                return ResourceManager.GetString("MachineLearning_Training_NoTargetLabelColumn", resourceCulture);
            }
        }

        public static string MachineLearning_Training_NoTimestampColumn {
            get {
                return ResourceManager.GetString("MachineLearning_Training_NoTimestampColumn", resourceCulture);
            }
        }

        public static string MachineLearning_Training_NoValueColumn {
            get {
                return ResourceManager.GetString("MachineLearning_Training_NoValueColumn", resourceCulture);
            }
        }

        public static string MachineLearning_TrainingWindowSize {
            get {
                return ResourceManager.GetString("MachineLearning_TrainingWindowSize", resourceCulture);
            }
        }

        public static string MachineLearning_TrainModel {
            get {
                return ResourceManager.GetString("MachineLearning_TrainModel", resourceCulture);
            }
        }

        public static string MachineLearning_TrainSize {
            get {
                return ResourceManager.GetString("MachineLearning_TrainSize", resourceCulture);
            }
        }

        public static string MachineLearning_Trigger {
            get {
                return ResourceManager.GetString("MachineLearning_Trigger", resourceCulture);
            }
        }

        public static string MachineLearning_UnexpectedErrorInitializing {
            get {
                return ResourceManager.GetString("MachineLearning_UnexpectedErrorInitializing", resourceCulture);
            }
        }

        public static string MachineLearning_UseRealValues {
            get {
                return ResourceManager.GetString("MachineLearning_UseRealValues", resourceCulture);
            }
        }

        public static string MachineLearning_ValueColumnLabel {
            get {
                return ResourceManager.GetString("MachineLearning_ValueColumnLabel", resourceCulture);
            }
        }

        public static string MachineLearning_ValueColumnName {
            get {
                return ResourceManager.GetString("MachineLearning_ValueColumnName", resourceCulture);
            }
        }

        public static string MachineLearning_WindowSize {
            get {
                return ResourceManager.GetString("MachineLearning_WindowSize", resourceCulture);
            }
        }

        public static string MachineLearningLogsConfig_Description {
            get {
                return ResourceManager.GetString("MachineLearningLogsConfig_Description", resourceCulture);
            }
        }

        public static string MachineLearningLogsConfig_Title {
            get {
                return ResourceManager.GetString("MachineLearningLogsConfig_Title", resourceCulture);
            }
        }

        public static string Main_AddScriptRefCommand_Label {
            get {
                return ResourceManager.GetString("Main_AddScriptRefCommand_Label", resourceCulture);
            }
        }

        public static string Main_AlarmNotificationCommand_Label {
            get {
                return ResourceManager.GetString("Main_AlarmNotificationCommand_Label", resourceCulture);
            }
        }

        public static string Main_AlarmNotitication_Label {
            get {
                return ResourceManager.GetString("Main_AlarmNotitication_Label", resourceCulture);
            }
        }

        public static string Main_Alarms_Label {
            get {
                return ResourceManager.GetString("Main_Alarms_Label", resourceCulture);
            }
        }

        public static string Main_AlarmsCommand_Label {
            get {
                return ResourceManager.GetString("Main_AlarmsCommand_Label", resourceCulture);
            }
        }

        public static string Main_AlwaysRunAsAdmin_CantLoadConfig {
            get {
                return ResourceManager.GetString("Main_AlwaysRunAsAdmin_CantLoadConfig", resourceCulture);
            }
        }

        public static string Main_AlwaysRunAsAdmin_InvalidConfig {
            get {
                return ResourceManager.GetString("Main_AlwaysRunAsAdmin_InvalidConfig", resourceCulture);
            }
        }

        public static string Main_AlwaysRunAsAdmin_InvalidConfigTitle {
            get {
                return ResourceManager.GetString("Main_AlwaysRunAsAdmin_InvalidConfigTitle", resourceCulture);
            }
        }

        public static string Main_AlwaysRunAsAdmin_RestartPopupMessage {
            get {
                return ResourceManager.GetString("Main_AlwaysRunAsAdmin_RestartPopupMessage", resourceCulture);
            }
        }

        public static string Main_AlwaysRunAsAdmin_RestartPopupTitle {
            get {
                return ResourceManager.GetString("Main_AlwaysRunAsAdmin_RestartPopupTitle", resourceCulture);
            }
        }

        public static string Main_AlwaysRunAsAdmin_SaveErrorTitle {
            get {
                return ResourceManager.GetString("Main_AlwaysRunAsAdmin_SaveErrorTitle", resourceCulture);
            }
        }

        public static string Main_AutoScreenScaling {
            get {
                return ResourceManager.GetString("Main_AutoScreenScaling", resourceCulture);
            }
        }

        public static string Main_Backup_Title {
            get {
                return ResourceManager.GetString("Main_Backup_Title", resourceCulture);
            }
        }

        public static string Main_BROptimus_Label {
            get {
                return ResourceManager.GetString("Main_BROptimus_Label", resourceCulture);
            }
        }

        public static string Main_BROptimusCommand_Label {
            get {
                return ResourceManager.GetString("Main_BROptimusCommand_Label", resourceCulture);
            }
        }

        public static string Main_Build_Label {
            get {
                return ResourceManager.GetString("Main_Build_Label", resourceCulture);
            }
        }

        public static string Main_BuildCommand_Label {
            get {
                return ResourceManager.GetString("Main_BuildCommand_Label", resourceCulture);
            }
        }

        public static string Main_Close_Confirm_Caption {
            get {
                return ResourceManager.GetString("Main_Close_Confirm_Caption", resourceCulture);
            }
        }

        public static string Main_Close_Confirm_Text_First {
            get {
                return ResourceManager.GetString("Main_Close_Confirm_Text_First", resourceCulture);
            }
        }

        public static string Main_CustomSize {
            get {
                return ResourceManager.GetString("Main_CustomSize", resourceCulture);
            }
        }

        public static string Main_Database_Label {
            get {
                return ResourceManager.GetString("Main_Database_Label", resourceCulture);
            }
        }

        public static string Main_DatabaseCommand_Label {
            get {
                return ResourceManager.GetString("Main_DatabaseCommand_Label", resourceCulture);
            }
        }

        public static string Main_DataTypes_Label {
            get {
                return ResourceManager.GetString("Main_DataTypes_Label", resourceCulture);
            }
        }

        public static string Main_DataTypesCommand_Label {
            get {
                return ResourceManager.GetString("Main_DataTypesCommand_Label", resourceCulture);
            }
        }

        public static string Main_DataWatcher_Alert_Text {
            get {
                return ResourceManager.GetString("Main_DataWatcher_Alert_Text", resourceCulture);
            }
        }

        public static string Main_DBConnectionsDlgCheckSave_Msg {
            get {
                return ResourceManager.GetString("Main_DBConnectionsDlgCheckSave_Msg", resourceCulture);
            }
        }

        public static string Main_DBConnectionsDlgCheckSave_Title {
            get {
                return ResourceManager.GetString("Main_DBConnectionsDlgCheckSave_Title", resourceCulture);
            }
        }

        public static string Main_DefaultRuntimeImage {
            get {
                return ResourceManager.GetString("Main_DefaultRuntimeImage", resourceCulture);
            }
        }

        public static string Main_DefaultSettings {
            get {
                return ResourceManager.GetString("Main_DefaultSettings", resourceCulture);
            }
        }

        public static string Main_DefaultWebFolder {
            get {
                return ResourceManager.GetString("Main_DefaultWebFolder", resourceCulture);
            }
        }

        public static string Main_Driver_Label {
            get {
                return ResourceManager.GetString("Main_Driver_Label", resourceCulture);
            }
        }

        public static string Main_DriverCommand_Label {
            get {
                return ResourceManager.GetString("Main_DriverCommand_Label", resourceCulture);
            }
        }

        public static string Main_Events_Label {
            get {
                return ResourceManager.GetString("Main_Events_Label", resourceCulture);
            }
        }

        public static string Main_EventsCommand_Label {
            get {
                return ResourceManager.GetString("Main_EventsCommand_Label", resourceCulture);
            }
        }

        public static string Main_FailedToFindLastProject {
            get {
                return ResourceManager.GetString("Main_FailedToFindLastProject", resourceCulture);
            }
        }

        public static string Main_FailedToFindLastProject_Caption {
            get {
                return ResourceManager.GetString("Main_FailedToFindLastProject_Caption", resourceCulture);
            }
        }

        public static string Main_Find_Label {
            get {
                return ResourceManager.GetString("Main_Find_Label", resourceCulture);
            }
        }

        public static string Main_FindCommand_Label {
            get {
                return ResourceManager.GetString("Main_FindCommand_Label", resourceCulture);
            }
        }

        public static string Main_FuncLibraryCommand_Label {
            get {
                return ResourceManager.GetString("Main_FuncLibraryCommand_Label", resourceCulture);
            }
        }

        public static string Main_GraphicDocumentsCheckSave_Msg {
            get {
                return ResourceManager.GetString("Main_GraphicDocumentsCheckSave_Msg", resourceCulture);
            }
        }

        public static string Main_Graphics_Align_Label {
            get {
                return ResourceManager.GetString("Main_Graphics_Align_Label", resourceCulture);
            }
        }

        public static string Main_Graphics_EventFallThrough {
            get {
                return ResourceManager.GetString("Main_Graphics_EventFallThrough", resourceCulture);
            }
        }

        public static string Main_Graphics_Label {
            get {
                return ResourceManager.GetString("Main_Graphics_Label", resourceCulture);
            }
        }

        public static string Main_Graphics_Objects_Label_Advanced {
            get {
                return ResourceManager.GetString("Main_Graphics_Objects_Label_Advanced", resourceCulture);
            }
        }

        public static string Main_Graphics_Objects_Label_Basic {
            get {
                return ResourceManager.GetString("Main_Graphics_Objects_Label_Basic", resourceCulture);
            }
        }

        public static string Main_Graphics_Objects_Label_Charts {
            get {
                return ResourceManager.GetString("Main_Graphics_Objects_Label_Charts", resourceCulture);
            }
        }

        public static string Main_Graphics_Objects_Label_Geometric {
            get {
                return ResourceManager.GetString("Main_Graphics_Objects_Label_Geometric", resourceCulture);
            }
        }

        public static string Main_Graphics_Objects_Label_Group {
            get {
                return ResourceManager.GetString("Main_Graphics_Objects_Label_Group", resourceCulture);
            }
        }

        public static string Main_Graphics_Objects_Label_Interface {
            get {
                return ResourceManager.GetString("Main_Graphics_Objects_Label_Interface", resourceCulture);
            }
        }

        public static string Main_Graphics_Resize_Label {
            get {
                return ResourceManager.GetString("Main_Graphics_Resize_Label", resourceCulture);
            }
        }

        public static string Main_Graphics_ShowLanguages {
            get {
                return ResourceManager.GetString("Main_Graphics_ShowLanguages", resourceCulture);
            }
        }

        public static string Main_Graphics_Spacing_Label {
            get {
                return ResourceManager.GetString("Main_Graphics_Spacing_Label", resourceCulture);
            }
        }

        public static string Main_Graphics_ZIndex_Label {
            get {
                return ResourceManager.GetString("Main_Graphics_ZIndex_Label", resourceCulture);
            }
        }

        public static string Main_GraphicsCommand_Label {
            get {
                return ResourceManager.GetString("Main_GraphicsCommand_Label", resourceCulture);
            }
        }

        public static string Main_History_Label {
            get {
                return ResourceManager.GetString("Main_History_Label", resourceCulture);
            }
        }

        public static string Main_HistoryCommand_Label {
            get {
                return ResourceManager.GetString("Main_HistoryCommand_Label", resourceCulture);
            }
        }

        public static string Main_Images_Label {
            get {
                return ResourceManager.GetString("Main_Images_Label", resourceCulture);
            }
        }

        public static string Main_ImagesCommand_Label {
            get {
                return ResourceManager.GetString("Main_ImagesCommand_Label", resourceCulture);
            }
        }

        public static string Main_KeepAspectRatio {
            get {
                return ResourceManager.GetString("Main_KeepAspectRatio", resourceCulture);
            }
        }

        public static string Main_Label_SecurityOff {
            get {
                return ResourceManager.GetString("Main_Label_SecurityOff", resourceCulture);
            }
        }

        public static string Main_Language_Label {
            get {
                return ResourceManager.GetString("Main_Language_Label", resourceCulture);
            }
        }

        public static string Main_LanguageCommand_Label {
            get {
                return ResourceManager.GetString("Main_LanguageCommand_Label", resourceCulture);
            }
        }

        public static string Main_Layout_Title {
            get {
                return ResourceManager.GetString("Main_Layout_Title", resourceCulture);
            }
        }

        public static string Main_License_Deactive {
            get {
                return ResourceManager.GetString("Main_License_Deactive", resourceCulture);
            }
        }

        public static string Main_License_Id {
            get {
                return ResourceManager.GetString("Main_License_Id", resourceCulture);
            }
        }

        public static string Main_License_Label {
            get {
                return ResourceManager.GetString("Main_License_Label", resourceCulture);
            }
        }

        public static string Main_License_SerialNumber {
            get {
                return ResourceManager.GetString("Main_License_SerialNumber", resourceCulture);
            }
        }

        public static string Main_License_Status {
            get {
                return ResourceManager.GetString("Main_License_Status", resourceCulture);
            }
        }

        public static string Main_License_TagsClients {
            get {
                return ResourceManager.GetString("Main_License_TagsClients", resourceCulture);
            }
        }

        public static string Main_License_Type {
            get {
                return ResourceManager.GetString("Main_License_Type", resourceCulture);
            }
        }

        public static string Main_LicenseCommand_Label {
            get {
                return ResourceManager.GetString("Main_LicenseCommand_Label", resourceCulture);
            }
        }

        public static string Main_LogicalTree {
            get {
                return ResourceManager.GetString("Main_LogicalTree", resourceCulture);
            }
        }

        public static string Main_ManageDBConnCommand_Label {
            get {
                return ResourceManager.GetString("Main_ManageDBConnCommand_Label", resourceCulture);
            }
        }

        public static string Main_ManageNotificationsCommand_Label {
            get {
                return ResourceManager.GetString("Main_ManageNotificationsCommand_Label", resourceCulture);
            }
        }

        public static string Main_Menu_Description {
            get {
                return ResourceManager.GetString("Main_Menu_Description", resourceCulture);
            }
        }

        public static string Main_Menu_Exit_Description {
            get {
                return ResourceManager.GetString("Main_Menu_Exit_Description", resourceCulture);
            }
        }

        public static string Main_Menu_Exit_Title {
            get {
                return ResourceManager.GetString("Main_Menu_Exit_Title", resourceCulture);
            }
        }

        public static string Main_Menu_Exit_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_Exit_ToolTipTitle", resourceCulture);
            }
        }

        public static string Main_Menu_ImportProject_Title {
            get {
                return ResourceManager.GetString("Main_Menu_ImportProject_Title", resourceCulture);
            }
        }

        public static string Main_Menu_New_Description {
            get {
                return ResourceManager.GetString("Main_Menu_New_Description", resourceCulture);
            }
        }

        public static string Main_Menu_New_Title {
            get {
                return ResourceManager.GetString("Main_Menu_New_Title", resourceCulture);
            }
        }

        public static string Main_Menu_New_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_New_ToolTipTitle", resourceCulture);
            }
        }

        public static string Main_Menu_Open_Description {
            get {
                return ResourceManager.GetString("Main_Menu_Open_Description", resourceCulture);
            }
        }

        public static string Main_Menu_Open_Title {
            get {
                return ResourceManager.GetString("Main_Menu_Open_Title", resourceCulture);
            }
        }

        public static string Main_Menu_Open_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_Open_ToolTipTitle", resourceCulture);
            }
        }

        public static string Main_Menu_Options_Description {
            get {
                return ResourceManager.GetString("Main_Menu_Options_Description", resourceCulture);
            }
        }

        public static string Main_Menu_Options_Title {
            get {
                return ResourceManager.GetString("Main_Menu_Options_Title", resourceCulture);
            }
        }

        public static string Main_Menu_Options_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_Options_ToolTipTitle", resourceCulture);
            }
        }

        public static string Main_Menu_ProjectPathNotFound {
            get {
                return ResourceManager.GetString("Main_Menu_ProjectPathNotFound", resourceCulture);
            }
        }

        public static string Main_Menu_RecentProjects {
            get {
                return ResourceManager.GetString("Main_Menu_RecentProjects", resourceCulture);
            }
        }

        public static string Main_Menu_Redundancy_TestConnection_Title {
            get {
                return ResourceManager.GetString("Main_Menu_Redundancy_TestConnection_Title", resourceCulture);
            }
        }

        public static string Main_Menu_Save_Description {
            get {
                return ResourceManager.GetString("Main_Menu_Save_Description", resourceCulture);
            }
        }

        public static string Main_Menu_Save_Title {
            get {
                return ResourceManager.GetString("Main_Menu_Save_Title", resourceCulture);
            }
        }

        public static string Main_Menu_Save_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_Save_ToolTipTitle", resourceCulture);
            }
        }

        public static string Main_Menu_SaveAll_Description {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAll_Description", resourceCulture);
            }
        }

        public static string Main_Menu_SaveAll_Title {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAll_Title", resourceCulture);
            }
        }

        public static string Main_Menu_SaveAll_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAll_ToolTipTitle", resourceCulture);
            }
        }

        public static string Main_Menu_SaveAllForWeb_Description {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAllForWeb_Description", resourceCulture);
            }
        }

        public static string Main_Menu_SaveAllForWeb_Title {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAllForWeb_Title", resourceCulture);
            }
        }

        public static string Main_Menu_SaveAllForWeb_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAllForWeb_ToolTipTitle", resourceCulture);
            }
        }

        public static string Main_Menu_SaveAllWeb_Description {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAllWeb_Description", resourceCulture);
            }
        }

        public static string Main_Menu_SaveAllWeb_Title {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAllWeb_Title", resourceCulture);
            }
        }

        public static string Main_Menu_SaveAllWeb_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAllWeb_ToolTipTitle", resourceCulture);
            }
        }

        public static string Main_Menu_SaveAs_Description {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAs_Description", resourceCulture);
            }
        }

        public static string Main_Menu_SaveAs_Title {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAs_Title", resourceCulture);
            }
        }

        public static string Main_Menu_SaveAs_ToolTipTitle {
            get {
                return ResourceManager.GetString("Main_Menu_SaveAs_ToolTipTitle", resourceCulture);
            }
        }

        public static string Main_Menu_Title {
            get {
                return ResourceManager.GetString("Main_Menu_Title", resourceCulture);
            }
        }

        public static string Main_Menu_ToolTip {
            get {
                return ResourceManager.GetString("Main_Menu_ToolTip", resourceCulture);
            }
        }

        public static string Main_Menu_ToolTipDescription {
            get {
                return ResourceManager.GetString("Main_Menu_ToolTipDescription", resourceCulture);
            }
        }

        public static string Main_NavigationTree {
            get {
                return ResourceManager.GetString("Main_NavigationTree", resourceCulture);
            }
        }

        public static string Main_NewProject_Confirm_Caption {
            get {
                return ResourceManager.GetString("Main_NewProject_Confirm_Caption", resourceCulture);
            }
        }

        public static string Main_NewProject_Confirm_Text {
            get {
                return ResourceManager.GetString("Main_NewProject_Confirm_Text", resourceCulture);
            }
        }

        public static string Main_ObjectBrowser {
            get {
                return ResourceManager.GetString("Main_ObjectBrowser", resourceCulture);
            }
        }

        public static string Main_OPC_Label {
            get {
                return ResourceManager.GetString("Main_OPC_Label", resourceCulture);
            }
        }

        public static string Main_OPCCommand_Label {
            get {
                return ResourceManager.GetString("Main_OPCCommand_Label", resourceCulture);
            }
        }

        public static string Main_OPCHDA_Label {
            get {
                return ResourceManager.GetString("Main_OPCHDA_Label", resourceCulture);
            }
        }

        public static string Main_OPCHDACommand_Label {
            get {
                return ResourceManager.GetString("Main_OPCHDACommand_Label", resourceCulture);
            }
        }

        public static string Main_OPCHDACommand_Label1 {
            get {
                return ResourceManager.GetString("Main_OPCHDACommand_Label1", resourceCulture);
            }
        }

        public static string Main_OpenProject_Confirm_Caption {
            get {
                return ResourceManager.GetString("Main_OpenProject_Confirm_Caption", resourceCulture);
            }
        }

        public static string Main_OpenProject_Confirm_Text {
            get {
                return ResourceManager.GetString("Main_OpenProject_Confirm_Text", resourceCulture);
            }
        }

        public static string Main_OpenProject_Filter {
            get {
                return ResourceManager.GetString("Main_OpenProject_Filter", resourceCulture);
            }
        }

        public static string Main_PI_Label {
            get {
                return ResourceManager.GetString("Main_PI_Label", resourceCulture);
            }
        }

        public static string Main_PICommand_Label {
            get {
                return ResourceManager.GetString("Main_PICommand_Label", resourceCulture);
            }
        }

        public static string Main_ProjectBackup_Message {
            get {
                return ResourceManager.GetString("Main_ProjectBackup_Message", resourceCulture);
            }
        }

        public static string Main_ProjectBackup_MessageFailed {
            get {
                return ResourceManager.GetString("Main_ProjectBackup_MessageFailed", resourceCulture);
            }
        }

        public static string Main_ProjectBackup_MessageFailedTitle {
            get {
                return ResourceManager.GetString("Main_ProjectBackup_MessageFailedTitle", resourceCulture);
            }
        }

        public static string Main_ProjectBackup_MessageTitle {
            get {
                return ResourceManager.GetString("Main_ProjectBackup_MessageTitle", resourceCulture);
            }
        }

        public static string Main_ProjectBackup_ProjectBackupFound {
            get {
                return ResourceManager.GetString("Main_ProjectBackup_ProjectBackupFound", resourceCulture);
            }
        }

        public static string Main_ProjectBackup_ProjectBackupFoundTitle {
            get {
                return ResourceManager.GetString("Main_ProjectBackup_ProjectBackupFoundTitle", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Background_Background {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Background_Background", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_BackupDirectoryName {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_BackupDirectoryName", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_CreateBackup {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_CreateBackup", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_DateTimeFormat_Label {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_DateTimeFormat_Label", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Events_DaysToKeepEvents {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Events_DaysToKeepEvents", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Events_Label {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Events_Label", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Events_NeverDeleteEventsHistory {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Events_NeverDeleteEventsHistory", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Events_SaveEventsToDisk {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Events_SaveEventsToDisk", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Export_Separator {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Export_Separator", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Height {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Height", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Label {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Label", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_LogLevel_Label {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_LogLevel_Label", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Numbers_Label {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Numbers_Label", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Redundancy_DefaultMainServer {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Redundancy_DefaultMainServer", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Redundancy_Port {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Redundancy_Port", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Redundancy_RedundantProject {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Redundancy_RedundantProject", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Redundancy_Server1 {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Redundancy_Server1", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Redundancy_Server1_Combo {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Redundancy_Server1_Combo", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Redundancy_Server2 {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Redundancy_Server2", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Redundancy_Server2_Combo {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Redundancy_Server2_Combo", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Redundancy_Title {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Redundancy_Title", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Remote {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Remote", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Resolution {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Resolution", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_RuntimeProgressBarColor {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_RuntimeProgressBarColor", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_ScalingModifier {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_ScalingModifier", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Setting_Label {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Setting_Label", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_UseScalingModifier {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_UseScalingModifier", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Viewer_Port {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Viewer_Port", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Viewer_RefreshRate {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Viewer_RefreshRate", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Viewer_ServiceType {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Viewer_ServiceType", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Viewer_StartLocalViewer {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Viewer_StartLocalViewer", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Viewer_Title {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Viewer_Title", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Web_CertificateType {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Web_CertificateType", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Web_CertPathCrt {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Web_CertPathCrt", resourceCulture);
            }
        }

        public static string Main_ProjectSettings_Web_CertPathKey {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Web_CertPathKey", resourceCulture);
            }
        }
    }
}
