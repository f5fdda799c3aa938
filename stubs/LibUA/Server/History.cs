// Stand-in for the LibUA OPC UA stack: the history-read helpers the server Application's
// HandleHistoryReadRequest / HandleHistoryEventReadRequest overrides (027/090 SVServerUa) use.
using System.Linq;
using LibUA.Core;

namespace LibUA.Server
{
    /// <summary>Paging position of a history read.</summary>
    public class ContinuationPointHistory
    {
        public bool IsValid { get; set; }
        public int Offset { get; set; }
    }

    public static class NetDispatcher
    {
        /// <summary>One value per select clause: the field of the event with the same browse path, or null.</summary>
        public static object[] MatchFilterClauses(SimpleAttributeOperand[] selectClauses, EventNotification ev)
        {
            if (selectClauses == null)
                return new object[0];
            return selectClauses
                .Select(clause => ev?.Fields.FirstOrDefault(f => f.Operand != null && f.Operand.SamePath(clause))?.Value)
                .ToArray();
        }
    }
}
