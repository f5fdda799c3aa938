using ConfigSuite.AttributeHelper;

namespace Kernel.Helpers
{
    /// <summary>
    /// <para>The valid driver type for the communication server without PI.</para>
    /// </summary>
    public enum ServerTypeWithoutPI
    {
        /// <summary>
        /// Convert from ServerType by name, not by cast, because values shift by one after None.
        /// </summary>
        None,
        OpcHDA,
        OpcDA,
        OpcUA,
        Database,
        Driver,
        Simulation
    }
}
