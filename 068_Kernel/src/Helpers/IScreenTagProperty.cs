/*
 * Resolves a screen tag from text, optionally hooking its events.
 */
namespace Kernel.Helpers
{
    public interface IScreenTagProperty
    {
        string GetScreenTag(string sTemp, bool needHookEvent);
    }
}
