namespace Kernel.Helpers
{
    /// <summary>
    /// The available commands on the runtime.
    /// </summary>
    public enum RuntimeCommandsEnum
    {
        /// <summary>
        /// None is 0, so an unset command reads as None.
        /// </summary>
        None = 0,

        /// <summary>
        /// Disconnects from the runtime.
        /// </summary>
        Disconnect = 1
    }
}
