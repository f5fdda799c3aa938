/*
 * A PresentationSource that only stores whatever root visual it is given, with no composition
 * target and never reporting itself disposed.
 */
namespace WPFHelpers
{
    public class FakePresentationSource : System.Windows.PresentationSource { 
#pragma warning disable 1591
         System.Windows.Media.Visual rootVisual;

        /// <summary>
        /// The default of this reference type is null, so no composition target is ever supplied.
        /// </summary>
        protected override System.Windows.Media.CompositionTarget GetCompositionTargetCore() => default( System.Windows.Media.CompositionTarget);
        public override System.Windows.Media.Visual RootVisual {
            get => rootVisual;
            set
            {
                rootVisual = value;
            }
        }
        public override bool IsDisposed {
            // Always false.
            get => default;
        }
        public FakePresentationSource() { }
#pragma warning restore 1591
    }
}
