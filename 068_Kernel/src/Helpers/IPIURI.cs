/*
 * PI server address: item and initial tag, start and end times set directly, by index or by tag
 * name, plus sync, interval, mode, summary and calculation options.
 */
using System;

namespace Kernel.Helpers
{
    public interface IPIURI : ICommURI
    {
        string ItemPI { get; set; }
        int Type { get; set; }
        string InitialTag { get; set; }
        DateTime StartTime { get; set; }
        DateTime EndTime { get; set; }
        int IndexStartDate { get; set; }
        int IndexEndDate { get; set; }
        string StartDateTagName { get; set; }
        string EndDateTagName { get; set; }
        bool IsSync { get; set; }
        string Interval { get; set; }
        bool IsTimeInterval { get; set; }
        int Mode { get; set; }
        int ModeIndex { get; set; }
        int SummaryType { get; set; }
        int CalculationBasis { get; set; }
    }
}
