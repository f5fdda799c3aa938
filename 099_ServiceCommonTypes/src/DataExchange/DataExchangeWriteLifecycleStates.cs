using System;

namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// Names of the states a write request passes through, from queued to its final outcome.
    /// </summary>
    public static class DataExchangeWriteLifecycleStates
    {
        private static readonly string[] KnownStates =
        {
            "Queued", "Sent", "Accepted", "Applied", "Rejected", "TimedOut", "Failed"
        };

        /// <summary>
        /// Gives the state in its declared spelling ("applied " becomes "Applied"). A blank state is taken from
        /// the accepted flag: "Accepted" when true, "Rejected" when false. An unknown state is kept, trimmed.
        /// </summary>
        public static string NormalizeFinalState(string state, bool accepted)
        {
            string trimmed = (state ?? "").Trim();
            if (trimmed.Length == 0)
                return accepted ? "Accepted" : "Rejected";

            foreach (string known in KnownStates)
            {
                if (string.Equals(known, trimmed, StringComparison.OrdinalIgnoreCase))
                    return known;
            }

            return trimmed;
        }
    }
}
