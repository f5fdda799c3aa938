using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Kernel.DataBaseHelper
{
    /// <summary>
    /// Serializable container for a database connection and its metadata.
    /// </summary>
    /// <remarks>
    /// The value list preserves compatibility with existing service contracts:
    /// <list type="bullet">
    /// <item>0: Connection string</item>
    /// <item>1: Data source name</item>
    /// <item>2: Data provider (invariant name)</item>
    /// <item>3: Relative path flag</item>
    /// <item>4: Suffix</item>
    /// <item>5: Use default suffix flag</item>
    /// <item>6: Optional project-relative path override</item>
    /// <item>7: Optional secondary connection (e.g. Access within SQL Server, separated by ';')</item>
    /// </list>
    ///
    /// The serialized member is named <c>DbValues</c> for compatibility.
    /// </remarks>
    [Serializable]
    [DataContract(Name = "DbItem", Namespace = "Kernel.DataBaseHelper")]
    public class DbItem
    {
        /// <summary>
        /// The contract name "DbValues" and Order 1 define the stored shape, so changing them
        /// breaks existing payloads. The field itself is what gets serialized, not the property.
        /// </summary>
        [DataMember(Order = 1, Name = "DbValues")]
        private List<string> valuesList;

        /// <summary>The serialized list of connection values.</summary>
        public List<string> DbValues
        {
            // Returns the raw list by reference, not normalized, and it may be null. Read entries
            // through DbConnectionSettingsHelper.
            get { return valuesList; }
            set { valuesList = value; }
        }
    }
}
