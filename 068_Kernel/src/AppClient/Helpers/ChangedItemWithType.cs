/*
 * Carries one changed tag for data-contract serialization: its index, its value as text, and a
 * separate integer type code sent with it.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.AppClient.Helpers
{
    [DataContract(Name = "ChangedItemWithType", Namespace = "Kernel.AppClient.Helpers")]
    public class ChangedItemWithType
    {
        #region Поля
        
        [DataMember(Name = "Index")]
        public int Index; // Номер тега
        
        [DataMember(Name = "Value")]
        public string Value; // Значение тега
        
        [DataMember(Name = "Type")]
        public int Type;
        
        #endregion
        
        /// <summary>
        /// Leaves Index and Type at 0 and Value null until the caller or the deserializer fills
        /// them.
        /// </summary>
        public ChangedItemWithType()
        {
        }
    }
}
