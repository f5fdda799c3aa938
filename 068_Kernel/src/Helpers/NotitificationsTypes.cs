/*
 * Notification channels, with Email at zero and WhatsApp at one.
 */
using ConfigSuite.AttributeHelper;

namespace Kernel.Helpers
{
    public enum NotitificationsTypes
    {
        Email = 0,
        WhatsApp = 1
    }
}
