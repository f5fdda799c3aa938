internal sealed class ModuleStarter
{
	/// <summary>
	/// A static constructor runs at most once, so the initializer runs once here.
	/// </summary>
	static ModuleStarter()
	{
		Bootstrap.Initializer.MiO9oRIn1h2();
	}
}
