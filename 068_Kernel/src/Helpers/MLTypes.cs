/*
 * Machine learning task kinds; None is -1, so Regression holds zero.
 */
namespace Kernel.Helpers
{
    public enum MLTypes
    {
        None = -1,
        Regression,
        BinaryClassification,
        MulticlassClassification,
        Forecasting,
        Clustering,
        AnomalyDetectionTimeSeries,
        AnomalyDetectionMultiVariate,
    }
}
