using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Documents;
using Memento;
using ReportEditor.Util;

namespace ReportEditor
{
    /// <summary>Where a report goes when it is triggered; SAVE only stores the filled report (ReportUtil.Save).</summary>
    public enum eReportOutput { Screen, Printer, File, SAVE }

    public enum eReportOrientation { Portrait, Landscape }

    public enum eReportPageSize { A4, Letter }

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

        /// <summary>Set by typed text; the next key pushes the copy of the report taken before it.</summary>
        private bool Wfiby7o7sFF;
    }
}
