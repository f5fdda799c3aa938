using System;

namespace ServiceCommonTypes.DataExchange
{
    public static class DataExchangeBrowseScopes
    {
        /// <summary>
        /// Gives "SelectedSource" or "AllGroups" in that spelling. Blank or unknown scopes give "AllGroups".
        /// </summary>
        public static string Normalize(string scope)
        {
            string trimmed = (scope ?? "").Trim();
            if (string.Equals(trimmed, "SelectedSource", StringComparison.OrdinalIgnoreCase))
                return "SelectedSource";

            return "AllGroups";
        }
    }
}
