/*
 * Bundles a bit value, a bit position and an int operand for a bit operation. The class itself
 * does no bit arithmetic.
 */
namespace WebAppServerApi.Models
{
    public class ManipulateBitsModel
    {
        private bool bitValue;
        /// <summary>
        /// There is no range check: values outside 0 to 31, the bit range of the 32-bit Operand,
        /// are stored as given, negatives included.
        /// </summary>
        private int bitPosition;
        private int operand;

        public bool BitValue
        {
            get
            {
                return this.bitValue;
            }
            set
            {
                this.bitValue = value;
            }
        }

        public int BitPosition
        {
            get
            {
                return this.bitPosition;
            }
            set
            {
                this.bitPosition = value;
            }
        }

        public int Operand
        {
            get
            {
                return this.operand;
            }
            set
            {
                this.operand = value;
            }
        }
    }
}
