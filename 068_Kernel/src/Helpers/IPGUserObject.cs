namespace Kernel.Helpers
{
    public interface IPGUserObject
    {
        /// <summary>
        /// If true than it's not a user object folder
        /// </summary>
        bool IsUserObjectChild { get; set; }

        /// <summary>
        /// Read-only; only IsUserObjectChild can be set.
        /// </summary>
        bool IsUserObject { get; }
    }
}
