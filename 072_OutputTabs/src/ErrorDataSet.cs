using System;
using System.Xml.Serialization;

namespace OutputTabs
{
    /// <summary>
    /// Represents a row in the errors <see cref="System.Data.DataTable"/>.
    /// </summary>
    public class ErrorDataSet : IDisposable
    {
        private string description;
        private string file;
        /// <summary>
        /// Kept as text, so it compares as a string rather than a number. For example, "10" sorts
        /// before "9".
        /// </summary>
        private string line;
        private object obj;
        private string timeStamp;
        private string filePath;

        /// <summary>
        /// The error message.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
        /// <summary>
        /// The file in which the error occurred.
        /// </summary>
        public string File
        {
            get
            {
                return file;
            }
            set
            {
                file = value;
            }
        }
        /// <summary>
        /// The line in which the error occurred.
        /// </summary>
        public string Line
        {
            get
            {
                return line;
            }
            set
            {
                line = value;
            }
        }
        /// <summary>
        /// The object involved in the error.
        /// </summary>
        public object Object
        {
            get
            {
                return obj;
            }
            set
            {
                obj = value;
            }
        }
        /// <summary>
        /// The time stamp in a non <see cref="DateTime"/> format so it can be sorted if needed.
        /// </summary>
        public string TimeStamp
        {
            get
            {
                return timeStamp;
            }
            set
            {
                timeStamp = value;
            }
        }
        /// <summary>
        /// The path containing the project in which the error was made.
        /// </summary>
        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                filePath = value;
            }
        }
        /// <summary>
        /// Only drops references. Nothing held here is itself disposed, and repeated calls are
        /// harmless. Afterwards every property reads null until it is set again.
        /// </summary>
        public void Dispose()
        {
            description = null;
            file = null;
            line = null;
            // Releases this row's reference only. If the involved object needs disposing, whoever
            // owns it must still do that.
            obj = null;
            timeStamp = null;
            filePath = null;
        }
    }
}
