namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string SVFunctionLibrary_SVRuleBasedSystem_StopAllFlowcharts {
            get {
                return ResourceManager.GetString("SVFunctionLibrary_SVRuleBasedSystem_StopAllFlowcharts", resourceCulture);
            }
        }
        
        public static string SVFunctionLibrary_SVRuleBasedSystem_StopFlowchart {
            get {
                return ResourceManager.GetString("SVFunctionLibrary_SVRuleBasedSystem_StopFlowchart", resourceCulture);
            }
        }
        
        public static string SVFunctionLibrary_SVSecurity_ValidateTFACode {
            get {
                return ResourceManager.GetString("SVFunctionLibrary_SVSecurity_ValidateTFACode", resourceCulture);
            }
        }
        
        public static string SVGraphics_SaveAllAsHTML_MultipleCalls {
            get {
                return ResourceManager.GetString("SVGraphics_SaveAllAsHTML_MultipleCalls", resourceCulture);
            }
        }
        
        public static string SVGraphics_SaveAllGraphicsAsHTML_Queueing {
            get {
                return ResourceManager.GetString("SVGraphics_SaveAllGraphicsAsHTML_Queueing", resourceCulture);
            }
        }
        
        public static string SVGraphics_SaveAllGraphicsAsHTML_Saving {
            get {
                return ResourceManager.GetString("SVGraphics_SaveAllGraphicsAsHTML_Saving", resourceCulture);
            }
        }
        
        public static string SVGraphics_SaveAllTemplatesAsHTML_Queueing {
            get {
                return ResourceManager.GetString("SVGraphics_SaveAllTemplatesAsHTML_Queueing", resourceCulture);
            }
        }
        
        public static string SVGraphics_SaveAllTemplatesAsHTML_Saving {
            get {
                return ResourceManager.GetString("SVGraphics_SaveAllTemplatesAsHTML_Saving", resourceCulture);
            }
        }
        
        public static string SVGraphics_SaveAsHTML_FinishedSavingImages {
            get {
                return ResourceManager.GetString("SVGraphics_SaveAsHTML_FinishedSavingImages", resourceCulture);
            }
        }
        
        public static string SVGraphics_SaveAsHTML_StartingSavingImages {
            get {
                return ResourceManager.GetString("SVGraphics_SaveAsHTML_StartingSavingImages", resourceCulture);
            }
        }
        
        public static string SVGraphics_SaveGraphicAsHTML_AlreadyQueued {
            get {
                return ResourceManager.GetString("SVGraphics_SaveGraphicAsHTML_AlreadyQueued", resourceCulture);
            }
        }
        
        public static string SVGraphics_SaveGraphicAsHTML_AlreadySaving {
            get {
                return ResourceManager.GetString("SVGraphics_SaveGraphicAsHTML_AlreadySaving", resourceCulture);
            }
        }
        
        public static string SVGraphics_SaveGraphicAsHTML_Queueing {
            get {
                return ResourceManager.GetString("SVGraphics_SaveGraphicAsHTML_Queueing", resourceCulture);
            }
        }
        
        public static string SVGraphics_SaveTemplateAsHTML_AlreadyQueued {
            get {
                return ResourceManager.GetString("SVGraphics_SaveTemplateAsHTML_AlreadyQueued", resourceCulture);
            }
        }
        
        public static string SVGraphics_SaveTemplateAsHTML_AlreadySaving {
            get {
                return ResourceManager.GetString("SVGraphics_SaveTemplateAsHTML_AlreadySaving", resourceCulture);
            }
        }
        
        public static string SVGraphics_SaveTemplateAsHTML_Queueing {
            get {
                return ResourceManager.GetString("SVGraphics_SaveTemplateAsHTML_Queueing", resourceCulture);
            }
        }
        
        public static string SVHistory_AppendTags_AlreadyConfigured {
            get {
                return ResourceManager.GetString("SVHistory_AppendTags_AlreadyConfigured", resourceCulture);
            }
        }
        
        public static string SVHistory_AppendTags_AlreadyConfiguredAnotherDoc {
            get {
                return ResourceManager.GetString("SVHistory_AppendTags_AlreadyConfiguredAnotherDoc", resourceCulture);
            }
        }
        
        public static string SVHistory_AppendTags_Debug {
            get {
                return ResourceManager.GetString("SVHistory_AppendTags_Debug", resourceCulture);
            }
        }
        
        public static string SVHistory_AppendTags_TagNotExist {
            get {
                return ResourceManager.GetString("SVHistory_AppendTags_TagNotExist", resourceCulture);
            }
        }
        
        public static string SVHistory_Create_Debug {
            get {
                return ResourceManager.GetString("SVHistory_Create_Debug", resourceCulture);
            }
        }
        
        public static string SVHIstory_Create_DocumentExits {
            get {
                return ResourceManager.GetString("SVHIstory_Create_DocumentExits", resourceCulture);
            }
        }
        
        public static string SVHistory_Create_Error {
            get {
                return ResourceManager.GetString("SVHistory_Create_Error", resourceCulture);
            }
        }
        
        public static string SVHistory_Delete_Debug {
            get {
                return ResourceManager.GetString("SVHistory_Delete_Debug", resourceCulture);
            }
        }
        
        public static string SVHistory_DocumentNotFound {
            get {
                return ResourceManager.GetString("SVHistory_DocumentNotFound", resourceCulture);
            }
        }
        
        public static string SVHistory_Error_ITagNotFound {
            get {
                return ResourceManager.GetString("SVHistory_Error_ITagNotFound", resourceCulture);
            }
        }
        
        public static string SVHistory_Error_TagNotFound {
            get {
                return ResourceManager.GetString("SVHistory_Error_TagNotFound", resourceCulture);
            }
        }
        
        public static string SVHistory_Exception {
            get {
                return ResourceManager.GetString("SVHistory_Exception", resourceCulture);
            }
        }
        
        public static string SVHistory_ExportTagHistoric_Blank_Fields_Error {
            get {
                return ResourceManager.GetString("SVHistory_ExportTagHistoric_Blank_Fields_Error", resourceCulture);
            }
        }
        
        public static string SVHistory_ExportTagHistoric_Error {
            get {
                return ResourceManager.GetString("SVHistory_ExportTagHistoric_Error", resourceCulture);
            }
        }
        
        public static string SVHistory_ExportTagHistoric_Invalid_Fields_Error {
            get {
                return ResourceManager.GetString("SVHistory_ExportTagHistoric_Invalid_Fields_Error", resourceCulture);
            }
        }
        
        public static string SVHistory_InvalidParameter {
            get {
                return ResourceManager.GetString("SVHistory_InvalidParameter", resourceCulture);
            }
        }
        
        public static string SVHistory_InvalidParameter1 {
            get {
                return ResourceManager.GetString("SVHistory_InvalidParameter1", resourceCulture);
            }
        }
        
        public static string SVHistory_RemoveTags_Debug {
            get {
                return ResourceManager.GetString("SVHistory_RemoveTags_Debug", resourceCulture);
            }
        }
        
        public static string SVHistory_RemoveTags_NotConfigured {
            get {
                return ResourceManager.GetString("SVHistory_RemoveTags_NotConfigured", resourceCulture);
            }
        }
        
        public static string SView_IntervalFieldName {
            get {
                return ResourceManager.GetString("SView_IntervalFieldName", resourceCulture);
            }
        }
        
        public static string Sview_Servce_Interval {
            get {
                return ResourceManager.GetString("Sview_Servce_Interval", resourceCulture);
            }
        }
        
        public static string SVIntegration_Error_Exception {
            get {
                return ResourceManager.GetString("SVIntegration_Error_Exception", resourceCulture);
            }
        }
        
        public static string SVIntegration_Error_FileNotExist {
            get {
                return ResourceManager.GetString("SVIntegration_Error_FileNotExist", resourceCulture);
            }
        }
        
        public static string SVIntegration_Error_InvalidExtension {
            get {
                return ResourceManager.GetString("SVIntegration_Error_InvalidExtension", resourceCulture);
            }
        }
        
        public static string SVIntegration_Error_NodeNotExist {
            get {
                return ResourceManager.GetString("SVIntegration_Error_NodeNotExist", resourceCulture);
            }
        }
        
        public static string SVIntegration_Error_StartsOrEndsWithWhitespace {
            get {
                return ResourceManager.GetString("SVIntegration_Error_StartsOrEndsWithWhitespace", resourceCulture);
            }
        }
        
        public static string SVIntegration_GetJsonValue_NoKey {
            get {
                return ResourceManager.GetString("SVIntegration_GetJsonValue_NoKey", resourceCulture);
            }
        }
        
        public static string SVIntegration_Info_NewFileCreated {
            get {
                return ResourceManager.GetString("SVIntegration_Info_NewFileCreated", resourceCulture);
            }
        }
        
        public static string SVMachineLearning_Execute_AlreadyExecuting {
            get {
                return ResourceManager.GetString("SVMachineLearning_Execute_AlreadyExecuting", resourceCulture);
            }
        }
        
        public static string SVMachineLearning_Execute_NoDocument {
            get {
                return ResourceManager.GetString("SVMachineLearning_Execute_NoDocument", resourceCulture);
            }
        }
        
        public static string SVMachineLearning_Execute_UnexpectedError {
            get {
                return ResourceManager.GetString("SVMachineLearning_Execute_UnexpectedError", resourceCulture);
            }
        }
        
        public static string SVMachineLearning_Run_FinishRun {
            get {
                return ResourceManager.GetString("SVMachineLearning_Run_FinishRun", resourceCulture);
            }
        }
        
        public static string SVMachineLearning_Run_StartRun {
            get {
                return ResourceManager.GetString("SVMachineLearning_Run_StartRun", resourceCulture);
            }
        }
        
        public static string SVMachineLearning_Train_AlreadyTrainning {
            get {
                return ResourceManager.GetString("SVMachineLearning_Train_AlreadyTrainning", resourceCulture);
            }
        }
        
        public static string SVMachineLearning_Train_FinishTrain {
            get {
                return ResourceManager.GetString("SVMachineLearning_Train_FinishTrain", resourceCulture);
            }
        }
        
        public static string SVMachineLearning_Train_NoDocument {
            get {
                return ResourceManager.GetString("SVMachineLearning_Train_NoDocument", resourceCulture);
            }
        }
        
        public static string SVMachineLearning_Train_StartTrain {
            get {
                return ResourceManager.GetString("SVMachineLearning_Train_StartTrain", resourceCulture);
            }
        }
        
        public static string SVMachineLearning_Train_UnexpectedError {
            get {
                return ResourceManager.GetString("SVMachineLearning_Train_UnexpectedError", resourceCulture);
            }
        }
        
        public static string SVMath_CircleArea_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_CircleArea_RuntimeLogger_Msg01", resourceCulture);
            }
        }
        
        public static string SVMath_CircleSectorArea_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_CircleSectorArea_RuntimeLogger_Msg01", resourceCulture);
            }
        }
        
        public static string SVMath_CircleSectorArea_RuntimeLogger_Msg02 {
            get {
                return ResourceManager.GetString("SVMath_CircleSectorArea_RuntimeLogger_Msg02", resourceCulture);
            }
        }
        
        public static string SVMath_CylinderVolume_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_CylinderVolume_RuntimeLogger_Msg01", resourceCulture);
            }
        }
        
        public static string SVMath_CylinderVolume_RuntimeLogger_Msg02 {
            get {
                return ResourceManager.GetString("SVMath_CylinderVolume_RuntimeLogger_Msg02", resourceCulture);
            }
        }
        
        public static string SVMath_PyramidVolume_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_PyramidVolume_RuntimeLogger_Msg01", resourceCulture);
            }
        }
        
        public static string SVMath_PyramidVolume_RuntimeLogger_Msg02 {
            get {
                return ResourceManager.GetString("SVMath_PyramidVolume_RuntimeLogger_Msg02", resourceCulture);
            }
        }
        
        public static string SVMath_RectangleArea_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_RectangleArea_RuntimeLogger_Msg01", resourceCulture);
            }
        }
        
        public static string SVMath_RectangleArea_RuntimeLogger_Msg02 {
            get {
                return ResourceManager.GetString("SVMath_RectangleArea_RuntimeLogger_Msg02", resourceCulture);
            }
        }
        
        public static string SVMath_SphereArea_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_SphereArea_RuntimeLogger_Msg01", resourceCulture);
            }
        }
        
        public static string SVMath_SphereVolume_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_SphereVolume_RuntimeLogger_Msg01", resourceCulture);
            }
        }
        
        public static string SVMath_SquareArea_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_SquareArea_RuntimeLogger_Msg01", resourceCulture);
            }
        }
        
        public static string SVMath_SquareAreaDiagonal_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_SquareAreaDiagonal_RuntimeLogger_Msg01", resourceCulture);
            }
        }
        
        public static string SVMath_TrapezoidArea_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_TrapezoidArea_RuntimeLogger_Msg01", resourceCulture);
            }
        }
        
        public static string SVMath_TrapezoidArea_RuntimeLogger_Msg02 {
            get {
                return ResourceManager.GetString("SVMath_TrapezoidArea_RuntimeLogger_Msg02", resourceCulture);
            }
        }
        
        public static string SVMath_TriangleArea_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_TriangleArea_RuntimeLogger_Msg01", resourceCulture);
            }
        }
        
        public static string SVMath_TriangleArea_RuntimeLogger_Msg02 {
            get {
                return ResourceManager.GetString("SVMath_TriangleArea_RuntimeLogger_Msg02", resourceCulture);
            }
        }
        
        public static string SVMath_TubeCylinderVolume_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_TubeCylinderVolume_RuntimeLogger_Msg01", resourceCulture);
            }
        }
        
        public static string SVMath_TubeCylinderVolume_RuntimeLogger_Msg02 {
            get {
                return ResourceManager.GetString("SVMath_TubeCylinderVolume_RuntimeLogger_Msg02", resourceCulture);
            }
        }
        
        public static string SVRecipe_AppendTags_InvalidTag {
            get {
                return ResourceManager.GetString("SVRecipe_AppendTags_InvalidTag", resourceCulture);
            }
        }
        
        public static string SVRecipe_Error_DocNotFound {
            get {
                return ResourceManager.GetString("SVRecipe_Error_DocNotFound", resourceCulture);
            }
        }
        
        public static string SVRecipe_Error_EmptyDocName {
            get {
                return ResourceManager.GetString("SVRecipe_Error_EmptyDocName", resourceCulture);
            }
        }
        
        public static string SVRecipe_Exception {
            get {
                return ResourceManager.GetString("SVRecipe_Exception", resourceCulture);
            }
        }
        
        public static string SVRecipe_SuccessfulSave {
            get {
                return ResourceManager.GetString("SVRecipe_SuccessfulSave", resourceCulture);
            }
        }
        
        public static string SVReport_SaveFile_InvalidPath {
            get {
                return ResourceManager.GetString("SVReport_SaveFile_InvalidPath", resourceCulture);
            }
        }
        
        public static string SVRuleBasedSystem_Run_UnexpectedException {
            get {
                return ResourceManager.GetString("SVRuleBasedSystem_Run_UnexpectedException", resourceCulture);
            }
        }
        
        public static string SVSecurity_GetAuditData_InvalidFormat {
            get {
                return ResourceManager.GetString("SVSecurity_GetAuditData_InvalidFormat", resourceCulture);
            }
        }
        
        public static string SVSecurity_SaveAuditAdFile_EmptyPath {
            get {
                return ResourceManager.GetString("SVSecurity_SaveAuditAdFile_EmptyPath", resourceCulture);
            }
        }
        
        public static string SVSecurity_SaveAuditAsFile_CannotFindCertificate {
            get {
                return ResourceManager.GetString("SVSecurity_SaveAuditAsFile_CannotFindCertificate", resourceCulture);
            }
        }
        
        public static string SVSecurity_SaveAuditAsFile_CannotRetrieveAuditData {
            get {
                return ResourceManager.GetString("SVSecurity_SaveAuditAsFile_CannotRetrieveAuditData", resourceCulture);
            }
        }
        
        public static string SVSecurity_SaveAuditAsFile_CannotRetrievePrivateKey {
            get {
                return ResourceManager.GetString("SVSecurity_SaveAuditAsFile_CannotRetrievePrivateKey", resourceCulture);
            }
        }
        
        public static string SVSecurity_SaveAuditAsFile_Exception {
            get {
                return ResourceManager.GetString("SVSecurity_SaveAuditAsFile_Exception", resourceCulture);
            }
        }
        
        public static string SVSecurity_SaveAuditAsFile_Signed {
            get {
                return ResourceManager.GetString("SVSecurity_SaveAuditAsFile_Signed", resourceCulture);
            }
        }
        
        public static string SVSecurity_SaveAuditAsFile_Success {
            get {
                return ResourceManager.GetString("SVSecurity_SaveAuditAsFile_Success", resourceCulture);
            }
        }
        
        public static string SVSecurity_VerifyAuditSignature_Exception {
            get {
                return ResourceManager.GetString("SVSecurity_VerifyAuditSignature_Exception", resourceCulture);
            }
        }
        
        public static string SVTag_RemoveTagCommunication_Debug {
            get {
                return ResourceManager.GetString("SVTag_RemoveTagCommunication_Debug", resourceCulture);
            }
        }
        
        public static string SVTag_RemoveTagCommunication_TagNoComm {
            get {
                return ResourceManager.GetString("SVTag_RemoveTagCommunication_TagNoComm", resourceCulture);
            }
        }
        
        public static string SVTags_CopyTypeError {
            get {
                return ResourceManager.GetString("SVTags_CopyTypeError", resourceCulture);
            }
        }
        
        public static string SVTags_CopyTypeError2 {
            get {
                return ResourceManager.GetString("SVTags_CopyTypeError2", resourceCulture);
            }
        }
        
        public static string SVTags_Create_Debug {
            get {
                return ResourceManager.GetString("SVTags_Create_Debug", resourceCulture);
            }
        }
        
        public static string SVTags_Create_TagExists {
            get {
                return ResourceManager.GetString("SVTags_Create_TagExists", resourceCulture);
            }
        }
        
        public static string SVTags_Create_DocumentNameTooLong {
            get {
                return ResourceManager.GetString("SVTags_Create_DocumentNameTooLong", resourceCulture);
            }
        }
        
        public static string SVTags_CreateArray_Debug {
            get {
                return ResourceManager.GetString("SVTags_CreateArray_Debug", resourceCulture);
            }
        }
        
        public static string SVTags_CreateDynamicTag_Debug {
            get {
                return ResourceManager.GetString("SVTags_CreateDynamicTag_Debug", resourceCulture);
            }
        }
        
        public static string SVTags_CreateTag_Debug {
            get {
                return ResourceManager.GetString("SVTags_CreateTag_Debug", resourceCulture);
            }
        }
        
        public static string SVTags_CreateTag_DocNotExists {
            get {
                return ResourceManager.GetString("SVTags_CreateTag_DocNotExists", resourceCulture);
            }
        }
        
        public static string SVTags_CreateTag_TagExists {
            get {
                return ResourceManager.GetString("SVTags_CreateTag_TagExists", resourceCulture);
            }
        }
        
        public static string SVTags_CreateTag_TypeNotExists {
            get {
                return ResourceManager.GetString("SVTags_CreateTag_TypeNotExists", resourceCulture);
            }
        }
        
        public static string SVTags_CreateTagsGroup_DocumentExits {
            get {
                return ResourceManager.GetString("SVTags_CreateTagsGroup_DocumentExits", resourceCulture);
            }
        }
        
        public static string SVTags_DeleteTag_Debug {
            get {
                return ResourceManager.GetString("SVTags_DeleteTag_Debug", resourceCulture);
            }
        }
        
        public static string SVTags_DeleteTag_SystemTag {
            get {
                return ResourceManager.GetString("SVTags_DeleteTag_SystemTag", resourceCulture);
            }
        }
        
        public static string SVTags_DeleteTag_TagNotExists {
            get {
                return ResourceManager.GetString("SVTags_DeleteTag_TagNotExists", resourceCulture);
            }
        }
        
        public static string SVTags_DocumentNotFound {
            get {
                return ResourceManager.GetString("SVTags_DocumentNotFound", resourceCulture);
            }
        }
        
        public static string SVTags_DuplicatedEmail {
            get {
                return ResourceManager.GetString("SVTags_DuplicatedEmail", resourceCulture);
            }
        }
        
        public static string SVTags_DuplicatedNotification {
            get {
                return ResourceManager.GetString("SVTags_DuplicatedNotification", resourceCulture);
            }
        }
        
        public static string SVTags_DuplicatedWhatsApp {
            get {
                return ResourceManager.GetString("SVTags_DuplicatedWhatsApp", resourceCulture);
            }
        }
        
        public static string SVTags_EmptyNotification {
            get {
                return ResourceManager.GetString("SVTags_EmptyNotification", resourceCulture);
            }
        }
        
        public static string SVTags_EmptyTagsGroup {
            get {
                return ResourceManager.GetString("SVTags_EmptyTagsGroup", resourceCulture);
            }
        }
        
        public static string SVTags_Excecption {
            get {
                return ResourceManager.GetString("SVTags_Excecption", resourceCulture);
            }
        }
        
        public static string SVTags_Exception {
            get {
                return ResourceManager.GetString("SVTags_Exception", resourceCulture);
            }
        }
        
        public static string SVTags_Exception_AlreadyUsedTag {
            get {
                return ResourceManager.GetString("SVTags_Exception_AlreadyUsedTag", resourceCulture);
            }
        }
        
        public static string SVTags_Exception_InvalidCharacteres {
            get {
                return ResourceManager.GetString("SVTags_Exception_InvalidCharacteres", resourceCulture);
            }
        }
        
        public static string SVTags_GetAlarmInfo_NoTag {
            get {
                return ResourceManager.GetString("SVTags_GetAlarmInfo_NoTag", resourceCulture);
            }
        }
        
        public static string SVTags_GetCommunicationInfo_NoTag {
            get {
                return ResourceManager.GetString("SVTags_GetCommunicationInfo_NoTag", resourceCulture);
            }
        }
        
        public static string SVTags_GetListOfTags_DocNotFound {
            get {
                return ResourceManager.GetString("SVTags_GetListOfTags_DocNotFound", resourceCulture);
            }
        }
        
        public static string SVTags_GetSimulationInfo_NoSimulation {
            get {
                return ResourceManager.GetString("SVTags_GetSimulationInfo_NoSimulation", resourceCulture);
            }
        }
        
        public static string SVTags_GetSimulationInfo_NoTag {
            get {
                return ResourceManager.GetString("SVTags_GetSimulationInfo_NoTag", resourceCulture);
            }
        }
        
        public static string SVTags_InvalidCharacteres {
            get {
                return ResourceManager.GetString("SVTags_InvalidCharacteres", resourceCulture);
            }
        }
        
        public static string SVTags_InvalidEmail {
            get {
                return ResourceManager.GetString("SVTags_InvalidEmail", resourceCulture);
            }
        }
        
        public static string SVTags_InvalidNotification {
            get {
                return ResourceManager.GetString("SVTags_InvalidNotification", resourceCulture);
            }
        }
        
        public static string SVTags_InvalidParam {
            get {
                return ResourceManager.GetString("SVTags_InvalidParam", resourceCulture);
            }
        }
        
        public static string SVTags_InvalidProperty {
            get {
                return ResourceManager.GetString("SVTags_InvalidProperty", resourceCulture);
            }
        }
        
        public static string SVTags_InvalidPropertyValue {
            get {
                return ResourceManager.GetString("SVTags_InvalidPropertyValue", resourceCulture);
            }
        }
        
        public static string SVTags_InvalidTagsGroup {
            get {
                return ResourceManager.GetString("SVTags_InvalidTagsGroup", resourceCulture);
            }
        }
        
        public static string SVTags_InvalidWhatsApp {
            get {
                return ResourceManager.GetString("SVTags_InvalidWhatsApp", resourceCulture);
            }
        }
        
        public static string SVTags_SaveHist_Error_NoTag {
            get {
                return ResourceManager.GetString("SVTags_SaveHist_Error_NoTag", resourceCulture);
            }
        }
        
        public static string SVTags_SaveHist_Error_Param {
            get {
                return ResourceManager.GetString("SVTags_SaveHist_Error_Param", resourceCulture);
            }
        }
        
        public static string SVTagsFilter_InvalidParam {
            get {
                return ResourceManager.GetString("SVTagsFilter_InvalidParam", resourceCulture);
            }
        }
        
        public static string Symbol_Empty {
            get {
                return ResourceManager.GetString("Symbol_Empty", resourceCulture);
            }
        }
        
        public static string Symbol_NotExist {
            get {
                return ResourceManager.GetString("Symbol_NotExist", resourceCulture);
            }
        }
        
        public static string Symbol_Search_Wait {
            get {
                return ResourceManager.GetString("Symbol_Search_Wait", resourceCulture);
            }
        }
        
        public static string Symbol_Web_Error_Exception {
            get {
                return ResourceManager.GetString("Symbol_Web_Error_Exception", resourceCulture);
            }
        }
        
        public static string Symbol_Web_Error_NotFound {
            get {
                return ResourceManager.GetString("Symbol_Web_Error_NotFound", resourceCulture);
            }
        }
        
        public static string SymbolBrowser_Title {
            get {
                return ResourceManager.GetString("SymbolBrowser_Title", resourceCulture);
            }
        }
        
        public static string SymbolLibraryEditor_Name {
            get {
                return ResourceManager.GetString("SymbolLibraryEditor_Name", resourceCulture);
            }
        }
        
        public static string System_MemoryUsageInstall {
            get {
                return ResourceManager.GetString("System_MemoryUsageInstall", resourceCulture);
            }
        }
        
        public static string System_MemoryUsageProject {
            get {
                return ResourceManager.GetString("System_MemoryUsageProject", resourceCulture);
            }
        }
        
        public static string System_OutOfMemoryInstallFolder {
            get {
                return ResourceManager.GetString("System_OutOfMemoryInstallFolder", resourceCulture);
            }
        }
        
        public static string System_OutOfMemoryProjectFolder {
            get {
                return ResourceManager.GetString("System_OutOfMemoryProjectFolder", resourceCulture);
            }
        }
        
        public static string SystemResource {
            get {
                return ResourceManager.GetString("SystemResource", resourceCulture);
            }
        }
        
        public static string SystemResource_CpuUsage {
            get {
                return ResourceManager.GetString("SystemResource_CpuUsage", resourceCulture);
            }
        }
        
        public static string SystemResource_MemoryUsage {
            get {
                return ResourceManager.GetString("SystemResource_MemoryUsage", resourceCulture);
            }
        }
        
        public static string SystemResource_RuntimeClose {
            get {
                return ResourceManager.GetString("SystemResource_RuntimeClose", resourceCulture);
            }
        }
        
        public static string SystemResource_SuiteClose {
            get {
                return ResourceManager.GetString("SystemResource_SuiteClose", resourceCulture);
            }
        }
        
        public static string SystemResourceMsg {
            get {
                return ResourceManager.GetString("SystemResourceMsg", resourceCulture);
            }
        }
        
        public static string SystemTags_CantBeDeleted {
            get {
                return ResourceManager.GetString("SystemTags_CantBeDeleted", resourceCulture);
            }
        }
        
        public static string SystemTags_CantBeRenamed {
            get {
                return ResourceManager.GetString("SystemTags_CantBeRenamed", resourceCulture);
            }
        }
        
        public static string SystemTemplate_Cloning {
            get {
                return ResourceManager.GetString("SystemTemplate_Cloning", resourceCulture);
            }
        }
        
        public static string SystemTemplate_Save_ErrorFolder {
            get {
                return ResourceManager.GetString("SystemTemplate_Save_ErrorFolder", resourceCulture);
            }
        }
        
        public static string TabConfigHeaderConfig {
            get {
                return ResourceManager.GetString("TabConfigHeaderConfig", resourceCulture);
            }
        }
        
        public static string TabConfigHeaderGrid {
            get {
                return ResourceManager.GetString("TabConfigHeaderGrid", resourceCulture);
            }
        }
        
        public static string TabConfigTBEnabled {
            get {
                return ResourceManager.GetString("TabConfigTBEnabled", resourceCulture);
            }
        }
        
        public static string TabConfigTBHeader {
            get {
                return ResourceManager.GetString("TabConfigTBHeader", resourceCulture);
            }
        }
        
        public static string TabConfigTBPath {
            get {
                return ResourceManager.GetString("TabConfigTBPath", resourceCulture);
            }
        }
        
        public static string TabConfigTBVisibility {
            get {
                return ResourceManager.GetString("TabConfigTBVisibility", resourceCulture);
            }
        }
        
        public static string TabDialogHeader {
            get {
                return ResourceManager.GetString("TabDialogHeader", resourceCulture);
            }
        }
        
        public static string TabDialogPath {
            get {
                return ResourceManager.GetString("TabDialogPath", resourceCulture);
            }
        }
        
        public static string TableReportEditorReference_Info {
            get {
                return ResourceManager.GetString("TableReportEditorReference_Info", resourceCulture);
            }
        }
        
        public static string Tag_Count {
            get {
                return ResourceManager.GetString("Tag_Count", resourceCulture);
            }
        }
        
        public static string Tag_Duplicated {
            get {
                return ResourceManager.GetString("Tag_Duplicated", resourceCulture);
            }
        }
        
        public static string Tag_ImportFail {
            get {
                return ResourceManager.GetString("Tag_ImportFail", resourceCulture);
            }
        }
        
        public static string Tag_notFound {
            get {
                return ResourceManager.GetString("Tag_notFound", resourceCulture);
            }
        }
        
        public static string Tag_SameName {
            get {
                return ResourceManager.GetString("Tag_SameName", resourceCulture);
            }
        }
        
        public static string Tag_Save_Error_Name {
            get {
                return ResourceManager.GetString("Tag_Save_Error_Name", resourceCulture);
            }
        }
        
        public static string TagAutoCompleteBoxInvalidTag {
            get {
                return ResourceManager.GetString("TagAutoCompleteBoxInvalidTag", resourceCulture);
            }
        }
        
        public static string TagBrowser_Title {
            get {
                return ResourceManager.GetString("TagBrowser_Title", resourceCulture);
            }
        }
        
        public static string TagBrowserDlgTitle {
            get {
                return ResourceManager.GetString("TagBrowserDlgTitle", resourceCulture);
            }
        }
        
        public static string TagComboBoxDim0 {
            get {
                return ResourceManager.GetString("TagComboBoxDim0", resourceCulture);
            }
        }
    }
}
