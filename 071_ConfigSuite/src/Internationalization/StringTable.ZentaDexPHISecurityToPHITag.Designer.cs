namespace ConfigSuite.Internationalization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class StringTable {
        
        public static string ZentaDex_PHISecurity_SaveAuditAsFile {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_SaveAuditAsFile", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHISecurity_SetInitialUser {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_SetInitialUser", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHISecurity_SetObjectCanDoAction1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_SetObjectCanDoAction1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHISecurity_SetObjectCanDoAction2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_SetObjectCanDoAction2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHISecurity_SetObjectCanESign1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_SetObjectCanESign1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHISecurity_SetObjectCanESign2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_SetObjectCanESign2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHISecurity_ShowESignWindow {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_ShowESignWindow", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHISecurity_ValidateEsign {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_ValidateEsign", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHISecurity_ValidateEsign1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_ValidateEsign1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHISecurity_VerifyAuditSignature {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_VerifyAuditSignature", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Clone {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Clone", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Compare1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Compare1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Compare2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Compare2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Compare3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Compare3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Compare4 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Compare4", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_CompareOrdinal1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_CompareOrdinal1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_CompareOrdinal2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_CompareOrdinal2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Concat1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Concat1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Concat2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Concat2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Concat3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Concat3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Concat4 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Concat4", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Concat5 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Concat5", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Concat6 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Concat6", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Contains {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Contains", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Copy {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Copy", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_CopyTo {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_CopyTo", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_EndsWith {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_EndsWith", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Equals {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Equals", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Format1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Format1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Format2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Format2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Format3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Format3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Format4 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Format4", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_GetHashCode {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_GetHashCode", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_GetType {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_GetType", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_GetTypeCode {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_GetTypeCode", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOf1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOf1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOf2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOf2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOf3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOf3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOf4 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOf4", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOf5 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOf5", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOf6 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOf6", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOfAny1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOfAny1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOfAny2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOfAny2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOfAny3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOfAny3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Insert {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Insert", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Intern {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Intern", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_IsInterned {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IsInterned", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_IsNormalized {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IsNormalized", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_IsNullOrEmpty {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IsNullOrEmpty", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_IsNullOrWhiteSpace {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IsNullOrWhiteSpace", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Join1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Join1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Join2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Join2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Join3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Join3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOf1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOf1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOf2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOf2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOf3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOf3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOf4 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOf4", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOf5 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOf5", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOf6 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOf6", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOfAny1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOfAny1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOfAny2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOfAny2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOfAny3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOfAny3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Normalize {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Normalize", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_PadLeft1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_PadLeft1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_PadLeft2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_PadLeft2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_PadRight1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_PadRight1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_PadRight2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_PadRight2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Remove1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Remove1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Remove2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Remove2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Replace1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Replace1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Replace2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Replace2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Split1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Split1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Split2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Split2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_StartsWith {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_StartsWith", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Substring1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Substring1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Substring2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Substring2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Sum {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Sum", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_ToCharArray1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_ToCharArray1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_ToCharArray2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_ToCharArray2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_ToLower {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_ToLower", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_ToLowerInvariant {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_ToLowerInvariant", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_ToString {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_ToString", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_ToUpper {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_ToUpper", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_ToUpperInvariant {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_ToUpperInvariant", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Trim1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Trim1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_Trim2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Trim2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_TrimEnd {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_TrimEnd", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIString_TrimStart {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_TrimStart", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_AddDynamicTag1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_AddDynamicTag1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_AddDynamicTag2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_AddDynamicTag2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_AddDynamicTag3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_AddDynamicTag3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_AddDynamicTagUserFunction {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_AddDynamicTagUserFunction", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_ChangeTagProperty1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_ChangeTagProperty1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_ChangeTagProperty2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_ChangeTagProperty2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_ChangeTagPropertyUserFunction1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_ChangeTagPropertyUserFunction1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_ChangeTagPropertyUserFunction2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_ChangeTagPropertyUserFunction2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_ClearDynamicTag {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_ClearDynamicTag", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_Copy {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_Copy", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_Copy2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_Copy2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_Create {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_Create", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_CreateArray {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_CreateArray", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_CreateDynamicTag {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_CreateDynamicTag", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_CreateTag {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_CreateTag", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_DeleteTag {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DeleteTag", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_DisableBooleanFalse {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableBooleanFalse", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_DisableBooleanTrue {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableBooleanTrue", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_DisableDeviation {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableDeviation", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_DisableFreeze {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableFreeze", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_DisableHi {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableHi", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_DisableHiHi {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableHiHi", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_DisableLo {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableLo", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_DisableLoLo {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableLoLo", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_DisableWatchDog {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableWatchDog", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_DynamicLength {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DynamicLength", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableBooleanFalse1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableBooleanFalse1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableBooleanFalse2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableBooleanFalse2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableBooleanTrue1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableBooleanTrue1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableBooleanTrue2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableBooleanTrue2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableDeviation1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableDeviation1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableDeviation2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableDeviation2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableFreeze1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableFreeze1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableFreeze2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableFreeze2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableHi1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableHi1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableHi2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableHi2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableHiHi1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableHiHi1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableHiHi2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableHiHi2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableLo1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableLo1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableLo2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableLo2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableLoLo1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableLoLo1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableLoLo2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableLoLo2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableWatchDog1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableWatchDog1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_EnableWatchDog2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableWatchDog2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_Filter {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_Filter", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_Filter1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_Filter1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_Filter2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_Filter2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_Filter3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_Filter3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_GetAlarmHistoryInfo {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetAlarmHistoryInfo", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_GetAlarmHistoryInfoDocumentsForTag {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetAlarmHistoryInfoDocumentsForTag", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_GetAlarmInfo {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetAlarmInfo", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_GetCommunicationInfo {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetCommunicationInfo", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_GetHistoryInfo {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetHistoryInfo", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_GetHistoryInfoDocumentsForTag {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetHistoryInfoDocumentsForTag", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_GetListOfTags {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetListOfTags", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_GetSimulationInfo {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetSimulationInfo", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_GetTriggersInfo {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetTriggersInfo", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHITag_GetTriggersInfoDocumentsForTag {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetTriggersInfoDocumentsForTag", resourceCulture);
            }
        }
    }
}
