/*
 * Holds one serializable rule that pairs a connection name and a namespace pattern with a flag
 * that allows or denies writes, plus an enabled switch and a free-text description.
 */
using System.Runtime.Serialization;

namespace ConfigSuite.ProjectSettings.Classes
{
    [DataContract(Name = "DataExchangeWriteAclRule", Namespace = "ConfigSuite.ProjectSettings.Classes")]
    public class DataExchangeWriteAclRule
    {
        private bool enabled;
        private string connectionName;
        private string namespacePattern;
        private bool allowWrite;
        private string description;

        /// <summary>
        /// The Order values fix the element sequence in the serialized contract, so renumbering
        /// them changes the data layout.
        /// </summary>
        [DataMember(Order = 1)]
        public bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        [DataMember(Order = 2)]
        public string ConnectionName
        {
            get => connectionName;
            set => connectionName = value;
        }

        [DataMember(Order = 3)]
        public string NamespacePattern
        {
            get => namespacePattern;
            set => namespacePattern = value;
        }

        [DataMember(Order = 4)]
        public bool AllowWrite
        {
            get => allowWrite;
            set => allowWrite = value;
        }

        [DataMember(Order = 5)]
        public string Description
        {
            get => description;
            set => description = value;
        }

        /// <summary>
        /// New rules start enabled and allowing writes, with "*" for both patterns.
        /// DataContractSerializer does not run this constructor when reading, so members missing
        /// from stored data stay null or false.
        /// </summary>
        public DataExchangeWriteAclRule()
        {
            enabled = true;
            connectionName = "*";
            namespacePattern = "*";
            allowWrite = true;
            description = "";
        }
    }
}
