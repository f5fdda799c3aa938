using System;
using System.Collections.Generic;
using Kernel.History;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Fetches history for the named tags; the bucket count is a double.
    /// </summary>
    public delegate HistoryItem[] GetHistorisHandler(List<string> tagsName, DateTime start, DateTime end, long interval, double bucketsNumber);
}
