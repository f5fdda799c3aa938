/*
 * Holds the result of checking files against a manifest: an overall validity flag plus the names
 * of the files that failed.
 */
using System.Collections.Generic;

namespace Kernel.Security.Integrity
{
    public class ManifestValidationDetails
    {
        /// <summary>
        /// Defaults to false, so a new instance reports invalid until it is set.
        /// </summary>
        private bool m_IsValid = false;

        private List<string> m_InvalidFiles;

        public ManifestValidationDetails()
        {
            m_InvalidFiles = new List<string>();
        }
        public bool IsValid {
            get { return m_IsValid; } set { m_IsValid = value; }
        }

        public List<string> InvalidFiles {
            get { return m_InvalidFiles; } set { m_InvalidFiles = value; }
        }
    }
}
