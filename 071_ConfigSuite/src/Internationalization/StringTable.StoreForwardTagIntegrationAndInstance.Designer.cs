namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string DatabaseStoreForward_FailoverActivated {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_FailoverActivated", resourceCulture);
            }
        }
        
        public static string DatabaseStoreForward_PrimaryRecoveredReplay {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_PrimaryRecoveredReplay", resourceCulture);
            }
        }
        
        public static string DatabaseStoreForward_PrimaryResumed {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_PrimaryResumed", resourceCulture);
            }
        }
        
        public static string DatabaseStoreForward_TransactionalFallbackNotSupported {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_TransactionalFallbackNotSupported", resourceCulture);
            }
        }
        
        public static string DatabaseStoreForward_QueueFileOperationSave {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_QueueFileOperationSave", resourceCulture);
            }
        }
        
        public static string DatabaseStoreForward_QueueFileOperationDelete {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_QueueFileOperationDelete", resourceCulture);
            }
        }
        
        public static string DatabaseStoreForward_QueueFileOperationFailed {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_QueueFileOperationFailed", resourceCulture);
            }
        }
        
        public static string DatabaseStoreForward_SecondaryCleanupRemoved {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_SecondaryCleanupRemoved", resourceCulture);
            }
        }
        
        public static string DatabaseStoreForward_StateNotificationFailed {
            get {
                return ResourceManager.GetString("DatabaseStoreForward_StateNotificationFailed", resourceCulture);
            }
        }
        
        public static string ProjectConversion_OpenConvertedProject_Message {
            get {
                return ResourceManager.GetString("ProjectConversion_OpenConvertedProject_Message", resourceCulture);
            }
        }
        
        public static string ProjectConversion_OpenConvertedProject_Title {
            get {
                return ResourceManager.GetString("ProjectConversion_OpenConvertedProject_Title", resourceCulture);
            }
        }
        
        public static string ProjectConversion_StartFailed {
            get {
                return ResourceManager.GetString("ProjectConversion_StartFailed", resourceCulture);
            }
        }
        
        public static string OPCUA_TagIntegration_Title {
            get {
                return ResourceManager.GetString("OPCUA_TagIntegration_Title", resourceCulture);
            }
        }
        
        public static string OPCUA_TagIntegration_ApplyImportError {
            get {
                return ResourceManager.GetString("OPCUA_TagIntegration_ApplyImportError", resourceCulture);
            }
        }
        
        public static string OPCUA_TagIntegration_LoadTagsDocumentError {
            get {
                return ResourceManager.GetString("OPCUA_TagIntegration_LoadTagsDocumentError", resourceCulture);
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
