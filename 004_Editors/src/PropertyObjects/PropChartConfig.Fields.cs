namespace Editors.PropertyObjects
{
    /// <summary>
    /// The private state of the chart configuration that PropChartConfig.cs does not declare.
    /// </summary>
    public partial class PropChartConfig
    {
        // Backs CanChanging: false while the selected series is cleared.
        private bool PRO3z7iceQ = true;
        // Backs RemovingChangingCategory.
        private bool XkungMCBeo;
        // False while a change of the categories is being carried into the series.
        private bool categoryChangeCompleted = true;
    }
}
