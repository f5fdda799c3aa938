namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        public static string ZentaDex_PHIBROptimus_GetPathExternal {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_GetPathExternal", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_GetPathExternalApp {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_GetPathExternalApp", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_GetPathIHM {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_GetPathIHM", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_GetPathInclude {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_GetPathInclude", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_GetPathProjetos {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_GetPathProjetos", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_GetPathRecipeAplicativo {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_GetPathRecipeAplicativo", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_GetPathRecipeConfig {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_GetPathRecipeConfig", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_Import {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_Import", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_isValidName {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_isValidName", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_ItemBrowser {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_ItemBrowser", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_PartirPararAplicativo {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_PartirPararAplicativo", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_PHIMessageBox {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_PHIMessageBox", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_RemoveAplicativo1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_RemoveAplicativo1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_RemoveObjeto1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_RemoveObjeto1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIBROptimus_UpdateApplications {
            get {
                return ResourceManager.GetString("ZentaDex_PHIBROptimus_UpdateApplications", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_AppendTagsToDatabase {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_AppendTagsToDatabase", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_AppendTagsToDatabase1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_AppendTagsToDatabase1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_AppendTagsToDatabase2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_AppendTagsToDatabase2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_AppendTagsToDatabase3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_AppendTagsToDatabase3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_ConvertDateTimeToTicks {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_ConvertDateTimeToTicks", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_ConvertTicksToDateTime {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_ConvertTicksToDateTime", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_ConvertTicksToDateTime2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_ConvertTicksToDateTime2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_CreateDatabase {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_CreateDatabase", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_CreateDatabase1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_CreateDatabase1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_CreateTableQuery {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_CreateTableQuery", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_delete1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_delete1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_delete2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_delete2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_GetDBConnections {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_GetDBConnections", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_insert1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_insert1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_insert2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_insert2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_InvalidConnectionItem {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_InvalidConnectionItem", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_OpenDBConnections {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_OpenDBConnections", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_query1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_query1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_QueryConnectionError {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_QueryConnectionError", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_RemoveTagsFromDatabase {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_RemoveTagsFromDatabase", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_RemoveTagsFromDatabase1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_RemoveTagsFromDatabase1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_RemoveTagsFromDatabase2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_RemoveTagsFromDatabase2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_RemoveTagsFromDatabase3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_RemoveTagsFromDatabase3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_select1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_select1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_select2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_select2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_update1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_update1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDBConnection_update2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDBConnection_update2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDriver_AppendTags1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDriver_AppendTags1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDriver_RemoveTags {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDriver_RemoveTags", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDrivers_AppendTags {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_AppendTags", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDrivers_AppendTags1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_AppendTags1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDrivers_BrowseItem {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_BrowseItem", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDrivers_Create {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_Create", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDrivers_Delete {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_Delete", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDrivers_GetDriverHeader {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_GetDriverHeader", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDrivers_GetDriverTagsList {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_GetDriverTagsList", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDrivers_RemoveTags {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_RemoveTags", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDrivers_RemoveTags1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_RemoveTags1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDrivers_SetDriverHeaders {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_SetDriverHeaders", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDrivers_SetRefreshTimeOnRead {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_SetRefreshTimeOnRead", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDrivers_SetTagChangedOnWrite {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_SetTagChangedOnWrite", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDrivers_SetTriggerOnRead {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_SetTriggerOnRead", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIDrivers_SetTriggerOnWrite {
            get {
                return ResourceManager.GetString("ZentaDex_PHIDrivers_SetTriggerOnWrite", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIEvents_CreateTrigger {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_CreateTrigger", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIEvents_GetTriggerHeader {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_GetTriggerHeader", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIEvents_GetTriggerInfo {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_GetTriggerInfo", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIEvents_GetTriggerStatus {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_GetTriggerStatus", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIEvents_RemoveEvent {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_RemoveEvent", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIEvents_SaveEvent {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_SaveEvent", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIEvents_Send1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_Send1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIEvents_Send2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_Send2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIEvents_Send3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIEvents_Send3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_Copy1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Copy1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_Copy2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Copy2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_Copy3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Copy3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_Create1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Create1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_Create2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Create2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_CreateDirectory1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_CreateDirectory1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_CreateDirectory2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_CreateDirectory2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_Delete1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Delete1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_Delete2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Delete2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_DeleteDirectory1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_DeleteDirectory1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_DeleteDirectory2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_DeleteDirectory2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_DeleteDirectory3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_DeleteDirectory3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_DeleteDirectory4 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_DeleteDirectory4", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_DirectoryExists {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_DirectoryExists", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_EnumerateDirectories {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_EnumerateDirectories", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_EnumerateFiles {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_EnumerateFiles", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_fileExists1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_fileExists1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_GetDirectories {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_GetDirectories", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_GetDirectoryRoot {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_GetDirectoryRoot", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_GetFileName {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_GetFileName", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_GetFileNameWithoutExtension {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_GetFileNameWithoutExtension", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_GetFiles {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_GetFiles", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_linecount1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_linecount1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_Move1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Move1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_Move2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Move2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_Move3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_Move3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_MoveDirectory {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_MoveDirectory", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_open1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_open1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_readbuffer1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_readbuffer1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_readline1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_readline1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_write1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_write1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFile_writeLine1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFile_writeLine1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIFindFile {
            get {
                return ResourceManager.GetString("ZentaDex_PHIFindFile", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIGraphics_SaveAllGraphicsAsHTML {
            get {
                return ResourceManager.GetString("ZentaDex_PHIGraphics_SaveAllGraphicsAsHTML", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIGraphics_SaveAllTemplatesAsHTML {
            get {
                return ResourceManager.GetString("ZentaDex_PHIGraphics_SaveAllTemplatesAsHTML", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIGraphics_SaveGraphicAsHTML {
            get {
                return ResourceManager.GetString("ZentaDex_PHIGraphics_SaveGraphicAsHTML", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIGraphics_SaveTemplateAsHTML {
            get {
                return ResourceManager.GetString("ZentaDex_PHIGraphics_SaveTemplateAsHTML", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_AddSaveMode {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_AddSaveMode", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_AppendTags {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_AppendTags", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_AppendTags1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_AppendTags1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_ChangeSettings {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_ChangeSettings", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_ChangeSettings1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_ChangeSettings1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_ChangeType {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_ChangeType", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_Create {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_Create", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_Create1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_Create1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_Delete {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_Delete", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_LoadHistoryToTag1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_LoadHistoryToTag1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_LoadHistoryToTag1_DateError {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_LoadHistoryToTag1_DateError", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_LoadHistoryToTag1_ParamError {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_LoadHistoryToTag1_ParamError", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_LoadHistoryToTag1_TagError {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_LoadHistoryToTag1_TagError", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_LoadHistoryToTag1_TagTypeError {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_LoadHistoryToTag1_TagTypeError", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_LoadHistoryToTag1_ValuesError {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_LoadHistoryToTag1_ValuesError", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_RemoveSaveMode {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_RemoveSaveMode", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_RemoveTags {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_RemoveTags", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_RemoveTags1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_RemoveTags1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_UpdateTagsDeadband {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_UpdateTagsDeadband", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIHistory_UpdateTagsDeadband1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIHistory_UpdateTagsDeadband1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIMath_Abs {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Abs", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIMath_Abs1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Abs1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIMath_Abs2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Abs2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIMath_Abs3 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Abs3", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIMath_Abs4 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Abs4", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIMath_Abs5 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Abs5", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIMath_Abs6 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Abs6", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIMath_Acos {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Acos", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIMath_Asin {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Asin", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIMath_Atan {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Atan", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIMath_Atan2 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Atan2", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIMath_BigMul {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_BigMul", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIMath_Ceiling {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Ceiling", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIMath_Ceiling1 {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_Ceiling1", tCLgPv2USF);
            }
        }
        
        public static string ZentaDex_PHIMath_CircleArea {
            get {
                return ResourceManager.GetString("ZentaDex_PHIMath_CircleArea", tCLgPv2USF);
            }
        }
    }
}
