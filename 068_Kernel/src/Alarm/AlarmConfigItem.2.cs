/*
 * Holds the alarm configuration for one tag: its name plus a list of field entries. Both members
 * have fixed data-contract names and order, so the item can be written by data-contract or binary
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Kernel.Alarm
{
    [DataContract(Name = "AlarmConfigItem", Namespace = "Kernel.Alarm")]
    [Serializable]
    public class AlarmConfigItem
    {
        [DataMember(Name = "TagName", Order = 1)]
        private string _TagName;
        public string TagName { get => _TagName; set => _TagName = value; }

        [DataMember(Name = "Fields", Order = 2)]
        private List<AlarmFieldsConfigItem> _Fields;
        public List<AlarmFieldsConfigItem> Fields { get { return _Fields; } set { _Fields = value; } }

        /// <summary>
        /// Starts with an empty list so callers can add entries without a null check.
        /// </summary>
        public AlarmConfigItem()
        {
            _Fields = new List<AlarmFieldsConfigItem>();
        }
    }

}
