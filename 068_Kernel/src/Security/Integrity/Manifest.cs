/*
 * Data holders for an integrity manifest: a Manifest holds a list of FileEntry records, and each
 * record pairs a file name with a hash string.
 */
using Kernel.Security.Integrity;
using System.Collections.Generic;

namespace Kernel.Security.Integrity
{
    public class Manifest
    {
        public List<FileEntry> Files { get; set; }
        public Manifest() {
            // The list starts empty rather than null, so entries can be added right away.
            Files = new List<FileEntry>();

        }
    }

    public class FileEntry {
        /// <summary>
        /// Name and Hash default to empty strings and stay non-null unless they are explicitly set
        /// to null.
        /// </summary>
        private string m_strName=string.Empty;
        private string m_strHash=string.Empty;
        public FileEntry() {
            
        }
        public string Name {
            get { return m_strName; } set { m_strName = value; }
        }

        public string Hash {
            get { return m_strHash; } set { m_strHash = value; }
        }

    }
}
