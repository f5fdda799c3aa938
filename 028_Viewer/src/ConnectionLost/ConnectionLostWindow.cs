/*
 * Builds a small fixed-size, always-on-top dialog in code, showing a reconnect message above a
 * Cancel button. Once loaded, it strips the system menu from its native window. Clicking Cancel
 * shows a wait cursor and closes the dialog, and closing resets the cursor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

using ConfigSuite.Internationalization;

namespace ConnectionLost {
  /// <summary>
  /// session connection lost window
  /// </summary>
  internal class ConnectionLostWindow : Window {

    public ConnectionLostWindow() {

      Width  = 300;
      Height = 120;
      Title  = StringTable.Viewer_ConnectionLost;
      // Topmost keeps the notice above the other windows while it is open.
      Topmost = true;
      ResizeMode = ResizeMode.NoResize;
      WindowStartupLocation = WindowStartupLocation.CenterScreen;
      WindowStyle = WindowStyle.SingleBorderWindow;

      TextBlock tbInfo = new TextBlock() {
        Text = StringTable.Viewer_ReestablishConnection, Height = 34,
        FontSize = 14, HorizontalAlignment = HorizontalAlignment.Center
      };

      Button btnCancel = new Button() {
        Content = StringTable.btnCancel, Width = 80, Height = 25,
        HorizontalAlignment = HorizontalAlignment.Center
      };
      btnCancel.Click += OnCancelClick;

      Grid content = new Grid() {
        Margin = new Thickness(10)
      };
      // Both rows size to their content: the message goes in row 0, which is the default row for
      // children, and the button in row 1.
      content.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
      content.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
      content.Children.Add(tbInfo);
      content.Children.Add(btnCancel);

      // Only the button needs an explicit row; without this it would overlap the text in row 0.
      Grid.SetRow(btnCancel, 1);
      Content = content;

      Closed += OnClosed;
      Loaded += OnLoaded;
    }

    #region window setup

    [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
    private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
    [System.Runtime.InteropServices.DllImport("user32.dll")]
    private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

    /// <summary>
    /// set up window styles
    /// </summary>
    /// <param name="sender">event source</param>
    /// <param name="e">event args</param>
    private void OnLoaded(object sender, RoutedEventArgs e) {
      // The native handle exists by the time Loaded fires, so the style can be changed here.
      IntPtr handle = new WindowInteropHelper(this).Handle;
      // The current style is read first so that the mask below clears one bit and keeps the rest.
      int style = GetWindowLong(handle, -16);
      // remove system menu window style
      _ = SetWindowLong(handle, -16, style & ~0x00080000);
    }

    #endregion

    private void OnClosed(object sender, EventArgs e) {
      // Clears the wait cursor set in OnCancelClick.
      Cursor = null;
    }

    private void OnCancelClick(object sender, RoutedEventArgs e) {
      // The wait cursor stays on until the Closed handler clears it.
      Cursor = Cursors.Wait;
      Close();
    }
  }
}
