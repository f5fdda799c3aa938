/*
 * Tells whether the current process runs under the built-in Administrators role, and answers true
 * if the check throws.
 */
using System.Security.Principal;

namespace Kernel.Helpers
{
    public abstract class WindowsHelper
    {
        public static bool IsCurrentProcessAdmin()
        {
            WindowsIdentity identity = null;
            bool result = false;

            try
            {
                // The identity is disposed in finally whether or not the role check succeeds.
                identity = System.Security.Principal.WindowsIdentity.GetCurrent();

                result = new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch { result = true; }
            finally { if (identity != null) identity.Dispose(); }

            return result;
        }
    }
}
