// Stand-in for XamlAnimatedGif's AnimationBehavior: the attached properties the images editor sets on an Image to
// show a GIF. It shows the first frame (a BitmapImage of the source); there is no animation.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace XamlAnimatedGif
{
    public static class AnimationBehavior
    {
        public static readonly DependencyProperty SourceUriProperty = DependencyProperty.RegisterAttached(
            "SourceUri", typeof(Uri), typeof(AnimationBehavior), new PropertyMetadata(null, OnSourceUriChanged));

        /// <summary>
        /// AutoStart and RepeatBehavior are stored but nothing here reads them, whereas
        /// XamlAnimatedGif uses them to start and repeat the animation.
        /// </summary>
        public static readonly DependencyProperty AutoStartProperty = DependencyProperty.RegisterAttached(
            "AutoStart", typeof(bool), typeof(AnimationBehavior), new PropertyMetadata(true));

        public static readonly DependencyProperty RepeatBehaviorProperty = DependencyProperty.RegisterAttached(
            "RepeatBehavior", typeof(RepeatBehavior), typeof(AnimationBehavior), new PropertyMetadata(default(RepeatBehavior)));

        public static Uri GetSourceUri(DependencyObject obj) => (Uri)obj.GetValue(SourceUriProperty);
        public static void SetSourceUri(DependencyObject obj, Uri value) => obj.SetValue(SourceUriProperty, value);
        public static bool GetAutoStart(DependencyObject obj) => (bool)obj.GetValue(AutoStartProperty);
        public static void SetAutoStart(DependencyObject obj, bool value) => obj.SetValue(AutoStartProperty, value);
        public static RepeatBehavior GetRepeatBehavior(DependencyObject obj) => (RepeatBehavior)obj.GetValue(RepeatBehaviorProperty);
        public static void SetRepeatBehavior(DependencyObject obj, RepeatBehavior value) => obj.SetValue(RepeatBehaviorProperty, value);

        private static void OnSourceUriChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is Image image)
                image.Source = e.NewValue is Uri uri ? new BitmapImage(uri) : null;
        }
    }
}
