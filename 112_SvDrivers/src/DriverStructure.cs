#pragma warning disable IDE0032 // Use auto property
#pragma warning disable CA1822
#pragma warning disable CA2211 // Non-constant fields should not be visible

/*------------------------------------------------------------------------
File: DriverStructure.cs

Description :
    A supporting class for the purpose of handling structures that can get
    returned by the drivers. The purpose is mostly to get contents from
    structure's "char * GetDriverStructure()".
------------------------------------------------------------------------*/

namespace SvDriverStructuresHelper
{
    /// <summary>
    /// A structure that helps with getting the
    /// GetDriverStructure().
    /// </summary>
    public class DriverStructure : IDisposable
    {
        // Private properties
        private string?                    _Name;
        private string?                    _Datatype;
        private List<DriverStructureItem>? _Items;

        //----------------------------------------------------------------------
        /// <summary>
        /// The name of the driver structure.
        /// </summary>
        public string? Name
        {
            get => _Name;
            set => _Name = value;
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// The datatype of the driver structure.
        /// </summary>
        public string? Datatype
        {
            get => _Datatype;
            set => _Datatype = value;
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// A List of DriverStructureItem describing each item and their offsets.
        /// </summary>
        public List<DriverStructureItem>? Items
        {
            get => _Items;
            set => _Items = value;
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Gets the entire length of the structure.
        /// </summary>
        /// <returns>
        /// The length of the structure or zero if the structure is invalid.
        /// </returns>
        /// <remarks>
        /// Note this is NOT calculated by the last item's offsets, as some
        /// drivers may define the reserved words in the structure as well.
        /// </remarks>
        public int GetStructureLength()
        {
            // Sums each item's array size times length. Items of 4 × 2 and 1 × 4 bytes give 12,
            // and gaps between offsets add nothing unless they are listed as items.
            int length = 0;

            // A structure with no Items list, such as one whose JSON lacks it, has a length of 0.
            if (Items != null)
            {
                foreach (var i in Items)
                {
                    length += i.GetItemLength();
                }
            }

            return length;
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Disposes the object.
        /// </summary>
        public void Dispose()
        {
            // After disposal Items is null, so GetStructureLength returns 0 and a second Dispose
            // only resets the name and datatype.
            if (Items != null)
            {
                foreach (var i in Items)
                {
                    i.Dispose();
                }

                Items.Clear();
                Items = null;
            }
            Name     = null;
            Datatype = null;
            GC.SuppressFinalize(this);
        }
    }
}
