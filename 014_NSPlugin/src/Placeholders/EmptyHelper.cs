namespace Placeholders;

internal class EmptyHelper
{
	private static bool executed;

	internal static void Execute()
	{
	}
}
