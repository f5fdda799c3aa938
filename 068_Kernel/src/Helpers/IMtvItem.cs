namespace Kernel.Helpers
{
    /// <summary>
    /// Marks the items of a multi-tag viewer: the expressions of their property containers wait for the viewer instead of
    /// running as soon as they are subscribed (AbstractPropertyContainer.Subscribe).
    /// </summary>
    public interface IMtvItem
    {
    }
}
