/*
 * Pairs an integer Fields value with an array of indexes, with fixed data-contract names and
 * order, as one entry of AlarmConfigItem.Fields.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Alarm
{
    [DataContract(Name = "AlarmFieldsConfigItem", Namespace = "Kernel.Alarm")]
    [Serializable]
    public class AlarmFieldsConfigItem
    {
        [DataMember(Name = "Fields", Order = 1)]
        private int _Fields;
        public int Fields { get => _Fields; set => _Fields = value; }

        [DataMember(Name = "Indexes", Order = 2)]
        private int[] _Indexes;
        public int[] Indexes { get => _Indexes; set => _Indexes = value; }

        /// <summary>
        /// Indexes stays null until a caller assigns it.
        /// </summary>
        public AlarmFieldsConfigItem()
        {

        }
    }
}
