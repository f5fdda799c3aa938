/*
 * Turns mouse input on a resize grip into Resizer commands, each executed with the grip as target.
 * Mouse capture, taken on a single left press, is the state that lets later moves update the size
 * and lets the release end the resize.
 */
using System;
using System.CodeDom.Compiler;
using WPFHelpers.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace WPFHelpers.Themes;

public partial class ResizerGeneric
{
    public ResizerGeneric()=> this.InitializeComponent();

    private void ResizeGrip_MouseLeftButtonDown(Object c, MouseButtonEventArgs d)
    {
        // Only a first click starts a resize, so the second press of a double click does not start
        // another one.
        if(d.ClickCount == 1)
        {
            (c as UIElement).CaptureMouse();
            d.Handled= true;
            // The grip is passed as both parameter and target, while the other commands get a null
            // parameter.
            Resizer.StartResizeCommand.Execute(c as FrameworkElement, c as FrameworkElement);
        }
    }
    private void ResizeGrip_MouseLeftButtonUp(Object c, MouseButtonEventArgs d)
    {
        if((c as FrameworkElement).IsMouseCaptured)
        {
            Resizer.EndResizeCommand.Execute(null, c as FrameworkElement);
            (c as UIElement).ReleaseMouseCapture();
            d.Handled= true;
        }
    }
    private void ResizeGrip_MouseMove(Object c, MouseEventArgs d)
    {
        if((c as FrameworkElement).IsMouseCaptured)
        {
            Resizer.UpdateSizeCommand.Execute(null, c as FrameworkElement);
            d.Handled= true;
        }
    }
    private void ResizeGrip_MouseDoubleClick(Object c, MouseButtonEventArgs d)
    {
        if(d.LeftButton == MouseButtonState.Pressed)
        {
            Resizer.AutoSizeCommand.Execute(null, c as FrameworkElement);
            d.Handled= true;
        }
    }
}
