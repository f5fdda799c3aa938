/*
 * Keeps a chart's category list in step with tags and the undo/redo change tracking.
 * UpdateCategories expands each category header into its member names. Along the way it rebuilds
 * the YW59YaSQpWv map from vector names to the tags used inside their index brackets.
 * RegisterCategories later reads that map to record vector-index items in AnN9YAwPXfd, so
 * UpdateCategories must run first for those items to appear. UpdateSerie pairs the expanded
 * category members with a series' semicolon-separated values. ExtractMembers is the shared
 * expansion step: it asks the viewer at runtime and the tag enumerator otherwise.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

using System.Linq;


using ConfigSuite;
using ConfigSuite.ProjectSettings;


using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;

using Kernel;
using Kernel.Helpers;
using Kernel.Tag;

using WPFHelpers.Collections;

namespace Editors.PropertyObjects
{
    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
    {
        #region ctor's

        /// <summary>
        /// Records a pending "Categories" change unless the change comes from an undo/redo step or
        /// from removing a category, which must not create a new undo entry.
        /// </summary>
        void Categories_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (this.InUndoRedo)
                return;

            if (this.RemovingChangingCategory)
                return;

            this.SetChanging("Categories");
        }

        #endregion ctor's

        #region SetCategories

        public void SetCategories(RENRIVANObservableCollectionWpf<ChartValue> collection)
        {
            // Equal content leaves the collection and the change notifications untouched.
            if (!this.IsCategoriesEquals(collection))
            {
                // SetChanging is skipped during undo/redo or category removal, but SetChanged
                // below is still raised once the contents are replaced.
                if (!this.RemovingChangingCategory && !this.InUndoRedo)
                    this.SetChanging("Categories");
                ((RENRIVANObservableCollectionWpf<ChartValue>)this.Categories).SetCollection(collection);
                this.SetChanged("Categories");
            }
        }

        /// <summary>
        /// Compares in order, so the same items in a different order count as different; a null
        /// argument or a different count returns false at once.
        /// </summary>
        public bool IsCategoriesEquals(RENRIVANObservableCollectionWpf<ChartValue> oFiels)
        {
            if (oFiels == null || oFiels.Count != this.Categories.Count)
                return false;
            for (int index = 0; index < oFiels.Count; ++index)
            {
                if (oFiels[index].CompareTo(this.Categories[index]) != 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Starts again from an empty YW59YaSQpWv map each call; a member name keeps the first
        /// index-tag dictionary stored for it.
        /// </summary>
        public Collection<ChartValue> UpdateCategories()
        {
            object[] Objs = new object[0];

            YW59YaSQpWv = new();
            var renamed = new Dictionary<string, string>();

            foreach (ChartValue cat in Categories)
            {
                var pattern = cat.Header;
                Dictionary<string, ITagProperty> VectorPosition = new();
                if (pattern.StartsWith('#'))
                {
                    // A '#' header is resolved through the screen tag; if that gives an empty
                    // string, the header no longer starts with '@' and is treated as plain text.
                    pattern = this.GetScreenTag(pattern, false);

                    if (!string.IsNullOrEmpty(pattern))
                        pattern = '@' + pattern;
                }

                if (pattern.StartsWith('@'.ToString()))
                {
                    // Only headers with a second '@' past position 1 and a '[' are rewritten, i.e.
                    // a vector whose index is itself a tag, such as "@VEC[@IDX]".
                    if (pattern.Contains('[') && pattern.LastIndexOf('@') > 1)
                    {
                        string[] array = pattern.Split('.');
                        if (array != null)
                        {
                            string data = string.Empty;
                            foreach (var tg in array)
                            {
                                if (tg.Contains('@'.ToString()) && tg.Contains('['))
                                {
                                    // Takes the text between the first '[' and the last character,
                                    // which assumes the segment ends with ']': "@VEC[@IDX]" gives
                                    // "@IDX".
                                    var index = tg.Substring(tg.IndexOf('[') + 1, tg.Length - tg.IndexOf('[') - 2);

                                    foreach (KeyValuePair<ServiceCommonTypes.Tags.TagKey, ITagProperty> item in ViewerTagManager.IsRunning ? ViewerTagManager.GetTagsPropertiesFromTagName(index) : TagManager.GetTagsPropertiesFromTagName(index))
                                    {
                                        string key = item.Key.Name;
                                        if (!VectorPosition.ContainsKey(key))
                                            VectorPosition.Add(key, item.Value);
                                    }
                                }
                                data += (string.IsNullOrEmpty(data) ? "" : '.'.ToString()) + tg;
                            }
                            // The text is upper-cased before "@name" is replaced by the tag's
                            // current value, so if the lookup returns key IDX with value "3",
                            // "@VEC[@IDX]" becomes "@VEC[3]".
                            data = data.ToUpper();
                            foreach (var item in VectorPosition)
                            {
                                data = data.Replace("@" + item.Key, item.Value.ValueString);
                            }
                            // Keeps the original header so the resolved name can show it again;
                            // Dictionary.Add throws if two categories resolve to the same text.
                            renamed.Add(data, pattern);
                            pattern = data;
                        }
                    }

                    // FillVector runs only for tags for which the tag manager reports a dynamic
                    // vector size.
                    var value = ViewerTagManager.IsRunning ? ViewerTagManager.GetDynamicVectorSize(pattern) : TagManager.GetDynamicVectorSize(pattern);
                    if (value != null)
                        FillVector(pattern.ToUpper(), value);
                }

                List<object> objectsAdd = new List<object>();
                if (Objs != null)
                    objectsAdd.AddRange((IEnumerable<object>)Objs);

                // Each member is stored upper-cased with the index tags of its header, for
                // RegisterCategories to look up by vector name.
                List<object> extractedMembers = ExtractMembers(pattern);
                foreach (string emt in extractedMembers)
                {
                    if (!YW59YaSQpWv.ContainsKey(emt.ToUpper()))
                        YW59YaSQpWv.Add(emt.ToUpper(), VectorPosition);
                }
                objectsAdd.AddRange((IEnumerable<object>)extractedMembers);

                Objs = objectsAdd.ToArray();
            }
            Collection<ChartValue> cats = new Collection<ChartValue>();
            for (int index = 0; index < Objs.Length; ++index)
            {
                string item = Objs[index].ToString();
                ChartValue chartValue = new ChartValue(item);
                // Members produced from a rewritten header get the unresolved header back as
                // HeaderWithAt.
                if (renamed.ContainsKey(item))
                    chartValue.HeaderWithAt = renamed[item];
                cats.Add(chartValue);
            }
            return cats;
        }

        /// <summary>
        /// Returns one entry per category, with vector tags replaced by the result of
        /// AddTagCustomColumnInformation; non-tag headers pass through unchanged.
        /// </summary>
        public List<object> RegisterCategories(Serie serie)
        {
            int serieIndex = this.Series.IndexOf(serie);

            var IEnum = serie.CategoryValues.GetEnumerator();
            List<object> Objs = new();
            int c = 0;
            while (IEnum.MoveNext())
            {
                var cat = IEnum.Current;

                string tag = cat.Header;
                if (tag.StartsWith('#'.ToString()))
                {
                    // Unlike UpdateCategories, the '@' is prefixed unconditionally here, so an
                    // empty screen tag becomes "@".
                    tag = '@' + this.GetScreenTag(tag, false);
                }

                if (tag.StartsWith('@'.ToString()))
                {
                    string vectorName, customHeaderWithAt;
                    ITagProperty vectorValue = GetVector(tag, out vectorName, out customHeaderWithAt);

                    if (vectorValue != null)
                    {
                        tag = this.AddTagCustomColumnInformation(serieIndex, c, tag, vectorName, vectorValue, PropChartConfig.COLUMN_CATEGORY_TYPE, ProjectSettingsHandler.Decimals) as string;

                        // Index items exist only for vectors that UpdateCategories mapped;
                        // AnN9YAwPXfd is created on first use.
                        if (YW59YaSQpWv.ContainsKey(vectorName))
                        {
                            foreach (var item in YW59YaSQpWv[vectorName])
                            {
                                ChartVectorIndexItem vectorIndex = new ChartVectorIndexItem(item.Key, cat.HeaderWithAt, item.Value, serieIndex, c, PropChartConfig.COLUMN_VECTOR_INDEX_CATEGORY);
                                if (this.AnN9YAwPXfd == null)
                                    this.AnN9YAwPXfd = new();
                                this.AnN9YAwPXfd.Add(vectorIndex);
                            }
                        }
                    }
                    // c counts only '@' categories, so for headers "A", "@X", "@Y" the tag columns
                    // are 0 for @X and 1 for @Y.
                    c++;
                }
                Objs.Add(tag);
            }

            return Objs;
        }

        public void UpdateSerie(Serie oSerie)
        {
            // Flattens every category's expanded members into one list that sets the number of
            // value slots.
            object[] data = new object[0];

            foreach (ChartValue category in this.Categories)
            {
                List<object> Objs = new List<object>();
                if (data != null)
                    Objs.AddRange(data);
                Objs.AddRange(ExtractMembers(category.Header));
                data = Objs.ToArray();
            }

            List<object> members = new List<object>();
            int count = data.Count();
            for (int index = 0; index < count; ++index)
            {
                // Missing values are filled with "@" when the first value is a tag, otherwise with
                // "0"; an empty Values string splits to one empty entry, so later slots get "0".
                string[] array = oSerie.Values.Trim().Split(';');
                ChartValue process;
                if (index < array.Length)
                {
                    process = new ChartValue(array[index]);
                }
                else if (array.Length != 0 && array[0].StartsWith('@'.ToString()))
                    process = new ChartValue('@'.ToString());
                else
                    process = new ChartValue("0");

                members.AddRange(ExtractMembers(process.Header));
                // A value that expands to several members, such as a vector, is cut so the list
                // never exceeds the category count.
                if (members.Count > count)
                    members.RemoveRange(count, members.Count - count);
            }

            object[] mobjValues = members.ToArray();
            // If the values expand to fewer members than the categories, the series is left
            // unchanged.
            if (data.Length != mobjValues.Length)
                return;

            Collection<ChartValue> cats = new Collection<ChartValue>();
            Collection<ChartValue> values = new Collection<ChartValue>();
            for (int cont = 0; cont < data.Length; ++cont)
            {
                // Example: categories "A", "B" and Values "5;7" give pairs A/5 and B/7, provided
                // each entry expands only to itself.
                cats.Add(new ChartValue(data[cont].ToString()));
                values.Add(new ChartValue(mobjValues[cont].ToString()));
            }
            oSerie.CategoryValues.SetCollection(cats);
            oSerie.DataValues.SetCollection(values);
        }

        /// <summary>
        /// Always returns at least one item; when nothing is found, the input name itself is
        /// returned.
        /// </summary>
        public static List<object> ExtractMembers(string _tagName, bool returnDouble = false)
        {
            List<object> values = new List<object>();

            if (RuntimeConfiguration.Program.IsRuntime && ViewerTagManager.IsRunning)
            {
                if (_tagName.StartsWith('@'.ToString()))
                {
                    var cats = ViewerTagManager.GetChartCategoryTagNames(_tagName);
                    if (cats != null)
                    {
                        foreach (var cat in cats)
                            values.Add((cat.StartsWith('@'.ToString()) ? "" : '@'.ToString()) + (cat.Contains('/') ? cat.Split('/')[1] : cat));
                    }

                    if (values.Count == 0)
                        values.Add(_tagName);

                    return values;
                }
            }

            GeneralTagEnumerator tagEnum = new GeneralTagEnumerator(_tagName, (Dictionary<string, string>)null);
            if (tagEnum.MoveNext())
            {
                var property = tagEnum.FindTag(tagEnum.Current);
                if (property != null)
                {
                    if (property is AbstractVector)
                    {
                        AbstractVector vector = property as AbstractVector;
                        vector.Reset();
                        while (vector.MoveNext())
                        {
                            ITypeString local = vector.Current;

                            // Iteration stops at the first vector element that is not a tag.
                            if (!(local is ITag))
                                break;

                            if (returnDouble)
                                values.Add(((ITag)local).InitialValue.ValueReal);
                            else
                                values.Add('@' + ((ITag)local).Name.ValueString.Split('/')[1]);
                        }
                    }
                    else if (property is ITag)
                    {
                        // A single tag adds nothing in name mode, so the method falls back to
                        // returning the name itself.
                        if (returnDouble)
                            values.Add(((ITag)property).Value.ValueReal);
                    }
                }
            }
            tagEnum.Dispose();
            tagEnum = null;

            if (values.Count == 0)
                values.Add(_tagName);

            return values;
        }

        #endregion UpdateSerie

    }
}
