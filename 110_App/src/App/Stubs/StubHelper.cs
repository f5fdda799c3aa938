/*
 * Provides a static Initialize method whose body does nothing.
 */
namespace App.Stubs
{
    internal class StubHelper
    {
        internal static void Initialize()
        {
        }
    }
}
