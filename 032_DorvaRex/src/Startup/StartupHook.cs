/*
 * Declares StartupHook, an empty internal class in the Startup namespace.
 */
namespace Startup;

internal class StartupHook
{

}
