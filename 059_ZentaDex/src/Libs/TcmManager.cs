using System;
using System.Collections.Generic;
using Kernel.History;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Fetches history for the named tags (the Linux history engine answers it).
    /// </summary>
    public delegate HistoryItem[] GetHistorisHandler(List<string> tagsName, DateTime start, DateTime end, long interval);
}
