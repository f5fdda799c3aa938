/*
 * Hands out new OPCHDAKernel item property objects as IOPCHDAItem instances.
 */
namespace OPCHDAClientEditor
{

    public class OPCHDAFactory
    {
        public IOPCHDAItem Create()
        {
            return new OPCHDAKernel.OPCHDAItemProperties();
        }
    }
}
