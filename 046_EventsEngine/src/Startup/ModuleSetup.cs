/*
 * Declares an empty internal class with no members or behaviour.
 */
namespace Startup;

internal class ModuleSetup
{

}
