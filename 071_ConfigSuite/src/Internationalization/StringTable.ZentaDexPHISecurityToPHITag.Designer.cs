namespace ConfigSuite.Internationalization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class StringTable {
        
        public static string ZentaDex_PHISecurity_SaveAuditAsFile {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_SaveAuditAsFile", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHISecurity_SetInitialUser {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_SetInitialUser", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHISecurity_SetObjectCanDoAction1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_SetObjectCanDoAction1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHISecurity_SetObjectCanDoAction2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_SetObjectCanDoAction2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHISecurity_SetObjectCanESign1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_SetObjectCanESign1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHISecurity_SetObjectCanESign2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_SetObjectCanESign2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHISecurity_ShowESignWindow {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_ShowESignWindow", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHISecurity_ValidateEsign {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_ValidateEsign", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHISecurity_ValidateEsign1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_ValidateEsign1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHISecurity_VerifyAuditSignature {
            get {
                return ResourceManager.GetString("ZentaDex_PHISecurity_VerifyAuditSignature", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Clone {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Clone", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Compare1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Compare1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Compare2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Compare2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Compare3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Compare3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Compare4 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Compare4", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_CompareOrdinal1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_CompareOrdinal1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_CompareOrdinal2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_CompareOrdinal2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Concat1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Concat1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Concat2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Concat2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Concat3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Concat3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Concat4 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Concat4", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Concat5 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Concat5", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Concat6 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Concat6", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Contains {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Contains", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Copy {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Copy", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_CopyTo {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_CopyTo", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_EndsWith {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_EndsWith", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Equals {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Equals", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Format1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Format1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Format2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Format2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Format3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Format3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Format4 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Format4", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_GetHashCode {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_GetHashCode", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_GetType {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_GetType", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_GetTypeCode {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_GetTypeCode", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOf1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOf1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOf2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOf2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOf3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOf3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOf4 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOf4", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOf5 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOf5", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOf6 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOf6", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOfAny1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOfAny1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOfAny2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOfAny2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_IndexOfAny3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IndexOfAny3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Insert {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Insert", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Intern {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Intern", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_IsInterned {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IsInterned", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_IsNormalized {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IsNormalized", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_IsNullOrEmpty {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IsNullOrEmpty", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_IsNullOrWhiteSpace {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_IsNullOrWhiteSpace", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Join1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Join1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Join2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Join2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Join3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Join3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOf1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOf1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOf2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOf2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOf3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOf3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOf4 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOf4", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOf5 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOf5", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOf6 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOf6", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOfAny1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOfAny1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOfAny2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOfAny2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_LastIndexOfAny3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_LastIndexOfAny3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Normalize {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Normalize", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_PadLeft1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_PadLeft1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_PadLeft2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_PadLeft2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_PadRight1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_PadRight1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_PadRight2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_PadRight2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Remove1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Remove1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Remove2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Remove2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Replace1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Replace1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Replace2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Replace2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Split1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Split1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Split2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Split2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_StartsWith {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_StartsWith", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Substring1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Substring1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Substring2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Substring2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Sum {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Sum", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_ToCharArray1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_ToCharArray1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_ToCharArray2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_ToCharArray2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_ToLower {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_ToLower", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_ToLowerInvariant {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_ToLowerInvariant", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_ToString {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_ToString", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_ToUpper {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_ToUpper", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_ToUpperInvariant {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_ToUpperInvariant", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Trim1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Trim1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_Trim2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_Trim2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_TrimEnd {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_TrimEnd", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIString_TrimStart {
            get {
                return ResourceManager.GetString("ZentaDex_PHIString_TrimStart", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_AddDynamicTag1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_AddDynamicTag1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_AddDynamicTag2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_AddDynamicTag2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_AddDynamicTag3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_AddDynamicTag3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_AddDynamicTagUserFunction {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_AddDynamicTagUserFunction", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_ChangeTagProperty1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_ChangeTagProperty1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_ChangeTagProperty2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_ChangeTagProperty2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_ChangeTagPropertyUserFunction1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_ChangeTagPropertyUserFunction1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_ChangeTagPropertyUserFunction2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_ChangeTagPropertyUserFunction2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_ClearDynamicTag {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_ClearDynamicTag", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_Copy {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_Copy", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_Copy2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_Copy2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_Create {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_Create", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_CreateArray {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_CreateArray", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_CreateDynamicTag {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_CreateDynamicTag", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_CreateTag {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_CreateTag", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_DeleteTag {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DeleteTag", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_DisableBooleanFalse {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableBooleanFalse", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_DisableBooleanTrue {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableBooleanTrue", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_DisableDeviation {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableDeviation", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_DisableFreeze {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableFreeze", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_DisableHi {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableHi", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_DisableHiHi {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableHiHi", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_DisableLo {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableLo", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_DisableLoLo {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableLoLo", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_DisableWatchDog {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DisableWatchDog", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_DynamicLength {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_DynamicLength", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableBooleanFalse1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableBooleanFalse1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableBooleanFalse2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableBooleanFalse2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableBooleanTrue1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableBooleanTrue1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableBooleanTrue2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableBooleanTrue2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableDeviation1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableDeviation1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableDeviation2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableDeviation2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableFreeze1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableFreeze1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableFreeze2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableFreeze2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableHi1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableHi1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableHi2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableHi2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableHiHi1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableHiHi1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableHiHi2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableHiHi2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableLo1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableLo1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableLo2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableLo2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableLoLo1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableLoLo1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableLoLo2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableLoLo2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableWatchDog1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableWatchDog1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_EnableWatchDog2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_EnableWatchDog2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_Filter {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_Filter", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_Filter1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_Filter1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_Filter2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_Filter2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_Filter3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_Filter3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_GetAlarmHistoryInfo {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetAlarmHistoryInfo", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_GetAlarmHistoryInfoDocumentsForTag {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetAlarmHistoryInfoDocumentsForTag", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_GetAlarmInfo {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetAlarmInfo", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_GetCommunicationInfo {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetCommunicationInfo", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_GetHistoryInfo {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetHistoryInfo", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_GetHistoryInfoDocumentsForTag {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetHistoryInfoDocumentsForTag", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_GetListOfTags {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetListOfTags", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_GetSimulationInfo {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetSimulationInfo", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_GetTriggersInfo {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetTriggersInfo", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHITag_GetTriggersInfoDocumentsForTag {
            get {
                return ResourceManager.GetString("ZentaDex_PHITag_GetTriggersInfoDocumentsForTag", tCLgPv2USF);
            }
        }
    }
}
