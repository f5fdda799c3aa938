// Stand-in for XamlAnimatedGif: BrushAnimator, the animator of an ImageBrush that shows a GIF
// (WPFHelpers ImageBrushAnimationHelper keeps them by image source).
namespace XamlAnimatedGif
{
    public class BrushAnimator
    {
    }
}
