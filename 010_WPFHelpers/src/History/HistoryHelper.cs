/*
 * Merges one tag's history samples into a table keyed by timestamp, where each row maps tag names
 * to string values. A sample joins an existing row within tsOffset milliseconds of its timestamp,
 * or else starts a new row at its exact timestamp. Calling UpdateDicHistByTs once per tag on the
 * same table lines the tags up in time. Float tags have their values passed through
 * ExponentialToDoubleConverter with the current thread culture before storing.
 */
using Kernel.History;
using System;
using System.Collections.Generic;
using ConfigSuite.RuntimeConfiguration;
using WPFHelpers.Converters;
using System.Threading;

namespace WPFHelpers.History
{
	#region HistoryHelper
	public class HistoryHelper
	{
		/// <summary>
		/// In viewer mode the type name is compared as text; otherwise an unknown runtime tag
		/// counts as not float.
		/// </summary>
		private static bool IsFloatValue(string tag)
		{
			bool ret = false;
			if (Program.IsViewer)
			{
				if (Kernel.Tag.ViewerTagManager.GetTagType(tag) == "Float")
				{
					ret = true;
				}
			}
			else
			{
				Kernel.Tag.ITag rtTag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(tag);
				if (rtTag != null && rtTag.Type == Kernel.Tag.EnumTagType.Float)
				{
					ret = true;
				}
			}
			return ret;
		}

		public static void UpdateDicHistByTs(Dictionary<DateTime, Dictionary<string, string>> dicValues, string tag, HistoryItem[] historics, long tsOffset)
		{
			if (historics == null)
			{
				// A null array leaves dicValues unchanged.
				return;
			}
			ExponentialToDoubleConverter converter = new ExponentialToDoubleConverter();
			if (IsFloatValue(tag))
			{
				for (int i = 0; i < historics.Length; i++)
				{
					HistoryItem item = historics[i];
					DateTime itemTimestamp = item.Timestamp;
					var content = FindContent(dicValues, itemTimestamp, tsOffset);
					if (content != null)
					{
						// In the float branch a value already in the row is kept, so the first
						// matching sample wins; the other branch overwrites, so the last one wins.
						if (!content.ContainsKey(tag))
						{
							string convItemValue = converter.Convert(item.Value, typeof(double), null, Thread.CurrentThread.CurrentCulture).ToString();
							content[tag] = convItemValue;
						}
					}
					else if (!dicValues.ContainsKey(itemTimestamp))
					{
						// With a negative tsOffset no row ever matches, so a sample whose exact
						// timestamp already exists is dropped.
						string convItemValue = converter.Convert(item.Value, typeof(double), null, Thread.CurrentThread.CurrentCulture).ToString();
						content = new Dictionary<string, string>(1) { { tag, convItemValue } };
						dicValues[itemTimestamp] = content;
					}
				}
			}
			else
			{
				for (int i = 0; i < historics.Length; i++)
				{
					HistoryItem item = historics[i];
					DateTime itemTimestamp = item.Timestamp;
					var content = FindContent(dicValues, itemTimestamp, tsOffset);
					if (content != null)
					{
						content[tag] = item.Value;
					}
					else if (!dicValues.ContainsKey(itemTimestamp))
					{
						content = new Dictionary<string, string>(1) { { tag, item.Value } };
						dicValues[itemTimestamp] = content;
					}
				}
			}
		}

		/// <summary>
		/// Scans rows in enumeration order and returns the first within tolerance, inclusive; with
		/// tsOffset 500 and ts 12:00:00.400, a 12:00:00.000 row matches but a 12:00:00.950 row does
		/// not. Zero needs an exact match; an empty table gives null.
		/// </summary>
		private static Dictionary<string, string> FindContent(Dictionary<DateTime, Dictionary<string, string>> dicValues, DateTime ts, long tsOffset)
		{
			Dictionary<string, string> ret = null;
			foreach (var item in dicValues)
			{
				if (Math.Abs((item.Key - ts).TotalMilliseconds) <= tsOffset)
				{
					return item.Value;
				}
			}
			return ret;
		}
		#endregion
	}
}
