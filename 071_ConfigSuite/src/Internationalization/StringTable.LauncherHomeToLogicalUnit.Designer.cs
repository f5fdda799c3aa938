namespace ConfigSuite.Internationalization {
    using System;
    
    
    public partial class StringTable {
        
        /// <summary>
        ///   Looks up a localized string similar to React to messages and commands sent from other services..
        /// </summary>
        public static string Launcher_Home_Description1 {
            get {
                return ResourceManager.GetString("Launcher_Home_Description1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch custom graphical interfaces with a designed link with the HMI..
        /// </summary>
        public static string Launcher_Home_Description2 {
            get {
                return ResourceManager.GetString("Launcher_Home_Description2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create custom algorithms and manipulate historical data, and much more..
        /// </summary>
        public static string Launcher_Home_Description3 {
            get {
                return ResourceManager.GetString("Launcher_Home_Description3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PhiSuite!.
        /// </summary>
        public static string Launcher_Home_Title {
            get {
                return ResourceManager.GetString("Launcher_Home_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PhiServer.
        /// </summary>
        public static string Launcher_Home_Title1 {
            get {
                return ResourceManager.GetString("Launcher_Home_Title1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PhiGraphics.
        /// </summary>
        public static string Launcher_Home_Title2 {
            get {
                return ResourceManager.GetString("Launcher_Home_Title2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PhiAnalytics.
        /// </summary>
        public static string Launcher_Home_Title3 {
            get {
                return ResourceManager.GetString("Launcher_Home_Title3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the product web page address.
        /// </summary>
        public static string Launcher_Home_WebPage {
            get {
                return ResourceManager.GetString("Launcher_Home_WebPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Update:.
        /// </summary>
        public static string Launcher_LastUpdate {
            get {
                return ResourceManager.GetString("Launcher_LastUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Learn More.
        /// </summary>
        public static string Launcher_LearnMore {
            get {
                return ResourceManager.GetString("Launcher_LearnMore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PhiLicensing.
        /// </summary>
        public static string Launcher_Licensing {
            get {
                return ResourceManager.GetString("Launcher_Licensing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage PhiSuite licensing: Perform activations, deactivations and obtain information related to the license..
        /// </summary>
        public static string Launcher_Licensing_Description {
            get {
                return ResourceManager.GetString("Launcher_Licensing_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Support for protocol conversion tools and communication with Power Meters..
        /// </summary>
        public static string Launcher_Licensing_Description2 {
            get {
                return ResourceManager.GetString("Launcher_Licensing_Description2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy configuration to guarantee the preservation of information and stability of the service..
        /// </summary>
        public static string Launcher_Licensing_Description3 {
            get {
                return ResourceManager.GetString("Launcher_Licensing_Description3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License Manager.
        /// </summary>
        public static string Launcher_Licensing_Subtitle1 {
            get {
                return ResourceManager.GetString("Launcher_Licensing_Subtitle1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modbus Tester.
        /// </summary>
        public static string Launcher_Licensing_Subtitle2 {
            get {
                return ResourceManager.GetString("Launcher_Licensing_Subtitle2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy.
        /// </summary>
        public static string Launcher_Licensing_Subtitle3 {
            get {
                return ResourceManager.GetString("Launcher_Licensing_Subtitle3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open.
        /// </summary>
        public static string Launcher_Open {
            get {
                return ResourceManager.GetString("Launcher_Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProjectName.
        /// </summary>
        public static string Launcher_ProjectName {
            get {
                return ResourceManager.GetString("Launcher_ProjectName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProjectPath.
        /// </summary>
        public static string Launcher_ProjectPath {
            get {
                return ResourceManager.GetString("Launcher_ProjectPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PhiRedundancy.
        /// </summary>
        public static string Launcher_Redundancy {
            get {
                return ResourceManager.GetString("Launcher_Redundancy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatic Switch.
        /// </summary>
        public static string Launcher_Redundancy_Description {
            get {
                return ResourceManager.GetString("Launcher_Redundancy_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual Switch.
        /// </summary>
        public static string Launcher_Redundancy_Description2 {
            get {
                return ResourceManager.GetString("Launcher_Redundancy_Description2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy Status.
        /// </summary>
        public static string Launcher_Redundancy_SubTitle {
            get {
                return ResourceManager.GetString("Launcher_Redundancy_SubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy Switch.
        /// </summary>
        public static string Launcher_Redundancy_SubTitle2 {
            get {
                return ResourceManager.GetString("Launcher_Redundancy_SubTitle2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PhiRemote Tools.
        /// </summary>
        public static string Launcher_RemoteTools {
            get {
                return ResourceManager.GetString("Launcher_RemoteTools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modbus TCP Server, Modbus RTU Server e Modbus TCP/RTU.
        /// </summary>
        public static string Launcher_RemoteTools_Description1 {
            get {
                return ResourceManager.GetString("Launcher_RemoteTools_Description1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modbus Master Tester, Modbus Over TCP/IP, Modbus Over TCP/IP.
        /// </summary>
        public static string Launcher_RemoteTools_Description2 {
            get {
                return ResourceManager.GetString("Launcher_RemoteTools_Description2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Energy Metrology Protocol Converter.
        /// </summary>
        public static string Launcher_RemoteTools_Description3 {
            get {
                return ResourceManager.GetString("Launcher_RemoteTools_Description3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PhiRemote Tools.
        /// </summary>
        public static string Launcher_RemoteTools_SubTitle {
            get {
                return ResourceManager.GetString("Launcher_RemoteTools_SubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tools.
        /// </summary>
        public static string Launcher_RemoteTools2 {
            get {
                return ResourceManager.GetString("Launcher_RemoteTools2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PhiRuntime.
        /// </summary>
        public static string Launcher_Runtime {
            get {
                return ResourceManager.GetString("Launcher_Runtime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The {0} application is already open and only one instance of {0} is allowed to run per PC..
        /// </summary>
        public static string Launcher_Runtime_AlreadyExecuting {
            get {
                return ResourceManager.GetString("Launcher_Runtime_AlreadyExecuting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to create a shortcut icon named &apos;PhiServer - Control Panel&apos; on your desktop?.
        /// </summary>
        public static string Launcher_Runtime_CreateShortcut {
            get {
                return ResourceManager.GetString("Launcher_Runtime_CreateShortcut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to At this interface you can start and stop all PhiSuite services. .
        /// </summary>
        public static string Launcher_Runtime_Description {
            get {
                return ResourceManager.GetString("Launcher_Runtime_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control Panel.
        /// </summary>
        public static string Launcher_Runtime_Subtitle {
            get {
                return ResourceManager.GetString("Launcher_Runtime_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        public static string Launcher_Start {
            get {
                return ResourceManager.GetString("Launcher_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Demo.
        /// </summary>
        public static string Launcher_StartDemo {
            get {
                return ResourceManager.GetString("Launcher_StartDemo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string Launcher_Version {
            get {
                return ResourceManager.GetString("Launcher_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PhiViewer.
        /// </summary>
        public static string Launcher_Viewer {
            get {
                return ResourceManager.GetString("Launcher_Viewer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PhiViewer is the visual interface for real-time and historical monitoring of the PhiServer..
        /// </summary>
        public static string Launcher_Viewer_Description {
            get {
                return ResourceManager.GetString("Launcher_Viewer_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Real Time and Historical Data Visualization.
        /// </summary>
        public static string Launcher_Viewer_ImageDescription {
            get {
                return ResourceManager.GetString("Launcher_Viewer_ImageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Viewer.
        /// </summary>
        public static string Launcher_Viewer_SubTitle {
            get {
                return ResourceManager.GetString("Launcher_Viewer_SubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left.
        /// </summary>
        public static string Left {
            get {
                return ResourceManager.GetString("Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error. Check image size..
        /// </summary>
        public static string LegendSize_Error {
            get {
                return ResourceManager.GetString("LegendSize_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import License.
        /// </summary>
        public static string License {
            get {
                return ResourceManager.GetString("License", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License already returned to operation..
        /// </summary>
        public static string License_AlreadyFound {
            get {
                return ResourceManager.GetString("License_AlreadyFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License already validated..
        /// </summary>
        public static string License_AlreadyValidated {
            get {
                return ResourceManager.GetString("License_AlreadyValidated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string License_Close {
            get {
                return ResourceManager.GetString("License_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deactivate license.
        /// </summary>
        public static string License_Deactivate {
            get {
                return ResourceManager.GetString("License_Deactivate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deactivate Code.
        /// </summary>
        public static string License_Deactivate_Code {
            get {
                return ResourceManager.GetString("License_Deactivate_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to deactivate all your licenses?.
        /// </summary>
        public static string License_Deactivate_Confirm {
            get {
                return ResourceManager.GetString("License_Deactivate_Confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error deactivating key..
        /// </summary>
        public static string License_Deactivate_Error {
            get {
                return ResourceManager.GetString("License_Deactivate_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected error..
        /// </summary>
        public static string License_Error {
            get {
                return ResourceManager.GetString("License_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to target address must be greater than 1 and less than 255..
        /// </summary>
        public static string License_error_target_smaller {
            get {
                return ResourceManager.GetString("License_error_target_smaller", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ActivationKey files (*.lic)|*.lic.
        /// </summary>
        public static string License_FilterLicense {
            get {
                return ResourceManager.GetString("License_FilterLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DeactivationKey (*.txt)|*.txt.
        /// </summary>
        public static string License_FilterReactivation {
            get {
                return ResourceManager.GetString("License_FilterReactivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text file (*.txt)|*.txt.
        /// </summary>
        public static string License_FilterTxt {
            get {
                return ResourceManager.GetString("License_FilterTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate HID file.
        /// </summary>
        public static string License_GenerateHID {
            get {
                return ResourceManager.GetString("License_GenerateHID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HID file not found. This file is required to generate a license file..
        /// </summary>
        public static string License_HIDNotFound {
            get {
                return ResourceManager.GetString("License_HIDNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incorrect hardkey..
        /// </summary>
        public static string License_Invalid {
            get {
                return ResourceManager.GetString("License_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Runtime has been locked. Please restart..
        /// </summary>
        public static string License_Label_Blocked {
            get {
                return ResourceManager.GetString("License_Label_Blocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} {1} has not been validated. Please contact technical support..
        /// </summary>
        public static string License_Label_Inactive {
            get {
                return ResourceManager.GetString("License_Label_Inactive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} {1} is running in {2} mode, expires in {3} day(s)..
        /// </summary>
        public static string License_Label_Trial {
            get {
                return ResourceManager.GetString("License_Label_Trial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} {1} has not been validated. Please contact technical support..
        /// </summary>
        public static string License_Label_TrialExpired {
            get {
                return ResourceManager.GetString("License_Label_TrialExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inform the PhiSuite activation key generated at {0}.
        /// </summary>
        public static string License_LicensePath {
            get {
                return ResourceManager.GetString("License_LicensePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading.
        /// </summary>
        public static string License_Loading {
            get {
                return ResourceManager.GetString("License_Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The provided file is not valid..
        /// </summary>
        public static string License_NotValid {
            get {
                return ResourceManager.GetString("License_NotValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License not validated..
        /// </summary>
        public static string License_NotValid_Anymore {
            get {
                return ResourceManager.GetString("License_NotValid_Anymore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inform the path where to save the license file.
        /// </summary>
        public static string License_OutputPath {
            get {
                return ResourceManager.GetString("License_OutputPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation cancelled..
        /// </summary>
        public static string License_PhiSuiteCode_Error {
            get {
                return ResourceManager.GetString("License_PhiSuiteCode_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deactivate Code:
        ///{0}
        ///
        ///Save this code so it can be reinstalled later..
        /// </summary>
        public static string License_PhiSuiteCode_Success {
            get {
                return ResourceManager.GetString("License_PhiSuiteCode_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RE-Import License.
        /// </summary>
        public static string License_ReactiveLicense {
            get {
                return ResourceManager.GetString("License_ReactiveLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No license to export. Please import file..
        /// </summary>
        public static string License_Redundancy_Error {
            get {
                return ResourceManager.GetString("License_Redundancy_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Register.
        /// </summary>
        public static string License_Register {
            get {
                return ResourceManager.GetString("License_Register", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License is not valid..
        /// </summary>
        public static string License_Register_Invalid {
            get {
                return ResourceManager.GetString("License_Register_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License has been valitaded! {0} needs to be restarted to come into operation.
        ///Consider restarting PhiServer..
        /// </summary>
        public static string License_RestartSmartView {
            get {
                return ResourceManager.GetString("License_RestartSmartView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send Code.
        /// </summary>
        public static string License_SendCode {
            get {
                return ResourceManager.GetString("License_SendCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Success!.
        /// </summary>
        public static string License_Sucess {
            get {
                return ResourceManager.GetString("License_Sucess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validate.
        /// </summary>
        public static string License_Validate {
            get {
                return ResourceManager.GetString("License_Validate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dongle not found. Insert HardKey and try again..
        /// </summary>
        public static string License_Validate_Error_DongleNotFound {
            get {
                return ResourceManager.GetString("License_Validate_Error_DongleNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong format. Please import current .lic version created in the last year..
        /// </summary>
        public static string License_WrongFormat {
            get {
                return ResourceManager.GetString("License_WrongFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License not valid. Contact the technical support..
        /// </summary>
        public static string License_WrongLicense {
            get {
                return ResourceManager.GetString("License_WrongLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The server did not respond after {0} seconds..
        /// </summary>
        public static string LicenseApi_NoResponse_Error {
            get {
                return ResourceManager.GetString("LicenseApi_NoResponse_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application activation failed during all {0} attempts..
        /// </summary>
        public static string LicenseApi_NoResponse_Tries {
            get {
                return ResourceManager.GetString("LicenseApi_NoResponse_Tries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No hardkey found..
        /// </summary>
        public static string LicenseCode_Error_NoHardkey {
            get {
                return ResourceManager.GetString("LicenseCode_Error_NoHardkey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PhiSuite will cease its operations in 1 minute. Please restart to reset this timer..
        /// </summary>
        public static string LicenseEngineeringOrFirstTrial_Runtime_OneMinute {
            get {
                return ResourceManager.GetString("LicenseEngineeringOrFirstTrial_Runtime_OneMinute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PhiSuite operation has ceased due to license expiration..
        /// </summary>
        public static string LicenseEngineeringOrFirstTrial_Runtime_Shutdown {
            get {
                return ResourceManager.GetString("LicenseEngineeringOrFirstTrial_Runtime_Shutdown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning! PhiSuite will cease its operation in {0} minutes due to license expiration..
        /// </summary>
        public static string LicenseEngineeringOrFirstTrial_Runtime_Warning {
            get {
                return ResourceManager.GetString("LicenseEngineeringOrFirstTrial_Runtime_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License Generator.
        /// </summary>
        public static string LicenseGenerator {
            get {
                return ResourceManager.GetString("LicenseGenerator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decrypt.
        /// </summary>
        public static string LicenseGenerator_Decrypt {
            get {
                return ResourceManager.GetString("LicenseGenerator_Decrypt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Phi Generate License.
        /// </summary>
        public static string LicenseGenerator_Error {
            get {
                return ResourceManager.GetString("LicenseGenerator_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empty.
        /// </summary>
        public static string LicenseGenerator_Error_Empty {
            get {
                return ResourceManager.GetString("LicenseGenerator_Error_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid.
        /// </summary>
        public static string LicenseGenerator_Error_Invalid {
            get {
                return ResourceManager.GetString("LicenseGenerator_Error_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FID (Unique ID):.
        /// </summary>
        public static string LicenseGenerator_Guid {
            get {
                return ResourceManager.GetString("LicenseGenerator_Guid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HID: (Hard Key ID).
        /// </summary>
        public static string LicenseGenerator_HardwareId {
            get {
                return ResourceManager.GetString("LicenseGenerator_HardwareId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License ID:.
        /// </summary>
        public static string LicenseGenerator_IdLicense {
            get {
                return ResourceManager.GetString("LicenseGenerator_IdLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to O.K.
        /// </summary>
        public static string LicenseGenerator_OK {
            get {
                return ResourceManager.GetString("LicenseGenerator_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced.
        /// </summary>
        public static string LicenseRegister_Advanced {
            get {
                return ResourceManager.GetString("LicenseRegister_Advanced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Regenerate License File.
        /// </summary>
        public static string LicenseRegister_Advanced_Regenerate_File {
            get {
                return ResourceManager.GetString("LicenseRegister_Advanced_Regenerate_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced Features.
        /// </summary>
        public static string LicenseRegister_Advanced_Title {
            get {
                return ResourceManager.GetString("LicenseRegister_Advanced_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clients.
        /// </summary>
        public static string LicenseRegister_Clients {
            get {
                return ResourceManager.GetString("LicenseRegister_Clients", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deactivate license.
        /// </summary>
        public static string LicenseRegister_Deactivate_License {
            get {
                return ResourceManager.GetString("LicenseRegister_Deactivate_License", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {Label_DeactivateLicenseWarning0}
        ///{Label_DeactivateLicenseWarning1}
        ///
        ///{Label_DeactivateLicenseWarning2}.
        /// </summary>
        public static string LicenseRegister_Deactivate_License_Warning {
            get {
                return ResourceManager.GetString("LicenseRegister_Deactivate_License_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License Expired on:.
        /// </summary>
        public static string LicenseRegister_Expired {
            get {
                return ResourceManager.GetString("LicenseRegister_Expired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License expires:.
        /// </summary>
        public static string LicenseRegister_Expires {
            get {
                return ResourceManager.GetString("LicenseRegister_Expires", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HardKey ID:.
        /// </summary>
        public static string LicenseRegister_HardwareID {
            get {
                return ResourceManager.GetString("LicenseRegister_HardwareID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License Information.
        /// </summary>
        public static string LicenseRegister_LicenseInformation {
            get {
                return ResourceManager.GetString("LicenseRegister_LicenseInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License Type.
        /// </summary>
        public static string LicenseRegister_LicenseType {
            get {
                return ResourceManager.GetString("LicenseRegister_LicenseType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hard-Key.
        /// </summary>
        public static string LicenseRegister_LicenseType_Hardkey {
            get {
                return ResourceManager.GetString("LicenseRegister_LicenseType_Hardkey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Soft-Key.
        /// </summary>
        public static string LicenseRegister_LicenseType_Softkey {
            get {
                return ResourceManager.GetString("LicenseRegister_LicenseType_Softkey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string LicenseRegister_Refresh {
            get {
                return ResourceManager.GetString("LicenseRegister_Refresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S/N:.
        /// </summary>
        public static string LicenseRegister_SerialNumber {
            get {
                return ResourceManager.GetString("LicenseRegister_SerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License Tags.
        /// </summary>
        public static string LicenseRegister_Tags {
            get {
                return ResourceManager.GetString("LicenseRegister_Tags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type:.
        /// </summary>
        public static string LicenseRegister_Type {
            get {
                return ResourceManager.GetString("LicenseRegister_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to V:.
        /// </summary>
        public static string LicenseRegister_Version {
            get {
                return ResourceManager.GetString("LicenseRegister_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To validate:.
        /// </summary>
        public static string LicenseStatus_Activate {
            get {
                return ResourceManager.GetString("LicenseStatus_Activate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License not validated. You can receive the license code in order to revert the operation..
        /// </summary>
        public static string LicenseStatus_Deactivated {
            get {
                return ResourceManager.GetString("LicenseStatus_Deactivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dongle:.
        /// </summary>
        public static string LicenseStatus_Dongle {
            get {
                return ResourceManager.GetString("LicenseStatus_Dongle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No license found..
        /// </summary>
        public static string LicenseStatus_Hardkey_NoLicense {
            get {
                return ResourceManager.GetString("LicenseStatus_Hardkey_NoLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License revoked..
        /// </summary>
        public static string LicenseStatus_Inative {
            get {
                return ResourceManager.GetString("LicenseStatus_Inative", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No HardKey found. Insert your hardware key and restart the software..
        /// </summary>
        public static string LicenseStatus_NoHardkey {
            get {
                return ResourceManager.GetString("LicenseStatus_NoHardkey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trial:.
        /// </summary>
        public static string LicenseStatus_Trial {
            get {
                return ResourceManager.GetString("LicenseStatus_Trial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Period expired. Enter one license file to continue..
        /// </summary>
        public static string LicenseStatus_TrialExpired {
            get {
                return ResourceManager.GetString("LicenseStatus_TrialExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter your license file..
        /// </summary>
        public static string LicenseStatus_Unlicensed {
            get {
                return ResourceManager.GetString("LicenseStatus_Unlicensed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable.
        /// </summary>
        public static string LimitAlarm_Header_Enable {
            get {
                return ResourceManager.GetString("LimitAlarm_Header_Enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Hi.
        /// </summary>
        public static string LimitAlarm_Header_EnableHi {
            get {
                return ResourceManager.GetString("LimitAlarm_Header_EnableHi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable HiHi.
        /// </summary>
        public static string LimitAlarm_Header_EnableHiHi {
            get {
                return ResourceManager.GetString("LimitAlarm_Header_EnableHiHi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Lo.
        /// </summary>
        public static string LimitAlarm_Header_EnableLo {
            get {
                return ResourceManager.GetString("LimitAlarm_Header_EnableLo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable LoLo.
        /// </summary>
        public static string LimitAlarm_Header_EnableLoLo {
            get {
                return ResourceManager.GetString("LimitAlarm_Header_EnableLoLo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HiHi Limit.
        /// </summary>
        public static string LimitAlarm_Header_HiHiLimit {
            get {
                return ResourceManager.GetString("LimitAlarm_Header_HiHiLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HiHi Msg.
        /// </summary>
        public static string LimitAlarm_Header_HiHiMessage {
            get {
                return ResourceManager.GetString("LimitAlarm_Header_HiHiMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hi Limit.
        /// </summary>
        public static string LimitAlarm_Header_HiLimit {
            get {
                return ResourceManager.GetString("LimitAlarm_Header_HiLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hi Msg.
        /// </summary>
        public static string LimitAlarm_Header_HiMessage {
            get {
                return ResourceManager.GetString("LimitAlarm_Header_HiMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limit.
        /// </summary>
        public static string LimitAlarm_Header_Limit {
            get {
                return ResourceManager.GetString("LimitAlarm_Header_Limit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lo Limit.
        /// </summary>
        public static string LimitAlarm_Header_LoLimit {
            get {
                return ResourceManager.GetString("LimitAlarm_Header_LoLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LoLo Limit.
        /// </summary>
        public static string LimitAlarm_Header_LoLoLimit {
            get {
                return ResourceManager.GetString("LimitAlarm_Header_LoLoLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LoLo Msg.
        /// </summary>
        public static string LimitAlarm_Header_LoLoMessage {
            get {
                return ResourceManager.GetString("LimitAlarm_Header_LoLoMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lo Msg.
        /// </summary>
        public static string LimitAlarm_Header_LoMessage {
            get {
                return ResourceManager.GetString("LimitAlarm_Header_LoMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hi.
        /// </summary>
        public static string LimitAlarm_Hi {
            get {
                return ResourceManager.GetString("LimitAlarm_Hi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HiHi.
        /// </summary>
        public static string LimitAlarm_HiHi {
            get {
                return ResourceManager.GetString("LimitAlarm_HiHi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limit.
        /// </summary>
        public static string LimitAlarm_Limit {
            get {
                return ResourceManager.GetString("LimitAlarm_Limit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lo.
        /// </summary>
        public static string LimitAlarm_Lo {
            get {
                return ResourceManager.GetString("LimitAlarm_Lo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LoLo.
        /// </summary>
        public static string LimitAlarm_LoLo {
            get {
                return ResourceManager.GetString("LimitAlarm_LoLo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action.
        /// </summary>
        public static string ListEvent_Action {
            get {
                return ResourceManager.GetString("ListEvent_Action", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calendar.
        /// </summary>
        public static string ListEvent_Calendar {
            get {
                return ResourceManager.GetString("ListEvent_Calendar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calendar.
        /// </summary>
        public static string ListEvent_ComboCalendar {
            get {
                return ResourceManager.GetString("ListEvent_ComboCalendar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Condition.
        /// </summary>
        public static string ListEvent_ComboCondition {
            get {
                return ResourceManager.GetString("ListEvent_ComboCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expressions.
        /// </summary>
        public static string ListEvent_ComboExpressions {
            get {
                return ResourceManager.GetString("ListEvent_ComboExpressions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interval.
        /// </summary>
        public static string ListEvent_ComboInterval {
            get {
                return ResourceManager.GetString("ListEvent_ComboInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Services.
        /// </summary>
        public static string ListEvent_ComboServices {
            get {
                return ResourceManager.GetString("ListEvent_ComboServices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger.
        /// </summary>
        public static string ListEvent_ComboTrigger {
            get {
                return ResourceManager.GetString("ListEvent_ComboTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Condition.
        /// </summary>
        public static string ListEvent_Condition {
            get {
                return ResourceManager.GetString("ListEvent_Condition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event.
        /// </summary>
        public static string ListEvent_Event {
            get {
                return ResourceManager.GetString("ListEvent_Event", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Interval.
        /// </summary>
        public static string ListEvent_Interval {
            get {
                return ResourceManager.GetString("ListEvent_Interval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger.
        /// </summary>
        public static string ListEvent_Trigger {
            get {
                return ResourceManager.GetString("ListEvent_Trigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string ListEvent_Type {
            get {
                return ResourceManager.GetString("ListEvent_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bounds.
        /// </summary>
        public static string ListOPC_Bounds {
            get {
                return ResourceManager.GetString("ListOPC_Bounds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End Time.
        /// </summary>
        public static string ListOPC_EndTime {
            get {
                return ResourceManager.GetString("ListOPC_EndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item.
        /// </summary>
        public static string ListOPC_Item {
            get {
                return ResourceManager.GetString("ListOPC_Item", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item Type.
        /// </summary>
        public static string ListOPC_ItemType {
            get {
                return ResourceManager.GetString("ListOPC_ItemType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Num. Values.
        /// </summary>
        public static string ListOPC_NumValues {
            get {
                return ResourceManager.GetString("ListOPC_NumValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resample Interval.
        /// </summary>
        public static string ListOPC_ResampleInterval {
            get {
                return ResourceManager.GetString("ListOPC_ResampleInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Time.
        /// </summary>
        public static string ListOPC_StartTime {
            get {
                return ResourceManager.GetString("ListOPC_StartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync.
        /// </summary>
        public static string ListOPC_Sync {
            get {
                return ResourceManager.GetString("ListOPC_Sync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag.
        /// </summary>
        public static string ListOPC_Tag {
            get {
                return ResourceManager.GetString("ListOPC_Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dimension.
        /// </summary>
        public static string ListTagItem_Dimension {
            get {
                return ResourceManager.GetString("ListTagItem_Dimension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string ListTagItem_Error {
            get {
                return ResourceManager.GetString("ListTagItem_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item.
        /// </summary>
        public static string ListTagItens_Size2FieldName {
            get {
                return ResourceManager.GetString("ListTagItens_Size2FieldName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sub-Item.
        /// </summary>
        public static string ListTagItens_Size3FieldName {
            get {
                return ResourceManager.GetString("ListTagItens_Size3FieldName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag.
        /// </summary>
        public static string ListTagName_Size1FieldName {
            get {
                return ResourceManager.GetString("ListTagName_Size1FieldName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size1FieldName.
        /// </summary>
        public static string ListTagName_Size1FieldNameShow {
            get {
                return ResourceManager.GetString("ListTagName_Size1FieldNameShow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size2FieldName.
        /// </summary>
        public static string ListTagName_Size2FieldNameShow {
            get {
                return ResourceManager.GetString("ListTagName_Size2FieldNameShow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size3FieldName.
        /// </summary>
        public static string ListTagName_Size3FieldNameShow {
            get {
                return ResourceManager.GetString("ListTagName_Size3FieldNameShow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TagName.
        /// </summary>
        public static string ListTagName_TagFieldName {
            get {
                return ResourceManager.GetString("ListTagName_TagFieldName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable.
        /// </summary>
        public static string Lo_IsEnabled {
            get {
                return ResourceManager.GetString("Lo_IsEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lo Limit.
        /// </summary>
        public static string Lo_Limit {
            get {
                return ResourceManager.GetString("Lo_Limit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lo Message.
        /// </summary>
        public static string Lo_Message {
            get {
                return ResourceManager.GetString("Lo_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lo Priority.
        /// </summary>
        public static string Lo_Priority {
            get {
                return ResourceManager.GetString("Lo_Priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while loading the image..
        /// </summary>
        public static string LoadImageError {
            get {
                return ResourceManager.GetString("LoadImageError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading....
        /// </summary>
        public static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local Security.
        /// </summary>
        public static string LocalSecurityConfig_Display {
            get {
                return ResourceManager.GetString("LocalSecurityConfig_Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Graphical element: {0} compilation error, varible: {1}. Graphical element has been deactivated..
        /// </summary>
        public static string Log_CompilationError_Graphics {
            get {
                return ResourceManager.GetString("Log_CompilationError_Graphics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logic service: {0} compilation error, varible: {1}. Service has been deactivated.
        ///Re-enable this service after fixing the error..
        /// </summary>
        public static string Log_CompilationError_Service {
            get {
                return ResourceManager.GetString("Log_CompilationError_Service", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string Log_Description {
            get {
                return ResourceManager.GetString("Log_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logic services has been deactivated due to invalid license. Please enter a valid license and enable the services again..
        /// </summary>
        public static string Log_InvalidTokenMessage {
            get {
                return ResourceManager.GetString("Log_InvalidTokenMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Severity.
        /// </summary>
        public static string Log_Severity {
            get {
                return ResourceManager.GetString("Log_Severity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source.
        /// </summary>
        public static string Log_Source {
            get {
                return ResourceManager.GetString("Log_Source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while reading events: {0}./
        ///.
        /// </summary>
        public static string LogError_Message {
            get {
                return ResourceManager.GetString("LogError_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced RBS Operation.
        /// </summary>
        public static string Logger_Dlg_Rbs_AdvancedRuleBasedSystem {
            get {
                return ResourceManager.GetString("Logger_Dlg_Rbs_AdvancedRuleBasedSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic RBS operation.
        /// </summary>
        public static string Logger_Dlg_Rbs_BasicRuleBasedSystem {
            get {
                return ResourceManager.GetString("Logger_Dlg_Rbs_BasicRuleBasedSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control&apos;s RBS operation mode. Normal operation uses a simple forward rule based system (RBS) passes. Advanced operations perform forward and backward passes (FC/BC) and support OR in the rule construction.
        ///Corrective Maintenance is recommended for operations where system stability is low (low Cpk).
        ///.
        /// </summary>
        public static string Logger_Dlg_Rbs_Description {
            get {
                return ResourceManager.GetString("Logger_Dlg_Rbs_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBS.
        /// </summary>
        public static string Logger_Dlg_Rbs_Title {
            get {
                return ResourceManager.GetString("Logger_Dlg_Rbs_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CPK &lt; 8 In the last 15 days.
        /// </summary>
        public static string Logger_Format1 {
            get {
                return ResourceManager.GetString("Logger_Format1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CPK &lt; 8 In the last 7 days.
        /// </summary>
        public static string Logger_Format2 {
            get {
                return ResourceManager.GetString("Logger_Format2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CPK &lt; 8 In the last 24 hours.
        /// </summary>
        public static string Logger_Format3 {
            get {
                return ResourceManager.GetString("Logger_Format3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unreachable code detected..
        /// </summary>
        public static string LogicalCompiler_UnreachableCodeDetected {
            get {
                return ResourceManager.GetString("LogicalCompiler_UnreachableCodeDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while compiling formula: {0}. Variable: {1}, {2}..
        /// </summary>
        public static string LogicalUnit_Error {
            get {
                return ResourceManager.GetString("LogicalUnit_Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Graphical dynamic element compilation error, varible: {0}. Graphical element has been deactivated..
        /// </summary>
        public static string LogicalUnit_Error_GraphicElement {
            get {
                return ResourceManager.GetString("LogicalUnit_Error_GraphicElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Screen handler compilation error, varible: {0}. Screen has been deactivated..
        /// </summary>
        public static string LogicalUnit_Error_Graphics {
            get {
                return ResourceManager.GetString("LogicalUnit_Error_Graphics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error in the screen tag event handler: {0} at line {1}. The event has been deactivated automatically..
        /// </summary>
        public static string LogicalUnit_ErrorScreenTagHandler {
            get {
                return ResourceManager.GetString("LogicalUnit_ErrorScreenTagHandler", resourceCulture);
            }
        }
    }
}
