/*
 * Mouse handlers for a resize grip: a single left press captures the mouse and starts a resize,
 * moves while captured update the size, release ends it and frees capture, and a double click
 * requests automatic sizing. Each step runs a static command on Controls.Resizer with the grip as
 * target.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace WPFHelpers.Themes;

public partial class ResizerGeneric : ResourceDictionary
{
    public ResizerGeneric()
    {
        InitializeComponent();
    }

    private void ResizeGrip_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        // A second press of a double click skips this, so it starts no new capture.
        if (e.ClickCount == 1)
        {
            (sender as FrameworkElement)?.CaptureMouse();
            Controls.Resizer.StartResizeCommand.Execute((sender as FrameworkElement)!, (sender as FrameworkElement)!);
            e.Handled = true;
        }
    }

    private void ResizeGrip_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        var fe = sender as FrameworkElement;
        // Releases without a prior capture are ignored, so the resize is ended only after it was
        // started here.
        if (!fe!.IsMouseCaptured)
            return;
        Controls.Resizer.EndResizeCommand.Execute(null!, (sender as FrameworkElement)!);
        fe.ReleaseMouseCapture();
        e.Handled = true;
    }

    private void ResizeGrip_MouseMove(object sender, MouseEventArgs e)
    {
        // Moves count only while this grip holds capture, between press and release.
        if (!(sender as FrameworkElement)!.IsMouseCaptured)
            return;
        Controls.Resizer.UpdateSizeCommand.Execute(null!, (sender as FrameworkElement)!);
        e.Handled = true;
    }

    private void ResizeGrip_DoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (e.LeftButton != MouseButtonState.Pressed)
            return;
        Controls.Resizer.AutoSizeCommand.Execute(null!, (sender as FrameworkElement)!);
        e.Handled = true;
    }
}
