namespace TagsGroupEditor
{
    /// <summary>
    /// Channel of a NotificationItem, stored as its int NotificationType: 0 e-mail, 1 WhatsApp.
    /// </summary>
    public enum NotificationType
    {
        EMAIL = 0,
        WHATSAPP = 1
    }
}
