/*
 * Merges one tag's history samples into a table keyed by timestamp, where each timestamp maps tag
 * names to value strings. A sample joins an existing row whose timestamp is within the given
 * millisecond offset; otherwise it starts a new row. Values of float tags pass through the
 * exponential-to-double converter first. Whether a tag is float comes from the viewer tag manager
 * in viewer mode and from the runtime tag otherwise.
 */
using ConfigSuite;

using Kernel;
using Kernel.History;
using Kernel.Tag;

using System;
using System.Collections.Generic;
using System.Threading;

using WPFHelpers.Converters;

namespace WPFHelpers.History
{
    public class HistoryHelper
    {
        /// <summary>
        /// dicValues is changed in place; a null history array leaves it untouched.
        /// </summary>
        public static void UpdateDicHistByTs(Dictionary<DateTime, Dictionary<string, string>> dicValues, string tag, HistoryItem[] historics, long tsOffset)
        {
            if (historics == null)
                return;

            ExponentialToDoubleConverter converter = new ExponentialToDoubleConverter();

            if (IsViewerTagFloat(tag))
            {
                for (int i = 0; i < historics.Length; i++)
                {
                    var item = historics[i];
                    DateTime ts = item.Timestamp;

                    Dictionary<string, string> dic = getDictByTSOffset(dicValues, ts, tsOffset);

                    if (dic != null)
                    {
                        // For float tags the first value placed in a row wins, and later samples
                        // landing in the same row are dropped.
                        if (!dic.ContainsKey(tag))
                        {
                            // Converts with the current thread culture, so the stored text follows
                            // that culture's number format.
                            string value = converter.Convert(item.Value, typeof(double), null, Thread.CurrentThread.CurrentCulture).ToString();
                            dic[tag] = value;
                        }
                    }
                    else if (!dicValues.ContainsKey(ts))
                    {
                        string value = converter.Convert(item.Value, typeof(double), null, Thread.CurrentThread.CurrentCulture).ToString();
                        dic = new Dictionary<string, string> { { tag, value } };
                        dicValues[ts] = dic;
                    }
                }
            }
            else
            {
                for (int i = 0; i < historics.Length; i++)
                {
                    var item = historics[i];
                    DateTime ts = item.Timestamp;

                    Dictionary<string, string> dic = getDictByTSOffset(dicValues, ts, tsOffset);

                    if (dic != null)
                    {
                        // Non-float tags overwrite, so the last sample falling in a row is kept.
                        dic[tag] = item.Value;
                    }
                    else if (!dicValues.ContainsKey(ts))
                    {
                        dic = new Dictionary<string, string> { { tag, item.Value } };
                        dicValues[ts] = dic;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first row met during enumeration whose key lies within offset ms of ts, e.g.
        /// offset 500 matches a row at 10:00:00.000 for a sample at 10:00:00.300, or null if none.
        /// </summary>
        private static Dictionary<string, string> getDictByTSOffset(Dictionary<DateTime, Dictionary<string, string>> dic, DateTime ts, long offset)
        {
            Dictionary<string, string> tmpDic = null;
            foreach (var item in dic)
            {
                if (Math.Abs((item.Key - ts).TotalMilliseconds) <= offset)
                {
                    return item.Value;
                }
            }
            return tmpDic;
        }

        /// <summary>
        /// A tag the runtime manager does not know counts as non-float. The argument is cast to
        /// string, so it must be a string or null.
        /// </summary>
        static bool IsViewerTagFloat(object tagName)
        {
            bool result = false;
            ITag runtimeTag = null;

            if (ConfigSuite.RuntimeConfiguration.Program.IsViewer)
                return "Float" == ViewerTagManager.GetTagType((string)tagName);

            runtimeTag = (ITag)TagManager.GetRuntimeTagFromTagName((string)tagName);

            if (runtimeTag != null)
                if (runtimeTag.Type == EnumTagType.Float)
                    result = true;


            return result;
        }
    }
}
