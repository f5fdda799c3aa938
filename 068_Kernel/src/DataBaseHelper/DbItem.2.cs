/*
 * Serializable data-contract record holding a list of string values under the contract name
 * "DbValues".
 */
using System;
using System.Collections.Generic;

namespace Kernel.DataBaseHelper
{
    [Serializable]
    [System.Runtime.Serialization.DataContract(Name = "DbItem", Namespace = "Kernel.DataBaseHelper")]
    public class DbItem
    {
        /// <summary>
        /// The contract member is the private field, so serializers read and write it directly
        /// rather than through the property.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "DbValues", Order = 1)]
        private List<string> _DbValues;

        public List<string> DbValues { get => _DbValues; set => _DbValues = value; }
    }
}
