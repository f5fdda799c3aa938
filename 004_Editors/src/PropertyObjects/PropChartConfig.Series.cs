/*
 * Keeps a chart configuration's change tracking in step with its series collection and with each
 * series and colour entry. When series are added, the collection handler subscribes this object to
 * their property-changed, property-changing and screen-tag requests, and unsubscribes them when
 * they are removed. Item changes become SetChanging/SetChanged calls under "Series" or
 * "PieColors", skipping "ShowTagPicker" and, in some handlers, undo/redo or category removal.
 * SetSeries swaps contents only when IsSeriesEquals finds a difference.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Kernel.Helpers;
using WPFHelpers.Collections;

namespace Editors.PropertyObjects
{
    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, System.ComponentModel.IDataErrorInfo, IScreenTagProperty
    {
        private void Series_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // SetChanged runs for every collection action, including Reset or Replace, before any
            // subscriptions are updated.
            SetChanged("Series");
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (e.OldItems.Count > 0)
                {
                    foreach (Serie s in e.OldItems)
                    {
                        if (s != null)
                        {
                            // Removing the same three handlers that Add attached keeps a removed
                            // series from still marking this chart as changed or answering
                            // screen-tag requests.
                            s.UnregisterOnPropertyChanged(fields_OnPropertyChanged);
                            // Series use fields_OnColorsPropertyChanging, which records "Series"
                            // and checks neither InUndoRedo nor canChanging.
                            s.UnregisterOnPropertyChanging(fields_OnColorsPropertyChanging);
                            s.UnregisterRegisterGetScreenTags(OnGetScreenTagsHandler);
                        }
                    }
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.NewItems.Count > 0)
                {
                    foreach (var s in e.NewItems)
                    {
                        // An added item may be a single Serie or a List<Serie> batch, and each
                        // series in a batch gets the same three subscriptions. Items of other
                        // types are skipped.
                        if (s is Serie)
                        {
                            ((Serie)s).RegisterOnPropertyChanged(fields_OnPropertyChanged);
                            ((Serie)s).RegisterOnPropertyChanging(fields_OnColorsPropertyChanging);
                            ((Serie)s).RegisterGetScreenTags(OnGetScreenTagsHandler);
                        }
                        else if (s is List<Serie>)
                        {
                            foreach (Serie ss in (List<Serie>)s)
                            {
                                ss.RegisterOnPropertyChanged(fields_OnPropertyChanged);
                                ss.RegisterOnPropertyChanging(fields_OnColorsPropertyChanging);
                                ss.RegisterGetScreenTags(OnGetScreenTagsHandler);
                            }
                        }
                    }
                }
            }
        }

        private void fields_OnPropertyChanging(object sender, System.ComponentModel.PropertyChangingEventArgs e)
        {
            // Nothing is recorded during undo/redo or while canChanging is false.
            if ((InUndoRedo) || (!canChanging))
            {
                return;
            }
            SetChanging("Series");
        }

        public void SetSeries(RENRIVANObservableCollectionWpf<Serie> collection)
        {
            if (!IsSeriesEquals(collection))
            {
                // Only the changing notice is suppressed during category removal or undo/redo, and
                // SetChanged below still fires.
                if (!RemovingChangingCategory && !InUndoRedo)
                {
                    SetChanging("Series");
                }
                Series.SetCollection(collection);
                SetChanged("Series");
            }
        }

        /// <summary>
        /// Compares by index with Serie.CompareTo, so the same series in another order counts as
        /// different. For example, two lists of three that differ at index 1 return false. A null
        /// argument or a null Series also returns false, so SetSeries then applies the collection.
        /// </summary>
        public bool IsSeriesEquals(RENRIVANObservableCollectionWpf<Serie> oFiels)
        {
            if (oFiels == null || Series == null)
            {
                return false;
            }
            if (oFiels.Count != Series.Count)
            {
                return false;
            }
            for (int lx = 0; lx < oFiels.Count; lx++)
            {
                if (oFiels[lx].CompareTo(Series[lx]) != 0)
                {
                    return false;
                }
            }
            return true;
        }

        private void fields_OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (InUndoRedo)
            {
                return;
            }
            // ShowTagPicker changes are ignored, and only other properties are checked against
            // RemovingChangingCategory.
            if (e.PropertyName != "ShowTagPicker")
            {
                if (RemovingChangingCategory)
                {
                    return;
                }
                SetChanged("Series");
            }
        }

        private void fields_OnColorsPropertyChanging(object sender, System.ComponentModel.PropertyChangingEventArgs e)
        {
            if (e.PropertyName != "ShowTagPicker")
            {
                SetChanging("Series");
            }
        }

        /// <summary>
        /// Every series asks this chart through item_getScreenTag, so they share one screen-tag
        /// dictionary.
        /// </summary>
        private Dictionary<string, string> OnGetScreenTagsHandler()
        {
            return item_getScreenTag();
        }

        /// <summary>
        /// Colour entries report under "PieColors" with no undo/redo check.
        /// </summary>
        private void colorsFields_OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "ShowTagPicker")
            {
                SetChanged("PieColors");
            }
        }

        private void colorsFields_OnPropertyChanging(object sender, System.ComponentModel.PropertyChangingEventArgs e)
        {
            if (e.PropertyName != "ShowTagPicker")
            {
                SetChanging("PieColors");
            }
        }
    }
}
