namespace Kernel.Helpers
{
    /// <summary>
    /// Constants used by the clients (notification, group, document and history names).
    /// </summary>
    public static partial class Constants
    {
        /// <summary>
        /// Characters a folder name may not contain (the Windows set, so projects stay portable).
        /// </summary>
        public static readonly char[] InvalidFolderChars = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

        /// <summary>
        /// Characters a document or group name may not contain: the same as a folder name, since these
        /// names become file and folder names.
        /// </summary>
        public static readonly char[] TagNameInvalidChars = InvalidFolderChars;

        /// <summary>
        /// Notification item types, in the upper case the callers compare them with.
        /// </summary>
        public const string NotificationTypeEmailValue = "EMAIL";
        public const string NotificationTypeWhatsappValue = "WHATSAPP";
    }
}
