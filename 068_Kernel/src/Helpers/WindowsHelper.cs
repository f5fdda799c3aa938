/*
 * Reports whether the current process's Windows identity is in the built-in Administrators role,
 * returning true if that check throws.
 */
namespace Kernel.Helpers;

using System.Security.Principal;

public abstract class WindowsHelper
{
    public static bool IsCurrentProcessAdmin()
    {
        try
        {
            using WindowsIdentity windowsIdentity = WindowsIdentity.GetCurrent();
            return new WindowsPrincipal(windowsIdentity).IsInRole(WindowsBuiltInRole.Administrator);
        }
        catch
        {
            return true;
        }
    }
}
