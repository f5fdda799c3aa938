using System.Runtime.CompilerServices;

namespace Diagnostics2
{
  internal class NoOpHelper
  {
    private static bool flag;

    /// <summary>
    /// The body is empty, so calling Run has no effect.
    /// </summary>
    internal static void Run()
    {
    }
  }
}
