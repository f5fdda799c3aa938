/*
 * Turns chart tag references into display values and records which tags the chart needs to
 * subscribe to. processChartTag and ReplaceReferenceTag both add entries to m_dTagsToSubscribe,
 * keeping the first ITagProperty stored for a name. processChartTag also records, per tag, which
 * chart cell and column kind use it. ReplaceReferenceTag rewrites an instruction string in place,
 * putting each resolvable reference's current value where the reference was. AxisName picks an
 * axis label from the chart type, and Clone builds a copy of the configuration.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using WPFHelpers.Collections;
using WPFHelpers.Converters;
using ServiceCommonTypes.Tags;
using System.Threading;
namespace Editors.PropertyObjects
{
    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo
        ,Kernel.Helpers.IScreenTagProperty
	{
        #region Methods

        #region private

        /// <summary>
        /// Returns the returnValue passed in unchanged when tagProp is null or a Float conversion
        /// yields null. Otherwise it returns a string for category and legend columns and the raw
        /// ValueReal for values and dynamic-category columns.
        /// </summary>
        object processChartTag(int index1, int index2, object returnValue, string sTagName, ITagProperty tagProp,string columnName, int defaultFormatId)
        {
            if (tagProp == null)
            {
                return returnValue;
            }

            // The first ITagProperty registered for a name is kept, and later calls with the same
            // name don't replace it.
            if (!m_dTagsToSubscribe.ContainsKey(sTagName))
            {
                m_dTagsToSubscribe.Add(sTagName, tagProp);
            }
            if (!m_dSubscribedChartValues.ContainsKey(sTagName))
            {
                // The map is tag name, then index1, then index2, then the column kinds used there.
                // Each level is created on demand, so the chained indexers below cannot throw
                // KeyNotFoundException.
                m_dSubscribedChartValues.Add(sTagName, new Dictionary<int, Dictionary<int, List<string>>>());
            }


            if (!m_dSubscribedChartValues[sTagName].ContainsKey(index1))
            {
                m_dSubscribedChartValues[sTagName].Add(index1, new Dictionary<int, List<string>>());
            }

            if (!m_dSubscribedChartValues[sTagName][index1].ContainsKey(index2))
            {
                m_dSubscribedChartValues[sTagName][index1].Add(index2, new List<string>());
            }

            if (columnName == COLUMN_CATEGORY_TYPE)
            {
                // The Contains check stores each column kind at most once per cell, however often
                // the same cell is processed.
                if (!m_dSubscribedChartValues[sTagName][index1][index2].Contains(COLUMN_CATEGORY_TYPE))
                {
                    m_dSubscribedChartValues[sTagName][index1][index2].Add(COLUMN_CATEGORY_TYPE);

                }

                // Float tags are formatted by the converter with defaultFormatId as its parameter
                // and the current thread culture. All other tag types use ValueString directly.
                if (tagProp.Type == EnumTagType.Float)
                {
                    object value = new ExponentialToDoubleConverter().Convert(tagProp.ValueReal, typeof(double), defaultFormatId, Thread.CurrentThread.CurrentCulture);
                    if (value != null)
                    {
                        returnValue = value.ToString();
                    }
                }
                else
                {
                    returnValue = tagProp.ValueString;
                }
            }
            else if (columnName == COLUMN_VALUES_TYPE)
            {
                if (!m_dSubscribedChartValues[sTagName][index1][index2].Contains(COLUMN_VALUES_TYPE))
                {
                    m_dSubscribedChartValues[sTagName][index1][index2].Add(COLUMN_VALUES_TYPE);
                }

                // The number is returned as an object, not as text, unlike the category and legend
                // branches.
                returnValue = tagProp.ValueReal;
            }
            else if (columnName == COLUMN_CATEGORY_DYNAMIC_TYPE)
            {

                if (!m_dSubscribedChartValues[sTagName][index1][index2].Contains(COLUMN_CATEGORY_DYNAMIC_TYPE))
                {
                    m_dSubscribedChartValues[sTagName][index1][index2].Add(COLUMN_CATEGORY_DYNAMIC_TYPE);

                }

                returnValue = tagProp.ValueReal;
            }
            else
            {
                // Any other columnName, null included, is recorded and formatted as a legend
                // column.
                if (!m_dSubscribedChartValues[sTagName][index1][index2].Contains(COLUMN_LEGEND_TYPE))
                {
                    m_dSubscribedChartValues[sTagName][index1][index2].Add(COLUMN_LEGEND_TYPE);
                }

                if (tagProp.Type == EnumTagType.Float)
                {
                    object value = new ExponentialToDoubleConverter().Convert(tagProp.ValueReal, typeof(double), defaultFormatId, Thread.CurrentThread.CurrentCulture);
                    if (value != null)
                    {
                        returnValue = value.ToString();
                    }
                }
                else
                {
                    returnValue = tagProp.ValueString;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// The base class resolves no screen tag, so callers get null unless a subclass overrides
        /// this.
        /// </summary>
        public virtual string GetScreenTag(string sTemp, bool needHookEvent)
        {
            return null;
        }

		
		/// <summary>
		/// Only entries containing "@" are processed, and strInstruction changes in the caller
		/// through ref. Each entry's tag is resolved, registered for subscription, and its text
		/// replaced by the tag's current value.
		/// </summary>
		void ReplaceReferenceTag(ref string strInstruction, string[] array)
        {
            for (int i = 0; i < array.Length; i++)
            {
                string currentMemberTag = array[i];
                string oldSubstring = currentMemberTag;

                if (!currentMemberTag.Contains("@"))
                {
                    continue;
                }

                VectorTagEnumerator vectorEnumerator = new VectorTagEnumerator(currentMemberTag, null);
                // Lets index expressions contain tags, which the recursive calls below resolve.
                vectorEnumerator.AllowTagInIndex = true;

                if (vectorEnumerator.MoveNext())
                {
                    GeneralTagEnumerator generalEnumerator = new GeneralTagEnumerator(currentMemberTag, null);
                    // The found tag's parent manager is the one later asked for the rewritten
                    // name.
                    TagManager manager = ((ITypeString)(object)generalEnumerator.FindTag(vectorEnumerator.Current)).GetParent();

                    if (vectorEnumerator.Current.IsValid)
                    {
                        if (vectorEnumerator.Current.Indexes.Length != 0)
                        {
                            // Recursion rewrites oldSubstring, the entry's own copy, so index
                            // references inside it become their current values before the name is
                            // looked up.
                            ReplaceReferenceTag(ref oldSubstring, vectorEnumerator.Current.Indexes);
                        }

                        if (vectorEnumerator.Current.Member != null && vectorEnumerator.Current.Member.Indexes.Length != 0)
                        {
                            ReplaceReferenceTag(ref oldSubstring, vectorEnumerator.Current.Member.Indexes);
                        }

                        // One leading character is stripped when it matches, so GetTag receives
                        // the name without it.
                        if (oldSubstring.StartsWith(((char)64).ToString()))
                        {
                            oldSubstring = oldSubstring.Substring(1);
                        }

                        // Tratando IDs referenciados
                        ITag tag = manager.GetTag(oldSubstring, false);

                        // The entry is left untouched in strInstruction when no tag is found. Both
                        // enumerators are disposed here because continue skips the disposals at
                        // the end of the loop.
                        if (tag == null)
                        {
                            generalEnumerator.Dispose();
                            vectorEnumerator.Dispose();
                            continue;
                        }

                        // The formatted name is the subscription key, so names that format the
                        // same share one entry.
                        string tagKey = ServiceCommonTypes.Tags.TagKey.FormatTagName(tag.Name.ValueString);
                        if (!m_dTagsToSubscribe.ContainsKey(tagKey))
                        {
                            m_dTagsToSubscribe.Add(tagKey, tag.Value);
                        }

                        // Only the first occurrence of the entry is replaced, using the value's
                        // ToString.
                        int position = strInstruction.IndexOf(currentMemberTag);
                        if (position >= 0)
                        {
                            strInstruction = strInstruction.Remove(position, currentMemberTag.Length);
                            strInstruction = strInstruction.Insert(position, tag.Value.Value.ToString());
                        }
                    }

                    generalEnumerator.Dispose();
                }

                vectorEnumerator.Dispose();
            }
        }

        #endregion

        #region public

        /// <summary>
        /// Chart type index 3 returns the X label when the subtype index is 1 and the Y label
        /// otherwise. Index 1 returns an empty string, and every other index returns X.
        /// </summary>
        public string AxisName
        {
            get
            {
                if (_chartType.SelectedIndex == 3)
                {
                    if (getSubTypeIndex() == 1)
                    {
                        return ConfigSuite.Internationalization.StringTable.ChartConfig_AxisX;
                    }

                    return ConfigSuite.Internationalization.StringTable.ChartConfig_AxisY;
                }
                if (_chartType.SelectedIndex == 1)
                {
                    return string.Empty;
                }

                return ConfigSuite.Internationalization.StringTable.ChartConfig_AxisX;
            }
        }

        /// <summary>
        /// The pair is always appended, so a duplicate X value creates a second point.
        /// </summary>
        public void InsertNumericValue(ObservableCollection<KeyValuePair<double, double>> itemsSource, double dX, double dY)
        {
            KeyValuePair<double, double> newItem = new KeyValuePair<double, double>(dX, dY);
            itemsSource.Add(newItem);
        }

        /// <summary>
        /// Activator.CreateInstance uses the runtime type, so a subclass gets a clone of its own
        /// type, provided it has a public parameterless constructor. Property objects are copied
        /// through their own Clone methods.
        /// </summary>
        public virtual object Clone()
        {
            PropChartConfig clone = (PropChartConfig)Activator.CreateInstance(this.GetType());

            clone.Categories = Categories.Clone() as RENRIVANObservableCollectionWpf<ChartValue>;
            clone.ChartType = ChartType.Clone() as PropCombo;
            clone.ShowMarkers = this.m_bShowMarkers.Clone() as PropBool;
            clone.HistoricalData = HistoricalData.Clone() as PropBool;
            clone.InitialPointsCount = InitialPointsCount.Clone() as PropEditInt;
            clone.Series = Series.Clone() as RENRIVANObservableCollectionWpf<Serie>;
            // These values are assigned directly instead of cloned.
            clone.SeriesIndex = SeriesIndex;
            clone.ShowChartType = ShowChartType;
            clone.StrCategories = StrCategories.Clone() as string;
            clone.Error = Error;
            clone.ShowGridBorder = m_bShowGridBorder.Clone() as PropBool;
            clone.ShowVerticalLines = m_bShowVerticalLines.Clone() as PropBool;
            clone.ShowHorizontalLines = m_bShowHorizontalLines.Clone() as PropBool;
            clone.AxisColor = this.m_axisColor.Clone() as PropBrush;
            clone.BackgroundColor = this.m_backgroundColor.Clone() as PropBrush;
            clone.PlotAreaColor = this.m_plotAreaColor.Clone() as PropBrush;
            clone.TitleColor = this.m_titleColor.Clone() as PropBrush;
            clone.LegendColor = this.m_legendColor.Clone() as PropBrush;
            clone.HistoricalDataDates = this.m_historicalDataDates.Clone() as PropEditDateTime;
            return clone;
        }

        #endregion
        #endregion
	}
}
