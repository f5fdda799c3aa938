/*
 * Holds five values as a mutable property bag. Each property reads and writes its own private
 * field with no checks, conversion or shared state, so properties can be set in any order.
 * Whatever a caller assigns, including negative numbers or null, comes back unchanged.
 */
namespace WebAppServerApi.Models
{
    public class CopyToModel
    {
        private string source;
        private int sourceIndex;
        /// <summary>
        /// The getter hands back this same array reference, so changes a caller makes to its
        /// elements show up in the model too.
        /// </summary>
        private string[] destination;
        private int destinationIndex;
        private int count;

        public string Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
            }
        }

        public int SourceIndex
        {
            get
            {
                return sourceIndex;
            }
            set
            {
                sourceIndex = value;
            }
        }

        public string[] Destination
        {
            get
            {
                return destination;
            }
            set
            {
                destination = value;
            }
        }

        public int DestinationIndex
        {
            get
            {
                return destinationIndex;
            }
            set
            {
                destinationIndex = value;
            }
        }

        public int Count
        {
            get
            {
                return count;
            }
            set
            {
                count = value;
            }
        }
    }
}
