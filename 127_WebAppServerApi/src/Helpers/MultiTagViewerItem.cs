using System.Runtime.Serialization;
using Kernel.Logic;

namespace WebAppServerApi.Helpers
{
    /// <summary>
    /// Classe che identifica una path di un tag
    /// </summary>
    [DataContractAttribute, KnownType(typeof(EnumLogicalExprItemReferenceType))]
    public class MultiTagViewerItem
    {
        /// <summary>
        /// Path originale del tag
        /// </summary>
        private string path;
        /// <summary>
        /// Leaves the path out of the serialized data when it is null.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = false, IsRequired = false)]
        public string Path
        {
            get
            {
                return this.path;
            }
            set
            {
                this.path = value;
            }
        }

        /// <summary>
        /// Indica se la path definisce un dato individuale (SimpleTag) o multiplo (Tag vettore)
        /// </summary>
        private EnumLogicalExprItemReferenceType tagType;
        /// <summary>
        /// Marked as a data member even though the property is private, so serializers that honour
        /// data contracts still include it; it is omitted when it holds the enum default.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = false, IsRequired = false)]
        private EnumLogicalExprItemReferenceType TagType
        {
            get
            {
                return this.tagType;
            }
            set
            {
                this.tagType = value;
            }
        }
    }
}
