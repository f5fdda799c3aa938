using System.ComponentModel;

namespace Kernel.Helpers
{
    /// <summary>
    /// Backs multi-selection in the property grid. Implementers must match the Commom spelling of
    /// the update and create methods exactly.
    /// </summary>
    public interface ICommonObject
    {
        /// <summary>
        /// Gets common object.
        /// </summary>
        object CommonObject { get; }

        /// <summary>
        /// Gets the common properties for the property grid.
        /// </summary>
        PropertyDescriptorCollection GetSelectionCommonProperties();

        /// <summary>
        /// Update the common object.
        /// </summary>
        void UpdateCommomObject();

        /// <summary>
        /// Create the common props for the selection Property grids.
        /// </summary>
        void CreateCommomProps();
    }
}
