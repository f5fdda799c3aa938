/*
 * Modbus driver address: register address, I/O and type indexes, and length.
 */
namespace Kernel.Helpers
{
    public interface IDriverModbusURI : ICommURI
    {
        string Address { get; set; }
        int IOIndex { get; set; }
        int TypeIndex { get; set; }
        int Length { get; set; }
    }
}
