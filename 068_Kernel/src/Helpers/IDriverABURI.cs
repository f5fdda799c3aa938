namespace Kernel.Helpers
{
    public interface IDriverABURI : ICommURI
    {
        string Address { get; set; }
        int TagTypeIndex { get; set; }
        int SimulationTypeIndex { get; set; }

        // Used by the editor to identify the type of Allen Bradley connection.
        bool IsABLegacy { get; set; }

        /// <summary>
        /// Quantity is held as a string, like Address.
        /// </summary>
        string Quantity { get; set; }
    }
}
