internal sealed class StartupTrigger
{
	/// <summary>
	/// Runs once, on first use of this type; if the bootstrap throws, every later use throws
	/// TypeInitializationException.
	/// </summary>
	static StartupTrigger()
	{
		Bootstrap.Bootstrapper.Initialize();
	}
}
