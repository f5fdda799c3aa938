/*
 * Holds part of a chart configuration property object that keeps an undo/redo flag in step across
 * its series and categories, and repairs itself after deserialization. When deserialization ends,
 * any collection or property the serialized data did not include is still null, so the callback
 * creates it with a default value. It also passes each loaded series through UpdateSerie. In one
 * case it adds a default trend series. Every later access to these members can therefore assume
 * they are non-null.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Media;
using WPFHelpers.Collections;

using Kernel.Common;
using Kernel.Helpers;

namespace Editors.PropertyObjects
{
    /// <summary>
    /// Propiedad configuración gráfico
    /// </summary>
    public partial class PropChartConfig : AbstractPropertyContainer, IScreenTagProperty
    {
        #region PROPERTIES

        /// <summary>
        /// Indica si se está en un undo/redo
        /// </summary>
        public override bool InUndoRedo
        {
            get
            {
                return m_bInUndoRedo;
            }
            set
            {
                // The flag is stored first and then copied to every Serie and ChartValue, so
                // changes the children make during an undo or redo see the same state. A null
                // collection is skipped rather than created.
                m_bInUndoRedo = value;

                if (Series != null)
                {
                    foreach (Serie s in Series)
                    {
                        s.InUndoRedo = m_bInUndoRedo;
                    }
                }

                if (Categories != null)
                {
                    foreach (ChartValue cv in Categories)
                    {
                        cv.InUndoRedo = m_bInUndoRedo;
                    }
                }
            }
        }

        #endregion

        #region ALREADY_IMPLEMENTED

        /// <summary>
        /// Indica que la categoría del eje X presenta valores enteros
        /// </summary>
        public virtual bool IsCategoryInteger()
        {
            // The base chart reports non-integer categories; the method is virtual so a derived
            // type can return true instead.
            return false;
        }

        /// <summary>
        /// Se lanza cuando se ha deserializado un objeto. Se asegura de que los elementos de las clases aún no habilitados en el xml se creen.
        /// </summary>
        /// <param name="context">Información del contexto de deserialización</param>
        [OnDeserialized()]
        private void OnDeserializedMethod(StreamingContext context)
        {
            // The serializer fills only members present in the data, so missing collections stay
            // null. They must be created here, before the Count checks below, which would
            // otherwise throw.
            if (Series == null)
            {
                Series = new PHIObservableCollectionWpf<Serie>();
            }

            if (Categories == null)
            {
                Categories = new PHIObservableCollectionWpf<ChartValue>();
            }

            if (Series.Count > 0)
            {
                foreach (Serie s in Series)
                {
                    UpdateSerie(s);
                }
            }

            // Initialize the unset values
            if (m_bShowLine == null)
            {
                // The unset boolean options default to false, and the initial point count defaults
                // to -1.
                m_bShowLine = new PropBool() { Value = false };
            }

            if (m_bHistoricalData == null)
            {
                m_bHistoricalData = new PropBool() { Value = false };
            }

            if (m_iInitialPointsCount == null)
            {
                m_iInitialPointsCount = new PropEditInt() { Value = -1 };
            }

            if (Categories.Count > 0)
            {
                // Only the first category is checked. For example, if there are two categories, no
                // series, and Categories[0] has zero CategoryValues, one Serie with container type
                // TREND_TAG is added. If Categories[0] has any values, Series stays empty.
                if (Series.Count == 0)
                {
                    if (Categories[0].CategoryValues.Count == 0) // By default it will be the trend editor
                    {
                        Series.Add(new Serie());
                        Series[0].ContainerType = (int)EditorType.TREND_TAG; // Default value
                    }
                }
            }

            // Initialize new properties
            if (WUZ9Y3ltLPD == null)
            {
                // Each brush that is absent gets a fixed colour: WUZ9Y3ltLPD and hTW9YD4X4w8
                // become transparent, and GL09Yw4bP5t, rcE9YNFX3aS and qdS9YfpST3r become black.
                WUZ9Y3ltLPD = new PropBrush();
                WUZ9Y3ltLPD.SelectedBrush = Brushes.Transparent;
            }

            if (GL09Yw4bP5t == null)
            {
                GL09Yw4bP5t = new PropBrush();
                GL09Yw4bP5t.SelectedBrush = Brushes.Black;
            }

            if (rcE9YNFX3aS == null)
            {
                rcE9YNFX3aS = new PropBrush();
                rcE9YNFX3aS.SelectedBrush = Brushes.Black;
            }

            if (qdS9YfpST3r == null)
            {
                qdS9YfpST3r = new PropBrush();
                qdS9YfpST3r.SelectedBrush = Brushes.Black;
            }

            if (hTW9YD4X4w8 == null)
            {
                hTW9YD4X4w8 = new PropBrush();
                hTW9YD4X4w8.SelectedBrush = Brushes.Transparent;
            }

            if (m_bShowGridBorder == null)
            {
                m_bShowGridBorder = new PropBool();
                m_bShowGridBorder.Value = false;
            }

            if (yTx9YltMjux == null)
            {
                yTx9YltMjux = new PropBool();
                yTx9YltMjux.Value = false;
            }

            if (m_bShowVerticalLines == null)
            {
                m_bShowVerticalLines = new PropBool();
                m_bShowVerticalLines.Value = false;
            }

            if (m_bShowHorizontalLines == null)
            {
                m_bShowHorizontalLines = new PropBool();
                m_bShowHorizontalLines.Value = false;
            }

            if (t7N9Yda8AHo == null)
            {
                // The default range is the hour before deserialization. DateTime.Now is read
                // twice, so the end can fall a few ticks more than one hour after the start. Both
                // combo indices start at 0 and both tag names start empty.
                t7N9Yda8AHo = new PropEditDateTime
                {
                    StartDate = DateTime.Now.AddHours(-1),
                    EndDate = DateTime.Now,
                    IndexCBStart = 0,
                    IndexCBEnd = 0,
                    TagNameStartDate = string.Empty,
                    TagNameEndDate = string.Empty
                };
            }
        }
        #endregion
    }
}
