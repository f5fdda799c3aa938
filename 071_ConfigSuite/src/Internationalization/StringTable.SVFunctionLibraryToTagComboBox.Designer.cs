namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string SVFunctionLibrary_SVRuleBasedSystem_StopAllFlowcharts {
            get {
                return ResourceManager.GetString("SVFunctionLibrary_SVRuleBasedSystem_StopAllFlowcharts", tCLgPv2USF);
            }
        }
        
        public static string SVFunctionLibrary_SVRuleBasedSystem_StopFlowchart {
            get {
                return ResourceManager.GetString("SVFunctionLibrary_SVRuleBasedSystem_StopFlowchart", tCLgPv2USF);
            }
        }
        
        public static string SVFunctionLibrary_SVSecurity_ValidateTFACode {
            get {
                return ResourceManager.GetString("SVFunctionLibrary_SVSecurity_ValidateTFACode", tCLgPv2USF);
            }
        }
        
        public static string SVGraphics_SaveAllAsHTML_MultipleCalls {
            get {
                return ResourceManager.GetString("SVGraphics_SaveAllAsHTML_MultipleCalls", tCLgPv2USF);
            }
        }
        
        public static string SVGraphics_SaveAllGraphicsAsHTML_Queueing {
            get {
                return ResourceManager.GetString("SVGraphics_SaveAllGraphicsAsHTML_Queueing", tCLgPv2USF);
            }
        }
        
        public static string SVGraphics_SaveAllGraphicsAsHTML_Saving {
            get {
                return ResourceManager.GetString("SVGraphics_SaveAllGraphicsAsHTML_Saving", tCLgPv2USF);
            }
        }
        
        public static string SVGraphics_SaveAllTemplatesAsHTML_Queueing {
            get {
                return ResourceManager.GetString("SVGraphics_SaveAllTemplatesAsHTML_Queueing", tCLgPv2USF);
            }
        }
        
        public static string SVGraphics_SaveAllTemplatesAsHTML_Saving {
            get {
                return ResourceManager.GetString("SVGraphics_SaveAllTemplatesAsHTML_Saving", tCLgPv2USF);
            }
        }
        
        public static string SVGraphics_SaveAsHTML_FinishedSavingImages {
            get {
                return ResourceManager.GetString("SVGraphics_SaveAsHTML_FinishedSavingImages", tCLgPv2USF);
            }
        }
        
        public static string SVGraphics_SaveAsHTML_StartingSavingImages {
            get {
                return ResourceManager.GetString("SVGraphics_SaveAsHTML_StartingSavingImages", tCLgPv2USF);
            }
        }
        
        public static string SVGraphics_SaveGraphicAsHTML_AlreadyQueued {
            get {
                return ResourceManager.GetString("SVGraphics_SaveGraphicAsHTML_AlreadyQueued", tCLgPv2USF);
            }
        }
        
        public static string SVGraphics_SaveGraphicAsHTML_AlreadySaving {
            get {
                return ResourceManager.GetString("SVGraphics_SaveGraphicAsHTML_AlreadySaving", tCLgPv2USF);
            }
        }
        
        public static string SVGraphics_SaveGraphicAsHTML_Queueing {
            get {
                return ResourceManager.GetString("SVGraphics_SaveGraphicAsHTML_Queueing", tCLgPv2USF);
            }
        }
        
        public static string SVGraphics_SaveTemplateAsHTML_AlreadyQueued {
            get {
                return ResourceManager.GetString("SVGraphics_SaveTemplateAsHTML_AlreadyQueued", tCLgPv2USF);
            }
        }
        
        public static string SVGraphics_SaveTemplateAsHTML_AlreadySaving {
            get {
                return ResourceManager.GetString("SVGraphics_SaveTemplateAsHTML_AlreadySaving", tCLgPv2USF);
            }
        }
        
        public static string SVGraphics_SaveTemplateAsHTML_Queueing {
            get {
                return ResourceManager.GetString("SVGraphics_SaveTemplateAsHTML_Queueing", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_AppendTags_AlreadyConfigured {
            get {
                return ResourceManager.GetString("SVHistory_AppendTags_AlreadyConfigured", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_AppendTags_AlreadyConfiguredAnotherDoc {
            get {
                return ResourceManager.GetString("SVHistory_AppendTags_AlreadyConfiguredAnotherDoc", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_AppendTags_Debug {
            get {
                return ResourceManager.GetString("SVHistory_AppendTags_Debug", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_AppendTags_TagNotExist {
            get {
                return ResourceManager.GetString("SVHistory_AppendTags_TagNotExist", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_Create_Debug {
            get {
                return ResourceManager.GetString("SVHistory_Create_Debug", tCLgPv2USF);
            }
        }
        
        public static string SVHIstory_Create_DocumentExits {
            get {
                return ResourceManager.GetString("SVHIstory_Create_DocumentExits", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_Create_Error {
            get {
                return ResourceManager.GetString("SVHistory_Create_Error", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_Delete_Debug {
            get {
                return ResourceManager.GetString("SVHistory_Delete_Debug", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_DocumentNotFound {
            get {
                return ResourceManager.GetString("SVHistory_DocumentNotFound", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_Error_ITagNotFound {
            get {
                return ResourceManager.GetString("SVHistory_Error_ITagNotFound", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_Error_TagNotFound {
            get {
                return ResourceManager.GetString("SVHistory_Error_TagNotFound", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_Exception {
            get {
                return ResourceManager.GetString("SVHistory_Exception", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_ExportTagHistoric_Blank_Fields_Error {
            get {
                return ResourceManager.GetString("SVHistory_ExportTagHistoric_Blank_Fields_Error", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_ExportTagHistoric_Error {
            get {
                return ResourceManager.GetString("SVHistory_ExportTagHistoric_Error", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_ExportTagHistoric_Invalid_Fields_Error {
            get {
                return ResourceManager.GetString("SVHistory_ExportTagHistoric_Invalid_Fields_Error", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_InvalidParameter {
            get {
                return ResourceManager.GetString("SVHistory_InvalidParameter", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_InvalidParameter1 {
            get {
                return ResourceManager.GetString("SVHistory_InvalidParameter1", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_RemoveTags_Debug {
            get {
                return ResourceManager.GetString("SVHistory_RemoveTags_Debug", tCLgPv2USF);
            }
        }
        
        public static string SVHistory_RemoveTags_NotConfigured {
            get {
                return ResourceManager.GetString("SVHistory_RemoveTags_NotConfigured", tCLgPv2USF);
            }
        }
        
        public static string SView_IntervalFieldName {
            get {
                return ResourceManager.GetString("SView_IntervalFieldName", tCLgPv2USF);
            }
        }
        
        public static string Sview_Servce_Interval {
            get {
                return ResourceManager.GetString("Sview_Servce_Interval", tCLgPv2USF);
            }
        }
        
        public static string SVIntegration_Error_Exception {
            get {
                return ResourceManager.GetString("SVIntegration_Error_Exception", tCLgPv2USF);
            }
        }
        
        public static string SVIntegration_Error_FileNotExist {
            get {
                return ResourceManager.GetString("SVIntegration_Error_FileNotExist", tCLgPv2USF);
            }
        }
        
        public static string SVIntegration_Error_InvalidExtension {
            get {
                return ResourceManager.GetString("SVIntegration_Error_InvalidExtension", tCLgPv2USF);
            }
        }
        
        public static string SVIntegration_Error_NodeNotExist {
            get {
                return ResourceManager.GetString("SVIntegration_Error_NodeNotExist", tCLgPv2USF);
            }
        }
        
        public static string SVIntegration_Error_StartsOrEndsWithWhitespace {
            get {
                return ResourceManager.GetString("SVIntegration_Error_StartsOrEndsWithWhitespace", tCLgPv2USF);
            }
        }
        
        public static string SVIntegration_GetJsonValue_NoKey {
            get {
                return ResourceManager.GetString("SVIntegration_GetJsonValue_NoKey", tCLgPv2USF);
            }
        }
        
        public static string SVIntegration_Info_NewFileCreated {
            get {
                return ResourceManager.GetString("SVIntegration_Info_NewFileCreated", tCLgPv2USF);
            }
        }
        
        public static string SVMachineLearning_Execute_AlreadyExecuting {
            get {
                return ResourceManager.GetString("SVMachineLearning_Execute_AlreadyExecuting", tCLgPv2USF);
            }
        }
        
        public static string SVMachineLearning_Execute_NoDocument {
            get {
                return ResourceManager.GetString("SVMachineLearning_Execute_NoDocument", tCLgPv2USF);
            }
        }
        
        public static string SVMachineLearning_Execute_UnexpectedError {
            get {
                return ResourceManager.GetString("SVMachineLearning_Execute_UnexpectedError", tCLgPv2USF);
            }
        }
        
        public static string SVMachineLearning_Run_FinishRun {
            get {
                return ResourceManager.GetString("SVMachineLearning_Run_FinishRun", tCLgPv2USF);
            }
        }
        
        public static string SVMachineLearning_Run_StartRun {
            get {
                return ResourceManager.GetString("SVMachineLearning_Run_StartRun", tCLgPv2USF);
            }
        }
        
        public static string SVMachineLearning_Train_AlreadyTrainning {
            get {
                return ResourceManager.GetString("SVMachineLearning_Train_AlreadyTrainning", tCLgPv2USF);
            }
        }
        
        public static string SVMachineLearning_Train_FinishTrain {
            get {
                return ResourceManager.GetString("SVMachineLearning_Train_FinishTrain", tCLgPv2USF);
            }
        }
        
        public static string SVMachineLearning_Train_NoDocument {
            get {
                return ResourceManager.GetString("SVMachineLearning_Train_NoDocument", tCLgPv2USF);
            }
        }
        
        public static string SVMachineLearning_Train_StartTrain {
            get {
                return ResourceManager.GetString("SVMachineLearning_Train_StartTrain", tCLgPv2USF);
            }
        }
        
        public static string SVMachineLearning_Train_UnexpectedError {
            get {
                return ResourceManager.GetString("SVMachineLearning_Train_UnexpectedError", tCLgPv2USF);
            }
        }
        
        public static string SVMath_CircleArea_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_CircleArea_RuntimeLogger_Msg01", tCLgPv2USF);
            }
        }
        
        public static string SVMath_CircleSectorArea_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_CircleSectorArea_RuntimeLogger_Msg01", tCLgPv2USF);
            }
        }
        
        public static string SVMath_CircleSectorArea_RuntimeLogger_Msg02 {
            get {
                return ResourceManager.GetString("SVMath_CircleSectorArea_RuntimeLogger_Msg02", tCLgPv2USF);
            }
        }
        
        public static string SVMath_CylinderVolume_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_CylinderVolume_RuntimeLogger_Msg01", tCLgPv2USF);
            }
        }
        
        public static string SVMath_CylinderVolume_RuntimeLogger_Msg02 {
            get {
                return ResourceManager.GetString("SVMath_CylinderVolume_RuntimeLogger_Msg02", tCLgPv2USF);
            }
        }
        
        public static string SVMath_PyramidVolume_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_PyramidVolume_RuntimeLogger_Msg01", tCLgPv2USF);
            }
        }
        
        public static string SVMath_PyramidVolume_RuntimeLogger_Msg02 {
            get {
                return ResourceManager.GetString("SVMath_PyramidVolume_RuntimeLogger_Msg02", tCLgPv2USF);
            }
        }
        
        public static string SVMath_RectangleArea_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_RectangleArea_RuntimeLogger_Msg01", tCLgPv2USF);
            }
        }
        
        public static string SVMath_RectangleArea_RuntimeLogger_Msg02 {
            get {
                return ResourceManager.GetString("SVMath_RectangleArea_RuntimeLogger_Msg02", tCLgPv2USF);
            }
        }
        
        public static string SVMath_SphereArea_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_SphereArea_RuntimeLogger_Msg01", tCLgPv2USF);
            }
        }
        
        public static string SVMath_SphereVolume_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_SphereVolume_RuntimeLogger_Msg01", tCLgPv2USF);
            }
        }
        
        public static string SVMath_SquareArea_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_SquareArea_RuntimeLogger_Msg01", tCLgPv2USF);
            }
        }
        
        public static string SVMath_SquareAreaDiagonal_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_SquareAreaDiagonal_RuntimeLogger_Msg01", tCLgPv2USF);
            }
        }
        
        public static string SVMath_TrapezoidArea_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_TrapezoidArea_RuntimeLogger_Msg01", tCLgPv2USF);
            }
        }
        
        public static string SVMath_TrapezoidArea_RuntimeLogger_Msg02 {
            get {
                return ResourceManager.GetString("SVMath_TrapezoidArea_RuntimeLogger_Msg02", tCLgPv2USF);
            }
        }
        
        public static string SVMath_TriangleArea_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_TriangleArea_RuntimeLogger_Msg01", tCLgPv2USF);
            }
        }
        
        public static string SVMath_TriangleArea_RuntimeLogger_Msg02 {
            get {
                return ResourceManager.GetString("SVMath_TriangleArea_RuntimeLogger_Msg02", tCLgPv2USF);
            }
        }
        
        public static string SVMath_TubeCylinderVolume_RuntimeLogger_Msg01 {
            get {
                return ResourceManager.GetString("SVMath_TubeCylinderVolume_RuntimeLogger_Msg01", tCLgPv2USF);
            }
        }
        
        public static string SVMath_TubeCylinderVolume_RuntimeLogger_Msg02 {
            get {
                return ResourceManager.GetString("SVMath_TubeCylinderVolume_RuntimeLogger_Msg02", tCLgPv2USF);
            }
        }
        
        public static string SVRecipe_AppendTags_InvalidTag {
            get {
                return ResourceManager.GetString("SVRecipe_AppendTags_InvalidTag", tCLgPv2USF);
            }
        }
        
        public static string SVRecipe_Error_DocNotFound {
            get {
                return ResourceManager.GetString("SVRecipe_Error_DocNotFound", tCLgPv2USF);
            }
        }
        
        public static string SVRecipe_Error_EmptyDocName {
            get {
                return ResourceManager.GetString("SVRecipe_Error_EmptyDocName", tCLgPv2USF);
            }
        }
        
        public static string SVRecipe_Exception {
            get {
                return ResourceManager.GetString("SVRecipe_Exception", tCLgPv2USF);
            }
        }
        
        public static string SVRecipe_SuccessfulSave {
            get {
                return ResourceManager.GetString("SVRecipe_SuccessfulSave", tCLgPv2USF);
            }
        }
        
        public static string SVReport_SaveFile_InvalidPath {
            get {
                return ResourceManager.GetString("SVReport_SaveFile_InvalidPath", tCLgPv2USF);
            }
        }
        
        public static string SVRuleBasedSystem_Run_UnexpectedException {
            get {
                return ResourceManager.GetString("SVRuleBasedSystem_Run_UnexpectedException", tCLgPv2USF);
            }
        }
        
        public static string SVSecurity_GetAuditData_InvalidFormat {
            get {
                return ResourceManager.GetString("SVSecurity_GetAuditData_InvalidFormat", tCLgPv2USF);
            }
        }
        
        public static string SVSecurity_SaveAuditAdFile_EmptyPath {
            get {
                return ResourceManager.GetString("SVSecurity_SaveAuditAdFile_EmptyPath", tCLgPv2USF);
            }
        }
        
        public static string SVSecurity_SaveAuditAsFile_CannotFindCertificate {
            get {
                return ResourceManager.GetString("SVSecurity_SaveAuditAsFile_CannotFindCertificate", tCLgPv2USF);
            }
        }
        
        public static string SVSecurity_SaveAuditAsFile_CannotRetrieveAuditData {
            get {
                return ResourceManager.GetString("SVSecurity_SaveAuditAsFile_CannotRetrieveAuditData", tCLgPv2USF);
            }
        }
        
        public static string SVSecurity_SaveAuditAsFile_CannotRetrievePrivateKey {
            get {
                return ResourceManager.GetString("SVSecurity_SaveAuditAsFile_CannotRetrievePrivateKey", tCLgPv2USF);
            }
        }
        
        public static string SVSecurity_SaveAuditAsFile_Exception {
            get {
                return ResourceManager.GetString("SVSecurity_SaveAuditAsFile_Exception", tCLgPv2USF);
            }
        }
        
        public static string SVSecurity_SaveAuditAsFile_Signed {
            get {
                return ResourceManager.GetString("SVSecurity_SaveAuditAsFile_Signed", tCLgPv2USF);
            }
        }
        
        public static string SVSecurity_SaveAuditAsFile_Success {
            get {
                return ResourceManager.GetString("SVSecurity_SaveAuditAsFile_Success", tCLgPv2USF);
            }
        }
        
        public static string SVSecurity_VerifyAuditSignature_Exception {
            get {
                return ResourceManager.GetString("SVSecurity_VerifyAuditSignature_Exception", tCLgPv2USF);
            }
        }
        
        public static string SVTag_RemoveTagCommunication_Debug {
            get {
                return ResourceManager.GetString("SVTag_RemoveTagCommunication_Debug", tCLgPv2USF);
            }
        }
        
        public static string SVTag_RemoveTagCommunication_TagNoComm {
            get {
                return ResourceManager.GetString("SVTag_RemoveTagCommunication_TagNoComm", tCLgPv2USF);
            }
        }
        
        public static string SVTags_CopyTypeError {
            get {
                return ResourceManager.GetString("SVTags_CopyTypeError", tCLgPv2USF);
            }
        }
        
        public static string SVTags_CopyTypeError2 {
            get {
                return ResourceManager.GetString("SVTags_CopyTypeError2", tCLgPv2USF);
            }
        }
        
        public static string SVTags_Create_Debug {
            get {
                return ResourceManager.GetString("SVTags_Create_Debug", tCLgPv2USF);
            }
        }
        
        public static string SVTags_Create_TagExists {
            get {
                return ResourceManager.GetString("SVTags_Create_TagExists", tCLgPv2USF);
            }
        }
        
        public static string SVTags_Create_DocumentNameTooLong {
            get {
                return ResourceManager.GetString("SVTags_Create_DocumentNameTooLong", tCLgPv2USF);
            }
        }
        
        public static string SVTags_CreateArray_Debug {
            get {
                return ResourceManager.GetString("SVTags_CreateArray_Debug", tCLgPv2USF);
            }
        }
        
        public static string SVTags_CreateDynamicTag_Debug {
            get {
                return ResourceManager.GetString("SVTags_CreateDynamicTag_Debug", tCLgPv2USF);
            }
        }
        
        public static string SVTags_CreateTag_Debug {
            get {
                return ResourceManager.GetString("SVTags_CreateTag_Debug", tCLgPv2USF);
            }
        }
        
        public static string SVTags_CreateTag_DocNotExists {
            get {
                return ResourceManager.GetString("SVTags_CreateTag_DocNotExists", tCLgPv2USF);
            }
        }
        
        public static string SVTags_CreateTag_TagExists {
            get {
                return ResourceManager.GetString("SVTags_CreateTag_TagExists", tCLgPv2USF);
            }
        }
        
        public static string SVTags_CreateTag_TypeNotExists {
            get {
                return ResourceManager.GetString("SVTags_CreateTag_TypeNotExists", tCLgPv2USF);
            }
        }
        
        public static string SVTags_CreateTagsGroup_DocumentExits {
            get {
                return ResourceManager.GetString("SVTags_CreateTagsGroup_DocumentExits", tCLgPv2USF);
            }
        }
        
        public static string SVTags_DeleteTag_Debug {
            get {
                return ResourceManager.GetString("SVTags_DeleteTag_Debug", tCLgPv2USF);
            }
        }
        
        public static string SVTags_DeleteTag_SystemTag {
            get {
                return ResourceManager.GetString("SVTags_DeleteTag_SystemTag", tCLgPv2USF);
            }
        }
        
        public static string SVTags_DeleteTag_TagNotExists {
            get {
                return ResourceManager.GetString("SVTags_DeleteTag_TagNotExists", tCLgPv2USF);
            }
        }
        
        public static string SVTags_DocumentNotFound {
            get {
                return ResourceManager.GetString("SVTags_DocumentNotFound", tCLgPv2USF);
            }
        }
        
        public static string SVTags_DuplicatedEmail {
            get {
                return ResourceManager.GetString("SVTags_DuplicatedEmail", tCLgPv2USF);
            }
        }
        
        public static string SVTags_DuplicatedNotification {
            get {
                return ResourceManager.GetString("SVTags_DuplicatedNotification", tCLgPv2USF);
            }
        }
        
        public static string SVTags_DuplicatedWhatsApp {
            get {
                return ResourceManager.GetString("SVTags_DuplicatedWhatsApp", tCLgPv2USF);
            }
        }
        
        public static string SVTags_EmptyNotification {
            get {
                return ResourceManager.GetString("SVTags_EmptyNotification", tCLgPv2USF);
            }
        }
        
        public static string SVTags_EmptyTagsGroup {
            get {
                return ResourceManager.GetString("SVTags_EmptyTagsGroup", tCLgPv2USF);
            }
        }
        
        public static string SVTags_Excecption {
            get {
                return ResourceManager.GetString("SVTags_Excecption", tCLgPv2USF);
            }
        }
        
        public static string SVTags_Exception {
            get {
                return ResourceManager.GetString("SVTags_Exception", tCLgPv2USF);
            }
        }
        
        public static string SVTags_Exception_AlreadyUsedTag {
            get {
                return ResourceManager.GetString("SVTags_Exception_AlreadyUsedTag", tCLgPv2USF);
            }
        }
        
        public static string SVTags_Exception_InvalidCharacteres {
            get {
                return ResourceManager.GetString("SVTags_Exception_InvalidCharacteres", tCLgPv2USF);
            }
        }
        
        public static string SVTags_GetAlarmInfo_NoTag {
            get {
                return ResourceManager.GetString("SVTags_GetAlarmInfo_NoTag", tCLgPv2USF);
            }
        }
        
        public static string SVTags_GetCommunicationInfo_NoTag {
            get {
                return ResourceManager.GetString("SVTags_GetCommunicationInfo_NoTag", tCLgPv2USF);
            }
        }
        
        public static string SVTags_GetListOfTags_DocNotFound {
            get {
                return ResourceManager.GetString("SVTags_GetListOfTags_DocNotFound", tCLgPv2USF);
            }
        }
        
        public static string SVTags_GetSimulationInfo_NoSimulation {
            get {
                return ResourceManager.GetString("SVTags_GetSimulationInfo_NoSimulation", tCLgPv2USF);
            }
        }
        
        public static string SVTags_GetSimulationInfo_NoTag {
            get {
                return ResourceManager.GetString("SVTags_GetSimulationInfo_NoTag", tCLgPv2USF);
            }
        }
        
        public static string SVTags_InvalidCharacteres {
            get {
                return ResourceManager.GetString("SVTags_InvalidCharacteres", tCLgPv2USF);
            }
        }
        
        public static string SVTags_InvalidEmail {
            get {
                return ResourceManager.GetString("SVTags_InvalidEmail", tCLgPv2USF);
            }
        }
        
        public static string SVTags_InvalidNotification {
            get {
                return ResourceManager.GetString("SVTags_InvalidNotification", tCLgPv2USF);
            }
        }
        
        public static string SVTags_InvalidParam {
            get {
                return ResourceManager.GetString("SVTags_InvalidParam", tCLgPv2USF);
            }
        }
        
        public static string SVTags_InvalidProperty {
            get {
                return ResourceManager.GetString("SVTags_InvalidProperty", tCLgPv2USF);
            }
        }
        
        public static string SVTags_InvalidPropertyValue {
            get {
                return ResourceManager.GetString("SVTags_InvalidPropertyValue", tCLgPv2USF);
            }
        }
        
        public static string SVTags_InvalidTagsGroup {
            get {
                return ResourceManager.GetString("SVTags_InvalidTagsGroup", tCLgPv2USF);
            }
        }
        
        public static string SVTags_InvalidWhatsApp {
            get {
                return ResourceManager.GetString("SVTags_InvalidWhatsApp", tCLgPv2USF);
            }
        }
        
        public static string SVTags_SaveHist_Error_NoTag {
            get {
                return ResourceManager.GetString("SVTags_SaveHist_Error_NoTag", tCLgPv2USF);
            }
        }
        
        public static string SVTags_SaveHist_Error_Param {
            get {
                return ResourceManager.GetString("SVTags_SaveHist_Error_Param", tCLgPv2USF);
            }
        }
        
        public static string SVTagsFilter_InvalidParam {
            get {
                return ResourceManager.GetString("SVTagsFilter_InvalidParam", tCLgPv2USF);
            }
        }
        
        public static string Symbol_Empty {
            get {
                return ResourceManager.GetString("Symbol_Empty", tCLgPv2USF);
            }
        }
        
        public static string Symbol_NotExist {
            get {
                return ResourceManager.GetString("Symbol_NotExist", tCLgPv2USF);
            }
        }
        
        public static string Symbol_Search_Wait {
            get {
                return ResourceManager.GetString("Symbol_Search_Wait", tCLgPv2USF);
            }
        }
        
        public static string Symbol_Web_Error_Exception {
            get {
                return ResourceManager.GetString("Symbol_Web_Error_Exception", tCLgPv2USF);
            }
        }
        
        public static string Symbol_Web_Error_NotFound {
            get {
                return ResourceManager.GetString("Symbol_Web_Error_NotFound", tCLgPv2USF);
            }
        }
        
        public static string SymbolBrowser_Title {
            get {
                return ResourceManager.GetString("SymbolBrowser_Title", tCLgPv2USF);
            }
        }
        
        public static string SymbolLibraryEditor_Name {
            get {
                return ResourceManager.GetString("SymbolLibraryEditor_Name", tCLgPv2USF);
            }
        }
        
        public static string System_MemoryUsageInstall {
            get {
                return ResourceManager.GetString("System_MemoryUsageInstall", tCLgPv2USF);
            }
        }
        
        public static string System_MemoryUsageProject {
            get {
                return ResourceManager.GetString("System_MemoryUsageProject", tCLgPv2USF);
            }
        }
        
        public static string System_OutOfMemoryInstallFolder {
            get {
                return ResourceManager.GetString("System_OutOfMemoryInstallFolder", tCLgPv2USF);
            }
        }
        
        public static string System_OutOfMemoryProjectFolder {
            get {
                return ResourceManager.GetString("System_OutOfMemoryProjectFolder", tCLgPv2USF);
            }
        }
        
        public static string SystemResource {
            get {
                return ResourceManager.GetString("SystemResource", tCLgPv2USF);
            }
        }
        
        public static string SystemResource_CpuUsage {
            get {
                return ResourceManager.GetString("SystemResource_CpuUsage", tCLgPv2USF);
            }
        }
        
        public static string SystemResource_MemoryUsage {
            get {
                return ResourceManager.GetString("SystemResource_MemoryUsage", tCLgPv2USF);
            }
        }
        
        public static string SystemResource_RuntimeClose {
            get {
                return ResourceManager.GetString("SystemResource_RuntimeClose", tCLgPv2USF);
            }
        }
        
        public static string SystemResource_SuiteClose {
            get {
                return ResourceManager.GetString("SystemResource_SuiteClose", tCLgPv2USF);
            }
        }
        
        public static string SystemResourceMsg {
            get {
                return ResourceManager.GetString("SystemResourceMsg", tCLgPv2USF);
            }
        }
        
        public static string SystemTags_CantBeDeleted {
            get {
                return ResourceManager.GetString("SystemTags_CantBeDeleted", tCLgPv2USF);
            }
        }
        
        public static string SystemTags_CantBeRenamed {
            get {
                return ResourceManager.GetString("SystemTags_CantBeRenamed", tCLgPv2USF);
            }
        }
        
        public static string SystemTemplate_Cloning {
            get {
                return ResourceManager.GetString("SystemTemplate_Cloning", tCLgPv2USF);
            }
        }
        
        public static string SystemTemplate_Save_ErrorFolder {
            get {
                return ResourceManager.GetString("SystemTemplate_Save_ErrorFolder", tCLgPv2USF);
            }
        }
        
        public static string TabConfigHeaderConfig {
            get {
                return ResourceManager.GetString("TabConfigHeaderConfig", tCLgPv2USF);
            }
        }
        
        public static string TabConfigHeaderGrid {
            get {
                return ResourceManager.GetString("TabConfigHeaderGrid", tCLgPv2USF);
            }
        }
        
        public static string TabConfigTBEnabled {
            get {
                return ResourceManager.GetString("TabConfigTBEnabled", tCLgPv2USF);
            }
        }
        
        public static string TabConfigTBHeader {
            get {
                return ResourceManager.GetString("TabConfigTBHeader", tCLgPv2USF);
            }
        }
        
        public static string TabConfigTBPath {
            get {
                return ResourceManager.GetString("TabConfigTBPath", tCLgPv2USF);
            }
        }
        
        public static string TabConfigTBVisibility {
            get {
                return ResourceManager.GetString("TabConfigTBVisibility", tCLgPv2USF);
            }
        }
        
        public static string TabDialogHeader {
            get {
                return ResourceManager.GetString("TabDialogHeader", tCLgPv2USF);
            }
        }
        
        public static string TabDialogPath {
            get {
                return ResourceManager.GetString("TabDialogPath", tCLgPv2USF);
            }
        }
        
        public static string TableReportEditorReference_Info {
            get {
                return ResourceManager.GetString("TableReportEditorReference_Info", tCLgPv2USF);
            }
        }
        
        public static string Tag_Count {
            get {
                return ResourceManager.GetString("Tag_Count", tCLgPv2USF);
            }
        }
        
        public static string Tag_Duplicated {
            get {
                return ResourceManager.GetString("Tag_Duplicated", tCLgPv2USF);
            }
        }
        
        public static string Tag_ImportFail {
            get {
                return ResourceManager.GetString("Tag_ImportFail", tCLgPv2USF);
            }
        }
        
        public static string Tag_notFound {
            get {
                return ResourceManager.GetString("Tag_notFound", tCLgPv2USF);
            }
        }
        
        public static string Tag_SameName {
            get {
                return ResourceManager.GetString("Tag_SameName", tCLgPv2USF);
            }
        }
        
        public static string Tag_Save_Error_Name {
            get {
                return ResourceManager.GetString("Tag_Save_Error_Name", tCLgPv2USF);
            }
        }
        
        public static string TagAutoCompleteBoxInvalidTag {
            get {
                return ResourceManager.GetString("TagAutoCompleteBoxInvalidTag", tCLgPv2USF);
            }
        }
        
        public static string TagBrowser_Title {
            get {
                return ResourceManager.GetString("TagBrowser_Title", tCLgPv2USF);
            }
        }
        
        public static string TagBrowserDlgTitle {
            get {
                return ResourceManager.GetString("TagBrowserDlgTitle", tCLgPv2USF);
            }
        }
        
        public static string TagComboBoxDim0 {
            get {
                return ResourceManager.GetString("TagComboBoxDim0", tCLgPv2USF);
            }
        }
    }
}
