/*
 * Code-behind for a splash window that lets callers set its text, image, progress bar colour and
 * progress value through setters on the named XAML elements.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WPFHelpers.Splash;

/// <summary>
///     Logique d'interaction pour SplashScreen.xaml
/// </summary>
public partial class SplashScreen : Window
{
    private string? _LoadDescription;
    private double _ProgressBarIncr;

    public SplashScreen()
    {
        InitializeComponent();
    }

    public string LoadDescription
    {
        // Returns an empty string until a description is set, so readers never get null.
        get => _LoadDescription ?? "";
        set => _LoadDescription = value;
    }

    public double ProgressBarIncr
    {
        get => _ProgressBarIncr;
        set => _ProgressBarIncr = value;
    }

    public void SetTbTextValue(string value)
    {
        tb.Text = value;
    }

    public void SetImageSourceValue(BitmapImage bitmap)
    {
        img.Source = bitmap;
    }

    public void SetPBForeground(Brush brush)
    {
        pb.Foreground = brush;
    }

    public void SetPBIncrementValue(double value)
    {
        // Replaces the bar's value outright rather than adding to it; GetPBIncrementValue reads it
        // back.
        pb.Value = value;
    }

    public double GetPBIncrementValue()
    {
        return pb.Value;
    }
}
