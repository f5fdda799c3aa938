namespace ConfigSuite.Internationalization {
    using System;
    
    
    public partial class StringTable {
        
        /// <summary>
        ///   Looks up a localized string similar to Cert Path Pfx.
        /// </summary>
        public static string Main_ProjectSettings_Web_CertPathPfx {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Web_CertPathPfx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timeout.
        /// </summary>
        public static string Main_ProjectSettings_Web_Timeout {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Web_Timeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        public static string Main_ProjectSettings_Web_Title {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Web_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        public static string Main_ProjectSettings_Web_WebServer {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Web_WebServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web server run with HTTPS.
        /// </summary>
        public static string Main_ProjectSettings_WebServerRunInHttps {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_WebServerRunInHttps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indicates if the web server run with HTTPS. Requires restart the application..
        /// </summary>
        public static string Main_ProjectSettings_WebServerRunInHttps_ToolTip {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_WebServerRunInHttps_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width.
        /// </summary>
        public static string Main_ProjectSettings_Width {
            get {
                return ResourceManager.GetString("Main_ProjectSettings_Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customize....
        /// </summary>
        public static string Main_QuickAccessToolbar_Customize {
            get {
                return ResourceManager.GetString("Main_QuickAccessToolbar_Customize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimize The Ribbon.
        /// </summary>
        public static string Main_QuickAccessToolbar_MinimizeRibbon {
            get {
                return ResourceManager.GetString("Main_QuickAccessToolbar_MinimizeRibbon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Quick Access Toolbar Above the Ribbon.
        /// </summary>
        public static string Main_QuickAccessToolbar_ShowAboveRibbon {
            get {
                return ResourceManager.GetString("Main_QuickAccessToolbar_ShowAboveRibbon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Quick Access Toolbar Below the Ribbon.
        /// </summary>
        public static string Main_QuickAccessToolbar_ShowBelowRibbon {
            get {
                return ResourceManager.GetString("Main_QuickAccessToolbar_ShowBelowRibbon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recipes.
        /// </summary>
        public static string Main_Recipe_Label {
            get {
                return ResourceManager.GetString("Main_Recipe_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recipes.
        /// </summary>
        public static string Main_RecipeCommand_Label {
            get {
                return ResourceManager.GetString("Main_RecipeCommand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Another server with the same project name was identified in Redundancy. Is not possible to activate Redundancy..
        /// </summary>
        public static string Main_RedundancyServerAnotherProject {
            get {
                return ResourceManager.GetString("Main_RedundancyServerAnotherProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Another server was identified in Redundancy with a different Version number or Designer Version number. Is not possible to activate Redundancy..
        /// </summary>
        public static string Main_RedundancyServerAnotherVersion {
            get {
                return ResourceManager.GetString("Main_RedundancyServerAnotherVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Another server is running in Redundancy without any Project. Is not possible to activate Redundancy..
        /// </summary>
        public static string Main_RedundancyServerEmptyProject {
            get {
                return ResourceManager.GetString("Main_RedundancyServerEmptyProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy server listening in {0}..
        /// </summary>
        public static string Main_RedundancyServerListening {
            get {
                return ResourceManager.GetString("Main_RedundancyServerListening", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Another server is running in Redundancy, but is offline. Is not possible to activate Redundancy..
        /// </summary>
        public static string Main_RedundancyServerOffline {
            get {
                return ResourceManager.GetString("Main_RedundancyServerOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Another server with the same project name was identified in Redundancy. Is not possible to activate Redundancy..
        /// </summary>
        public static string Main_RedundancyServerSameProject {
            get {
                return ResourceManager.GetString("Main_RedundancyServerSameProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy server run to TEST..
        /// </summary>
        public static string Main_RedundancyServerTest {
            get {
                return ResourceManager.GetString("Main_RedundancyServerTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Objects.
        /// </summary>
        public static string Main_ReportObjectsCommand_Label {
            get {
                return ResourceManager.GetString("Main_ReportObjectsCommand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reports settings.
        /// </summary>
        public static string Main_Reports_ContinueNumbering {
            get {
                return ResourceManager.GetString("Main_Reports_ContinueNumbering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reports.
        /// </summary>
        public static string Main_Reports_Label {
            get {
                return ResourceManager.GetString("Main_Reports_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restart the Numeration in each new page.
        /// </summary>
        public static string Main_Reports_RestartNumbering {
            get {
                return ResourceManager.GetString("Main_Reports_RestartNumbering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reports Charts.
        /// </summary>
        public static string Main_ReportsChartsCommand_Label {
            get {
                return ResourceManager.GetString("Main_ReportsChartsCommand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reports.
        /// </summary>
        public static string Main_ReportsCommand_Label {
            get {
                return ResourceManager.GetString("Main_ReportsCommand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Data Grids.
        /// </summary>
        public static string Main_ReportsDataGridsCommand_Label {
            get {
                return ResourceManager.GetString("Main_ReportsDataGridsCommand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Tables.
        /// </summary>
        public static string Main_ReportsTablesCommand_Label {
            get {
                return ResourceManager.GetString("Main_ReportsTablesCommand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Text.
        /// </summary>
        public static string Main_ReportsTextCommand_Label {
            get {
                return ResourceManager.GetString("Main_ReportsTextCommand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resolutions.
        /// </summary>
        public static string Main_Resolutions {
            get {
                return ResourceManager.GetString("Main_Resolutions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Runtime.
        /// </summary>
        public static string Main_RibbonTitle_Runtime {
            get {
                return ResourceManager.GetString("Main_RibbonTitle_Runtime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watchdog: {0} s.
        /// </summary>
        public static string Main_RibbonTitle_Runtime_TimeDisconnect {
            get {
                return ResourceManager.GetString("Main_RibbonTitle_Runtime_TimeDisconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to s.
        /// </summary>
        public static string Main_RibbonTitle_Runtime_TimeDisconnect_Second {
            get {
                return ResourceManager.GetString("Main_RibbonTitle_Runtime_TimeDisconnect_Second", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timeout after network disconnect.
        /// </summary>
        public static string Main_RibbonTitle_Runtime_TimeDisconnect_Tooltip {
            get {
                return ResourceManager.GetString("Main_RibbonTitle_Runtime_TimeDisconnect_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exception opening console configuration.
        /// </summary>
        public static string Main_Run_Exception {
            get {
                return ResourceManager.GetString("Main_Run_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Runtime configuration.
        /// </summary>
        public static string Main_RunTime_Confirm_App {
            get {
                return ResourceManager.GetString("Main_RunTime_Confirm_App", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Runtime.
        /// </summary>
        public static string Main_Runtime_Label {
            get {
                return ResourceManager.GetString("Main_Runtime_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Runtime.
        /// </summary>
        public static string Main_RuntimeCommand_Label {
            get {
                return ResourceManager.GetString("Main_RuntimeCommand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Screens.
        /// </summary>
        public static string Main_Screens {
            get {
                return ResourceManager.GetString("Main_Screens", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scripts.
        /// </summary>
        public static string Main_Scripts_Label {
            get {
                return ResourceManager.GetString("Main_Scripts_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scripts.
        /// </summary>
        public static string Main_ScriptsCommand_Label {
            get {
                return ResourceManager.GetString("Main_ScriptsCommand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audit.
        /// </summary>
        public static string Main_Security_Audit {
            get {
                return ResourceManager.GetString("Main_Security_Audit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Critical Error in Audit Signature Validation Tool.
        /// </summary>
        public static string Main_Security_AuditSignatureValidationTool_ExceptionTitle {
            get {
                return ResourceManager.GetString("Main_Security_AuditSignatureValidationTool_ExceptionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Engineering.
        /// </summary>
        public static string Main_Security_HasEngineeringAccess {
            get {
                return ResourceManager.GetString("Main_Security_HasEngineeringAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial User Screen.
        /// </summary>
        public static string Main_Security_InitialUser_Label {
            get {
                return ResourceManager.GetString("Main_Security_InitialUser_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full Screen.
        /// </summary>
        public static string Main_Security_IsFullScreen {
            get {
                return ResourceManager.GetString("Main_Security_IsFullScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security.
        /// </summary>
        public static string Main_Security_Label {
            get {
                return ResourceManager.GetString("Main_Security_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security..
        /// </summary>
        public static string Main_Security_LabelTitle {
            get {
                return ResourceManager.GetString("Main_Security_LabelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ON / OFF.
        /// </summary>
        public static string Main_Security_OnOff {
            get {
                return ResourceManager.GetString("Main_Security_OnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security Settings.
        /// </summary>
        public static string Main_Security_Settings {
            get {
                return ResourceManager.GetString("Main_Security_Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Screens.
        /// </summary>
        public static string Main_Security_ShowScreens {
            get {
                return ResourceManager.GetString("Main_Security_ShowScreens", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Startup Screen.
        /// </summary>
        public static string Main_Security_StartupScreen_Label {
            get {
                return ResourceManager.GetString("Main_Security_StartupScreen_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Templates.
        /// </summary>
        public static string Main_Security_Templates {
            get {
                return ResourceManager.GetString("Main_Security_Templates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Profile.
        /// </summary>
        public static string Main_Security_UserProfile {
            get {
                return ResourceManager.GetString("Main_Security_UserProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verify Audit.
        /// </summary>
        public static string Main_Security_VerifyAudit {
            get {
                return ResourceManager.GetString("Main_Security_VerifyAudit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Integrity Validation Tool.
        /// </summary>
        public static string Main_SystemIntegrity_ErrorGeneratingManifest {
            get {
                return ResourceManager.GetString("Main_SystemIntegrity_ErrorGeneratingManifest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error updating state.
        /// </summary>
        public static string Main_SystemIntegrity_ErrorUpdatingState {
            get {
                return ResourceManager.GetString("Main_SystemIntegrity_ErrorUpdatingState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error validating manifest.
        /// </summary>
        public static string Main_SystemIntegrity_ErrorValidatingManifest {
            get {
                return ResourceManager.GetString("Main_SystemIntegrity_ErrorValidatingManifest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Manifest Signature! The manifest may have been removed or tampered with.
        /// </summary>
        public static string Main_SystemIntegrity_InvalidManifestSignature {
            get {
                return ResourceManager.GetString("Main_SystemIntegrity_InvalidManifestSignature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enabled.
        /// </summary>
        public static string Main_SystemIntegrity_IsEnabled {
            get {
                return ResourceManager.GetString("Main_SystemIntegrity_IsEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generated manifest for {0} project files.
        /// </summary>
        public static string Main_SystemIntegrity_ManifestGeneratedSuccess {
            get {
                return ResourceManager.GetString("Main_SystemIntegrity_ManifestGeneratedSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manifest validated. All {0} files are intact.
        /// </summary>
        public static string Main_SystemIntegrity_ManifestValidatedSuccess {
            get {
                return ResourceManager.GetString("Main_SystemIntegrity_ManifestValidatedSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manifest validation failed.
        /// </summary>
        public static string Main_SystemIntegrity_ManifestValidationFailed {
            get {
                return ResourceManager.GetString("Main_SystemIntegrity_ManifestValidationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Integrity.
        /// </summary>
        public static string Main_SystemIntegrity_Title {
            get {
                return ResourceManager.GetString("Main_SystemIntegrity_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag Index.
        /// </summary>
        public static string Main_TagIndexCommand_Label {
            get {
                return ResourceManager.GetString("Main_TagIndexCommand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tags.
        /// </summary>
        public static string Main_Tags_Label {
            get {
                return ResourceManager.GetString("Main_Tags_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tags.
        /// </summary>
        public static string Main_TagsCommand_Label {
            get {
                return ResourceManager.GetString("Main_TagsCommand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tags Group.
        /// </summary>
        public static string Main_TagsGroup_Label {
            get {
                return ResourceManager.GetString("Main_TagsGroup_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tags Group.
        /// </summary>
        public static string Main_TagsGroupCommand_Label {
            get {
                return ResourceManager.GetString("Main_TagsGroupCommand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ConfigSuite.
        /// </summary>
        public static string Main_Title {
            get {
                return ResourceManager.GetString("Main_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Address Book.
        /// </summary>
        public static string Main_Tunneling_Label {
            get {
                return ResourceManager.GetString("Main_Tunneling_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Address Book.
        /// </summary>
        public static string Main_TunnelingCommand_Label {
            get {
                return ResourceManager.GetString("Main_TunnelingCommand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scripts.
        /// </summary>
        public static string Main_UserFunction_Label {
            get {
                return ResourceManager.GetString("Main_UserFunction_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scripts.
        /// </summary>
        public static string Main_UserFunctionCommand_Label {
            get {
                return ResourceManager.GetString("Main_UserFunctionCommand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        public static string Main_View_Label {
            get {
                return ResourceManager.GetString("Main_View_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        public static string Main_ViewCommand_Label {
            get {
                return ResourceManager.GetString("Main_ViewCommand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vxl.
        /// </summary>
        public static string Main_VXL_Label {
            get {
                return ResourceManager.GetString("Main_VXL_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vxl.
        /// </summary>
        public static string Main_VXLCommand_Label {
            get {
                return ResourceManager.GetString("Main_VXLCommand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web Server.
        /// </summary>
        public static string Main_Web_IsWebEnabled {
            get {
                return ResourceManager.GetString("Main_Web_IsWebEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string Main_Window_Close {
            get {
                return ResourceManager.GetString("Main_Window_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximize.
        /// </summary>
        public static string Main_Window_Maximize {
            get {
                return ResourceManager.GetString("Main_Window_Maximize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimize.
        /// </summary>
        public static string Main_Window_Minimize {
            get {
                return ResourceManager.GetString("Main_Window_Minimize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore.
        /// </summary>
        public static string Main_Window_Restore {
            get {
                return ResourceManager.GetString("Main_Window_Restore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Close.
        /// </summary>
        public static string Main_WindowClosing_Confirm_Caption {
            get {
                return ResourceManager.GetString("Main_WindowClosing_Confirm_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm close the Configuration?.
        /// </summary>
        public static string Main_WindowClosing_Confirm_Text {
            get {
                return ResourceManager.GetString("Main_WindowClosing_Confirm_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activate.
        /// </summary>
        public static string ManagedContentCommands_Activate {
            get {
                return ResourceManager.GetString("ManagedContentCommands_Activate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string ManagedContentCommands_Close {
            get {
                return ResourceManager.GetString("ManagedContentCommands_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hide.
        /// </summary>
        public static string ManagedContentCommands_Hide {
            get {
                return ResourceManager.GetString("ManagedContentCommands_Hide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show.
        /// </summary>
        public static string ManagedContentCommands_Show {
            get {
                return ResourceManager.GetString("ManagedContentCommands_Show", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Depth to long in Matrix Array..
        /// </summary>
        public static string MatrixGrid_DepthError {
            get {
                return ResourceManager.GetString("MatrixGrid_DepthError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MatrixGrid_.
        /// </summary>
        public static string MatrixGrid_NamePrefix {
            get {
                return ResourceManager.GetString("MatrixGrid_NamePrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If the value it's get from other object it's necessary to assign the object to Max Changed Value Object before include the Max Changed Value..
        /// </summary>
        public static string MaxChangedValueMessage {
            get {
                return ResourceManager.GetString("MaxChangedValueMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min Value is smaller than Max Value..
        /// </summary>
        public static string MaxMinValueError {
            get {
                return ResourceManager.GetString("MaxMinValueError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If the value it's get from other object it's necessary to assign the object to Max Value Object before include the Max Value..
        /// </summary>
        public static string MaxValueMessage {
            get {
                return ResourceManager.GetString("MaxValueMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select only members of the same class.
        /// </summary>
        public static string MemberError {
            get {
                return ResourceManager.GetString("MemberError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Menu_Icon.
        /// </summary>
        public static string Menu_Icon {
            get {
                return ResourceManager.GetString("Menu_Icon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About.
        /// </summary>
        public static string menuAbout {
            get {
                return ResourceManager.GetString("menuAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add New Node.
        /// </summary>
        public static string MenuConfig_AddNewNode {
            get {
                return ResourceManager.GetString("MenuConfig_AddNewNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configurator.
        /// </summary>
        public static string MenuConfig_ConfigHeader {
            get {
                return ResourceManager.GetString("MenuConfig_ConfigHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag/Drop Error.
        /// </summary>
        public static string MenuConfig_DragDropError {
            get {
                return ResourceManager.GetString("MenuConfig_DragDropError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expression.
        /// </summary>
        public static string MenuConfig_Expression {
            get {
                return ResourceManager.GetString("MenuConfig_Expression", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Selected Node.
        /// </summary>
        public static string MenuConfig_RemoveSelectedNode {
            get {
                return ResourceManager.GetString("MenuConfig_RemoveSelectedNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SelectedItem.
        /// </summary>
        public static string MenuConfig_SelectedItem {
            get {
                return ResourceManager.GetString("MenuConfig_SelectedItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TreeViewHeader.
        /// </summary>
        public static string MenuConfig_TreeViewHeader {
            get {
                return ResourceManager.GetString("MenuConfig_TreeViewHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact.
        /// </summary>
        public static string menuContact {
            get {
                return ResourceManager.GetString("menuContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Node With Children.
        /// </summary>
        public static string MenuDeletNodeWithChildren {
            get {
                return ResourceManager.GetString("MenuDeletNodeWithChildren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin:.
        /// </summary>
        public static string menuFilter_Origin {
            get {
                return ResourceManager.GetString("menuFilter_Origin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        public static string menuHelp {
            get {
                return ResourceManager.GetString("menuHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Icon.
        /// </summary>
        public static string MenuIcon_Error {
            get {
                return ResourceManager.GetString("MenuIcon_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add New Folder.
        /// </summary>
        public static string MenuNewFolder {
            get {
                return ResourceManager.GetString("MenuNewFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in.
        /// </summary>
        public static string menuRegister {
            get {
                return ResourceManager.GetString("menuRegister", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply To All Texts.
        /// </summary>
        public static string MessageBox_ApplyToAlText {
            get {
                return ResourceManager.GetString("MessageBox_ApplyToAlText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error loading .txt .mib File.
        /// </summary>
        public static string MibBrowser_Load_Error {
            get {
                return ResourceManager.GetString("MibBrowser_Load_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .mib File.
        /// </summary>
        public static string MIBFile {
            get {
                return ResourceManager.GetString("MIBFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web Port.
        /// </summary>
        public static string Migrate_WebPort {
            get {
                return ResourceManager.GetString("Migrate_WebPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Migrating File:.
        /// </summary>
        public static string MigrateHistories_File {
            get {
                return ResourceManager.GetString("MigrateHistories_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Migrating File.
        /// </summary>
        public static string MigrateHistories_Started {
            get {
                return ResourceManager.GetString("MigrateHistories_Started", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Migrating Histories Tags, Aspects and Fact Types..
        /// </summary>
        public static string MigrateHistories_Started_Tag {
            get {
                return ResourceManager.GetString("MigrateHistories_Started_Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Migration canceled..
        /// </summary>
        public static string Migration_Cancel {
            get {
                return ResourceManager.GetString("Migration_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error updating {0} files. Check if the project is open.
        /// </summary>
        public static string Migration_Error {
            get {
                return ResourceManager.GetString("Migration_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successfully updated {0} files.
        /// </summary>
        public static string Migration_Success {
            get {
                return ResourceManager.GetString("Migration_Success", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This project is an Old Version, you can continue and apply all migration, but can&#39;t save the final result in the same project, or you can cancel this operation, load the project and save this one, and continue the process of migration..
        /// </summary>
        public static string MigrationVerson_Question {
            get {
                return ResourceManager.GetString("MigrationVerson_Question", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Migrating File: .
        /// </summary>
        public static string Migrator_MigratingFileDescription {
            get {
                return ResourceManager.GetString("Migrator_MigratingFileDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting....
        /// </summary>
        public static string Migrator_Waiting {
            get {
                return ResourceManager.GetString("Migrator_Waiting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If the value it&#39;s get from other object it&#39;s necessary to assign the object to Min Changed Value Object before include the Min Changed Value..
        /// </summary>
        public static string MinChangedValueMessage {
            get {
                return ResourceManager.GetString("MinChangedValueMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If the value it&#39;s get from other object it&#39;s necessary to assign the object to Min Value Object before include the Min Value..
        /// </summary>
        public static string MinValueMessage {
            get {
                return ResourceManager.GetString("MinValueMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Misc.
        /// </summary>
        public static string Misc {
            get {
                return ResourceManager.GetString("Misc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QoS.
        /// </summary>
        public static string Mqtt_Label_QoS {
            get {
                return ResourceManager.GetString("Mqtt_Label_QoS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retain.
        /// </summary>
        public static string Mqtt_Label_Retain {
            get {
                return ResourceManager.GetString("Mqtt_Label_Retain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Topic.
        /// </summary>
        public static string Mqtt_Label_Topic {
            get {
                return ResourceManager.GetString("Mqtt_Label_Topic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QoS.
        /// </summary>
        public static string Mqtt_QoS {
            get {
                return ResourceManager.GetString("Mqtt_QoS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read.
        /// </summary>
        public static string MQTT_ReadSubscription {
            get {
                return ResourceManager.GetString("MQTT_ReadSubscription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retain.
        /// </summary>
        public static string Mqtt_Retain {
            get {
                return ResourceManager.GetString("Mqtt_Retain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Topic.
        /// </summary>
        public static string Mqtt_Topic {
            get {
                return ResourceManager.GetString("Mqtt_Topic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Write.
        /// </summary>
        public static string MQTT_WritePublish {
            get {
                return ResourceManager.GetString("MQTT_WritePublish", resourceCulture);
            }
        }
        
        public static string Msg_Version {
            get {
                return ResourceManager.GetString("Msg_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The graphic can&#39;t be opened...
        /// </summary>
        public static string MsgError_GraphicDllDoesntExist {
            get {
                return ResourceManager.GetString("MsgError_GraphicDllDoesntExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The graphic doesn&#39;t exist...
        /// </summary>
        public static string MsgError_GraphicDoesntExist {
            get {
                return ResourceManager.GetString("MsgError_GraphicDoesntExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} domains successfully added.
        /// </summary>
        public static string MsgQddMsg {
            get {
                return ResourceManager.GetString("MsgQddMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} objects selected by the user.
        /// </summary>
        public static string MsgQtdErro {
            get {
                return ResourceManager.GetString("MsgQtdErro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 object selected by the user.
        /// </summary>
        public static string MsgQtdErroSingle {
            get {
                return ResourceManager.GetString("MsgQtdErroSingle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0 objects selected by the user.
        /// </summary>
        public static string MsgZeroErro {
            get {
                return ResourceManager.GetString("MsgZeroErro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Table Row Error, Errors found in row {0}:.
        /// </summary>
        public static string MTV_AddRowError {
            get {
                return ResourceManager.GetString("MTV_AddRowError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not an UDT Path of {0}..
        /// </summary>
        public static string MTV_AddRowErrorPath {
            get {
                return ResourceManager.GetString("MTV_AddRowErrorPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not a Tag of this Project..
        /// </summary>
        public static string MTV_AddRowErrorTag {
            get {
                return ResourceManager.GetString("MTV_AddRowErrorTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        public static string MTV_ComboBox_Add {
            get {
                return ResourceManager.GetString("MTV_ComboBox_Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dynamic Items List.
        /// </summary>
        public static string MTV_ComboBox_DynamicItem {
            get {
                return ResourceManager.GetString("MTV_ComboBox_DynamicItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dynamic Items.
        /// </summary>
        public static string MTV_ComboBox_IsDynamicItems {
            get {
                return ResourceManager.GetString("MTV_ComboBox_IsDynamicItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Items.
        /// </summary>
        public static string MTV_ComboBox_Items {
            get {
                return ResourceManager.GetString("MTV_ComboBox_Items", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Index.
        /// </summary>
        public static string MTV_ComboBox_SelectedIndex {
            get {
                return ResourceManager.GetString("MTV_ComboBox_SelectedIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Enable&gt;.
        /// </summary>
        public static string MTV_Config_InputEnable {
            get {
                return ResourceManager.GetString("MTV_Config_InputEnable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To delete Tag(s) press DELETE twice.
        /// </summary>
        public static string MTV_DelTag {
            get {
                return ResourceManager.GetString("MTV_DelTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string MTV_Description_Column {
            get {
                return ResourceManager.GetString("MTV_Description_Column", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table with different count for columns..
        /// </summary>
        public static string MTV_Error_DiferrentDimension {
            get {
                return ResourceManager.GetString("MTV_Error_DiferrentDimension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error trying to fill the remaining cells of the Table..
        /// </summary>
        public static string MTV_FillError {
            get {
                return ResourceManager.GetString("MTV_FillError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dynamic Image.
        /// </summary>
        public static string MTV_Image_IsDynamicImages {
            get {
                return ResourceManager.GetString("MTV_Image_IsDynamicImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Start index bigger than Length {1}..
        /// </summary>
        public static string MTV_Info_StartIndexBiggerThanLength {
            get {
                return ResourceManager.GetString("MTV_Info_StartIndexBiggerThanLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Count is equal to 0..
        /// </summary>
        public static string MTV_Info_ZeroCount {
            get {
                return ResourceManager.GetString("MTV_Info_ZeroCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error removing row, script Add no longer exists..
        /// </summary>
        public static string MTV_Script_Add_Deprecated {
            get {
                return ResourceManager.GetString("MTV_Script_Add_Deprecated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error removing row, script Remove no longer exists..
        /// </summary>
        public static string MTV_Script_Remove_Deprecated {
            get {
                return ResourceManager.GetString("MTV_Script_Remove_Deprecated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This object does not represent a Tag..
        /// </summary>
        public static string MTV_TagException_InvalidMember {
            get {
                return ResourceManager.GetString("MTV_TagException_InvalidMember", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Tag Structure is wrong in {0}..
        /// </summary>
        public static string MTV_WrongStructure {
            get {
                return ResourceManager.GetString("MTV_WrongStructure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Background Color.
        /// </summary>
        public static string MTVConfig_Background {
            get {
                return ResourceManager.GetString("MTVConfig_Background", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Count.
        /// </summary>
        public static string MTVConfig_Count {
            get {
                return ResourceManager.GetString("MTVConfig_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Color.
        /// </summary>
        public static string MTVConfig_Foreground {
            get {
                return ResourceManager.GetString("MTVConfig_Foreground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General.
        /// </summary>
        public static string MTVConfig_Header {
            get {
                return ResourceManager.GetString("MTVConfig_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Appearance.
        /// </summary>
        public static string MTVConfig_HeaderAppearance {
            get {
                return ResourceManager.GetString("MTVConfig_HeaderAppearance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Columns.
        /// </summary>
        public static string MTVConfig_HeaderColumns {
            get {
                return ResourceManager.GetString("MTVConfig_HeaderColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grid.
        /// </summary>
        public static string MTVConfig_HeaderGrid {
            get {
                return ResourceManager.GetString("MTVConfig_HeaderGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logic.
        /// </summary>
        public static string MTVConfig_HeaderLogic {
            get {
                return ResourceManager.GetString("MTVConfig_HeaderLogic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Path.
        /// </summary>
        public static string MTVConfig_Path {
            get {
                return ResourceManager.GetString("MTVConfig_Path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Index.
        /// </summary>
        public static string MTVConfig_StartIndex {
            get {
                return ResourceManager.GetString("MTVConfig_StartIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag.
        /// </summary>
        public static string MTVConfig_Tag {
            get {
                return ResourceManager.GetString("MTVConfig_Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string MTVConfig_Type {
            get {
                return ResourceManager.GetString("MTVConfig_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Count From.
        /// </summary>
        public static string MTVConfig_UseCount {
            get {
                return ResourceManager.GetString("MTVConfig_UseCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width.
        /// </summary>
        public static string MTVConfig_Width {
            get {
                return ResourceManager.GetString("MTVConfig_Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dynamic Background Colors.
        /// </summary>
        public static string MTVIsDynamicBackground {
            get {
                return ResourceManager.GetString("MTVIsDynamicBackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Index is larger than last array index..
        /// </summary>
        public static string MTVItemInvalidIndex {
            get {
                return ResourceManager.GetString("MTVItemInvalidIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server:.
        /// </summary>
        public static string MultiServerPickList_Label {
            get {
                return ResourceManager.GetString("MultiServerPickList_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Removal of server without items associated.
        /// </summary>
        public static string MultiServerPickList_Title {
            get {
                return ResourceManager.GetString("MultiServerPickList_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error adding Tag to list:.
        /// </summary>
        public static string MultiTagViewer_AddError {
            get {
                return ResourceManager.GetString("MultiTagViewer_AddError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not find configured item:.
        /// </summary>
        public static string MultiTagViewer_ConfiguredItemNotFound {
            get {
                return ResourceManager.GetString("MultiTagViewer_ConfiguredItemNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TagGrid - .
        /// </summary>
        public static string MultiTagViewer_NamePrefix {
            get {
                return ResourceManager.GetString("MultiTagViewer_NamePrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string NameDialog_Name {
            get {
                return ResourceManager.GetString("NameDialog_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name:.
        /// </summary>
        public static string NameDialog_NameField {
            get {
                return ResourceManager.GetString("NameDialog_NameField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Configuration Name.
        /// </summary>
        public static string NameDialog_Title {
            get {
                return ResourceManager.GetString("NameDialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active Files.
        /// </summary>
        public static string NavigatorWindow_ActiveFiles {
            get {
                return ResourceManager.GetString("NavigatorWindow_ActiveFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active Tool Windows.
        /// </summary>
        public static string NavigatorWindow_ActiveToolWindows {
            get {
                return ResourceManager.GetString("NavigatorWindow_ActiveToolWindows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse....
        /// </summary>
        public static string NetControl_Browse {
            get {
                return ResourceManager.GetString("NetControl_Browse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to error.
        /// </summary>
        public static string NetControl_Exception {
            get {
                return ResourceManager.GetString("NetControl_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select only .net file - .dll.
        /// </summary>
        public static string NetControl_InvalidDll {
            get {
                return ResourceManager.GetString("NetControl_InvalidDll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Net Control.
        /// </summary>
        public static string NetControlError {
            get {
                return ResourceManager.GetString("NetControlError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The item does not allow reserved names..
        /// </summary>
        public static string NewFact_Error_ReservedName {
            get {
                return ResourceManager.GetString("NewFact_Error_ReservedName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Folder.
        /// </summary>
        public static string NewFolder {
            get {
                return ResourceManager.GetString("NewFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pen is required.
        /// </summary>
        public static string NewPen_Required {
            get {
                return ResourceManager.GetString("NewPen_Required", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Pen.
        /// </summary>
        public static string NewPen_Title {
            get {
                return ResourceManager.GetString("NewPen_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string NewProject_Cancel {
            get {
                return ResourceManager.GetString("NewProject_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create.
        /// </summary>
        public static string NewProject_Create {
            get {
                return ResourceManager.GetString("NewProject_Create", resourceCulture);
            }
        }
    }
}
