/*
 * Provides a minimal PresentationSource whose root visual is simply stored and returned, with no
 * composition target and never reporting disposal.
 */
using System.Windows;
using System.Windows.Media;

namespace WPFHelpers
{
  // https://stackoverflow.com/questions/36376426/using-hittestresult-without-a-source-object

  public class FakePresentationSource : PresentationSource
  {
    public FakePresentationSource() { }
    /// <summary>
    /// Null means no composition target is supplied; only the root visual is provided.
    /// </summary>
    protected override CompositionTarget GetCompositionTargetCore() { return null; }

    private Visual _rootVisual;
    public override Visual RootVisual { get { return _rootVisual; } set { _rootVisual = value; } }
    public override bool IsDisposed { get { return false; } }
  }
}
