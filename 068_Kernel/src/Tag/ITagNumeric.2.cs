namespace Kernel.Tag
{
    /// <summary>
    /// Также как и обсалютный тэг, только способен к мщстабированию
    /// </summary>
    public interface ITagNumeric:ITag
    {
        /// <summary>
        /// Аварии выхода за граничные параметры
        /// </summary>
        Alarm.IEnumerationAlarm EnumerationAlarm { get; }

        #region Аварии

        /// <summary>
        /// Аварии для отклонения от задания
        /// </summary>
        Alarm.IDeviationAlarm DeviationAlarm { get; }

        /// <summary>
        /// Аварии для отслеживания не модификации данных
        /// </summary>
        Alarm.IWatchDogAlarm WatchDogAlarm { get; }

        /// <summary>
        /// Аварии для отслеживания замерзшего значения
        /// </summary>
        Alarm.IFreezeAlarm FreezeAlarm { get; }

        #endregion


    }
}
