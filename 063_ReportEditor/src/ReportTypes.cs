using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Kernel.DataBaseHelper;
using Memento;
using ReportEditor.Objects;
using ReportEditor.Util;

namespace ReportEditor
{
    /// <summary>Where a report goes when it is triggered; SAVE only stores the filled report (ReportUtil.Save).</summary>
    public enum eReportOutput { File, Printer, Screen, SAVE }

    public enum eReportOrientation { Portrait, Landscape }

    public enum eReportPageSize { A4, Letter }

    /// <summary>The alignments of a data grid on the page (the options of RDataGrid.DataGridAlignment).</summary>
    public enum TextAlign { Left, Center, Right }

    /// <summary>
    /// A report filled for output (ReportUtil.CreateReportInfo): the document, the filled flow document (and its XAML
    /// bytes for other threads), the target file name, the table layout and the charts by id.
    /// </summary>
    public struct ReportInfo
    {
        public ReportDocument doc;
        public TablesInfo tablesInfo;
        public string fileName;
        public FlowDocument fd;
        public byte[] fdBytes;
        public Dictionary<int, MyChart> chartIDToMyChart;
        /// <summary>A window shown while the report is built; the engine closes it when set.</summary>
        public Window window;
        /// <summary>The start of the names of this output's chart images: the report's name (Load sets it).</summary>
        public string replaceString;

        /// <summary>
        /// Readies the filled report on the calling thread, which a flow document belongs to: fd is read again from
        /// fdBytes and its charts are brought up to date and numbered (chartIDToMyChart). The report's folders (its
        /// data folder with the images, charts, data and other folders) are created when missing. Unless keepXaml,
        /// fdBytes is released.
        /// </summary>
        public void Load(string reportDataPath, string imagesPath, string chartsPath, string dataPath, string otherPath, bool keepXaml)
        {
            ReportEditor.Utils.ReportUtil.LoadReportInfo(ref this, new[] { reportDataPath, imagesPath, chartsPath, dataPath, otherPath }, keepXaml);
        }

        /// <summary>
        /// Turns the report into what RTF, HTML and PDF carry: each chart is drawn into the PNG file replaceString +
        /// "Chart" + its number in chartsPath (taken from baseFolder when relative) and an image of it takes the chart's
        /// place; tables receives the report's tables in document order (named Table1, Table2, ...).
        /// </summary>
        public void Export(string baseFolder, string chartsPath, List<Table> tables)
        {
            ReportEditor.Utils.ReportUtil.ExportReportInfo(ref this, System.IO.Path.Combine(baseFolder, chartsPath), tables);
        }
    }

    /// <summary>
    /// The chart images report outputs wrote (ReportInfo.Export), by the start of their names. RefreshChart keeps in the
    /// charts folder only the images a report's last output wrote, so charts taken out of the report leave no image.
    /// </summary>
    public static class ChartCollection
    {
        private static readonly Dictionary<string, List<string>> written = new Dictionary<string, List<string>>();

        internal static void Add(string name, string file)
        {
            lock (written)
            {
                if (!written.TryGetValue(name, out List<string> files))
                    written[name] = files = new List<string>();
                files.Add(file);
            }
        }

