/*
 * Siemens driver address: address text, data type and simulation index.
 */
namespace Kernel.Helpers
{
    public interface IDriverSiemensURI : ICommURI
    {
        string Address { get; set; }
        int DataTypeIndex { get; set; }
        int SimulationTypeIndex { get; set; }
    }
}
