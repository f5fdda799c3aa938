/*
 * Bundles a tag-change report for data-contract serialization: a reload flag plus an array of
 * changed tags. The contract names are set explicitly on the properties, so the private backing
 * fields can be renamed without changing the serialized form.
 */
using System.Runtime.Serialization;

namespace Kernel.AppClient.Helpers
{
    [DataContract(Name = "StateInfoWithType", Namespace = "Kernel.AppClient.Helpers")]
    public class StateInfoWithType
    {
        #region Поля
        
        private bool _needsReload;
        private ChangedItemWithType[] _tagsData; // Что изменилось
        
        #endregion
        #region Свойства
        
        [DataMember(Name = "NeedsReload")]
        public bool NeedsReload
        {
            get { return _needsReload; }
            set { _needsReload = value; }
        }
        
        /// <summary>
        /// Starts as null rather than an empty array, so readers must handle a missing list of
        /// changes.
        /// </summary>
        [DataMember(Name = "TagsData")]
        public ChangedItemWithType[] TagsData
        {
            get { return _tagsData; }
        set { _tagsData = value; }
        }
        
        #endregion
        
        public StateInfoWithType()
        {
        }
    }
}
