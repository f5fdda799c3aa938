namespace Kernel.Helpers
{
    public interface ISimURI : ICommURI
    {
        /// <summary>
        /// It can be Linear, Sine, SemiSineUp, SemiSineDown and RandomNumbers.
        /// </summary>
        SimulationType SimType { get; set; }
        int Samples { get; set; }
        int Frequency { get; set; }
        bool ApplyLinearReturn { get; set; }
        /// <summary>
        /// Settable on its own, so a simulation can be held without changing its other settings.
        /// </summary>
        bool Paused { get; set; }
    }
}
