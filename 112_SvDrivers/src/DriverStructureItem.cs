#pragma warning disable IDE0032 // Use auto property
#pragma warning disable CA2211 // Non-constant fields should not be visible

/*------------------------------------------------------------------------
File: DriverStructureItem.cs

Description :
    A supporting class for the purpose of handling structures that can get
    returned by the drivers.
------------------------------------------------------------------------*/

namespace SvDriverStructuresHelper
{
    /// <summary>
    /// The source structure that comes from GetDriverStructure() or what that is defined
    /// in the firmware manager's Drivers folder.
    /// </summary>
    public class DriverStructureItem : IDisposable
    {
        //----------------------------------------------------------------------
        // Private properties
        private string? _Member;
        private string? _Type;
        private string? _PlcType;
        private int     _ArraySize;
        private int     _Length;
        private int     _Offset;

        //----------------------------------------------------------------------
        /// <summary>
        /// The tag name of the structure item. It's a directory path if it's a
        /// readonly member.
        /// </summary>
        public string? Member
        {
            get => _Member;
            set
            {
                // A null assignment, including a JSON null during deserialization, is ignored and
                // the previous name is kept.
                if (value == null)
                {
                    return;
                }
                _Member = value;
            }
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// The Driver's type for the member.
        /// </summary>
        public string? Type
        {
            get => _Type;
            set => _Type = value;
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// The PLC type for the member.
        /// </summary>
        /// <remarks>
        /// Value could be nullptr according to SvDriver documentation.
        /// </remarks>
        public string? PlcType
        {
            get => _PlcType;
            set => _PlcType = value;
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// If it's an array and how many elements in it.
        /// </summary>
        public int ArraySize
        {
            get => _ArraySize;
            set
            {
                // A negative size is dropped and the previous value kept, which is 0 for a fresh
                // item, so ArraySize is never negative.
                if (value < 0)
                {
                    return;
                }
                _ArraySize = value;
            }
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Size in bytes of the member.
        /// </summary>
        public int Length
        {
            get => _Length;
            // Unlike ArraySize and Offset, Length accepts negative values. GetItemLength then
            // counts the item as 0 bytes.
            set => _Length = value;
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Offset from the start of the structure.
        /// </summary>
        public int Offset
        {
            get => _Offset;
            set
            {
                // Same rule as ArraySize: a negative offset, also from JSON, leaves the previous
                // value, 0 for a fresh item.
                if (value < 0)
                {
                    return;
                }
                _Offset = value;
            }
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Gets the length of the item from the offset.
        /// </summary>
        /// <returns>
        /// The length of the item or 0 if invalid item (array size or length is invalid).
        /// </returns>
        public int GetItemLength()
        {
            if (ArraySize < 0)
            {
                return 0;
            }
            if (Length < 0)
            {
                return 0;
            }
            // ArraySize 10 with Length 4 gives 40 bytes. An ArraySize of 0 gives 0 whatever the
            // Length.
            return ArraySize * Length;
        }

        //----------------------------------------------------------------------
        // Implements IDisposable
        public void Dispose()
        {
            _Member = null;
            Type = null;
            PlcType = null;
            GC.SuppressFinalize(this);
        }
    }
}
