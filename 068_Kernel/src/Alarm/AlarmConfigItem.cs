/*
 * Defines data-contract types that describe alarm configuration for one tag. Each AlarmConfigItem
 * pairs a tag name with a list of AlarmFieldsConfigItem entries, and each entry holds an int and
 * an int array. The DataMember attributes sit on the private fields, so the serializer reads and
 * writes those fields, in Order sequence and under the given names, rather than the properties.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Kernel.Alarm
{
    [Serializable]
    [DataContract(Name = "AlarmConfigItem", Namespace = "Kernel.Alarm")]
    public class AlarmConfigItem
    {
        [DataMember(Name = "TagName", Order = 1)]
        private string _tagName;
        [DataMember(Name = "Fields", Order = 2)]
        private List<AlarmFieldsConfigItem> _fields;


        public string TagName { get => _tagName; set => _tagName = value; }

        public List<AlarmFieldsConfigItem> Fields { get => _fields; set => _fields = value; }

        public AlarmConfigItem()
        {
            // New instances start with an empty list, so Fields is not null.
            // DataContractSerializer does not run this constructor, though.
            _fields = new List<AlarmFieldsConfigItem>();
        }
    }

    [Serializable]
    [DataContract(Name = "AlarmFieldsConfigItem", Namespace = "Kernel.Alarm")]
    public class AlarmFieldsConfigItem
    {
        [DataMember(Name = "Fields", Order = 1)]
        private int _fields;
        [DataMember(Name = "Indexes", Order = 2)]
        private int[] _indexes;


        public int Fields { get => _fields; set => _fields = value; }

        public int[] Indexes { get => _indexes; set => _indexes = value; }

        public AlarmFieldsConfigItem()
        {

        }
    }
}
