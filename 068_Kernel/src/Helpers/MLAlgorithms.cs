/*
 * Machine learning algorithms available; FastTree is the zero default.
 */
namespace Kernel.Helpers
{
    public enum MLAlgorithms
    {
        FastTree,
        SDCA,
        ForecastBySsa,
        KMeans,
        SpikeDetectionBySsa,
        DetectChangePointBySsa,
        ProjectToPrincipalComponents,
    }
}
