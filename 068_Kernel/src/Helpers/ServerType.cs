using ConfigSuite.AttributeHelper;

namespace Kernel.Helpers
{
    /// <summary>
    /// <para>The valid driver type for the logger.</para>
    /// <para>Also in  IRuntimeLoggerHelper interface.</para>
    /// </summary>
    public enum ServerType
    {
        None,
        /// <summary>
        /// Because PI takes 1, every later member is one higher than in ServerTypeWithoutPI. For
        /// example, OpcHDA is 2 here and 1 there.
        /// </summary>
        PI,
        OpcHDA,
        OpcDA,
        OpcUA,
        Database,
        Driver,
        Simulation,
        /// <summary>
        /// A server outside the project's own communication types; set last so the values above keep their numbers
        /// (DriverUtil indexes its editor tables by them).
        /// </summary>
        External,
        /// <summary>
        /// The report editor's name in the editor lists (RepEditor.ComboName); set after External for the same reason.
        /// </summary>
        Report
    } 
}
