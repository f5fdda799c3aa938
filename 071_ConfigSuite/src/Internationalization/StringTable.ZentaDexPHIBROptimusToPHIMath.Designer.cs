namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string ZentaDex_PHIBROptimus_GetPathExternal {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_GetPathExternal", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_GetPathExternalApp {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_GetPathExternalApp", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_GetPathIHM {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_GetPathIHM", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_GetPathInclude {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_GetPathInclude", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_GetPathProjetos {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_GetPathProjetos", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_GetPathRecipeAplicativo {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_GetPathRecipeAplicativo", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_GetPathRecipeConfig {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_GetPathRecipeConfig", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_Import {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_Import", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_isValidName {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_isValidName", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_ItemBrowser {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_ItemBrowser", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_PartirPararAplicativo {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_PartirPararAplicativo", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_PHIMessageBox {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_PHIMessageBox", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_RemoveAplicativo1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_RemoveAplicativo1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_RemoveObjeto1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_RemoveObjeto1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_UpdateApplications {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_UpdateApplications", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_AppendTagsToDatabase {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_AppendTagsToDatabase", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_AppendTagsToDatabase1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_AppendTagsToDatabase1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_AppendTagsToDatabase2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_AppendTagsToDatabase2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_AppendTagsToDatabase3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_AppendTagsToDatabase3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_ConvertDateTimeToTicks {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_ConvertDateTimeToTicks", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_ConvertTicksToDateTime {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_ConvertTicksToDateTime", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_ConvertTicksToDateTime2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_ConvertTicksToDateTime2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_CreateDatabase {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_CreateDatabase", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_CreateDatabase1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_CreateDatabase1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_CreateTableQuery {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_CreateTableQuery", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_delete1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_delete1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_delete2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_delete2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_GetDBConnections {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_GetDBConnections", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_insert1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_insert1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_insert2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_insert2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_InvalidConnectionItem {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_InvalidConnectionItem", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_OpenDBConnections {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_OpenDBConnections", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_query1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_query1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_QueryConnectionError {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_QueryConnectionError", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_RemoveTagsFromDatabase {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_RemoveTagsFromDatabase", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_RemoveTagsFromDatabase1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_RemoveTagsFromDatabase1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_RemoveTagsFromDatabase2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_RemoveTagsFromDatabase2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_RemoveTagsFromDatabase3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_RemoveTagsFromDatabase3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_select1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_select1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_select2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_select2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_update1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_update1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_update2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_update2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDriver_AppendTags1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDriver_AppendTags1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDriver_RemoveTags {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDriver_RemoveTags", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDrivers_AppendTags {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_AppendTags", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDrivers_AppendTags1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_AppendTags1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDrivers_BrowseItem {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_BrowseItem", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDrivers_Create {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_Create", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDrivers_Delete {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_Delete", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDrivers_GetDriverHeader {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_GetDriverHeader", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDrivers_GetDriverTagsList {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_GetDriverTagsList", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDrivers_RemoveTags {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_RemoveTags", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDrivers_RemoveTags1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_RemoveTags1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDrivers_SetDriverHeaders {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_SetDriverHeaders", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDrivers_SetRefreshTimeOnRead {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_SetRefreshTimeOnRead", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDrivers_SetTagChangedOnWrite {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_SetTagChangedOnWrite", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDrivers_SetTriggerOnRead {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_SetTriggerOnRead", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIDrivers_SetTriggerOnWrite {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_SetTriggerOnWrite", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIEvents_CreateTrigger {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_CreateTrigger", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIEvents_GetTriggerHeader {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_GetTriggerHeader", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIEvents_GetTriggerInfo {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_GetTriggerInfo", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIEvents_GetTriggerStatus {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_GetTriggerStatus", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIEvents_RemoveEvent {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_RemoveEvent", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIEvents_SaveEvent {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_SaveEvent", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIEvents_Send1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_Send1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIEvents_Send2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_Send2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIEvents_Send3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_Send3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_Copy1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Copy1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_Copy2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Copy2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_Copy3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Copy3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_Create1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Create1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_Create2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Create2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_CreateDirectory1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_CreateDirectory1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_CreateDirectory2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_CreateDirectory2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_Delete1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Delete1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_Delete2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Delete2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_DeleteDirectory1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_DeleteDirectory1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_DeleteDirectory2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_DeleteDirectory2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_DeleteDirectory3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_DeleteDirectory3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_DeleteDirectory4 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_DeleteDirectory4", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_DirectoryExists {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_DirectoryExists", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_EnumerateDirectories {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_EnumerateDirectories", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_EnumerateFiles {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_EnumerateFiles", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_fileExists1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_fileExists1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_GetDirectories {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_GetDirectories", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_GetDirectoryRoot {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_GetDirectoryRoot", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_GetFileName {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_GetFileName", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_GetFileNameWithoutExtension {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_GetFileNameWithoutExtension", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_GetFiles {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_GetFiles", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_linecount1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_linecount1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_Move1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Move1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_Move2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Move2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_Move3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Move3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_MoveDirectory {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_MoveDirectory", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_open1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_open1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_readbuffer1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_readbuffer1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_readline1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_readline1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_write1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_write1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFile_writeLine1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_writeLine1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIFindFile {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFindFile", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIGraphics_SaveAllGraphicsAsHTML {
            get {
                return ResourceManager.GetString("ZentaDex_PHIGraphics_SaveAllGraphicsAsHTML", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIGraphics_SaveAllTemplatesAsHTML {
            get {
                return ResourceManager.GetString("ZentaDex_PHIGraphics_SaveAllTemplatesAsHTML", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIGraphics_SaveGraphicAsHTML {
            get {
                return ResourceManager.GetString("ZentaDex_PHIGraphics_SaveGraphicAsHTML", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIGraphics_SaveTemplateAsHTML {
            get {
                return ResourceManager.GetString("ZentaDex_PHIGraphics_SaveTemplateAsHTML", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_AddSaveMode {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_AddSaveMode", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_AppendTags {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_AppendTags", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_AppendTags1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_AppendTags1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_ChangeSettings {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_ChangeSettings", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_ChangeSettings1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_ChangeSettings1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_ChangeType {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_ChangeType", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_Create {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_Create", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_Create1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_Create1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_Delete {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_Delete", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_LoadHistoryToTag1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_LoadHistoryToTag1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_LoadHistoryToTag1_DateError {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_LoadHistoryToTag1_DateError", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_LoadHistoryToTag1_ParamError {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_LoadHistoryToTag1_ParamError", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_LoadHistoryToTag1_TagError {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_LoadHistoryToTag1_TagError", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_LoadHistoryToTag1_TagTypeError {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_LoadHistoryToTag1_TagTypeError", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_LoadHistoryToTag1_ValuesError {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_LoadHistoryToTag1_ValuesError", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_RemoveSaveMode {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_RemoveSaveMode", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_RemoveTags {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_RemoveTags", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_RemoveTags1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_RemoveTags1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_UpdateTagsDeadband {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_UpdateTagsDeadband", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIHistory_UpdateTagsDeadband1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_UpdateTagsDeadband1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIMath_Abs {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Abs", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIMath_Abs1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Abs1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIMath_Abs2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Abs2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIMath_Abs3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Abs3", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIMath_Abs4 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Abs4", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIMath_Abs5 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Abs5", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIMath_Abs6 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Abs6", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIMath_Acos {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Acos", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIMath_Asin {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Asin", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIMath_Atan {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Atan", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIMath_Atan2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Atan2", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIMath_BigMul {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_BigMul", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIMath_Ceiling {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Ceiling", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIMath_Ceiling1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Ceiling1", resourceCulture);
            }
        }
        
        public static string ZentaDex_PHIMath_CircleArea {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_CircleArea", resourceCulture);
            }
        }
    }
}