        public static void RefreshChart(string name)
        {
            List<string> files;
            lock (written)
            {
                if (name == null || !written.TryGetValue(name, out files))
                    return;
                written.Remove(name);
            }
            foreach (string file in System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(files[0]), name + "Chart*.png"))
            {
                if (!files.Contains(file))
                    System.IO.File.Delete(file);
            }
        }
    }

    /// <summary>
    /// The printer chosen for a report, kept as the DEVNAMES and DEVMODE buffers of System.Drawing's printer settings.
    /// </summary>
    [DataContract]
    public class ReportPrinterSettings
    {
        [DataMember]
        public byte[] buffer_devNames;

        [DataMember]
        public byte[] buffer_devMode;

        /// <summary>The stored DEVMODE (a default one when no printer was chosen).</summary>
        public DEVMODE_TYPE devMode
        {
            get
            {
                var mode = new DEVMODE_TYPE();
                if (buffer_devMode == null || buffer_devMode.Length < Marshal.SizeOf(typeof(DEVMODE_TYPE)))
                    return mode;
                GCHandle handle = GCHandle.Alloc(buffer_devMode, GCHandleType.Pinned);
                try
                {
                    Marshal.PtrToStructure(handle.AddrOfPinnedObject(), mode);
                }
                finally
                {
                    handle.Free();
                }
                return mode;
            }
        }

        /// <summary>Applies the stored buffers to the given settings (left as they are when nothing is stored).</summary>
        public void GetPrinterSettings(ref PrinterSettings settings)
        {
            if (buffer_devNames != null)
                settings.SetHdevnames(ToGlobal(buffer_devNames));
            if (buffer_devMode != null)
                settings.SetHdevmode(ToGlobal(buffer_devMode));
        }

        public void SetPrinterSettings(PrinterSettings settings)
        {
            buffer_devNames = FromGlobal(settings.GetHdevnames());
            buffer_devMode = FromGlobal(settings.GetHdevmode());
        }

        private static IntPtr ToGlobal(byte[] buffer)
        {
            IntPtr memory = Marshal.AllocHGlobal(buffer.Length);
            Marshal.Copy(buffer, 0, memory, buffer.Length);
            return memory;
        }

        private static byte[] FromGlobal(IntPtr memory)
        {
            IntPtr data = WPFHelpers.Utils.ReportHelper.GlobalLock(memory);
            try
            {
                var buffer = new byte[(int)GlobalSize(memory)];
                Marshal.Copy(data, buffer, 0, buffer.Length);
                return buffer;
            }
            finally
            {
                WPFHelpers.Utils.ReportHelper.GlobalUnlock(memory);
                Marshal.FreeHGlobal(memory);
            }
        }

        [DllImport("kernel32.dll")]
        private static extern UIntPtr GlobalSize(IntPtr hMem);
    }

    /// <summary>The head of the Win32 DEVMODE structure, up to the paper size.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class DEVMODE_TYPE
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmDeviceName;
        public short dmSpecVersion;
        public short dmDriverVersion;
        public short dmSize;
        public short dmDriverExtra;
        public int dmFields;
        public short dmOrientation;
        public short dmPaperSize;
    }

    /// <summary>
    /// An undo step of the report view. Its subject is the view's list of controls and collections (mementoList);
    /// Restore puts back the stored state and returns the step that puts back the state it replaced.
    /// </summary>
    public abstract class ReportMemento : IMemento<ArrayList>
    {
        /// <summary>Set on the newest step of a compound when the compound is restored.</summary>
        public bool firstTimeRestore;

        /// <summary>Set when the step is restored as part of a compound.</summary>
        public bool workOnShapesInLine;

        public abstract IMemento<ArrayList> Restore(ArrayList target);
    }

    /// <summary>The objects dragged onto the report (text, or XAML fragments as streams).</summary>
    public class DragContext
    {
        private readonly List<object> objects = new List<object>();

        public List<object> GetObjects()
        {
            return objects;
        }
    }

    /// <summary>The suggestions of the tag auto-completion.</summary>
    public class ObjectsList : List<object>
    {
    }

    public partial class ReportView
    {
        public delegate void SelectDocPropertiesHandler();

        public delegate void DataGridInsertCallback();

        public event EventHandler Saved;

        /// <summary>Detaches the view from its document (the handlers the constructor registered).</summary>
        public void Dispose()
        {
            Loaded -= ReportView_Loaded;
            PreviewMouseDown -= OnPreviewMouseDownActivate;
            reportDocument.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            reportDocument.UnregisterOnPropertyChanging(OnChildPropertyChanging);
            reportDocument.UnregisterSaved(FocusEditor);
        }

        /// <summary>Moves the keyboard focus to the element a highlight chose (ObjToFocus).</summary>
        public void setFocus()
        {
            if (ObjToFocus is IInputElement element)
                Keyboard.Focus(element);
        }

        /// <summary>True for the data grid whose table holds the selection.</summary>
        private bool IsSelectedDataGrid(RDataGrid dataGrid)
        {
            Figure figure = null;
            Table table = GetTable(rtbReport.Selection.Start, ref figure);
            return table != null && table.Tag != null && table.Tag.ToString() == dataGrid.Name;
        }

        /// <summary>Set by typed text; the next key pushes the copy of the report taken before it.</summary>
        private bool hasTypedText;
    }

    public partial class ReportDocument
    {
        /// <summary>After tag references were renamed: the document is stored (its view shows the same text).</summary>
        private void OnReferencesReplaced()
        {
            Save();
        }
    }

    /// <summary>Finds the settings (RChart) of a chart shown in the report, by name.</summary>
    internal class ChartLookup
    {
        public MyChart Chart;

        public bool Matches(RChart chart)
        {
            return chart.Name == Chart.Name;
        }
    }

    internal class ChartRemovalState : ChartLookup
    {
    }

    /// <summary>The charts in the selection; Matches finds their settings.</summary>
    internal class SelectionState
    {
        public List<MyChart> Charts;

        public bool Matches(RChart chart)
        {
            return Charts.Any(c => c.Name == chart.Name);
        }
    }

    /// <summary>Resize handle of a chart or image in the report: dragging the corner changes the element's size.</summary>
    public class ResizingAdorner : Adorner
    {
        private readonly Thumb corner = new Thumb { Width = 8, Height = 8, Cursor = Cursors.SizeNWSE };
        private readonly VisualCollection visuals;

        public ResizingAdorner(UIElement adornedElement) : base(adornedElement)
        {
            visuals = new VisualCollection(this) { corner };
            corner.DragDelta += (s, e) =>
            {
                var element = (FrameworkElement)AdornedElement;
                element.Width = Math.Max(element.ActualWidth + e.HorizontalChange, corner.Width);
                element.Height = Math.Max(element.ActualHeight + e.VerticalChange, corner.Height);
            };
        }

        protected override int VisualChildrenCount => visuals.Count;

        protected override Visual GetVisualChild(int index)
        {
            return visuals[index];
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            Size size = AdornedElement.RenderSize;
            corner.Arrange(new Rect(size.Width - corner.Width / 2, size.Height - corner.Height / 2, corner.Width, corner.Height));
            return finalSize;
        }
    }

    /// <summary>Lays out a filled report for the RTF output (the report has no page headers or footers).</summary>
    internal static class WRichTextBox
    {
        public static FlowDocument PaginateReport(ReportInfo report, out VisualCollection headerItems, out VisualCollection footerItems)
        {
            headerItems = null;
            footerItems = null;
            return report.fd;
        }

        public static FlowDocument UpdateReferences(FlowDocument document, ReportInfo report, out VisualCollection headerItems,
            out VisualCollection footerItems)
        {
            headerItems = null;
            footerItems = null;
            return document;
        }
    }
}

