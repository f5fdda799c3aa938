using System.Runtime.CompilerServices;

#nullable disable
internal sealed class Bootstrapper
{
  /// <summary>
  /// The runtime runs this call at most once, before Bootstrapper is first used.
  /// </summary>
  static Bootstrapper() => Initialization.HDummu48h0301ZPhjgri.V1i48sb6wM4();
}
