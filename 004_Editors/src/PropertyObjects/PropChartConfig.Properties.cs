using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using WPFHelpers.Collections;

namespace Editors.PropertyObjects;

/// <summary>
/// Responsible for storing all formations for a chart
/// </summary>
public partial class PropChartConfig : AbstractPropertyContainer, IScreenTagProperty
{
    /// <summary>
    /// The axis color
    /// </summary>
    public PropBrush AxisColor
    {
        get => m_axisColor;
        set
        {
            // During undo/redo, SetChanging is skipped while SetChanged still fires. Outside it,
            // SetChanging always runs before the field is written and SetChanged after, the same
            // order as in the other setters.
            if (m_bInUndoRedo)
            {
                m_axisColor = value; SetChanged(nameof(AxisColor));
            }
            else
            {
                SetChanging(nameof(AxisColor)); m_axisColor = value; SetChanged(nameof(AxisColor));
            }
        }
    }

    /// <summary>
    /// The color of the chart background
    /// </summary>
    public PropBrush BackgroundColor
    {
        get => m_backgroundColor;
        set
        {
            if (!m_bInUndoRedo) SetChanging(nameof(BackgroundColor));
            m_backgroundColor = value;
            SetChanged(nameof(BackgroundColor));
        }
    }

    /// <summary>
    /// The background color of the plotting area
    /// </summary>
    public PropBrush PlotAreaColor
    {
        get => m_plotAreaColor;
        set
        {
            if (!m_bInUndoRedo)
            {
                SetChanging(nameof(PlotAreaColor));
            }
            m_plotAreaColor = value;
            SetChanged(nameof(PlotAreaColor));
        }
    }

    /// <summary>
    /// The color of the chart title
    /// </summary>
    public PropBrush TitleColor
    {
        get => m_titleColor;
        set
        {
            if (m_bInUndoRedo)
            {
                m_titleColor = value; SetChanged(nameof(TitleColor));
            }
            else
            {
                SetChanging(nameof(TitleColor)); m_titleColor = value; SetChanged(nameof(TitleColor));
            }
        }
    }

    /// <summary>
    /// The color of the chart legend text
    /// </summary>
    public PropBrush LegendColor
    {
        get => m_legendColor;
        set
        {
            if (!m_bInUndoRedo)
            {
                SetChanging(nameof(LegendColor));
            }
            m_legendColor = value;
            SetChanged(nameof(LegendColor));
        }
    }

    /// <summary>
    /// The index of the currently selected series
    /// </summary>
    public int SeriesIndex
    {
        get => m_iSelectedIndex;
        set
        {
            if (m_iSelectedIndex != value)
            {
                m_iSelectedIndex = value;
                // -1 means no series is selected, so the selected series is cleared with it.
                if (m_iSelectedIndex == -1) SelectedSerie = null;
                SetChanged(nameof(SeriesIndex));
            }
            // This is raised even when the index is unchanged.
            SetChanged("ConfigIsEnabled");
        }
    }

    public List<object> ToLog
    {
        get => m_lItems;
        internal set => m_lItems = value;
    }

    /// <summary>
    /// The currently selected <see cref="Serie"/>
    /// </summary>
    public Serie SelectedSerie
    {
        get => m_currentSerie;
        set
        {
            // Assigning the same reference raises no notifications and does not refresh colour
            // visibility.
            if (m_currentSerie == value) return;
            m_currentSerie = value;
            SetChanged(nameof(SelectedSerie));
            SetChanged("SerieVisibility");
            UpdateColorVisibility();
        }
    }

    /// <summary>
    /// A list of all the categories for this chart
    /// </summary>
    public RENRIVANObservableCollectionWpf<ChartValue> Categories
    {
        get => _categories;
        set
        {
            // An equal collection is ignored, so no change is signalled.
            if (IsCategoriesEquals(value)) return;
            if (!InUndoRedo) SetChanging("Categories");
            _categories = value;
            SetChanged("Categories");
        }
    }

    /// <summary>
    /// Whether or not to show the line render
    /// </summary>
    public PropBool ShowLine
    {
        get => m_bShowLine;
        set
        {
            if (!m_bInUndoRedo)
            {
                SetChanging(nameof(ShowLine));
            }
            m_bShowLine = value;
            SetChanged(nameof(ShowLine));
        }
    }

    public PropBool HistoricalData
    {
        get => m_bHistoricalData;
        set
        {
            if (m_bInUndoRedo)
            {
                m_bHistoricalData = value;
            }
            else
            {
                SetChanging(nameof(HistoricalData));
                m_bHistoricalData = value;
            }
            SetChanged(nameof(HistoricalData));
        }
    }

    public bool CanChanging
    {
        get => canChanging;
        set => canChanging = value;
    }

    /// <summary>
    /// Gets the total number of <see cref="ChartValue"/>'s in this chart
    /// </summary>
    public int CategoriesCount
    {
        get
        {
            int count = 0;
            foreach (var container in Categories)
            {
                // The total is the sum over all categories, so one quoted header plus a tag
                // resolving to 3 tags gives 4.
                count += GetChartValueCount(container.Header);
            }
            return count;
        }
    }

    public virtual int GetChartValueCount(string name)
    {
        int count = 0;
        // A header wrapped in double quotes is a literal value and counts as exactly one point;
        // anything else is resolved as a tag expression.
        if (name.StartsWith("\"") && name.EndsWith("\""))
        {
            count++;
        }
        else
        {
            // The "@" prefix is added only when missing, so "Level" and "@Level" resolve to the
            // same tag.
            var varEnum = new VectorGeneralTagEnumerator(name.StartsWith("@") ? name : "@" + name, null);
            // Only the first match is used, and any error code other than the default leaves the
            // count at zero.
            if (varEnum.MoveNext() && varEnum.Current.ErrorCode.Key == default(EnumTagStringErrors))
            {
                ITypeString tag = varEnum.FindTag(varEnum.Current);
                if (tag is not null)
                {
                    var tags = new List<ITag>();
                    TagManager.GetAllITags(tag, tags);
                    // Each collected tag adds one point; a name that finds no tag adds nothing.
                    count += tags.Count;
                }
            }
            varEnum.Dispose();
        }
        return count;
    }

    /// <summary>
    /// Whether or not these property objects are in an undo/redo change
    /// </summary>
    public override bool InUndoRedo
    {
        get => m_bInUndoRedo;
        set
        {
            // The flag is pushed down to every category and series so that their setters follow
            // the same undo/redo mode.
            m_bInUndoRedo = value;
            foreach (var cat in Categories)
            {
                cat.InUndoRedo = m_bInUndoRedo;
            }
            foreach (var serie in Series)
            {
                serie.InUndoRedo = m_bInUndoRedo;
            }
        }
    }

    /// <summary>
    /// Whether or not this value is an integer
    /// </summary>
    public virtual bool IsCategoryInteger() => false;
}
