/*
 * Turns an object into CSV line fields for given column headers.
 */
using System.Collections.Generic;

namespace Kernel.Alarm
{
    public interface IExportToCsv
    {
        object[] ConvertToCsvLineFields(List<string> lHeaders);
    }
}