namespace ReportEditor.Utils
{
    public abstract partial class ReportUtil
    {
        /// <summary>The element of type T that holds the position (null when there is none).</summary>
        public static T GetVisualParent<T>(TextPointer pointer) where T : DependencyObject
        {
            DependencyObject parent = pointer?.Parent;
            while (parent != null && !(parent is T))
                parent = LogicalTreeHelper.GetParent(parent);
            return parent as T;
        }

        /// <summary>
        /// Reads the rows of a data grid from its database into tables; returns the database it used. Filter and order
        /// are the grid's own (callers pass null).
        /// </summary>
        private static DatabaseManager ThreadGetDataTable(ref Dictionary<RDataGrid, List<List<object>>> tables, RDataGrid dataGrid,
            string filter, string orderBy)
        {
            var usedDBs = new Dictionary<string, DatabaseManager>();
            List<List<object>> values = dataGrid.GetTableValues(ref usedDBs);
            lock (tables)
                tables[dataGrid] = values;
            return usedDBs.Values.FirstOrDefault();
        }

        /// <summary>ReportInfo.Load: fd again from its XAML on this thread, the charts refreshed, the folders made.</summary>
        internal static void LoadReportInfo(ref ReportInfo info, string[] folders, bool keepXaml)
        {
            foreach (string folder in folders)
            {
                if (!string.IsNullOrEmpty(folder))
                    System.IO.Directory.CreateDirectory(folder);
            }
            info.fd = LoadFlowDocument(info.fdBytes);
            info.chartIDToMyChart = new Dictionary<int, MyChart>();
            ChartRefresher chartRefresher = new ChartRefresher { Info = info };
            chartRefresher.RefreshCharts();
            info.replaceString = info.doc.FullNameDocument.Replace('\\', '_').Replace('/', '_');
            if (!keepXaml)
                info.fdBytes = null;
        }

        /// <summary>ReportInfo.Export: the tables collected, each chart drawn into a PNG file that an image shows.</summary>
        internal static void ExportReportInfo(ref ReportInfo info, string chartsFolder, List<Table> tables)
        {
            int tableCount = 0;
            foreach (Block block in info.fd.Blocks)
            {
                if (block is Paragraph paragraph)
                {
                    foreach (Inline inline in paragraph.Inlines.ToList())
                        CollectTables(inline as Figure, ref tables, ref tableCount);
                }
            }

            foreach (KeyValuePair<int, MyChart> pair in info.chartIDToMyChart)
            {
                MyChart chart = pair.Value;
                InlineUIContainer container = chart.Parent as InlineUIContainer;
                if (container == null)
                    continue;
                var size = new Size(chart.Width, chart.Height);
                chart.Measure(size);
                chart.Arrange(new Rect(size));
                chart.UpdateLayout();
                var bitmap = new System.Windows.Media.Imaging.RenderTargetBitmap((int)chart.Width, (int)chart.Height, 96d, 96d, PixelFormats.Pbgra32);
                bitmap.Render(chart);
                var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
                encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bitmap));
                string file = System.IO.Path.Combine(chartsFolder, info.replaceString + "Chart" + pair.Key + ".png");
                using (var stream = System.IO.File.Create(file))
                    encoder.Save(stream);
                ChartCollection.Add(info.replaceString, file);
                container.Child = new Image { Name = "Chart" + pair.Key, Source = encoder.Frames[0], Width = size.Width, Height = size.Height };
            }
        }

        /// <summary>Brings each chart of a filled report up to date with its settings and records it by number.</summary>
        private sealed class ChartRefresher
        {
            public ReportInfo Info;

            public void RefreshCharts()
            {
                var range = new TextRange(Info.fd.ContentStart, Info.fd.ContentEnd);
                foreach (MyChart chart in Info.doc.GetChart(range).Keys)
                {
                    RChart rChart = Info.doc.GetChartByName(chart.Name);
                    if (rChart == null)
                        continue;
                    chart.Update(rChart, GetRChartSeries(rChart));
                    // Charts are named "Chart" and their number.
                    if (int.TryParse(chart.Name.Substring(5), out int id))
                        Info.chartIDToMyChart[id] = chart;
                }
            }
        }
    }
}
