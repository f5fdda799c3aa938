/*
 * Access rights for an OPC item; None is last, so zero is Read.
 */
namespace Kernel.Helpers
{
    public enum EnumOpcAccess
    {
        Read,
        Write,
        ReadWrite,
        None
    }
}
