/*
 * Keeps the chart configuration's change tracking in step with its series collection and pie
 * colors. Series added to the collection get per-item change handlers and removed ones lose them,
 * so edits inside a serie are reported as changes to "Series". SetSeries replaces the collection
 * contents only when they differ element by element, surrounding the swap with SetChanging and
 * SetChanged.
 */
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using WPFHelpers.Collections;
using System.ComponentModel;
using System.Collections.Specialized;


namespace Editors.PropertyObjects
{
    public partial class PropChartConfig: AbstractPropertyContainer, IScreenTagProperty
    {

        #region Event Handler        




        #region Event Series handle        

        /// <summary>
        /// Every collection action marks "Series" changed, but only Remove and Add alter the
        /// per-serie subscriptions.
        /// </summary>
        private void OnSeries_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            SetChanged("Series");

            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (e.OldItems.Count > 0)
                {
                    foreach (var x in e.OldItems)
                    { 
                        // Null entries are skipped; any other old item is cast to Serie.
                        if (x != null)
                        { 
                            ((Serie)x).UnregisterOnPropertyChanging(OnSerie_PropertyChanging);
                            ((Serie)x).UnregisterOnPropertyChanged(OnSerie_PropertyChanged);
                        }
                    }
                }

            }

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.NewItems.Count > 0)
                {
                    foreach (var p in e.NewItems)
                    {
                        if (p is Serie)
                        {
                            (((Serie)p)).RegisterOnPropertyChanged(OnSerie_PropertyChanged);
                            ((Serie)p).RegisterOnPropertyChanging(OnSerie_PropertyChanging);
                        }
                        else if (p is List<Serie>)
                        {
                            // An added item may itself be a List<Serie>; each serie inside it is
                            // then subscribed individually.
                            foreach(var x in (List<Serie>) p)
                            {
                                x.RegisterOnPropertyChanged(OnSerie_PropertyChanged);
                                x.RegisterOnPropertyChanging(OnSerie_PropertyChanging);
                            }
                        }
                    }
                }
            }

        }

        private void OnSeries_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (!InUndoRedo)
                SetChanging("Series");
        }


        public void SetSeries(PHIObservableCollectionWpf<Serie> collection)
        {
            if (!IsSeriesEquals(collection))
            {
                // The changing notification is suppressed during undo/redo or category removal,
                // yet SetChanged below still fires.
                if(!this.RemovingChangingCategory && !this.InUndoRedo)
                    SetChanging("Series");

                Series.SetCollection(collection);
                SetChanged("Series");

            }

        }

        /// <summary>
        /// Comparison is positional: equal counts and CompareTo of zero at each index, so [A,B]
        /// against [B,A] is unequal. A null on either side also counts as unequal, letting
        /// SetSeries proceed.
        /// </summary>
        public bool IsSeriesEquals(PHIObservableCollectionWpf<Serie> oFiels)
        {
            if (oFiels == null || Series == null)
                return false;

            if (oFiels.Count != Series.Count)
                return false;

            for (int iCont = 0; iCont < oFiels.Count; iCont++)
            {
                if (oFiels[iCont].CompareTo(Series[iCont]) != 0)
                    return false;
            }

            return true;
        }

        private void OnSerie_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // ShowTagPicker edits are not treated as configuration changes.
            if (!this.RemovingChangingCategory && !this.InUndoRedo && e.PropertyName != "ShowTagPicker")
                SetChanged("Series");
        }

        private void OnSerie_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            // Unlike the changed handler, this one also fires during undo/redo and category
            // removal.
            if (e.PropertyName != "ShowTagPicker")
                SetChanging("Series");
        }

        #endregion


        #region PieColors handle


        private void OnPieColorsPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // The same ShowTagPicker exclusion applies to pie color items.
            if (e.PropertyName != "ShowTagPicker")
                SetChanged("PieColors");
             
        }

        private void OnPieColorsPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (e.PropertyName != "ShowTagPicker")
                 SetChanging("PieColors");
        }


        #endregion



        #endregion
    }
}
