/*
 * Registers two inheritable attached properties, one holding an ImageBrush and one holding a
 * read-only map from string keys to BrushAnimator, so a value set on an element is also seen by
 * its descendants. Static accessors wrap GetValue and SetValue, and a shared one-way converter
 * lets bindings pull the ImageSource out of the brush.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using XamlAnimatedGif;

namespace WPFHelpers.AttachedProperties;

/// <summary>
/// Helper to add the attached properties AnimatedImageBrush and ImageSourceAnimators.
/// </summary>
public abstract class ImageBrushAnimationHelper
{
    /// <summary>
    /// A static field, so every binding can share one converter instance.
    /// </summary>
    public static readonly IValueConverter ImageSourceConverter = new ImageSourceValueConverter();
    /// <summary>
    /// Get or set the ImageBrush, which may be animated.
    /// </summary>
    public static readonly DependencyProperty AnimatedImageBrushProperty =
        DependencyProperty.RegisterAttached("AnimatedImageBrush", typeof(ImageBrush), typeof(ImageBrushAnimationHelper),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

    public static readonly DependencyProperty ImageSourceAnimatorsProperty =
        DependencyProperty.RegisterAttached("ImageSourceAnimators", typeof(IReadOnlyDictionary<string, BrushAnimator>), typeof(ImageBrushAnimationHelper),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
    
    public static ImageBrush? GetAnimatedImageBrush(DependencyObject target)
    {
        // The direct cast cannot fail, because the registered type rejects other values and null
        // casts to null.
        return (ImageBrush)target.GetValue(AnimatedImageBrushProperty);
    }

    public static void SetAnimatedImageBrush(DependencyObject target, ImageBrush? value)
    {
        target.SetValue(AnimatedImageBrushProperty, value);
    }

    public static IReadOnlyDictionary<string, BrushAnimator>? GetImageSourceAnimators(DependencyObject target)
    {
        // A null target returns null instead of throwing, unlike the brush accessors.
        return (IReadOnlyDictionary<string, BrushAnimator>)target?.GetValue(ImageSourceAnimatorsProperty);
    }

    public static void SetImageSourceAnimators(DependencyObject target, IReadOnlyDictionary<string, BrushAnimator>? value)
    {
        // A null target is ignored.
        target?.SetValue(ImageSourceAnimatorsProperty, value);
    }
    
    /// <summary>
    /// Convert ImageBrush to ImageSource
    /// </summary>
    private sealed class ImageSourceValueConverter : IValueConverter
    {
        public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not an ImageBrush, including null, converts to null.
            return (value as ImageBrush)?.ImageSource;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // DoNothing leaves the binding source unchanged, so the converter works one way only.
            return Binding.DoNothing;
        }
    }

}
