namespace ConfigSuite.Internationalization {
    using System;
    
    
    public partial class StringTable {
        
        private static StringTable instance;
        
        /// <summary>
        ///   Looks up a localized string similar to ...
        /// </summary>
        public static string BlankDotDot {
            get {
                return ResourceManager.GetString("BlankDotDot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The engineering license runtime will shut down in one minute..
        /// </summary>
        public static string LicenseEngineering_Runtime_OneMinute {
            get {
                return ResourceManager.GetString("LicenseEngineering_Runtime_OneMinute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The engineering license runtime limit of {0} minutes was reached. The runtime is shutting down..
        /// </summary>
        public static string LicenseEngineering_Runtime_Shutdown {
            get {
                return ResourceManager.GetString("LicenseEngineering_Runtime_Shutdown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Engineering license: the runtime will shut down in {0} minutes..
        /// </summary>
        public static string LicenseEngineering_Runtime_Warning {
            get {
                return ResourceManager.GetString("LicenseEngineering_Runtime_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OPC UA client read: server {0}, item {1}, value {2}.
        /// </summary>
        public static string OPCUAClient_Read {
            get {
                return ResourceManager.GetString("OPCUAClient_Read", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OPC UA client read error: {0}. Server {1}, item {2}.
        /// </summary>
        public static string OPCUAClient_Read_Error {
            get {
                return ResourceManager.GetString("OPCUAClient_Read_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OPC UA client opened a secure channel to {0}..
        /// </summary>
        public static string OpcUaClient_SecureChannel {
            get {
                return ResourceManager.GetString("OpcUaClient_SecureChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OPC UA client could not subscribe to {0}: {1}.
        /// </summary>
        public static string OPCUaClient_Subscribe_Error {
            get {
                return ResourceManager.GetString("OPCUaClient_Subscribe_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OPC UA client write: server {0}, item {1}, value {2}.
        /// </summary>
        public static string OPCUAClient_Write {
            get {
                return ResourceManager.GetString("OPCUAClient_Write", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OPC UA client write error: {0}. Server {1}, item {2}.
        /// </summary>
        public static string OPCUAClient_Write_Error {
            get {
                return ResourceManager.GetString("OPCUAClient_Write_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OPC UA server stopped after a failure: {0}.
        /// </summary>
        public static string OpcUaServer_FailureStopped {
            get {
                return ResourceManager.GetString("OpcUaServer_FailureStopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OPC UA server read: tag {0}, value {1}, quality {2}, timestamp {3}, client {4}.
        /// </summary>
        public static string OpcUaServer_Read {
            get {
                return ResourceManager.GetString("OpcUaServer_Read", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OPC UA server read error: node {0} not found (client {1})..
        /// </summary>
        public static string OpcUaServer_Read_Error_NotFound {
            get {
                return ResourceManager.GetString("OpcUaServer_Read_Error_NotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OPC UA server started..
        /// </summary>
        public static string OPCUAServer_Started {
            get {
                return ResourceManager.GetString("OPCUAServer_Started", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OPC UA server write: tag {0}, value {1}, quality {2}, timestamp {3}, client {4}.
        /// </summary>
        public static string OpcUaServer_Write {
            get {
                return ResourceManager.GetString("OpcUaServer_Write", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OPC UA server write error: no write access to tag {0} (client {1})..
        /// </summary>
        public static string OpcUaServer_Write_Error_Access {
            get {
                return ResourceManager.GetString("OpcUaServer_Write_Error_Access", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OPC UA server write error: node {0} not found (client {1})..
        /// </summary>
        public static string OpcUaServer_Write_Error_NotFound {
            get {
                return ResourceManager.GetString("OpcUaServer_Write_Error_NotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving document....
        /// </summary>
        public static string OpenDocEngPasswordDlg_SavingDocMsg {
            get {
                return ResourceManager.GetString("OpenDocEngPasswordDlg_SavingDocMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error opening the tag integration: {0}.
        /// </summary>
        public static string OpenTagIntegration_Exception {
            get {
                return ResourceManager.GetString("OpenTagIntegration_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The tag integration can only be opened in the viewer..
        /// </summary>
        public static string OpenTagIntegration_ViewerOnly {
            get {
                return ResourceManager.GetString("OpenTagIntegration_ViewerOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The viewer could not be opened: {0}.
        /// </summary>
        public static string OpenViewer_Crash {
            get {
                return ResourceManager.GetString("OpenViewer_Crash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {4}\t{0}\tFile: {1}\tLine: {2}\tObject: {3}.
        /// </summary>
        public static string OutputSave {
            get {
                return ResourceManager.GetString("OutputSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {4}\t{0}\tFile: {1}\tLine: {2}\tObject: {3}.
        /// </summary>
        public static string OutputSaveWithTime {
            get {
                return ResourceManager.GetString("OutputSaveWithTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Function.
        /// </summary>
        public static string PhiFunction_FolderingsName {
            get {
                return ResourceManager.GetString("PhiFunction_FolderingsName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Function.
        /// </summary>
        public static string RenrivanFunction_FolderingsName {
            get {
                return ResourceManager.GetString("RenrivanFunction_FolderingsName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Row: {0}, Cell: {1}.
        /// </summary>
        public static string ReportEditorReference_Row {
            get {
                return ResourceManager.GetString("ReportEditorReference_Row", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The log threshold was reached. Further messages are not written to the log file..
        /// </summary>
        public static string RuntimeLogger_LogThresholdReached {
            get {
                return ResourceManager.GetString("RuntimeLogger_LogThresholdReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag {0} changed to {1} by {2}{3}.
        /// </summary>
        public static string RuntimeLogger_TagChanged {
            get {
                return ResourceManager.GetString("RuntimeLogger_TagChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {3}\t{1}\t{2}\t{0}.
        /// </summary>
        public static string RuntimeLogSaveWithTime {
            get {
                return ResourceManager.GetString("RuntimeLogSaveWithTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of tags allowed by the license was reached. No more tags can be created..
        /// </summary>
        public static string RuntimeNumberOfTags_CantCreateMoreTags {
            get {
                return ResourceManager.GetString("RuntimeNumberOfTags_CantCreateMoreTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checking license tags....
        /// </summary>
        public static string RuntimeSplash_CheckingLicenseTags {
            get {
                return ResourceManager.GetString("RuntimeSplash_CheckingLicenseTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finishing....
        /// </summary>
        public static string RuntimeSplash_Finishing {
            get {
                return ResourceManager.GetString("RuntimeSplash_Finishing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initializing tags....
        /// </summary>
        public static string RuntimeSplash_InitializingTags {
            get {
                return ResourceManager.GetString("RuntimeSplash_InitializingTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading redundancy server....
        /// </summary>
        public static string RuntimeSplash_LoadingRedundancyServer {
            get {
                return ResourceManager.GetString("RuntimeSplash_LoadingRedundancyServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting application....
        /// </summary>
        public static string RuntimeSplash_StartingApplication {
            get {
                return ResourceManager.GetString("RuntimeSplash_StartingApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting engines: {0}....
        /// </summary>
        public static string RuntimeSplash_StartingEngines {
            get {
                return ResourceManager.GetString("RuntimeSplash_StartingEngines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to save the changes?.
        /// </summary>
        public static string SaveChanges_Dlg {
            get {
                return ResourceManager.GetString("SaveChanges_Dlg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel not found: {0}.
        /// </summary>
        public static string SaveFile_ChannelNotFound {
            get {
                return ResourceManager.GetString("SaveFile_ChannelNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid directory: {0}.
        /// </summary>
        public static string SaveFile_InvalidDirectory {
            get {
                return ResourceManager.GetString("SaveFile_InvalidDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid directory.
        /// </summary>
        public static string SaveFile_InvalidDirectory_Caption {
            get {
                return ResourceManager.GetString("SaveFile_InvalidDirectory_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to '{0}' is a reserved keyword and cannot be used as a name..
        /// </summary>
        public static string SaveFile_InvalidKeyWord {
            get {
                return ResourceManager.GetString("SaveFile_InvalidKeyWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name is reserved by the compiler..
        /// </summary>
        public static string SaveFile_InvalidKeyWord_CompilerReserved {
            get {
                return ResourceManager.GetString("SaveFile_InvalidKeyWord_CompilerReserved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name is reserved for a library..
        /// </summary>
        public static string SaveFile_InvalidKeyWord_DllReservedName {
            get {
                return ResourceManager.GetString("SaveFile_InvalidKeyWord_DllReservedName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name is not valid..
        /// </summary>
        public static string SaveFile_InvalidKeyWord_GenericMessage {
            get {
                return ResourceManager.GetString("SaveFile_InvalidKeyWord_GenericMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to screen.
        /// </summary>
        public static string SaveFile_InvalidKeyWord_GraphicName {
            get {
                return ResourceManager.GetString("SaveFile_InvalidKeyWord_GraphicName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name cannot start with a digit..
        /// </summary>
        public static string SaveFile_InvalidKeyWord_InvalidDigitAsInitialChar {
            get {
                return ResourceManager.GetString("SaveFile_InvalidKeyWord_InvalidDigitAsInitialChar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to '{0}' is a reserved object name and cannot be used as a name..
        /// </summary>
        public static string SaveFile_InvalidKeyWord_Object {
            get {
                return ResourceManager.GetString("SaveFile_InvalidKeyWord_Object", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to '{0}' is a reserved file name..
        /// </summary>
        public static string SaveFile_InvalidKeyWord_ReservedFileName {
            get {
                return ResourceManager.GetString("SaveFile_InvalidKeyWord_ReservedFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name is reserved for a folder..
        /// </summary>
        public static string SaveFile_InvalidKeyWord_ReservedFolderNames {
            get {
                return ResourceManager.GetString("SaveFile_InvalidKeyWord_ReservedFolderNames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to '{0}' cannot be used as a {1} name..
        /// </summary>
        public static string SaveFile_InvalidKeyWord_Service {
            get {
                return ResourceManager.GetString("SaveFile_InvalidKeyWord_Service", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to service.
        /// </summary>
        public static string SaveFile_InvalidKeyWord_ServiceName {
            get {
                return ResourceManager.GetString("SaveFile_InvalidKeyWord_ServiceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to trigger.
        /// </summary>
        public static string SaveFile_InvalidKeyWord_TriggerName {
            get {
                return ResourceManager.GetString("SaveFile_InvalidKeyWord_TriggerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The path is too long..
        /// </summary>
        public static string SaveFile_PathTooLong {
            get {
                return ResourceManager.GetString("SaveFile_PathTooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to : error saving the screen as HTML: .
        /// </summary>
        public static string SaveHtml_ClientException {
            get {
                return ResourceManager.GetString("SaveHtml_ClientException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving {0} as HTML failed: {1}.
        /// </summary>
        public static string SaveHtml_FinishedError {
            get {
                return ResourceManager.GetString("SaveHtml_FinishedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} saved as HTML..
        /// </summary>
        public static string SaveHtml_FinishedOk {
            get {
                return ResourceManager.GetString("SaveHtml_FinishedOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving {0} as HTML....
        /// </summary>
        public static string SaveHtml_Starting {
            get {
                return ResourceManager.GetString("SaveHtml_Starting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot assign a char value to a tag of type {0}: {1}.
        /// </summary>
        public static string Script_AssociatingCharType {
            get {
                return ResourceManager.GetString("Script_AssociatingCharType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot assign a value of type {0} to a tag of type {1}: {2}.
        /// </summary>
        public static string Script_AssociatingDifferentTypes {
            get {
                return ResourceManager.GetString("Script_AssociatingDifferentTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot assign the string {0} to a bool tag..
        /// </summary>
        public static string Script_AssociatingIncorrectStringToBool {
            get {
                return ResourceManager.GetString("Script_AssociatingIncorrectStringToBool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot assign a numeric value to a tag of type {0}: {1}.
        /// </summary>
        public static string Script_AssociatingNumericType {
            get {
                return ResourceManager.GetString("Script_AssociatingNumericType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot assign a string value to a tag of type {0}: {1}.
        /// </summary>
        public static string Script_AssociatingStringType {
            get {
                return ResourceManager.GetString("Script_AssociatingStringType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Function {0} contains an invalid character: {1}.
        /// </summary>
        public static string Script_InvalidCharacter {
            get {
                return ResourceManager.GetString("Script_InvalidCharacter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string Script_OK {
            get {
                return ResourceManager.GetString("Script_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation result:.
        /// </summary>
        public static string Script_ValidationResult {
            get {
                return ResourceManager.GetString("Script_ValidationResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong.
        /// </summary>
        public static string Script_Wrong {
            get {
                return ResourceManager.GetString("Script_Wrong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line: {0}.
        /// </summary>
        public static string ScriptEditorReference_Line {
            get {
                return ResourceManager.GetString("ScriptEditorReference_Line", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Script engine: the services could not be compiled..
        /// </summary>
        public static string ScriptEngine_Starting_Compile_Error {
            get {
                return ResourceManager.GetString("ScriptEngine_Starting_Compile_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Script engine: the services library could not be loaded..
        /// </summary>
        public static string ScriptEngine_Starting_Load_Error {
            get {
                return ResourceManager.GetString("ScriptEngine_Starting_Load_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The screen script library was built with an older version. Rebuild the project..
        /// </summary>
        public static string ScriptTagWrapper_OldDllVersion {
            get {
                return ResourceManager.GetString("ScriptTagWrapper_OldDllVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot convert {0} to {1}: {2}.
        /// </summary>
        public static string ScriptVarException {
            get {
                return ResourceManager.GetString("ScriptVarException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User {0} has no permission to close screen {1}..
        /// </summary>
        public static string Security_CantCloseGraphic {
            get {
                return ResourceManager.GetString("Security_CantCloseGraphic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User {0} has no permission to open screen {1}..
        /// </summary>
        public static string Security_CantOpenGraphic {
            get {
                return ResourceManager.GetString("Security_CantOpenGraphic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User {0} was logged out after too many electronic signature attempts..
        /// </summary>
        public static string Security_Logout_EsignTires {
            get {
                return ResourceManager.GetString("Security_Logout_EsignTires", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The user has read-only access..
        /// </summary>
        public static string Security_ReadOnly_Error {
            get {
                return ResourceManager.GetString("Security_ReadOnly_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Two-factor authentication failed..
        /// </summary>
        public static string Security_TFA_Failed {
            get {
                return ResourceManager.GetString("Security_TFA_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Two-factor authentication: the user has no valid e-mail address..
        /// </summary>
        public static string Security_TFA_InvalidEmail {
            get {
                return ResourceManager.GetString("Security_TFA_InvalidEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login blocked. Try again in {0} minutes..
        /// </summary>
        public static string SecurityHandler_LoginBlocked_Msg {
            get {
                return ResourceManager.GetString("SecurityHandler_LoginBlocked_Msg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User {0} logged in..
        /// </summary>
        public static string SecurityHandler_Loginlog {
            get {
                return ResourceManager.GetString("SecurityHandler_Loginlog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User {0} logged off..
        /// </summary>
        public static string SecurityHandler_LogoffLog {
            get {
                return ResourceManager.GetString("SecurityHandler_LogoffLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} already exists..
        /// </summary>
        public static string SecurityHandler_Repeated {
            get {
                return ResourceManager.GetString("SecurityHandler_Repeated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User {0} removed..
        /// </summary>
        public static string SecurityHandler_UserRemoved {
            get {
                return ResourceManager.GetString("SecurityHandler_UserRemoved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select an item..
        /// </summary>
        public static string SelectAnItem {
            get {
                return ResourceManager.GetString("SelectAnItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service compile error: {0}.
        /// </summary>
        public static string SEngine_CompileError {
            get {
                return ResourceManager.GetString("SEngine_CompileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service execution ended: {0}.
        /// </summary>
        public static string SEngine_EndExecution {
            get {
                return ResourceManager.GetString("SEngine_EndExecution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service library could not be loaded..
        /// </summary>
        public static string SEngine_LoadError {
            get {
                return ResourceManager.GetString("SEngine_LoadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service execution started: {0}.
        /// </summary>
        public static string SEngine_StartExecution {
            get {
                return ResourceManager.GetString("SEngine_StartExecution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server {0} is unavailable..
        /// </summary>
        public static string Server_Unavailable {
            get {
                return ResourceManager.GetString("Server_Unavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service {0} cannot be called from service {1} (cross reference)..
        /// </summary>
        public static string ServicesCrossReference {
            get {
                return ResourceManager.GetString("ServicesCrossReference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error reading the tag parameters..
        /// </summary>
        public static string SetParams_ErrorMsg {
            get {
                return ResourceManager.GetString("SetParams_ErrorMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start project {0}.
        /// </summary>
        public static string ShortCut_Description {
            get {
                return ResourceManager.GetString("ShortCut_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simulation engine.
        /// </summary>
        public static string SimulationEngine {
            get {
                return ResourceManager.GetString("SimulationEngine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add first anchor.
        /// </summary>
        public static string SmartRecipe_AddFirstAnchor {
            get {
                return ResourceManager.GetString("SmartRecipe_AddFirstAnchor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add second anchor.
        /// </summary>
        public static string SmartRecipe_AddSecondAnchor {
            get {
                return ResourceManager.GetString("SmartRecipe_AddSecondAnchor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag {0} appended to database {1}..
        /// </summary>
        public static string SVDbConnection_AppendTagsToDatabase_Debug {
            get {
                return ResourceManager.GetString("SVDbConnection_AppendTagsToDatabase_Debug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database document {0} not found..
        /// </summary>
        public static string SVDbConnection_AppendTagsToDatabase_NoDocument {
            get {
                return ResourceManager.GetString("SVDbConnection_AppendTagsToDatabase_NoDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag {0} not found; it was not appended to database {1}..
        /// </summary>
        public static string SVDbConnection_AppendTagsToDatabase_NoTag {
            get {
                return ResourceManager.GetString("SVDbConnection_AppendTagsToDatabase_NoTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag {0} is already in use and was not appended to database {1}..
        /// </summary>
        public static string SVDbConnection_AppendTagsToDatabase_TagInUse {
            get {
                return ResourceManager.GetString("SVDbConnection_AppendTagsToDatabase_TagInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database {0} created..
        /// </summary>
        public static string SVDbConnection_CreateDatabase_Debug {
            get {
                return ResourceManager.GetString("SVDbConnection_CreateDatabase_Debug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid action when creating database {0}..
        /// </summary>
        public static string SVDbConnection_CreateDatabase_WrongAction {
            get {
                return ResourceManager.GetString("SVDbConnection_CreateDatabase_WrongAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table query {0} created in database {1}..
        /// </summary>
        public static string SVDbConnection_CreateTableQuery_Debug {
            get {
                return ResourceManager.GetString("SVDbConnection_CreateTableQuery_Debug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter {0} is empty..
        /// </summary>
        public static string SVDbConnection_CreateTableQuery_EmptyParam {
            get {
                return ResourceManager.GetString("SVDbConnection_CreateTableQuery_EmptyParam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database document {0} not found..
        /// </summary>
        public static string SVDbConnection_CreateTableQuery_NoDocument {
            get {
                return ResourceManager.GetString("SVDbConnection_CreateTableQuery_NoDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}: the database document name is empty..
        /// </summary>
        public static string SVDbConnection_EmptyDocName {
            get {
                return ResourceManager.GetString("SVDbConnection_EmptyDocName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A database connection name cannot start with a number..
        /// </summary>
        public static string SVDBConnection_Error_CantCreateWithInteger {
            get {
                return ResourceManager.GetString("SVDBConnection_Error_CantCreateWithInteger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A database connection name cannot be a reserved word..
        /// </summary>
        public static string SVDBConnection_Error_CantCreateWithReservedWord {
            get {
                return ResourceManager.GetString("SVDBConnection_Error_CantCreateWithReservedWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A database connection name cannot start with the screen tag identifier '#'..
        /// </summary>
        public static string SVDBConnection_Error_CantCreateWithScreenTagId {
            get {
                return ResourceManager.GetString("SVDBConnection_Error_CantCreateWithScreenTagId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A database connection name cannot start with the tag identifier '@'..
        /// </summary>
        public static string SVDBConnection_Error_CantCreateWithTagId {
            get {
                return ResourceManager.GetString("SVDBConnection_Error_CantCreateWithTagId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The database connection name contains invalid characters..
        /// </summary>
        public static string SVDBConnection_Error_InvalidName {
            get {
                return ResourceManager.GetString("SVDBConnection_Error_InvalidName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The database connection name is empty..
        /// </summary>
        public static string SVDBConnection_Error_NameNullOrEmpty {
            get {
                return ResourceManager.GetString("SVDBConnection_Error_NameNullOrEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag {0} removed from database {1}..
        /// </summary>
        public static string SVDbConnection_RemoveTagsFromDatabase_Debug {
            get {
                return ResourceManager.GetString("SVDbConnection_RemoveTagsFromDatabase_Debug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database document {0} not found..
        /// </summary>
        public static string SVDbConnection_RemoveTagsFromDatabase_NoDocument {
            get {
                return ResourceManager.GetString("SVDbConnection_RemoveTagsFromDatabase_NoDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag {0} not found in {1}..
        /// </summary>
        public static string SVDbConnection_RemoveTagsFromDatabase_NoTag {
            get {
                return ResourceManager.GetString("SVDbConnection_RemoveTagsFromDatabase_NoTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag {0} is not configured in database {1}..
        /// </summary>
        public static string SVDbConnection_RemoveTagsFromDatabase_TagNotConfig {
            get {
                return ResourceManager.GetString("SVDbConnection_RemoveTagsFromDatabase_TagNotConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag trigger: .
        /// </summary>
        public static string Trigger_Reason_Tag {
            get {
                return ResourceManager.GetString("Trigger_Reason_Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown value.
        /// </summary>
        public static string UnknownValue {
            get {
                return ResourceManager.GetString("UnknownValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The SMTP host of sender {0} is empty..
        /// </summary>
        public static string ZentaDex_PHIApplication_SendEmail_EmptyHostError {
            get {
                return ResourceManager.GetString("ZentaDex_PHIApplication_SendEmail_EmptyHostError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No recipients; the e-mail was not sent..
        /// </summary>
        public static string ZentaDex_PHIApplication_SendEmail_EmptyRecipientsWarning {
            get {
                return ResourceManager.GetString("ZentaDex_PHIApplication_SendEmail_EmptyRecipientsWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The user name of sender {0} is empty..
        /// </summary>
        public static string ZentaDex_PHIApplication_SendEmail_EmptyUsernameError {
            get {
                return ResourceManager.GetString("ZentaDex_PHIApplication_SendEmail_EmptyUsernameError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid recipient: {0}.
        /// </summary>
        public static string ZentaDex_PHIApplication_SendEmail_RecipientError {
            get {
                return ResourceManager.GetString("ZentaDex_PHIApplication_SendEmail_RecipientError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sender {0} is not configured..
        /// </summary>
        public static string ZentaDex_PHIApplication_SendEmail_SenderError {
            get {
                return ResourceManager.GetString("ZentaDex_PHIApplication_SendEmail_SenderError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid parameter: {0}.
        /// </summary>
        public static string ZentaDex_RENRIVANHistory_LoadHistoryToTag1_ParamError {
            get {
                return ResourceManager.GetString("ZentaDex_RENRIVANHistory_LoadHistoryToTag1_ParamError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target tag does not exist..
        /// </summary>
        public static string ZentaDex_RENRIVANHistory_LoadHistoryToTag1_TagError {
            get {
                return ResourceManager.GetString("ZentaDex_RENRIVANHistory_LoadHistoryToTag1_TagError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target tag must be a one-dimensional vector..
        /// </summary>
        public static string ZentaDex_RENRIVANHistory_LoadHistoryToTag1_TagTypeError {
            get {
                return ResourceManager.GetString("ZentaDex_RENRIVANHistory_LoadHistoryToTag1_TagTypeError", resourceCulture);
            }
        }
        
    }
}
