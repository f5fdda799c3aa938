namespace ConfigSuite.Internationalization {
    using System;

    /// <summary>
    ///   Uma classe de recurso fortemente tipada, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Essa classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    public partial class StringTable {
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Add Third Anchor.
        /// </summary>
        public static string SmartRecipe_AddThirdAnchor {
            get {
                return ResourceManager.GetString("SmartRecipe_AddThirdAnchor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Anchor.
        /// </summary>
        public static string SmartRecipe_Anchor {
            get {
                return ResourceManager.GetString("SmartRecipe_Anchor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a The anchor is already present..
        /// </summary>
        public static string SmartRecipe_AnchorAlreadyExists {
            get {
                return ResourceManager.GetString("SmartRecipe_AnchorAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Anchor not found.
        /// </summary>
        public static string SmartRecipe_AnchorNotFound {
            get {
                return ResourceManager.GetString("SmartRecipe_AnchorNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Anchors.
        /// </summary>
        public static string SmartRecipe_Anchors {
            get {
                return ResourceManager.GetString("SmartRecipe_Anchors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Anchor value.
        /// </summary>
        public static string SmartRecipe_AnchorValue {
            get {
                return ResourceManager.GetString("SmartRecipe_AnchorValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Property Tag can not be Empty.
        /// </summary>
        public static string SmartRecipe_InvalidTag {
            get {
                return ResourceManager.GetString("SmartRecipe_InvalidTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Column Value can not be Empty.
        /// </summary>
        public static string SmartRecipe_InvalidValue {
            get {
                return ResourceManager.GetString("SmartRecipe_InvalidValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Keep Indentation.
        /// </summary>
        public static string SmartRecipe_KeepIndentation {
            get {
                return ResourceManager.GetString("SmartRecipe_KeepIndentation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Limiters.
        /// </summary>
        public static string SmartRecipe_Limiter {
            get {
                return ResourceManager.GetString("SmartRecipe_Limiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Limiters X.
        /// </summary>
        public static string SmartRecipe_Limiters_X {
            get {
                return ResourceManager.GetString("SmartRecipe_Limiters_X", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Limiters Y.
        /// </summary>
        public static string SmartRecipe_Limiters_Y {
            get {
                return ResourceManager.GetString("SmartRecipe_Limiters_Y", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Line.
        /// </summary>
        public static string SmartRecipe_Line {
            get {
                return ResourceManager.GetString("SmartRecipe_Line", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Read.
        /// </summary>
        public static string SmartRecipe_Read {
            get {
                return ResourceManager.GetString("SmartRecipe_Read", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Property Tag.
        /// </summary>
        public static string SmartRecipe_Tag {
            get {
                return ResourceManager.GetString("SmartRecipe_Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Token.
        /// </summary>
        public static string SmartRecipe_Token {
            get {
                return ResourceManager.GetString("SmartRecipe_Token", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a MetaToken.
        /// </summary>
        public static string SmartRecipe_Token_Header {
            get {
                return ResourceManager.GetString("SmartRecipe_Token_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Type.
        /// </summary>
        public static string SmartRecipe_Type {
            get {
                return ResourceManager.GetString("SmartRecipe_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Until End.
        /// </summary>
        public static string SmartRecipe_UntilEnd {
            get {
                return ResourceManager.GetString("SmartRecipe_UntilEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Value Anchored.
        /// </summary>
        public static string SmartRecipe_ValueAnchored {
            get {
                return ResourceManager.GetString("SmartRecipe_ValueAnchored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Write.
        /// </summary>
        public static string SmartRecipe_Write {
            get {
                return ResourceManager.GetString("SmartRecipe_Write", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Error.
        /// </summary>
        public static string SmartRecipeError {
            get {
                return ResourceManager.GetString("SmartRecipeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a The property TagValues contains more values than the MetaToken list, please remove the extra values or check if the anchor is set properly   and doesn&apos;t exceed the boundaries..
        /// </summary>
        public static string SmartRecipeError_ExceededDigits {
            get {
                return ResourceManager.GetString("SmartRecipeError_ExceededDigits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Delete selected SNMP lines.
        /// </summary>
        public static string Snmp_DeleteSelectedLines {
            get {
                return ResourceManager.GetString("Snmp_DeleteSelectedLines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Add selected OIDs manually.
        /// </summary>
        public static string Snmp_SelectedOidButton {
            get {
                return ResourceManager.GetString("Snmp_SelectedOidButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Drag the OIDs selected.
        /// </summary>
        public static string Snmp_SelectedOidDrag {
            get {
                return ResourceManager.GetString("Snmp_SelectedOidDrag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Walk.
        /// </summary>
        public static string Snmp_Walk {
            get {
                return ResourceManager.GetString("Snmp_Walk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Community.
        /// </summary>
        public static string Snmp_Walk_Community {
            get {
                return ResourceManager.GetString("Snmp_Walk_Community", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Version.
        /// </summary>
        public static string Snmp_Walk_Version {
            get {
                return ResourceManager.GetString("Snmp_Walk_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Move to DataGrid.
        /// </summary>
        public static string SnmpMoveToDatagrid {
            get {
                return ResourceManager.GetString("SnmpMoveToDatagrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Multiple Move.
        /// </summary>
        public static string SnmpMultiMove {
            get {
                return ResourceManager.GetString("SnmpMultiMove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a OID.
        /// </summary>
        public static string SnmpOid {
            get {
                return ResourceManager.GetString("SnmpOid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Schied Value.
        /// </summary>
        public static string SnmpSvType {
            get {
                return ResourceManager.GetString("SnmpSvType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Tag Name.
        /// </summary>
        public static string SnmpTagName {
            get {
                return ResourceManager.GetString("SnmpTagName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Type.
        /// </summary>
        public static string SnmpType {
            get {
                return ResourceManager.GetString("SnmpType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Version.
        /// </summary>
        public static string SnmpVersion {
            get {
                return ResourceManager.GetString("SnmpVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a S.P.C..
        /// </summary>
        public static string SPC {
            get {
                return ResourceManager.GetString("SPC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Average.
        /// </summary>
        public static string SPC_Average {
            get {
                return ResourceManager.GetString("SPC_Average", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Count.
        /// </summary>
        public static string SPC_Count {
            get {
                return ResourceManager.GetString("SPC_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Max.
        /// </summary>
        public static string SPC_Max {
            get {
                return ResourceManager.GetString("SPC_Max", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Min.
        /// </summary>
        public static string SPC_Min {
            get {
                return ResourceManager.GetString("SPC_Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Name.
        /// </summary>
        public static string SPC_Name {
            get {
                return ResourceManager.GetString("SPC_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Standard Deviation.
        /// </summary>
        public static string SPC_StandardDeviation {
            get {
                return ResourceManager.GetString("SPC_StandardDeviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Suite....
        /// </summary>
        public static string SplashDescr_Loading {
            get {
                return ResourceManager.GetString("SplashDescr_Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Alarm....
        /// </summary>
        public static string SplashDescr_LoadingAlarm {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Alarm Notification....
        /// </summary>
        public static string SplashDescr_LoadingAlarmNotification {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingAlarmNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Database....
        /// </summary>
        public static string SplashDescr_LoadingDatabase {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Document....
        /// </summary>
        public static string SplashDescr_LoadingDocument {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Driver....
        /// </summary>
        public static string SplashDescr_LoadingDriver {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingDriver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Events....
        /// </summary>
        public static string SplashDescr_LoadingEvents {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingEvents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Finish.
        /// </summary>
        public static string SplashDescr_LoadingFinish {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingFinish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Graphics....
        /// </summary>
        public static string SplashDescr_LoadingGraphics {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingGraphics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading History....
        /// </summary>
        public static string SplashDescr_LoadingHistory {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Images....
        /// </summary>
        public static string SplashDescr_LoadingImages {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Language....
        /// </summary>
        public static string SplashDescr_LoadingLanguage {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Machine Learning....
        /// </summary>
        public static string SplashDescr_LoadingMachineLearning {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingMachineLearning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading OPC....
        /// </summary>
        public static string SplashDescr_LoadingOPC {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingOPC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading OPC HDA....
        /// </summary>
        public static string SplashDescr_LoadingOPCHDA {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingOPCHDA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading OPC UA....
        /// </summary>
        public static string SplashDescr_LoadingOPCUA {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingOPCUA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading PI....
        /// </summary>
        public static string SplashDescr_LoadingPI {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingPI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Project....
        /// </summary>
        public static string SplashDescr_LoadingProject {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Recipe....
        /// </summary>
        public static string SplashDescr_LoadingRecipe {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingRecipe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Report....
        /// </summary>
        public static string SplashDescr_LoadingReport {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Rule-Based System....
        /// </summary>
        public static string SplashDescr_LoadingRuleBasedSystem {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingRuleBasedSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Services....
        /// </summary>
        public static string SplashDescr_LoadingServices {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingServices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Suite....
        /// </summary>
        public static string SplashDescr_LoadingSuite {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingSuite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Symbol Library....
        /// </summary>
        public static string SplashDescr_LoadingSymbolLibrary {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingSymbolLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading System Functions....
        /// </summary>
        public static string SplashDescr_LoadingSystemFunc {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingSystemFunc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Tags Editor....
        /// </summary>
        public static string SplashDescr_LoadingTagsEditor {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingTagsEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Templates....
        /// </summary>
        public static string SplashDescr_LoadingTemplates {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingTemplates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Tunnel....
        /// </summary>
        public static string SplashDescr_LoadingTunn {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingTunn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading User Functions....
        /// </summary>
        public static string SplashDescr_LoadingUserFunc {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingUserFunc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Loading Scripts....
        /// </summary>
        public static string SplashDescr_LoadingVXL {
            get {
                return ResourceManager.GetString("SplashDescr_LoadingVXL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Renaming Project....
        /// </summary>
        public static string SplashDescr_RenamingProject {
            get {
                return ResourceManager.GetString("SplashDescr_RenamingProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Engine started.
        /// </summary>
        public static string StartedEngine {
            get {
                return ResourceManager.GetString("StartedEngine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Engine started with errors.
        /// </summary>
        public static string StartedEngineError {
            get {
                return ResourceManager.GetString("StartedEngineError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Graphics Engine started.
        /// </summary>
        public static string StartedGraphicsEngine {
            get {
                return ResourceManager.GetString("StartedGraphicsEngine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Starting Engine....
        /// </summary>
        public static string StartingEngine {
            get {
                return ResourceManager.GetString("StartingEngine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Starting Graphics Engine....
        /// </summary>
        public static string StartingGraphicsEngine {
            get {
                return ResourceManager.GetString("StartingGraphicsEngine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Invalid tag..
        /// </summary>
        public static string StartStopTagSimulation_InvalidTag {
            get {
                return ResourceManager.GetString("StartStopTagSimulation_InvalidTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a The tag &apos;{0}&apos; is not Simulation..
        /// </summary>
        public static string StartStopTagSimulation_TagNotSimulation {
            get {
                return ResourceManager.GetString("StartStopTagSimulation_TagNotSimulation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a You cannot delete a startup service..
        /// </summary>
        public static string StartupService_CantBeDeleted {
            get {
                return ResourceManager.GetString("StartupService_CantBeDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a You cannot rename a startup service..
        /// </summary>
        public static string StartupService_CantBeRenamed {
            get {
                return ResourceManager.GetString("StartupService_CantBeRenamed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Exception.
        /// </summary>
        public static string State_Exception {
            get {
                return ResourceManager.GetString("State_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Active.
        /// </summary>
        public static string StatusOfRedundancy_Active {
            get {
                return ResourceManager.GetString("StatusOfRedundancy_Active", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Standby.
        /// </summary>
        public static string StatusOfRedundancy_StandBy {
            get {
                return ResourceManager.GetString("StatusOfRedundancy_StandBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Stopped.
        /// </summary>
        public static string StatusOfRedundancy_Stopped {
            get {
                return ResourceManager.GetString("StatusOfRedundancy_Stopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Waiting.
        /// </summary>
        public static string StatusOfRedundancy_Waiting {
            get {
                return ResourceManager.GetString("StatusOfRedundancy_Waiting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Do you want to stop?.
        /// </summary>
        public static string StopConfirmation {
            get {
                return ResourceManager.GetString("StopConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Engine stopped.
        /// </summary>
        public static string StoppedEngine {
            get {
                return ResourceManager.GetString("StoppedEngine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Graphics Engine stopped.
        /// </summary>
        public static string StoppedGraphicsEngine {
            get {
                return ResourceManager.GetString("StoppedGraphicsEngine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Stopping Engine....
        /// </summary>
        public static string StoppingEngine {
            get {
                return ResourceManager.GetString("StoppingEngine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Stopping Graphics Engine....
        /// </summary>
        public static string StoppingGraphicsEngine {
            get {
                return ResourceManager.GetString("StoppingGraphicsEngine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Stop Redundancy.
        /// </summary>
        public static string StopRedundancy {
            get {
                return ResourceManager.GetString("StopRedundancy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a String.
        /// </summary>
        public static string String {
            get {
                return ResourceManager.GetString("String", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Empty or null string.
        /// </summary>
        public static string StringValidationRules_EmptyorNullString {
            get {
                return ResourceManager.GetString("StringValidationRules_EmptyorNullString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Invalid String.
        /// </summary>
        public static string StringValidationRules_InvalidString {
            get {
                return ResourceManager.GetString("StringValidationRules_InvalidString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a An error occurred when renaming the node.
        /// </summary>
        public static string StudioTreeNode_NodeName_ErroOnRename {
            get {
                return ResourceManager.GetString("StudioTreeNode_NodeName_ErroOnRename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Name contains invalid characters.
        /// </summary>
        public static string StudioTreeNode_NodeName_InvalidChar {
            get {
                return ResourceManager.GetString("StudioTreeNode_NodeName_InvalidChar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Name cannot be empty.
        /// </summary>
        public static string StudioTreeNode_NodeName_InvalidName {
            get {
                return ResourceManager.GetString("StudioTreeNode_NodeName_InvalidName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Collapse All.
        /// </summary>
        public static string StudioTreeView_CollapseAll {
            get {
                return ResourceManager.GetString("StudioTreeView_CollapseAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Are you sure?.
        /// </summary>
        public static string StudioTreeView_Delete_Confirm_Caption {
            get {
                return ResourceManager.GetString("StudioTreeView_Delete_Confirm_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Attention.
        /// </summary>
        public static string StudioTreeView_Delete_Confirm_Exception {
            get {
                return ResourceManager.GetString("StudioTreeView_Delete_Confirm_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Do you want to delete this item?.
        /// </summary>
        public static string StudioTreeView_Delete_Confirm_Text {
            get {
                return ResourceManager.GetString("StudioTreeView_Delete_Confirm_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Device.
        /// </summary>
        public static string StudioTreeView_Device {
            get {
                return ResourceManager.GetString("StudioTreeView_Device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Delete.
        /// </summary>
        public static string StudioTreeView_DocumentMenu_Delete {
            get {
                return ResourceManager.GetString("StudioTreeView_DocumentMenu_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Open.
        /// </summary>
        public static string StudioTreeView_DocumentMenu_Open {
            get {
                return ResourceManager.GetString("StudioTreeView_DocumentMenu_Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Protect With Password.
        /// </summary>
        public static string StudioTreeView_DocumentMenu_ProtectWithPassword_Header {
            get {
                return ResourceManager.GetString("StudioTreeView_DocumentMenu_ProtectWithPassword_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Add password.
        /// </summary>
        public static string StudioTreeView_DocumentMenu_ProtectWithPassword_ToolTip {
            get {
                return ResourceManager.GetString("StudioTreeView_DocumentMenu_ProtectWithPassword_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Remove Password.
        /// </summary>
        public static string StudioTreeView_DocumentMenu_RemovePassword_Header {
            get {
                return ResourceManager.GetString("StudioTreeView_DocumentMenu_RemovePassword_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Remove Password.
        /// </summary>
        public static string StudioTreeView_DocumentMenu_RemovePassword_Tooltip {
            get {
                return ResourceManager.GetString("StudioTreeView_DocumentMenu_RemovePassword_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Rename.
        /// </summary>
        public static string StudioTreeView_DocumentMenu_Rename {
            get {
                return ResourceManager.GetString("StudioTreeView_DocumentMenu_Rename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a New Device.
        /// </summary>
        public static string StudioTreeView_Driver_NewDevice {
            get {
                return ResourceManager.GetString("StudioTreeView_Driver_NewDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a New Driver.
        /// </summary>
        public static string StudioTreeView_Driver_NewDriver {
            get {
                return ResourceManager.GetString("StudioTreeView_Driver_NewDriver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Open Device.
        /// </summary>
        public static string StudioTreeView_Driver_OpenDevice {
            get {
                return ResourceManager.GetString("StudioTreeView_Driver_OpenDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Expand All.
        /// </summary>
        public static string StudioTreeView_ExpandAll {
            get {
                return ResourceManager.GetString("StudioTreeView_ExpandAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a New Document.
        /// </summary>
        public static string StudioTreeView_FolderMenu_NewDocument {
            get {
                return ResourceManager.GetString("StudioTreeView_FolderMenu_NewDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a New Folder.
        /// </summary>
        public static string StudioTreeView_FolderMenu_NewFolder {
            get {
                return ResourceManager.GetString("StudioTreeView_FolderMenu_NewFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Open Images.
        /// </summary>
        public static string StudioTreeView_FolderMenu_OpenImages {
            get {
                return ResourceManager.GetString("StudioTreeView_FolderMenu_OpenImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Open Language.
        /// </summary>
        public static string StudioTreeView_FolderMenu_OpenLanguage {
            get {
                return ResourceManager.GetString("StudioTreeView_FolderMenu_OpenLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Open Symbol Library.
        /// </summary>
        public static string StudioTreeView_FolderMenu_OpenSymbolLibrary {
            get {
                return ResourceManager.GetString("StudioTreeView_FolderMenu_OpenSymbolLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Remove.
        /// </summary>
        public static string StudioTreeView_FolderMenu_Remove {
            get {
                return ResourceManager.GetString("StudioTreeView_FolderMenu_Remove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Rename.
        /// </summary>
        public static string StudioTreeView_FolderMenu_Rename {
            get {
                return ResourceManager.GetString("StudioTreeView_FolderMenu_Rename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Insert new Driver as.
        /// </summary>
        public static string StudioTreeView_Insert_New_Driver {
            get {
                return ResourceManager.GetString("StudioTreeView_Insert_New_Driver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a New Folder.
        /// </summary>
        public static string StudioTreeView_NewFolder {
            get {
                return ResourceManager.GetString("StudioTreeView_NewFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Error.
        /// </summary>
        public static string StudioTreeView_NewFolder_Error {
            get {
                return ResourceManager.GetString("StudioTreeView_NewFolder_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Could not create directory at path.
        /// </summary>
        public static string StudioTreeView_NewFolder_Fail {
            get {
                return ResourceManager.GetString("StudioTreeView_NewFolder_Fail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a PATH/FOLDER_DIR_[XXX] - Path is too long..
        /// </summary>
        public static string StudioTreeView_NewFolder_PathTooLong {
            get {
                return ResourceManager.GetString("StudioTreeView_NewFolder_PathTooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Are you sure?.
        /// </summary>
        public static string StudioTreeView_RemoveFolder_Confirm_Caption {
            get {
                return ResourceManager.GetString("StudioTreeView_RemoveFolder_Confirm_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Attention.
        /// </summary>
        public static string StudioTreeView_RemoveFolder_Confirm_Exception {
            get {
                return ResourceManager.GetString("StudioTreeView_RemoveFolder_Confirm_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Do you want to remove this folder?.
        /// </summary>
        public static string StudioTreeView_RemoveFolder_Confirm_Text {
            get {
                return ResourceManager.GetString("StudioTreeView_RemoveFolder_Confirm_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a You are disabling the web suite on the &quot;Resources -&gt; WebSuite&quot; tab. If you plan to use the HTML file, consider leaving it enabled..
        /// </summary>
        public static string StudioTreeView_SaveAsHTML_WebDisabledWarning_Description {
            get {
                return ResourceManager.GetString("StudioTreeView_SaveAsHTML_WebDisabledWarning_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Notice.
        /// </summary>
        public static string StudioTreeView_SaveAsHTML_WebDisabledWarning_Title {
            get {
                return ResourceManager.GetString("StudioTreeView_SaveAsHTML_WebDisabledWarning_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Subscribe Engine error.
        /// </summary>
        public static string Subscribe_ErrorMsg {
            get {
                return ResourceManager.GetString("Subscribe_ErrorMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Exception_Subscription.
        /// </summary>
        public static string Subscription_Exception {
            get {
                return ResourceManager.GetString("Subscription_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a sucess.
        /// </summary>
        public static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a sucess.
        /// </summary>
        public static string Sucess {
            get {
                return ResourceManager.GetString("Sucess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Suite already running!.
        /// </summary>
        public static string SuiteAlreadyRunning {
            get {
                return ResourceManager.GetString("SuiteAlreadyRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ProSuite.
        /// </summary>
        public static string SuiteSplash_ProductName {
            get {
                return ResourceManager.GetString("SuiteSplash_ProductName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Version.
        /// </summary>
        public static string SuiteSplash_ProductVersion {
            get {
                return ResourceManager.GetString("SuiteSplash_ProductVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a At least one of the tags passed is already configured in another document..
        /// </summary>
        public static string SVAlarm_AppendTags_AlreadyConfiguredAnotherDoc {
            get {
                return ResourceManager.GetString("SVAlarm_AppendTags_AlreadyConfiguredAnotherDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Exception occurred while exporting file:
        ///{0}.
        /// </summary>
        public static string SVAlarm_ExportAlarmsToCsv_Exception {
            get {
                return ResourceManager.GetString("SVAlarm_ExportAlarmsToCsv_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a AckDateTime.
        /// </summary>
        public static string SVAlarm_ExportAlarmsToCsv_Header_AckDateTime {
            get {
                return ResourceManager.GetString("SVAlarm_ExportAlarmsToCsv_Header_AckDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Alarm Type.
        /// </summary>
        public static string SVAlarm_ExportAlarmsToCsv_Header_AlarmType {
            get {
                return ResourceManager.GetString("SVAlarm_ExportAlarmsToCsv_Header_AlarmType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Priority.
        /// </summary>
        public static string SVAlarm_ExportAlarmsToCsv_Header_Priority {
            get {
                return ResourceManager.GetString("SVAlarm_ExportAlarmsToCsv_Header_Priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ReturnDateTime.
        /// </summary>
        public static string SVAlarm_ExportAlarmsToCsv_Header_ReturnDateTime {
            get {
                return ResourceManager.GetString("SVAlarm_ExportAlarmsToCsv_Header_ReturnDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a StartDateTime.
        /// </summary>
        public static string SVAlarm_ExportAlarmsToCsv_Header_StartDateTime {
            get {
                return ResourceManager.GetString("SVAlarm_ExportAlarmsToCsv_Header_StartDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a State.
        /// </summary>
        public static string SVAlarm_ExportAlarmsToCsv_Header_State {
            get {
                return ResourceManager.GetString("SVAlarm_ExportAlarmsToCsv_Header_State", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Tag.
        /// </summary>
        public static string SVAlarm_ExportAlarmsToCsv_Header_Tag {
            get {
                return ResourceManager.GetString("SVAlarm_ExportAlarmsToCsv_Header_Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a TagValue.
        /// </summary>
        public static string SVAlarm_ExportAlarmsToCsv_Header_TagValue {
            get {
                return ResourceManager.GetString("SVAlarm_ExportAlarmsToCsv_Header_TagValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a file path name is empty.
        /// </summary>
        public static string SVAlarm_ExportAlarmsToCsv_InvalidParam_Empty {
            get {
                return ResourceManager.GetString("SVAlarm_ExportAlarmsToCsv_InvalidParam_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a file path name has not .csv extension.
        /// </summary>
        public static string SVAlarm_ExportAlarmsToCsv_InvalidParam_WrongExtension {
            get {
                return ResourceManager.GetString("SVAlarm_ExportAlarmsToCsv_InvalidParam_WrongExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a This service is not associated with a ProMoniAlarms object..
        /// </summary>
        public static string SVAlarm_UpdateTags_InvalidTag {
            get {
                return ResourceManager.GetString("SVAlarm_UpdateTags_InvalidTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Invalid resource: Upast is only for scan based tags..
        /// </summary>
        public static string SVAlarm_UpdateTags_InvalidTagType {
            get {
                return ResourceManager.GetString("SVAlarm_UpdateTags_InvalidTagType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a This resource contains Invalid tags..
        /// </summary>
        public static string SVAlarm_UpdateTags_InvalidType {
            get {
                return ResourceManager.GetString("SVAlarm_UpdateTags_InvalidType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a SetAlarms for Doc: {0} ----- ActualActiveAlarmsCount: {1} --- CalculatedActiveAlarmsCount: {2}.
        /// </summary>
        public static string SVAlarms_Create_Debug {
            get {
                return ResourceManager.GetString("SVAlarms_Create_Debug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Document already exists..
        /// </summary>
        public static string SVAlarms_Create_DocumentExits {
            get {
                return ResourceManager.GetString("SVAlarms_Create_DocumentExits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a RecievedNotification for Doc: {0} - NodeId: {1} -----  Delete Alarms Count: {2}.
        /// </summary>
        public static string SVAlarms_Delete_Debug {
            get {
                return ResourceManager.GetString("SVAlarms_Delete_Debug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Document not found..
        /// </summary>
        public static string SVAlarms_DocumentNotFound {
            get {
                return ResourceManager.GetString("SVAlarms_DocumentNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a SVCheckIterator Exception: {0}.
        /// </summary>
        public static string SVAlarms_Exception {
            get {
                return ResourceManager.GetString("SVAlarms_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Invalid Parameter..
        /// </summary>
        public static string SVAlarms_InvalidParameter {
            get {
                return ResourceManager.GetString("SVAlarms_InvalidParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Cannot use HiHiLimit in an Alarm that doesn&apos;t have SHAlarm set. Use ProAvisoLocal by Execution properties if you need it..
        /// </summary>
        public static string SVAlarms_SetAlarmLimit_InvalidType {
            get {
                return ResourceManager.GetString("SVAlarms_SetAlarmLimit_InvalidType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Stopping Suite....
        /// </summary>
        public static string SVApplication_StopApp_Message {
            get {
                return ResourceManager.GetString("SVApplication_StopApp_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Exception:  {0}.
        /// </summary>
        public static string SVApplications_Beep_Exception {
            get {
                return ResourceManager.GetString("SVApplications_Beep_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Frequency must be greater than 37 and less than 32767..
        /// </summary>
        public static string SVApplications_Beep_InvalidDuration {
            get {
                return ResourceManager.GetString("SVApplications_Beep_InvalidDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Method is Unsupported on this Operating System..
        /// </summary>
        public static string SVApplications_Beep_InvalidFrequency {
            get {
                return ResourceManager.GetString("SVApplications_Beep_InvalidFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Invalid Plaattform: The function is only Support on Windows..
        /// </summary>
        public static string SVApplications_Beep_InvalidPlatform {
            get {
                return ResourceManager.GetString("SVApplications_Beep_InvalidPlatform", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Empty Dictionary.
        /// </summary>
        public static string SVApplications_GetTranslation_EmptyDictionary {
            get {
                return ResourceManager.GetString("SVApplications_GetTranslation_EmptyDictionary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Language Document not found: {0}.
        /// </summary>
        public static string SVApplications_GetTranslation_LanguageDocumentNotFound {
            get {
                return ResourceManager.GetString("SVApplications_GetTranslation_LanguageDocumentNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Language &apos;{0}&apos; not found.
        /// </summary>
        public static string SVApplications_GetTranslation_LanguageNotFound {
            get {
                return ResourceManager.GetString("SVApplications_GetTranslation_LanguageNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Source language is Empty.
        /// </summary>
        public static string SVApplications_GetTranslation_SourceLanguageEmpty {
            get {
                return ResourceManager.GetString("SVApplications_GetTranslation_SourceLanguageEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Target language is Empty.
        /// </summary>
        public static string SVApplications_GetTranslation_TargetLanguageEmpty {
            get {
                return ResourceManager.GetString("SVApplications_GetTranslation_TargetLanguageEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Text input is Empty.
        /// </summary>
        public static string SVApplications_GetTranslation_TextInputEmpty {
            get {
                return ResourceManager.GetString("SVApplications_GetTranslation_TextInputEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Translation not found.
        /// </summary>
        public static string SVApplications_GetTranslation_TranslationNotFound {
            get {
                return ResourceManager.GetString("SVApplications_GetTranslation_TranslationNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Attachment File Not Found..
        /// </summary>
        public static string SVApplications_SendEmail_AttachmentNotFound {
            get {
                return ResourceManager.GetString("SVApplications_SendEmail_AttachmentNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a The size of all attachments must be 12 MB or less..
        /// </summary>
        public static string SVApplications_SendEmail_AttachmentsSizeLimit {
            get {
                return ResourceManager.GetString("SVApplications_SendEmail_AttachmentsSizeLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Invalid parameter was sent..
        /// </summary>
        public static string SVApplications_SendEmail_InvalidParam {
            get {
                return ResourceManager.GetString("SVApplications_SendEmail_InvalidParam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Receiver&apos;s address list is empty..
        /// </summary>
        public static string SVApplications_SendEmail_NoEmail {
            get {
                return ResourceManager.GetString("SVApplications_SendEmail_NoEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Unexpected Exception..
        /// </summary>
        public static string SVApplications_SendEmail_UnexpectedException {
            get {
                return ResourceManager.GetString("SVApplications_SendEmail_UnexpectedException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a SendEmailAsync just support a single Tag as parameter type.
        /// </summary>
        public static string SVApplications_SendEmailAsync_InvalidTag {
            get {
                return ResourceManager.GetString("SVApplications_SendEmailAsync_InvalidTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a WhatsApp String.
        /// </summary>
        public static string SVApplications_SendWhatsApp_Alias {
            get {
                return ResourceManager.GetString("SVApplications_SendWhatsApp_Alias", resourceCulture);
            }
        }
    }
}
