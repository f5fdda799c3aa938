/*
 * Plain data holder for one method entry: a name, a description, a free-text type, an
 * OpcUaMethodItemType and a value kept as a string, with each property reading and writing its own
 * field without checks.
 */
using Kernel.Helpers;
namespace LibUA
{
    public class MethodItem
    {
        private string _methodName;

        private string _methodDescription;

        private string _methodType;

        /// <summary>
        /// Backs MethodType, not Type; the string Type and this enum are stored apart, so setting
        /// one leaves the other unchanged.
        /// </summary>
        private OpcUaMethodItemType _methodDataType;

        /// <summary>
        /// Kept as text whatever MethodType says; no conversion to that type happens here.
        /// </summary>
        private string _methodValue;

        public string Name
        {
            get
            {
                return _methodName;
            }
            set
            {
                _methodName = value;
            }
        }

        public string Description
        {
            get
            {
                return _methodDescription;
            }
            set
            {
                _methodDescription = value;
            }
        }

        public string Type
        {
            get
            {
                return _methodType;
            }
            set
            {
                _methodType = value;
            }
        }

        public OpcUaMethodItemType MethodType
        {
            get
            {
                return _methodDataType;
            }
            set
            {
                _methodDataType = value;
            }
        }

        public string Value
        {
            get
            {
                return _methodValue;
            }
            set
            {
                _methodValue = value;
            }
        }
    }
}
