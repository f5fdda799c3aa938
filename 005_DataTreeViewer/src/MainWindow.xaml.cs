/*
 * Window hosting a DataWatcher control. It passes the connection flags to the control at
 * construction and calls CloseDataWatcher when the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Diagnostics;
using Kernel.Engine;
using WPFHelpers.Controls;
using System.ServiceModel;

namespace DataTreeViewer
{
  /// <summary>
  /// Interaction logic for MainWindow.xaml
  /// </summary>
  [Serializable()]
  public partial class MainWindow : Window
  {
    #region Constructors

    /// <summary>
    /// Constructor
    /// </summary>
    public MainWindow(bool showConnection, bool hasConnection)
    {
      // Must run first, because the DataWatcher element used below is created here.
      InitializeComponent();

      DataWatcher.UpdateConnection(showConnection, hasConnection);
      Closing += new System.ComponentModel.CancelEventHandler(MainWindow_Closing);
    }

    #endregion

    #region Event Handlers

    void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      DataWatcher watcher = DataWatcher;

      // Skips cleanup when no watcher element is present.
      if (watcher == null)
      {
    return;
      }

      watcher.CloseDataWatcher();
    }

    #endregion
  }
}
