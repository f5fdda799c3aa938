/*
 * Rule-system fact with column layout, type and tag, plus explicit dispose.
 */
using System.Collections.Generic;
using Kernel.RuleBasedSystem;

namespace Kernel.Helpers
{
    public interface IFact
    {
        List<ColumnInfo> ColumnInfos { get; }
        string Type { get; }
        string Tag { get; }

        void Dispose(bool disposing);
    }
}
