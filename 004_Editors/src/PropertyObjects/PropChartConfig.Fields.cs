namespace Editors.PropertyObjects
{
    /// <summary>
    /// The private state of the chart configuration that PropChartConfig.cs does not declare.
    /// </summary>
    public partial class PropChartConfig
    {
        // Backs CanChanging: false while the selected series is cleared.
        private bool canChanging = true;
        // Backs RemovingChangingCategory.
        private bool removingChangingCategory;
        // False while a change of the categories is being carried into the series.
        private bool categoryChangeCompleted = true;
    }
}
