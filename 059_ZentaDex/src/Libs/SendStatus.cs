namespace ZentaDex.Libs
{
    /// <summary>
    /// States SVApplications.SendEmail/SendEmailAsync write to the optional status tag: Ready when no send is pending,
    /// Sent or Error when the message went out or failed, the other values when a parameter check stops the send.
    /// </summary>
    public enum SendStatus
    {
        Ready = 0,
        Sent = 1,
        Error = 2,
        EmptySender = 3,
        EmptyHost = 4,
        EmptyUsername = 5,
        InvalidParameters = 6,
        InvalidSender = 7,
        AttachmentNotFound = 8,
        AttachmentsSizeLimit = 9
    }
}
