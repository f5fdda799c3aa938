/*
 * Runs an assembly integrity check when the Startup type is first initialized.
 */
using System.Resources;
using System.Security.Cryptography;
using System.Security.Permissions;

internal sealed class Startup
{
    static Startup()
    {
        App.Protection.IntegrityGuard.VerifyAssemblyIntegrity();
    }
}
