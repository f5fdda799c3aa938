/*
 * Declares plain request models that hold values and carry no logic; nothing here checks ranges,
 * formats or whether values fit together, so any such checks must happen wherever these objects
 * are read.
 */
namespace WebAppServerApi.Models
{
    public class EventModel
    {
        public string DocName { get; set; }
        public string Alias { get; set; }
        public int Type { get; set; }
        public int ActionType { get; set; }
        public string ActionValue { get; set; }
        public string Parameter { get; set; }

        public bool SaveEventsToDisk { get; set; }

        //  If set to true, the events history will never delete any event
        public bool NeverDeleteEventsHistory { get; set; }


        /// <summary>
        /// Defaults to 0 when not set, and this model does not reject negative values.
        /// </summary>
        public int DaysToKeepEvents { get; set; }

        public string DatabaseConnection { get; set; }
    }

    public class ReadWriteModel
    {
        public string FilePath { get; set; }

        public string PathName { get; set; }
        public bool Overwrite { get; set; }

        public int Line { get; set; }

        public string Text { get; set; }
    }



    public class FileInfoModel
    {
        public string Path { get; set; }

        /// <summary>
        /// Only some strings are marked nullable; Path and Filter have no initializer either, so
        /// they also stay null until assigned.
        /// </summary>
        public string? SourceFileName { get; set; }
        public string? DestFileName { get; set; }
        public string? SourceDirName { get; set; }

        public string? DestDirName { get; set; }

        public string? FolderPath { get; set; }

        public string Filter { get; set; }

        public bool Overwrite { get; set; }

        public string? Param { get; set; }

        /// <summary>
        /// The explicit false matches the bool default.
        /// </summary>
        public bool DeleteSub { get; set; } = false;
    }


    public class GifPlayTimeModel
    {
        public string GifFilePath { get; set; }

    }



    public class LoadHistoryToTagModel
    {
        /// <summary>
        /// Held as text, so no date format is enforced here.
        /// </summary>
        public string startDate { get; set; }
        public int daysCount { get; set; }

        public string sourceTagName { get; set; }
        public string targetTagName { get; set; }

        /// <summary>
        /// Declared as long, unlike the int day count.
        /// </summary>
        public long numberOfValues { get; set; }

    }

}
