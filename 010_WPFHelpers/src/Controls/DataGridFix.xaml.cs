using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media;

namespace WPFHelpers.Controls
{
    /// <summary>
    /// Code behind DataGrid
    /// </summary>
    public class DataGridFix : DataGrid
    {
        #region Class members
        /// <summary>
        /// Counter used to number new DataGridRows
        /// </summary>
        private int _index = 0;

        /// <summary>
        /// Whether or not the datagrid should be graphically bordered
        /// </summary>
        private bool _hasBorder = true;
        #endregion

        #region Properties
        /// <summary>EnableBorderProperties definition
        /// Whether or not the datagrid should be graphically bordered</summary>
        public bool EnableBorderProperties
        {
            get
            {
                return _hasBorder;
            }
            set
            {
                _hasBorder = value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        static DataGridFix()
        {
            // DataGrid's own metadata is read first, so the overrides below keep its default value
            // and change callback and only add a coercion step.
            FrameworkPropertyMetadata borderThicknessProperty = Control.BorderThicknessProperty.GetMetadata(typeof(DataGrid)) as FrameworkPropertyMetadata;
            FrameworkPropertyMetadata borderBrushProperty = Control.BorderBrushProperty.GetMetadata(typeof(DataGrid)) as FrameworkPropertyMetadata;

            // Coercion runs whenever the value is evaluated, so a grid with borders disabled shows
            // a transparent brush whatever brush is set.
            Control.BorderBrushProperty.OverrideMetadata(
              typeof(DataGridFix),
              new FrameworkPropertyMetadata(borderBrushProperty.DefaultValue ?? Brushes.Black, borderBrushProperty.PropertyChangedCallback, ControlSetDefaultBorderBrush));

            Control.BorderThicknessProperty.OverrideMetadata(
              typeof(DataGridFix),
              new FrameworkPropertyMetadata(borderThicknessProperty.DefaultValue ?? new CornerRadius(1), borderThicknessProperty.PropertyChangedCallback, ControlSetDefaultBorderThickness));
        }
        #endregion

        #region Methods
        /// <summary>
        /// Border brush for datagrid
        /// </summary>
        /// <param name="d">Dependency Object</param>
        /// <param name="baseValue">Object of base value</param>
        /// <returns>Default border brush</returns>
        private static object ControlSetDefaultBorderBrush(DependencyObject d, object baseValue)
        {
            DataGridFix dataGridFix = d as DataGridFix;

            // A non-DataGridFix object, or a grid with borders enabled, keeps the requested value
            // unchanged.
            if (dataGridFix == null || dataGridFix.EnableBorderProperties)
            {
                return baseValue;
            }
            else
            {
                return Brushes.Transparent;
            }
        }

        /// <summary>
        /// Border thickness for datagrid
        /// </summary>
        /// <param name="d">Dependency Object</param>
        /// <param name="baseValue">Object of base value</param>
        /// <returns>Default border</returns>
        private static object ControlSetDefaultBorderThickness(DependencyObject d, object baseValue)
        {
            DataGridFix dataGridFix = d as DataGridFix;

            if (dataGridFix == null || dataGridFix.EnableBorderProperties)
            {
                return baseValue;
            }
            else
            {
                // Zero thickness on every side removes the space the border takes up, not just its
                // colour.
                return new Thickness(0);
            }
        }

        /// <summary>
        /// Automation peer to disable WPF accessibility options
        /// </summary>
        /// <returns>No automation peer</returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // With no peer, the grid exposes none of the DataGrid automation patterns.
            return null;
        }

        /// <summary>
        /// Get container for Item Override
        /// </summary>
        /// <returns>Repurposed DependencyObject to get consistent automation IDs</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // The counter only grows and never resets, so IDs follow container creation order, not
            // item position. The third container created gets "3DGRow" even if it later shows
            // another item.
            _index += 1;
            return new DataGridRowFix(_index);
        }
        #endregion
    }
}
