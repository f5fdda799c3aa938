/*
 * Holds the property logic behind a chart configuration. The axis caption is chosen from the
 * selected chart type and sub-type. Clone builds a copy of the runtime type with cloned property
 * wrappers. Two private helpers feed tag data into the chart. The trend helper and the vector-tag
 * resolver both register the tags they touch in m_dTagsToSubscribe, keyed by name, so each tag is
 * subscribed once. The trend helper also records in Wp89Y8Aa8HN which column roles each tag fills
 * per series and column.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using Kernel.Helpers;
using Kernel.Tag;
using WPFHelpers.Collections;
using WPFHelpers.Converters;

namespace Editors.PropertyObjects
{
	public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
	{
		#region Public properties

		/// <summary>
		/// Name of the axis depending on the chart type
		/// </summary>
		public string AxisName
		{
			get
			{
				// Chart type index 3 is the only type whose caption depends on the sub-type:
				// sub-type 1 gives the X caption and any other sub-type gives Y.
				if (_chartType.SelectedIndex == 3)
				{
					if (getSubTypeIndex() == 1)
					{
						return StringTable.ChartConfig_AxisX;
					}
					return StringTable.ChartConfig_AxisY;
				}
				// Chart type index 1 has no axis caption; every remaining type falls through to
				// the X caption.
				if (_chartType.SelectedIndex == 1)
				{
					return string.Empty;
				}
				return StringTable.ChartConfig_AxisX;
			}
		}

		#endregion

		#region Public functions

		/// <summary>
		/// Gets the screen tag.
		/// </summary>
		public virtual string GetScreenTag(string sTemp, bool needHookEvent)
		{
			// The base implementation returns null for any input and hooks no events; a derived
			// class has to override it to supply a tag.
			return null;
		}

		/// <summary>
		/// Adds a numeric point to the items source.
		/// </summary>
		public void InsertNumericValue(ObservableCollection<KeyValuePair<double, double>> itemsSource, double dX, double dY)
		{
			// The point is appended at the end with no sorting or duplicate check, so the same X
			// can appear more than once.
			KeyValuePair<double, double> point = new KeyValuePair<double, double>(dX, dY);
			itemsSource.Add(point);
		}

		/// <summary>
		/// Clones the chart configuration.
		/// </summary>
		public virtual object Clone()
		{
			// Creating the runtime type keeps derived configurations derived in the copy; that
			// type needs a public parameterless constructor.
			PropChartConfig clone = (PropChartConfig)Activator.CreateInstance(GetType());
			clone.Categories = Categories.Clone() as RENRIVANObservableCollectionWpf<ChartValue>;
			clone.ChartType = ChartType.Clone() as PropCombo;
			clone.ShowMarkers = yTx9YltMjux.Clone() as PropBool;
			clone.HistoricalData = HistoricalData.Clone() as PropBool;
			clone.InitialPointsCount = InitialPointsCount.Clone() as PropEditInt;
			clone.Series = Series.Clone() as RENRIVANObservableCollectionWpf<Serie>;
			// SeriesIndex, ShowChartType and Error are assigned directly rather than cloned.
			clone.SeriesIndex = SeriesIndex;
			clone.ShowChartType = ShowChartType;
			clone.StrCategories = StrCategories.Clone() as string;
			clone.Error = Error;
			clone.ShowGridBorder = m_bShowGridBorder.Clone() as PropBool;
			clone.ShowVerticalLines = m_bShowVerticalLines.Clone() as PropBool;
			clone.ShowHorizontalLines = m_bShowHorizontalLines.Clone() as PropBool;
			clone.AxisColor = rcE9YNFX3aS.Clone() as PropBrush;
			clone.BackgroundColor = hTW9YD4X4w8.Clone() as PropBrush;
			clone.PlotAreaColor = WUZ9Y3ltLPD.Clone() as PropBrush;
			clone.TitleColor = GL09Yw4bP5t.Clone() as PropBrush;
			clone.LegendColor = qdS9YfpST3r.Clone() as PropBrush;
			clone.HistoricalDataDates = t7N9Yda8AHo.Clone() as PropEditDateTime;
			return clone;
		}

		#endregion

		#region Private functions

		/// <summary>
		/// Sets the trend info with values from data tag.
		/// </summary>
		/// <param name="serieIndex">Series index.</param>
		/// <param name="columnIndex">Column index.</param>
		/// <param name="dftValueForReturn">Value returned when the tag gives none.</param>
		/// <param name="strNameTagData">Name of the tag data.</param>
		/// <param name="tagValue">Value of the tag.</param>
		/// <param name="columnType">Type of the column.</param>
		/// <param name="converterParameter">Converter parameter.</param>
		private object SetTrendWithTagDataValues(int serieIndex, int columnIndex, object dftValueForReturn, string strNameTagData, ITagProperty tagValue, string columnType, int converterParameter)
		{
			// A missing tag yields the default unchanged and is neither registered for
			// subscription nor recorded in the role map.
			if (tagValue == null)
			{
				return dftValueForReturn;
			}

			if (!m_dTagsToSubscribe.ContainsKey(strNameTagData))
			{
				m_dTagsToSubscribe.Add(strNameTagData, tagValue);
			}

			// The three checks build the nested map tag name → series index → column index → role
			// list on demand, so a first sighting of any level never hits a missing key.
			if (!Wp89Y8Aa8HN.ContainsKey(strNameTagData))
			{
				Wp89Y8Aa8HN.Add(strNameTagData, new Dictionary<int, Dictionary<int, List<string>>>());
			}
			if (!Wp89Y8Aa8HN[strNameTagData].ContainsKey(serieIndex))
			{
				Wp89Y8Aa8HN[strNameTagData].Add(serieIndex, new Dictionary<int, List<string>>());
			}
			if (!Wp89Y8Aa8HN[strNameTagData][serieIndex].ContainsKey(columnIndex))
			{
				Wp89Y8Aa8HN[strNameTagData][serieIndex].Add(columnIndex, new List<string>());
			}

			List<string> columnTypes = Wp89Y8Aa8HN[strNameTagData][serieIndex][columnIndex];

			// Each role is added to the list at most once, so repeated refreshes of the same cell
			// leave the list unchanged.
			if (columnType == COLUMN_CATEGORY_TYPE)
			{
				if (!columnTypes.Contains(COLUMN_CATEGORY_TYPE))
				{
					columnTypes.Add(COLUMN_CATEGORY_TYPE);
				}
				if (tagValue.Type == EnumTagType.APC_VALUE_NUMERIC)
				{
					// Numeric tags are turned into text through the converter with
					// converterParameter and the current thread culture; if the converter returns
					// null, the caller's default is returned instead.
					object converted = new ExponentialToDoubleConverter().Convert(tagValue.ValueReal, typeof(double), converterParameter, Thread.CurrentThread.CurrentCulture);
					if (converted != null)
					{
						dftValueForReturn = converted.ToString();
					}
					return dftValueForReturn;
				}
				return tagValue.ValueString;
			}

			// Value columns and dynamic category columns get the raw ValueReal, not formatted
			// text.
			if (columnType == COLUMN_VALUES_TYPE)
			{
				if (!columnTypes.Contains(COLUMN_VALUES_TYPE))
				{
					columnTypes.Add(COLUMN_VALUES_TYPE);
				}
				return tagValue.ValueReal;
			}

			if (columnType == COLUMN_CATEGORY_DYNAMIC_TYPE)
			{
				if (!columnTypes.Contains(COLUMN_CATEGORY_DYNAMIC_TYPE))
				{
					columnTypes.Add(COLUMN_CATEGORY_DYNAMIC_TYPE);
				}
				return tagValue.ValueReal;
			}

			// Any column type that is not category, values or dynamic category is handled as a
			// legend column and formatted the same way as a category.
			if (!columnTypes.Contains(COLUMN_LEGEND_TYPE))
			{
				columnTypes.Add(COLUMN_LEGEND_TYPE);
			}
			if (tagValue.Type == EnumTagType.APC_VALUE_NUMERIC)
			{
				object converted = new ExponentialToDoubleConverter().Convert(tagValue.ValueReal, typeof(double), converterParameter, Thread.CurrentThread.CurrentCulture);
				if (converted != null)
				{
					dftValueForReturn = converted.ToString();
				}
				return dftValueForReturn;
			}
			return tagValue.ValueString;
		}

		/// <summary>
		/// Replaces the tag references found in the indexes by their values and subscribes to those tags.
		/// </summary>
		/// <param name="text">Text where the references are replaced.</param>
		/// <param name="indexes">Indexes of the vector tag.</param>
		private void HandleVectorTags(ref string text, string[] indexes)
		{
			for (int i = 0; i < indexes.Length; i++)
			{
				string index = indexes[i];
				string tagName = index;
				// Index entries without "@" are literals and are left in the text as they are.
				if (!index.Contains("@"))
				{
					continue;
				}

				VectorTagEnumerator vectorEnumerator = new VectorTagEnumerator(index, (Dictionary<string, string>)null);
				vectorEnumerator.AllowTagInIndex = true;
				if (((TagEnumerator)vectorEnumerator).MoveNext())
				{
					GeneralTagEnumerator generalEnumerator = new GeneralTagEnumerator(index, (Dictionary<string, string>)null);
					// The tag is later looked up in the manager that owns the tag found for the
					// enumerated reference, not in a global one.
					TagManager tagManager = ((ITypeString)(object)generalEnumerator.FindTag(((TagEnumerator)vectorEnumerator).Current)).GetParent();
					if (((TagEnumerator)vectorEnumerator).Current.IsValid)
					{
						// Nested indexes are resolved into tagName, not into text, so the lookup
						// uses the resolved name while the replacement below still searches for
						// the original index string.
						if (((TagEnumerator)vectorEnumerator).Current.Indexes.Length != 0)
						{
							HandleVectorTags(ref tagName, ((TagEnumerator)vectorEnumerator).Current.Indexes);
						}
						if (((TagEnumerator)vectorEnumerator).Current.Member != null && ((TagEnumerator)vectorEnumerator).Current.Member.Indexes.Length != 0)
						{
							HandleVectorTags(ref tagName, ((TagEnumerator)vectorEnumerator).Current.Member.Indexes);
						}
						// A leading "@" marks a reference and is not part of the name passed to
						// GetTag.
						if (tagName.StartsWith("@"))
						{
							tagName = tagName.Substring(1);
						}

						ITag tag = tagManager.GetTag(tagName, false);
						// An unknown tag leaves its reference in the text; both enumerators are
						// disposed before the loop moves to the next index.
						if (tag == null)
						{
							((TagEnumerator)generalEnumerator).Dispose();
							((TagEnumerator)vectorEnumerator).Dispose();
							continue;
						}

						// The formatted tag name is the subscription key, so references written
						// differently that format to the same name share one entry.
						string key = TagKey.FormatTagName(tag.Name.ValueString);
						if (!m_dTagsToSubscribe.ContainsKey(key))
						{
							m_dTagsToSubscribe.Add(key, tag.Value);
						}

						// Only the first occurrence is replaced: if index "@A" resolves to a tag
						// whose value is 5, then "@A+@A" becomes "5+@A".
						int position = text.IndexOf(index);
						if (position >= 0)
						{
							text = text.Remove(position, index.Length);
							text = text.Insert(position, ((object)tag.Value.Value).ToString());
						}
					}
					((TagEnumerator)generalEnumerator).Dispose();
				}
				((TagEnumerator)vectorEnumerator).Dispose();
			}
		}

		#endregion
	}
}
