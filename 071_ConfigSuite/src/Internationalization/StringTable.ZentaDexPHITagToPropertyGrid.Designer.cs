namespace ConfigSuite.Internationalization
{
    public partial class StringTable {

        /// <summary>
        ///    Ищет локализованную строку, подобную GetValue.
        /// </summary>
        public static string ZentaDex_PHITag_GetValue => ResourceManager.GetString("ZentaDex_PHITag_GetValue", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную RemoveDynamicTag2.
        /// </summary>
        public static string ZentaDex_PHITag_RemoveDynamicTag2 => ResourceManager.GetString("ZentaDex_PHITag_RemoveDynamicTag2", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную RemoveTagCommunication.
        /// </summary>
        public static string ZentaDex_PHITag_RemoveTagCommunication => ResourceManager.GetString("ZentaDex_PHITag_RemoveTagCommunication", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную SetAlarmLimit.
        /// </summary>
        public static string ZentaDex_PHITag_SetAlarmLimit => ResourceManager.GetString("ZentaDex_PHITag_SetAlarmLimit", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную StartTagSimulation.
        /// </summary>
        public static string ZentaDex_PHITag_StartTagSimulation => ResourceManager.GetString("ZentaDex_PHITag_StartTagSimulation", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную StopTagSimulation.
        /// </summary>
        public static string ZentaDex_PHITag_StopTagSimulation => ResourceManager.GetString("ZentaDex_PHITag_StopTagSimulation", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную RemoveTagsFromGroup.
        /// </summary>
        public static string ZentaDex_RemoveTagsFromGroup => ResourceManager.GetString("ZentaDex_RemoveTagsFromGroup", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную RemoveTagsFromGroup.
        /// </summary>
        public static string ZentaDex_RemoveTagsFromGroup1 => ResourceManager.GetString("ZentaDex_RemoveTagsFromGroup1", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную SetEventProperties.
        /// </summary>
        public static string ZentaDex_SetEventProperties => ResourceManager.GetString("ZentaDex_SetEventProperties", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную ShutdownWindows.
        /// </summary>
        public static string ZentaDex_ShutdownWindows => ResourceManager.GetString("ZentaDex_ShutdownWindows", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Sleep.
        /// </summary>
        public static string ZentaDex_Sleep => ResourceManager.GetString("ZentaDex_Sleep", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную OpenTagIntegration.
        /// </summary>
        public static string ZentaDex_SVDrivers_OpenTagIntegration => ResourceManager.GetString("ZentaDex_SVDrivers_OpenTagIntegration", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную CreateDataTypeDoc.
        /// </summary>
        public static string ZentaDex_SVTag_CreateDataTypeDoc => ResourceManager.GetString("ZentaDex_SVTag_CreateDataTypeDoc", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную CreateDataTypeTag.
        /// </summary>
        public static string ZentaDex_SVTag_CreateDataTypeTag => ResourceManager.GetString("ZentaDex_SVTag_CreateDataTypeTag", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную CreateNotification.
        /// </summary>
        public static string ZentaDex_SVTag_CreateNotification => ResourceManager.GetString("ZentaDex_SVTag_CreateNotification", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную DeleteNotification.
        /// </summary>
        public static string ZentaDex_SVTag_DeleteNotification => ResourceManager.GetString("ZentaDex_SVTag_DeleteNotification", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную GetAlarmConfig.
        /// </summary>
        public static string ZentaDex_SVTag_GetAlarmConfig => ResourceManager.GetString("ZentaDex_SVTag_GetAlarmConfig", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную GetNotificationInfo.
        /// </summary>
        public static string ZentaDex_SVTag_GetNotificationInfo => ResourceManager.GetString("ZentaDex_SVTag_GetNotificationInfo", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную GetNotificationInfo.
        /// </summary>
        public static string ZentaDex_SVTag_GetNotificationInfo1 => ResourceManager.GetString("ZentaDex_SVTag_GetNotificationInfo1", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную GetSaveHist.
        /// </summary>
        public static string ZentaDex_SVTag_GetSaveHist => ResourceManager.GetString("ZentaDex_SVTag_GetSaveHist", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную SetAlarmConfig.
        /// </summary>
        public static string ZentaDex_SVTag_SetAlarmConfig => ResourceManager.GetString("ZentaDex_SVTag_SetAlarmConfig", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную SetSaveHist.
        /// </summary>
        public static string ZentaDex_SVTag_SetSaveHist => ResourceManager.GetString("ZentaDex_SVTag_SetSaveHist", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную GetBit.
        /// </summary>
        public static string ZentaDex_SVTags_GetBit1 => ResourceManager.GetString("ZentaDex_SVTags_GetBit1", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную GetBit.
        /// </summary>
        public static string ZentaDex_SVTags_GetBit2 => ResourceManager.GetString("ZentaDex_SVTags_GetBit2", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную SetBit.
        /// </summary>
        public static string ZentaDex_SVTags_SetBit1 => ResourceManager.GetString("ZentaDex_SVTags_SetBit1", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную SetBit.
        /// </summary>
        public static string ZentaDex_SVTags_SetBit2 => ResourceManager.GetString("ZentaDex_SVTags_SetBit2", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Конфигурация функций.
        /// </summary>
        public static string ZentaDexEditor_Name => ResourceManager.GetString("ZentaDexEditor_Name", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Некорректный формат отчета..
        /// </summary>
        public static string PHIReport_Error_ChangeFormat_EmptyFormat => ResourceManager.GetString("PHIReport_Error_ChangeFormat_EmptyFormat", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Пустой путь отчета..
        /// </summary>
        public static string PHIReport_Error_ChangeFormat_EmptyPath => ResourceManager.GetString("PHIReport_Error_ChangeFormat_EmptyPath", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Ошибка при изменении формата печатаемого отчета..
        /// </summary>
        public static string PHIReport_Error_ChangeFormat_Exception => ResourceManager.GetString("PHIReport_Error_ChangeFormat_Exception", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Платформа отчета не найдена или не установлена..
        /// </summary>
        public static string PHIReport_Error_ChangeFormat_NotFound => ResourceManager.GetString("PHIReport_Error_ChangeFormat_NotFound", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Неверный формат печатаемого отчета..
        /// </summary>
        public static string PHIReport_Error_ChangeFormat_WrongFormat => ResourceManager.GetString("PHIReport_Error_ChangeFormat_WrongFormat", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Ошибка при отправке на печать..
        /// </summary>
        public static string PHIReport_Error_Print_Exception => ResourceManager.GetString("PHIReport_Error_Print_Exception", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Выберите принтер по умолчанию в свойствах принтера..
        /// </summary>
        public static string PHIReport_Error_Print_NotFound => ResourceManager.GetString("PHIReport_Error_Print_NotFound", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Версия Config Suite {0}.
        /// </summary>
        public static string PhiSuite_Version => ResourceManager.GetString("PhiSuite_Version", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Все права защищены..
        /// </summary>
        public static string PhiSuiteRights => ResourceManager.GetString("PhiSuiteRights", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Неверная конечная дата.
        /// </summary>
        public static string PI_EndDate_InvalidDate => ResourceManager.GetString("PI_EndDate_InvalidDate", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Ошибка подключения к следующим тегам:
        /// </summary>
        public static string PI_Error_Item => ResourceManager.GetString("PI_Error_Item", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Ошибка при попытке подключения к серверу PI:
        ///
        ///Номер ошибки: {0}
        ///
        ///Описание: {1}
        /// </summary>
        public static string PI_Error_Server => ResourceManager.GetString("PI_Error_Server", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Сервер не определен. Свойства сервера не могут быть пустыми.
        /// </summary>
        public static string PI_Error_Server_Blank => ResourceManager.GetString("PI_Error_Server_Blank", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Ошибка при подключении к серверу «{0}».
        /// </summary>
        public static string PI_ErrorConnection => ResourceManager.GetString("PI_ErrorConnection", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Ошибка.
        /// </summary>
        public static string PI_MessageBoxError => ResourceManager.GetString("PI_MessageBoxError", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Пакет SDK не установлен..
        /// </summary>
        public static string PI_NotInstalled => ResourceManager.GetString("PI_NotInstalled", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Пароль.
        /// </summary>
        public static string PI_Password => ResourceManager.GetString("PI_Password", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Время обновления (секунды).
        /// </summary>
        public static string PI_RefreshTime => ResourceManager.GetString("PI_RefreshTime", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Пакет MDSDK не установлен..
        /// </summary>
        public static string PI_SDK_NotInstalled => ResourceManager.GetString("PI_SDK_NotInstalled", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Неверная начальная дата.
        /// </summary>
        public static string PI_StartDate_InvalidDate => ResourceManager.GetString("PI_StartDate_InvalidDate", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Пользователь.
        /// </summary>
        public static string PI_User => ResourceManager.GetString("PI_User", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Архив.
        /// </summary>
        public static string PIArchive => ResourceManager.GetString("PIArchive", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Конфигурация PI.
        /// </summary>
        public static string PIEditor_Name => ResourceManager.GetString("PIEditor_Name", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Прервать.
        /// </summary>
        public static string PISearchPoints_Abort => ResourceManager.GetString("PISearchPoints_Abort", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Тревога.
        /// </summary>
        public static string PISearchPoints_Alarm => ResourceManager.GetString("PISearchPoints_Alarm", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Все подключенные серверы.
        /// </summary>
        public static string PISearchPoints_AllConnectedServers => ResourceManager.GetString("PISearchPoints_AllConnectedServers", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Любое с плавающей точкой.
        /// </summary>
        public static string PISearchPoints_AnyFloat => ResourceManager.GetString("PISearchPoints_AnyFloat", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Любое целое число.
        /// </summary>
        public static string PISearchPoints_AnyInteger => ResourceManager.GetString("PISearchPoints_AnyInteger", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Базовая.
        /// </summary>
        public static string PISearchPoints_Base => ResourceManager.GetString("PISearchPoints_Base", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную BLOB-объект.
        /// </summary>
        public static string PISearchPoints_Blob => ResourceManager.GetString("PISearchPoints_Blob", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Отмена.
        /// </summary>
        public static string PISearchPoints_Cancel => ResourceManager.GetString("PISearchPoints_Cancel", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Традиционный.
        /// </summary>
        public static string PISearchPoints_Classic => ResourceManager.GetString("PISearchPoints_Classic", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Подключение.
        /// </summary>
        public static string PISearchPoints_Connection => ResourceManager.GetString("PISearchPoints_Connection", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Сервер по умолчанию.
        /// </summary>
        public static string PISearchPoints_DefaultServer => ResourceManager.GetString("PISearchPoints_DefaultServer", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Описатель.
        /// </summary>
        public static string PISearchPoints_Descriptor => ResourceManager.GetString("PISearchPoints_Descriptor", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Описатель.
        /// </summary>
        public static string PISearchPoints_DG_Descriptor => ResourceManager.GetString("PISearchPoints_DG_Descriptor", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Сервер.
        /// </summary>
        public static string PISearchPoints_DG_Server => ResourceManager.GetString("PISearchPoints_DG_Server", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Тег.
        /// </summary>
        public static string PISearchPoints_DG_Tag => ResourceManager.GetString("PISearchPoints_DG_Tag", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Цифровая.
        /// </summary>
        public static string PISearchPoints_Digital => ResourceManager.GetString("PISearchPoints_Digital", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Единицы измерения.
        /// </summary>
        public static string PISearchPoints_EngUnits => ResourceManager.GetString("PISearchPoints_EngUnits", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Ошибка.
        /// </summary>
        public static string PISearchPoints_error => ResourceManager.GetString("PISearchPoints_error", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Экспорт.
        /// </summary>
        public static string PISearchPoints_Export => ResourceManager.GetString("PISearchPoints_Export", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Float16.
        /// </summary>
        public static string PISearchPoints_Float16 => ResourceManager.GetString("PISearchPoints_Float16", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Float32.
        /// </summary>
        public static string PISearchPoints_Float32 => ResourceManager.GetString("PISearchPoints_Float32", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Float64.
        /// </summary>
        public static string PISearchPoints_Float64 => ResourceManager.GetString("PISearchPoints_Float64", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Импорт.
        /// </summary>
        public static string PISearchPoints_Import => ResourceManager.GetString("PISearchPoints_Import", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Integer16.
        /// </summary>
        public static string PISearchPoints_Integer16 => ResourceManager.GetString("PISearchPoints_Integer16", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Integer32.
        /// </summary>
        public static string PISearchPoints_Integer32 => ResourceManager.GetString("PISearchPoints_Integer32", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную ОК.
        /// </summary>
        public static string PISearchPoints_OK => ResourceManager.GetString("PISearchPoints_OK", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Открыть PIPoints.
        /// </summary>
        public static string PISearchPoints_OpenPIPoints => ResourceManager.GetString("PISearchPoints_OpenPIPoints", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Класс точечных данных.
        /// </summary>
        public static string PISearchPoints_PointClass => ResourceManager.GetString("PISearchPoints_PointClass", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Источник точечных данных.
        /// </summary>
        public static string PISearchPoints_PointSource => ResourceManager.GetString("PISearchPoints_PointSource", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Тип точечных данных.
        /// </summary>
        public static string PISearchPoints_PointType => ResourceManager.GetString("PISearchPoints_PointType", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Сброс.
        /// </summary>
        public static string PISearchPoints_Reset => ResourceManager.GetString("PISearchPoints_Reset", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Сохранить PIPoints.
        /// </summary>
        public static string PISearchPoints_SavePIPoints => ResourceManager.GetString("PISearchPoints_SavePIPoints", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Поиск.
        /// </summary>
        public static string PISearchPoints_Search => ResourceManager.GetString("PISearchPoints_Search", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Выбрать все.
        /// </summary>
        public static string PISearchPoints_SelectAll => ResourceManager.GetString("PISearchPoints_SelectAll", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Сервер.
        /// </summary>
        public static string PISearchPoints_Server => ResourceManager.GetString("PISearchPoints_Server", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Строка.
        /// </summary>
        public static string PISearchPoints_String => ResourceManager.GetString("PISearchPoints_String", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Маска имени тега.
        /// </summary>
        public static string PISearchPoints_TagMask => ResourceManager.GetString("PISearchPoints_TagMask", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Клеймо.
        /// </summary>
        public static string PISearchPoints_Timestamp => ResourceManager.GetString("PISearchPoints_Timestamp", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Параметры поиска точек PI.
        /// </summary>
        public static string PISearchPoints_Title => ResourceManager.GetString("PISearchPoints_Title", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Сумматор.
        /// </summary>
        public static string PISearchPoints_Totalizer => ResourceManager.GetString("PISearchPoints_Totalizer", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Вы желаете удалить сервер из списка?.
        /// </summary>
        public static string PIServer_Confirm => ResourceManager.GetString("PIServer_Confirm", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Тип подключения.
        /// </summary>
        public static string PIServer_ConnectionType => ResourceManager.GetString("PIServer_ConnectionType", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Пользователь по умолчанию.
        /// </summary>
        public static string PIServer_DefaultUserName => ResourceManager.GetString("PIServer_DefaultUserName", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Сетевой узел.
        /// </summary>
        public static string PIServer_NetworkNode => ResourceManager.GetString("PIServer_NetworkNode", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Не подключен.
        /// </summary>
        public static string PIServer_NotConnected => ResourceManager.GetString("PIServer_NotConnected", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Пароль.
        /// </summary>
        public static string PIServer_Password => ResourceManager.GetString("PIServer_Password", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Ошибка при добавлении тегов.
        /// </summary>
        public static string PIServer_PointError => ResourceManager.GetString("PIServer_PointError", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Номер порта.
        /// </summary>
        public static string PIServer_PortNumber => ResourceManager.GetString("PIServer_PortNumber", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Чтение информации из точки данных PI.
        /// </summary>
        public static string PISnapshotRead => ResourceManager.GetString("PISnapshotRead", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Запись информации в точку данных PI.
        /// </summary>
        public static string PISnapshotWrite => ResourceManager.GetString("PISnapshotWrite", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Ошибка {0} при записи информации в точку данных.
        /// </summary>
        public static string PISnapshotWriteError => ResourceManager.GetString("PISnapshotWriteError", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Сводка.
        /// </summary>
        public static string PISummary => ResourceManager.GetString("PISummary", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Ошибка при подготовке данных для заполнения сводного представления.
        /// </summary>
        public static string PISummaryError => ResourceManager.GetString("PISummaryError", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Действие.
        /// </summary>
        public static string PIView_Action => ResourceManager.GetString("PIView_Action", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Ошибка добавления сервера.
        /// </summary>
        public static string PIView_AddServerError => ResourceManager.GetString("PIView_AddServerError", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Основы расчета.
        /// </summary>
        public static string PIView_CalculationBasis => ResourceManager.GetString("PIView_CalculationBasis", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Очистить.
        /// </summary>
        public static string PIView_Clear => ResourceManager.GetString("PIView_Clear", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Конечная дата.
        /// </summary>
        public static string PIView_EndDate => ResourceManager.GetString("PIView_EndDate", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Интервал.
        /// </summary>
        public static string PIView_Interval => ResourceManager.GetString("PIView_Interval", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Количество.
        /// </summary>
        public static string PIView_Interval_Quantity => ResourceManager.GetString("PIView_Interval_Quantity", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Время.
        /// </summary>
        public static string PIView_Interval_Time => ResourceManager.GetString("PIView_Interval_Time", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Синхронизация.
        /// </summary>
        public static string PIView_IsSync => ResourceManager.GetString("PIView_IsSync", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Включить/выключить синхронизацию по времени между серверами в представлении.
        /// </summary>
        public static string PIView_IsSync_CheckBox => ResourceManager.GetString("PIView_IsSync_CheckBox", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Элемент.
        /// </summary>
        public static string PIView_Item => ResourceManager.GetString("PIView_Item", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Тип слияния.
        /// </summary>
        public static string PIView_MergeType => ResourceManager.GetString("PIView_MergeType", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Режим.
        /// </summary>
        public static string PIView_Mode => ResourceManager.GetString("PIView_Mode", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Удалить сервер.
        /// </summary>
        public static string PIView_RemoveServer => ResourceManager.GetString("PIView_RemoveServer", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Начальная дата.
        /// </summary>
        public static string PIView_StartDate => ResourceManager.GetString("PIView_StartDate", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Тип сводки.
        /// </summary>
        public static string PIView_SummaryType => ResourceManager.GetString("PIView_SummaryType", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Тег.
        /// </summary>
        public static string PIView_Tag => ResourceManager.GetString("PIView_Tag", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Тип.
        /// </summary>
        public static string PIView_Type => ResourceManager.GetString("PIView_Type", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Интеграция PLC.
        /// </summary>
        public static string PLC_Integration => ResourceManager.GetString("PLC_Integration", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Окно графики не может быть открыто..
        /// </summary>
        public static string Pop_Exception => ResourceManager.GetString("Pop_Exception", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Не удалось вычислить положение всплывающего окна..
        /// </summary>
        public static string Position_Exception => ResourceManager.GetString("Position_Exception", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Кэшируемые графические изображения.
        /// </summary>
        public static string PreCachedGraphics => ResourceManager.GetString("PreCachedGraphics", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Кэширование завершено..
        /// </summary>
        public static string PreCaching_Ending => ResourceManager.GetString("PreCaching_Ending", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Кэширование окон завершено..
        /// </summary>
        public static string PreCaching_Screen_Ending => ResourceManager.GetString("PreCaching_Screen_Ending", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Кэширование окон началось..
        /// </summary>
        public static string PreCaching_Screen_Starting => ResourceManager.GetString("PreCaching_Screen_Starting", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Кэширование началось..
        /// </summary>
        public static string PreCaching_Starting => ResourceManager.GetString("PreCaching_Starting", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Кэширование вкладок завершено..
        /// </summary>
        public static string PreCaching_Tab_Ending => ResourceManager.GetString("PreCaching_Tab_Ending", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Кэширование вкладок началось..
        /// </summary>
        public static string PreCaching_Tab_Starting => ResourceManager.GetString("PreCaching_Tab_Starting", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Подождите, не отменяйте этот процесс. В случае существенного количества тегов требуется несколько минут, чтобы экспортировать все доступные PI-точки.
        ///Если отменить процесс, то будет невозможно использовать подключение к одному или нескольким PI-серверам..
        /// </summary>
        public static string PressBtnCancelSaveHTMLProgress => ResourceManager.GetString("PressBtnCancelSaveHTMLProgress", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Для установки запрета на изменения, вам необходимо выбрать диск, находящийся в формате NTFS. Установка запрета на изменения выбранного диска.
        /// </summary>
        public static string PrivilegesNonAdmin => ResourceManager.GetString("PrivilegesNonAdmin", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Вы желаете удалить ВСЕ базы данных реального времени профилей?
        ///
        ///Эта операция НЕ может быть отменена.
        /// </summary>
        public static string ProfileChange_DeleteAllRdb => ResourceManager.GetString("ProfileChange_DeleteAllRdb", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Вы желаете удалить выбранные базы данных реального времени профилей?
        ///
        ///Эта операция НЕ может быть отменена.
        /// </summary>
        public static string ProfileChange_DeleteUserRdb => ResourceManager.GetString("ProfileChange_DeleteUserRdb", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Удаление ВСЕХ баз данных реального времени вызовет потерю данных тегов в каждом из профилей. База данных реального времени хранит результаты проверки оборудования и состояния для всех тегов.
        ///После удаления новая база данных реального времени будет сгенерирована вручную или автоматически при запуске Config Suite Runtime.
        /// </summary>
        public static string ProfileChange_WarningMsgLbl => ResourceManager.GetString("ProfileChange_WarningMsgLbl", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Вы действительно хотите удалить ВСЕ базы данных реального времени ВСЕХ профилей?.
        /// </summary>
        public static string ProfileChangeDialog_ConfirmDelAll => ResourceManager.GetString("ProfileChangeDialog_ConfirmDelAll", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Новый профиль.
        /// </summary>
        public static string ProfileChangeDialog_NewProfile => ResourceManager.GetString("ProfileChangeDialog_NewProfile", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Конфигурация профиля.
        /// </summary>
        public static string ProfileError => ResourceManager.GetString("ProfileError", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Сохранение окон.
        /// </summary>
        public static string ProfileList_CanCloseGraphics => ResourceManager.GetString("ProfileList_CanCloseGraphics", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Выполнение команд.
        /// </summary>
        public static string ProfileList_CanDoAction => ResourceManager.GetString("ProfileList_CanDoAction", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Редактирование графики.
        /// </summary>
        public static string ProfileList_CanEdit => ResourceManager.GetString("ProfileList_CanEdit", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Открытие окон.
        /// </summary>
        public static string ProfileList_CanOpenGraphics => ResourceManager.GetString("ProfileList_CanOpenGraphics", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Использование диспетчера задач.
        /// </summary>
        public static string ProfileList_CanOpenTaskManager => ResourceManager.GetString("ProfileList_CanOpenTaskManager", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Закрытие окна «Графика».
        /// </summary>
        public static string ProfileList_CanShutdownApp => ResourceManager.GetString("ProfileList_CanShutdownApp", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Запуск окна «Графика».
        /// </summary>
        public static string ProfileList_CanStartApp => ResourceManager.GetString("ProfileList_CanStartApp", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Переключение задач.
        /// </summary>
        public static string ProfileList_CanSwitchTask => ResourceManager.GetString("ProfileList_CanSwitchTask", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную SmartView Data Editor.
        /// </summary>
        public static string ProfileList_DataWatcherEditor => ResourceManager.GetString("ProfileList_DataWatcherEditor", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Удаление профиля.
        /// </summary>
        public static string ProfileList_Delete_Caption => ResourceManager.GetString("ProfileList_Delete_Caption", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Вы действительно хотите удалить выбранный профиль?.
        /// </summary>
        public static string ProfileList_Delete_Text => ResourceManager.GetString("ProfileList_Delete_Text", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Имя домена.
        /// </summary>
        public static string ProfileList_DomainName => ResourceManager.GetString("ProfileList_DomainName", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Указанный вами домен «{0}» не существует..
        /// </summary>
        public static string ProfileList_ErrorMsg_DomainNotFound => ResourceManager.GetString("ProfileList_ErrorMsg_DomainNotFound", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Приложение проверки цифровой подписи.
        /// </summary>
        public static string ProfileList_Esign => ResourceManager.GetString("ProfileList_Esign", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную ID профиля.
        /// </summary>
        public static string ProfileList_Id => ResourceManager.GetString("ProfileList_Id", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Задать проект в режиме «Только для чтения».
        /// </summary>
        public static string ProfileList_IsReadOnly => ResourceManager.GetString("ProfileList_IsReadOnly", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Имя.
        /// </summary>
        public static string ProfileList_Name => ResourceManager.GetString("ProfileList_Name", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Профиль.
        /// </summary>
        public static string ProfileList_Profile => ResourceManager.GetString("ProfileList_Profile", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Привилегии.
        /// </summary>
        public static string ProfileList_Title => ResourceManager.GetString("ProfileList_Title", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Добавление тегов.
        /// </summary>
        public static string ProgressBar_AddingTags => ResourceManager.GetString("ProgressBar_AddingTags", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Импорт данных.
        /// </summary>
        public static string ProgressBar_ImportingData => ResourceManager.GetString("ProgressBar_ImportingData", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Вставка тегов.
        /// </summary>
        public static string ProgressBar_PastingTags => ResourceManager.GetString("ProgressBar_PastingTags", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Удаление тегов.
        /// </summary>
        public static string ProgressBar_RemovingTags => ResourceManager.GetString("ProgressBar_RemovingTags", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Сохранение тегов.
        /// </summary>
        public static string ProgressBar_SavingTags => ResourceManager.GetString("ProgressBar_SavingTags", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Config Suite {0} обнаружил проект, который был создан в более ранней версии. На следующие типы тегов не распространяется обратная совместимость и их необходимо обновить.
        ///
        /// Если вы продолжите работу, то все данные из этих тегов будут потеряны во время обновления. Чтобы этого избежать, ОТМЕНИТЕ текущее действие и удалите данные, которые хотите сохранить.
        ///
        ///Вы желаете продолжить работу?.
        /// </summary>
        public static string Project_Migration_Backup => ResourceManager.GetString("Project_Migration_Backup", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Данные тегов не были сохранены после обновления.
        /// </summary>
        public static string Project_Migration_Backup_Title => ResourceManager.GetString("Project_Migration_Backup_Title", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Config Suite {0} обнаружил проект, который был создан в более ранней версии. Необходимо обновить на следующие типы тегов.
        ///
        ///Вы желаете продолжить работу?.
        /// </summary>
        public static string Project_Migration_SimpleBackup => ResourceManager.GetString("Project_Migration_SimpleBackup", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Информация об обновлении.
        /// </summary>
        public static string Project_Migration_Title => ResourceManager.GetString("Project_Migration_Title", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Вы желаете удалить runtime-данные для текущего проекта? Информация, хранящаяся в базе данных runtime, будет сброшена..
        /// </summary>
        public static string ProjectDeleteRunTime => ResourceManager.GetString("ProjectDeleteRunTime", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Удаление Runtime.
        /// </summary>
        public static string ProjectDeleteRunTime_Caption => ResourceManager.GetString("ProjectDeleteRunTime_Caption", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Конфигурация драйверов.
        /// </summary>
        public static string ProjectDriver_Error => ResourceManager.GetString("ProjectDriver_Error", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную {0} is required for Windows shell, SmartView Layout Editor, and Quamelin SmartView runtime startup commands..
        /// </summary>
        public static string ProjectFolderNameDiagnostics_AndMore => ResourceManager.GetString("ProjectFolderNameDiagnostics_AndMore", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Project folder includes invalid top-level directories.
        /// </summary>
        public static string ProjectFolderNameDiagnostics_InvalidFoldersDetected => ResourceManager.GetString("ProjectFolderNameDiagnostics_InvalidFoldersDetected", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную engineering project save.
        /// </summary>
        public static string ProjectFolderNameDiagnostics_OperationEngineeringSave => ResourceManager.GetString("ProjectFolderNameDiagnostics_OperationEngineeringSave", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную project open.
        /// </summary>
        public static string ProjectFolderNameDiagnostics_OperationProjectOpen => ResourceManager.GetString("ProjectFolderNameDiagnostics_OperationProjectOpen", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную project verification.
        /// </summary>
        public static string ProjectFolderNameDiagnostics_OperationProjectVerify => ResourceManager.GetString("ProjectFolderNameDiagnostics_OperationProjectVerify", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную runtime startup.
        /// </summary>
        public static string ProjectFolderNameDiagnostics_OperationRuntimeStartup => ResourceManager.GetString("ProjectFolderNameDiagnostics_OperationRuntimeStartup", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную The selected name resolves to an empty project folder name..
        /// </summary>
        public static string ProjectFolderNameDiagnostics_ReasonEmptyFolderName => ResourceManager.GetString("ProjectFolderNameDiagnostics_ReasonEmptyFolderName", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную The selected name contains invalid characters: {0}.
        /// </summary>
        public static string ProjectFolderNameDiagnostics_ReasonInvalidCharacters => ResourceManager.GetString("ProjectFolderNameDiagnostics_ReasonInvalidCharacters", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Quamelin SmartView reserves profile names for its own administration and runtime sessions..
        /// </summary>
        public static string ProjectFolderNameDiagnostics_ReasonReservedQuamelinSmartView => ResourceManager.GetString("ProjectFolderNameDiagnostics_ReasonReservedQuamelinSmartView", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную The selected name matches the reserved compiler profile name..
        /// </summary>
        public static string ProjectFolderNameDiagnostics_ReasonReservedCompiler => ResourceManager.GetString("ProjectFolderNameDiagnostics_ReasonReservedCompiler", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную The selected name resolves to reserved Windows device name '{0}'..
        /// </summary>
        public static string ProjectFolderNameDiagnostics_ReasonReservedOperatingSystem => ResourceManager.GetString("ProjectFolderNameDiagnostics_ReasonReservedOperatingSystem", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную The selected name starts with a digit, and Windows compiler project folders must start with a letter..
        /// </summary>
        public static string ProjectFolderNameDiagnostics_ReasonStartsWithNumber => ResourceManager.GetString("ProjectFolderNameDiagnostics_ReasonStartsWithNumber", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Project Settings.
        /// </summary>
        public static string ProjectSettings => ResourceManager.GetString("ProjectSettings", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Column count should be in range 1-99.
        /// </summary>
        public static string PropDataGridStaticConfig_ColumnCount_Error => ResourceManager.GetString("PropDataGridStaticConfig_ColumnCount_Error", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Row count should be in range 1-999.
        /// </summary>
        public static string PropDataGridStaticConfig_RowCount_Error => ResourceManager.GetString("PropDataGridStaticConfig_RowCount_Error", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Алфавиту.
        /// </summary>
        public static string Property_Alphabetical => ResourceManager.GetString("Property_Alphabetical", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Цвет указателя мыши.
        /// </summary>
        public static string Property_Brushes_MouseOver => ResourceManager.GetString("Property_Brushes_MouseOver", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную По категориям.
        /// </summary>
        public static string Property_Categorized => ResourceManager.GetString("Property_Categorized", resourceCulture);

        /// <summary>
        ///    Ищет локализованную строку, подобную Настройки тревоги.
        /// </summary>
        public static string PropertyGrid_AlarmSettings => ResourceManager.GetString("PropertyGrid_AlarmSettings", resourceCulture);
    }
}
