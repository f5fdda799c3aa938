/*
 * Command handlers for the report view: choosing where the report file is saved, enabling and
 * running copy and cut on the rich text box selection, and rendering elements to image files.
 * Save-as picks a starting folder from the current setting, shows the dialog through
 * WPFHelpers.MockHelper.Mock.notification, and writes the chosen path back inside one compound
 * undo step. Each CanExecute handler calls CheckDropContainer before it decides.
 */
using ConfigSuite.Internationalization;
using Editors;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ReportEditor
{
  public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable
  {
    private void SaveReportAs(object sender, RoutedEventArgs e)
    {
      string initDir;
      // The stored file name is resolved against the project folder; when that is empty or its
      // directory no longer exists, the dialog starts in ReportPath instead.
      string currentSetting = Kernel.Helpers.Paths.GetPathAbsolutFromProjectPath(Settings.FileName, Settings.Folder);
      if (string.IsNullOrEmpty(currentSetting))
      {
        initDir = Kernel.Helpers.Paths.ReportPath;
      }
      else
      {
        string p = Path.GetDirectoryName(currentSetting);
        if (Directory.Exists(p))
        {
          initDir = p;
        }
        else
        {
          initDir = Kernel.Helpers.Paths.ReportPath;
        }
      }

      SaveFileDialog saveFileDlgWF = new SaveFileDialog();
      saveFileDlgWF.InitialDirectory = initDir;
      saveFileDlgWF.Filter = string.Format(StringTable.ReportFileFilter);
      // The dialog is handed to the notification object before it is shown, because showing it and
      // reading the chosen name both go through that object.
      WPFHelpers.MockHelper.Mock.notification.saveFileDlgWF = saveFileDlgWF;
      saveFileDlgWF.Title = StringTable.ReportView_FilePath;
      saveFileDlgWF.ValidateNames = true;
      saveFileDlgWF.AddExtension = true;
      if (WPFHelpers.MockHelper.Mock.notification.SaveFileWFShowDialog()
        == DialogResult.OK)
      {
        if (!string.IsNullOrEmpty(WPFHelpers.MockHelper.Mock.notification.saveFileDlgWFFileName))
        {
          // Grouping the FileName change and the checkbox change makes them a single undo step.
          undoManager.BeginCompoundDo();
          Settings.FileName = Kernel.Helpers.Paths.GetPathRelativeFromProjectPath(saveFileDlgWF.FileName, Settings.IsRelativePath, Settings.Folder);
          // When the converted name equals the dialog's file name, no relative form was produced,
          // so the relative checkbox is cleared.
          if (Settings.FileName == WPFHelpers.MockHelper.Mock.notification.saveFileDlgWFFileName)
          {
            m_oRelative.IsChecked = false;
          }
          undoManager.EndCompoundDo();
        }
      }
    }
    /// <summary>
    /// Copy is enabled only for a non-null, non-empty selection with text; every other case falls
    /// through to false.
    /// </summary>
    void CanCopySelection(object sender, CanExecuteRoutedEventArgs e)
    {
      CheckDropContainer();
      if (rtbReport.Selection != null)
      {
        if (rtbReport.Selection.Text != null && !rtbReport.Selection.IsEmpty)
        {
          e.CanExecute = true;
          return;
        }
      }
      e.CanExecute = false;
    }
    void CanCutSelection(object sender, CanExecuteRoutedEventArgs e)
    {
      CheckDropContainer();
      if (rtbReport.Selection != null)
      {
        if (rtbReport.Selection.Text != null && !rtbReport.Selection.IsEmpty)
        {
          e.CanExecute = true;
          return;
        }
      }
      e.CanExecute = false;
    }
    void CanRefreshDropContainer(object sender, CanExecuteRoutedEventArgs e)
    {
      CheckDropContainer();
      e.CanExecute = true;
    }
    void CutSelection(object sender, ExecutedRoutedEventArgs e)
    {
      // The memento is pushed before any text changes, so it captures the document as it was
      // before the cut.
      PushDocumentMemento(null);
      CopySelection(sender, e);
      // The selection is already on the clipboard, so setting its text to empty removes it from
      // the document.
      rtbReport.Selection.Text = "";
    }
    void CopySelection(object sender, ExecutedRoutedEventArgs e)
    {
      rtbReport.Copy();
    }
    public void WriteToPng(UIElement element, string filename)
    {
      // Drawing through a VisualBrush into a DrawingVisual renders the element at the origin,
      // whatever its offset in its parent.
      Rect bounds = new Rect(element.RenderSize);

      DrawingVisual dv = new DrawingVisual();
      using (DrawingContext dc = dv.RenderOpen())
      {
        dc.DrawRectangle(new VisualBrush(element), null, bounds);
      }

      // At 96 dpi one pixel maps to one device-independent unit, and sizes are truncated, so a
      // width of 100.7 gives 100 pixels.
      RenderTargetBitmap target = new RenderTargetBitmap((int)bounds.Width,
                                                          (int)bounds.Height,
                                                          96.0,
                                                          96.0,
                                                          System.Windows.Media.PixelFormats.Default);
      target.Render(dv);

      PngBitmapEncoder pngBitConverter = new PngBitmapEncoder();
      pngBitConverter.Frames.Add(BitmapFrame.Create(target));
      using (FileStream outStream = File.Create(filename))
      {
        pngBitConverter.Save(outStream);
      }
    }
    private void SaveElementToEncoder(FrameworkElement frameworkElement, string fileName, BitmapEncoder encoder)
    {
      // This renders the element directly at its actual size, and the caller chooses the encoder
      // and thus the image format.
      RenderTargetBitmap bitmap = new RenderTargetBitmap((int)frameworkElement.ActualWidth, (int)frameworkElement.ActualHeight, 96, 96, PixelFormats.Default);
      bitmap.Render(frameworkElement);
      BitmapFrame frame = BitmapFrame.Create(bitmap);
      encoder.Frames.Add(frame);
      using (var stream = File.Create(fileName))
      {
        encoder.Save(stream);
      }
    }
  }
}
