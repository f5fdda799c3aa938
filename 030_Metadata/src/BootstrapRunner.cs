internal sealed class BootstrapRunner
{
    static BootstrapRunner()
    {
        // An exception here surfaces as TypeInitializationException, and BootstrapRunner stays
        // unusable afterwards.
        Bootstrap.AssemblyGuard.VerifyAssemblyIntegrity();
    }
}
