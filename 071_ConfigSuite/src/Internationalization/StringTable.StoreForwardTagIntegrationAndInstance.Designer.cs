namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string DatabaseStoreForward_FailoverActivated {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_FailoverActivated", tCLgPv2USF);
            }
        }
        
        public static string DatabaseStoreForward_PrimaryRecoveredReplay {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_PrimaryRecoveredReplay", tCLgPv2USF);
            }
        }
        
        public static string DatabaseStoreForward_PrimaryResumed {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_PrimaryResumed", tCLgPv2USF);
            }
        }
        
        public static string DatabaseStoreForward_TransactionalFallbackNotSupported {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_TransactionalFallbackNotSupported", tCLgPv2USF);
            }
        }
        
        public static string DatabaseStoreForward_QueueFileOperationSave {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_QueueFileOperationSave", tCLgPv2USF);
            }
        }
        
        public static string DatabaseStoreForward_QueueFileOperationDelete {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_QueueFileOperationDelete", tCLgPv2USF);
            }
        }
        
        public static string DatabaseStoreForward_QueueFileOperationFailed {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_QueueFileOperationFailed", tCLgPv2USF);
            }
        }
        
        public static string DatabaseStoreForward_SecondaryCleanupRemoved {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_SecondaryCleanupRemoved", tCLgPv2USF);
            }
        }
        
        public static string DatabaseStoreForward_StateNotificationFailed {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_StateNotificationFailed", tCLgPv2USF);
            }
        }
        
        public static string ProjectConversion_OpenConvertedProject_Message {
            get {
                return ResourceManager.GetString("ProjectConversion_OpenConvertedProject_Message", tCLgPv2USF);
            }
        }
        
        public static string ProjectConversion_OpenConvertedProject_Title {
            get {
                return ResourceManager.GetString("ProjectConversion_OpenConvertedProject_Title", tCLgPv2USF);
            }
        }
        
        public static string ProjectConversion_StartFailed {
            get {
                return ResourceManager.GetString("ProjectConversion_StartFailed", tCLgPv2USF);
            }
        }
        
        public static string OPCUA_TagIntegration_Title {
            get {
                return ResourceManager.GetString("OPCUA_TagIntegration_Title", tCLgPv2USF);
            }
        }
        
        public static string OPCUA_TagIntegration_ApplyImportError {
            get {
                return ResourceManager.GetString("OPCUA_TagIntegration_ApplyImportError", tCLgPv2USF);
            }
        }
        
        public static string OPCUA_TagIntegration_LoadTagsDocumentError {
            get {
                return ResourceManager.GetString("OPCUA_TagIntegration_LoadTagsDocumentError", tCLgPv2USF);
            }
        }
        
        internal static bool IsInstanceMissing() {
            return instance == null;
        }
        
        internal static StringTable GetInstance() {
            return instance;
        }
    }
}
