/*
 * Wires and unwires this chart configuration's change notifications. SetNotificationChanges hooks
 * the series collection, each series in it and fourteen property fields, so that their changing
 * and changed events reach this class's own handlers. UnsetNotificationChanges removes those
 * handlers. It also removes handlers from the categories collection and its ChartValue items.
 * Handlers added by the first method stay attached until the second removes them. Changing
 * handlers on the fields are added only in some modes, while changed handlers are added in every
 * mode.
 */
namespace Editors.PropertyObjects
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using ConfigSuite;
    using ConfigSuite.RuntimeConfiguration;
    using WPFHelpers;
    using WPFHelpers.Collections;
    using Kernel.Helpers;

    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
    {
        /// <summary>
        /// The series part runs in every case. The field part is split into a conditional block of
        /// changing handlers and an unconditional block of changed handlers.
        /// </summary>
        public virtual void SetNotificationChanges()
        {
            // These collection-level handlers receive notices from the series collection itself.
            // They are separate from the per-item handlers added in the loop below.
            this._series.RegisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(this.seriesCollectionChanged));
            this._series.RegisterOnPropertyChanging(this.seriesPropertyChanging);
            // This loop covers only the series that are in the collection when the call is made.
            // For example, with three series it adds six handlers, one changed and one changing
            // handler per series.
            foreach (Serie serie in this._series)
            {
                serie.RegisterOnPropertyChanged(this.serieHasChanged);
                serie.RegisterOnPropertyChanging(this.serieHasChanging);
            }

            // Both conditions must hold for this block to run. If Program.IsRuntime is true, or
            // IsSubscribed is already true, none of the fourteen changing handlers are added.
            // IsSubscribed is read here but never set by this method.
            if (!this.IsSubscribed && !Program.IsRuntime)
            {
                this.m_bShowLine.RegisterOnPropertyChanging(this.ProcessPropertyChanging);
                this.m_bHistoricalData.RegisterOnPropertyChanging(this.ProcessPropertyChanging);
                this.yTx9YltMjux.RegisterOnPropertyChanging(this.ProcessPropertyChanging);
                this._chartType.RegisterOnPropertyChanging(this.ProcessPropertyChanging);
                this.m_iInitialPointsCount.RegisterOnPropertyChanging(this.ProcessPropertyChanging);
                this.m_bShowGridBorder.RegisterOnPropertyChanging(this.ProcessPropertyChanging);
                this.m_bShowVerticalLines.RegisterOnPropertyChanging(this.ProcessPropertyChanging);
                this.m_bShowHorizontalLines.RegisterOnPropertyChanging(this.ProcessPropertyChanging);
                this.hTW9YD4X4w8.RegisterOnPropertyChanging(this.ProcessPropertyChanging);
                this.WUZ9Y3ltLPD.RegisterOnPropertyChanging(this.ProcessPropertyChanging);
                this.rcE9YNFX3aS.RegisterOnPropertyChanging(this.ProcessPropertyChanging);
                this.GL09Yw4bP5t.RegisterOnPropertyChanging(this.ProcessPropertyChanging);
                this.qdS9YfpST3r.RegisterOnPropertyChanging(this.ProcessPropertyChanging);
                this.t7N9Yda8AHo.RegisterOnPropertyChanging(this.ProcessPropertyChanging);
            }

            // These changed handlers are added whatever the values of IsSubscribed and
            // Program.IsRuntime, so ProcessPropertyChanged receives edits to these fields in every
            // mode.
            this.m_bShowLine.RegisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.m_bHistoricalData.RegisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.yTx9YltMjux.RegisterOnPropertyChanged(this.ProcessPropertyChanged);
            this._chartType.RegisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.m_iInitialPointsCount.RegisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.m_bShowGridBorder.RegisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.m_bShowVerticalLines.RegisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.m_bShowHorizontalLines.RegisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.hTW9YD4X4w8.RegisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.WUZ9Y3ltLPD.RegisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.rcE9YNFX3aS.RegisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.GL09Yw4bP5t.RegisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.qdS9YfpST3r.RegisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.t7N9Yda8AHo.RegisterOnPropertyChanged(this.ProcessPropertyChanged);

            return;
        }

        /// <summary>
        /// Detaches handlers without checking IsSubscribed or Program.IsRuntime. It therefore also
        /// removes changing handlers that SetNotificationChanges skips in those modes.
        /// </summary>
        public virtual void UnsetNotificationChanges()
        {
            // A freshly built delegate compares equal to the one registered earlier, because
            // delegate equality depends on the target and the method. This lets the new instance
            // identify the handler to remove.
            this._series.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(this.seriesCollectionChanged));
            this._series.UnregisterOnPropertyChanging(this.seriesPropertyChanging);
            // Only series still in the collection at this moment are detached by this loop.
            foreach (Serie serie in this._series)
            {
                serie.UnregisterOnPropertyChanged(this.serieHasChanged);
                serie.UnregisterOnPropertyChanging(this.serieHasChanging);
            }

            // The categories collection and every ChartValue in it are detached here. The order
            // matches the series part: first the collection-level handlers, then each item's
            // changed and changing handlers.
            this._categories.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(this.categoriesCollectionChanged));
            this._categories.UnregisterOnPropertyChanging(this.categoriesPropertyChanging);
            foreach (ChartValue category in this._categories)
            {
                category.UnregisterOnPropertyChanged(this.categoryHasChanged);
                category.UnregisterOnPropertyChanging(this.categoryHasChanging);
            }

            // Each of the fourteen fields loses both its changed and its changing handler across
            // the lines below. Every removal targets one field's own event, so the order of the
            // lines does not affect the result.
            this.m_bShowLine.UnregisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.m_bShowLine.UnregisterOnPropertyChanging(this.ProcessPropertyChanging);
            this.m_bHistoricalData.UnregisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.m_bHistoricalData.UnregisterOnPropertyChanging(this.ProcessPropertyChanging);
            this._chartType.UnregisterOnPropertyChanged(this.ProcessPropertyChanged);
            this._chartType.UnregisterOnPropertyChanging(this.ProcessPropertyChanging);
            this.m_iInitialPointsCount.UnregisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.m_iInitialPointsCount.UnregisterOnPropertyChanging(this.ProcessPropertyChanging);
            this.m_bShowGridBorder.UnregisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.m_bShowVerticalLines.UnregisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.m_bShowHorizontalLines.UnregisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.hTW9YD4X4w8.UnregisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.WUZ9Y3ltLPD.UnregisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.rcE9YNFX3aS.UnregisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.GL09Yw4bP5t.UnregisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.qdS9YfpST3r.UnregisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.m_bShowGridBorder.UnregisterOnPropertyChanging(this.ProcessPropertyChanging);
            this.m_bShowVerticalLines.UnregisterOnPropertyChanging(this.ProcessPropertyChanging);
            this.m_bShowHorizontalLines.UnregisterOnPropertyChanging(this.ProcessPropertyChanging);
            this.hTW9YD4X4w8.UnregisterOnPropertyChanging(this.ProcessPropertyChanging);
            this.WUZ9Y3ltLPD.UnregisterOnPropertyChanging(this.ProcessPropertyChanging);
            this.rcE9YNFX3aS.UnregisterOnPropertyChanging(this.ProcessPropertyChanging);
            this.GL09Yw4bP5t.UnregisterOnPropertyChanging(this.ProcessPropertyChanging);
            this.qdS9YfpST3r.UnregisterOnPropertyChanging(this.ProcessPropertyChanging);
            // yTx9YltMjux and t7N9Yda8AHo are handled here, after the others. This completes the
            // same set of fourteen fields that SetNotificationChanges registers.
            this.yTx9YltMjux.UnregisterOnPropertyChanging(this.ProcessPropertyChanging);
            this.yTx9YltMjux.UnregisterOnPropertyChanged(this.ProcessPropertyChanged);
            this.t7N9Yda8AHo.UnregisterOnPropertyChanging(this.ProcessPropertyChanging);
            this.t7N9Yda8AHo.UnregisterOnPropertyChanged(this.ProcessPropertyChanged);

            return;
        }
    }
}
