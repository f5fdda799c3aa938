/*
 * GE SRTP driver address: tag name, data format and simulation index.
 */
namespace Kernel.Helpers
{
    public interface IDriverGESrtpURI : ICommURI
    {
        string TagName { get; set; }
        int DataFormatIndex { get; set; }
        int SimulationTypeIndex { get; set; }
    }
}
