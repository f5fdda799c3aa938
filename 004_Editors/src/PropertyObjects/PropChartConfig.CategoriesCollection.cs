/*
 * Keeps each chart series in step with the chart's category list. When categories are added or
 * removed, each category's header is resolved to a tag, a vector of tags, or a tag manager. One
 * category entry per resolved tag is then added to or removed from every series. While this runs,
 * RemovingChangingCategory is true and categoryChangeCompleted is false, and both are restored
 * once the change is done.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using WPFHelpers.Collections;

namespace Editors.PropertyObjects
{
    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
    {
        private void OnCategoriesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Takes the segment after the first '/' in the tag's name, so "Area/Temp/Max" gives
            // "Temp".
            string CategoryName(ITag tag)
            {
                return tag.Name.ValueString.Split(new[] {'/'})[1];
            }

            // Appends to every series both the quoted name as a category value and the bare name
            // as a data value. This keeps CategoryValues and DataValues the same length and
            // index-aligned.
            void AddCategory(ITag tag)
            {
                foreach (var serie in Series)
                {
                    var name = CategoryName(tag);
                    serie.CategoryValues.Add(new ChartValue("\"" + name + "\""));
                    serie.DataValues.Add(new ChartValue(name));
                }
            }

            void RemoveCategory(Func<ChartValue, bool> match)
            {
                foreach (var serie in Series)
                {
                    // Searches by predicate rather than by instance, so only the first matching
                    // entry is removed from each series.
                    int index = serie.CategoryValues.IndexOf(serie.CategoryValues.FirstOrDefault(match));
                    if (index > -1)
                    {
                        // Removing the same index from both lists keeps category and data entries
                        // paired.
                        serie.CategoryValues.RemoveAt(index);
                        serie.DataValues.RemoveAt(index);
                    }
                    else
                    {
                        // When a series holds no matching category, it is rebuilt through
                        // UpdateSerie instead of being edited.
                        UpdateSerie(serie);
                    }
                }
            }

            void RemoveTagCategory(ITag tag)
            {
                var quotedName = "\"" + CategoryName(tag) + "\"";
                // Matches the quoted form, because AddCategory stores category values with quotes
                // around the name.
                RemoveCategory(l => Equals(l.Header, quotedName));
            }

            // Reports the change before either branch runs, including when the event is neither an
            // Add nor a Remove.
            SetChanged("Categories");

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Returns before the flags are touched, so an empty add leaves them unchanged.
                if (e.NewItems.Count == 0)
                    return;

                // Change handlers are hooked on every new item, but only the first item is
                // resolved into series entries below.
                foreach (ChartValue item in e.NewItems)
                {
                    if (item != null)
                    {
                        item.RegisterOnPropertyChanged(tmpDelegateChangedHeader);
                        item.RegisterOnPropertyChanging(Categories_CollectionPropertyChanging);
                    }
                }

                RemovingChangingCategory = true;
                categoryChangeCompleted = false;

                var added = e.NewItems[0] as ChartValue;
                if (added != null)
                {
                    // Strips any '@' from the header and puts a single one in front, so "@Tag" and
                    // "Tag" both become "@Tag".
                    GeneralTagEnumerator b1b10 = new GeneralTagEnumerator("@" + added.InitialHeader.Replace("@", ""), null);
                    // Series entries are added only when the first parsed element has no error;
                    // otherwise the series are left as they are.
                    if (b1b10.MoveNext() && b1b10.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
                    {
                        var found = b1b10.FindTag(b1b10.Current);
                        if (found is ITag tag)
                        {
                            AddCategory(tag);
                        }
                        else if (found is AbstractVector vector)
                        {
                            // Reset is called first so that every element of the vector is
                            // visited.
                            vector.Reset();
                            while (vector.MoveNext())
                            {
                                if (vector.Current is ITag vectorTag)
                                    AddCategory(vectorTag);
                            }
                        }
                        else if (found is TagManager manager)
                        {
                            foreach (var managerTag in manager.FlatTags)
                                AddCategory(managerTag);
                        }
                    }
                    b1b10.Dispose();
                }

                categoryChangeCompleted = true;
                RemovingChangingCategory = false;
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems.Count > 0)
            {
                RemovingChangingCategory = true;
                categoryChangeCompleted = false;

                // Only the first removed item is handled, as with adds.
                var toRemove = e.OldItems[0] as ChartValue;
                if (toRemove != null)
                {
                    GeneralTagEnumerator b1b02 = new GeneralTagEnumerator("@" + toRemove.InitialHeader.Replace("@", ""), null);
                    if (b1b02.MoveNext() && b1b02.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
                    {
                        var found = b1b02.FindTag(b1b02.Current);
                        if (found is ITag tag)
                        {
                            RemoveTagCategory(tag);
                        }
                        else if (found is AbstractVector vector)
                        {
                            vector.Reset();
                            while (vector.MoveNext())
                            {
                                if (vector.Current is ITag vectorTag)
                                    RemoveTagCategory(vectorTag);
                            }
                        }
                        else if (found is TagManager manager)
                        {
                            foreach (var managerTag in manager.FlatTags)
                                RemoveTagCategory(managerTag);
                        }
                    }
                    else
                    {
                        // When the header cannot be resolved to a tag, entries are removed by
                        // matching the removed item's own Header.
                        RemoveCategory(l => Equals(l.Header, toRemove.Header));
                    }

                    // Reported whenever a non-null item was removed, whether or not any series
                    // entry matched.
                    SetChanged("Series");
                    b1b02.Dispose();
                }

                categoryChangeCompleted = true;
                RemovingChangingCategory = false;
            }
        }
    }
}
