/*
 * Whether an OPC UA method argument is input or output.
 */
using ConfigSuite.AttributeHelper;

namespace Kernel.Helpers
{
    public enum OpcUaMethodItemType
    {
        Input = 0,
        Output = 1
    }
}
