/*
 * Static WPF helpers. They convert objects to and from XAML bytes, search the visual tree, read
 * properties of the main window and of data contexts by reflection, and turn keys into characters
 * through user32. They also capture WinForms controls as bitmaps, look up installed programs in
 * the registry, pump the dispatcher and append to a daily dump file. FindVisualChild is reused by
 * GetCell to reach a row's cells presenter. Two static events let other code request tag-picker
 * focus or open a view by path. Handlers stay attached until they are removed.
 */
using Kernel;
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Schema;

namespace WPFHelpers
{
    [Serializable]
    public partial class WPFHelper
    {
        /// <summary>
        /// Mapping modes passed to MapVirtualKey; only MAPVK_VK_TO_VSC is used here, by
        /// GetCharFromKey to get a scan code from a virtual key.
        /// </summary>
        public enum MapType : uint
        {
            MAPVK_VK_TO_VSC = 0x00,
            MAPVK_VSC_TO_VK = 0x01,
            MAPVK_VK_TO_CHAR = 0x02,
            MAPVK_VSC_TO_VK_EX = 0x03,
        }

        /// <summary>
        /// Writes the characters for a virtual key and keyboard state into pwszBuff and returns how
        /// many were written: 0 for none, a negative value for a dead key.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int ToUnicode(uint wVirtKey, uint wScanCode, byte[] lpKeyState, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pwszBuff, int cchBuff, uint wFlags);

        /// <summary>
        /// Fills the 256-byte array with the calling thread's key states, one byte per virtual key.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetKeyboardState(byte[] lpKeyState);

        [DllImport("user32.dll")]
        public static extern uint MapVirtualKey(uint uCode, MapType uMapType);

        /// <summary>
        /// Frees a GDI handle; GetScreen uses it to release the HBITMAP it creates.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Converts object to a byte array
        /// </summary>
        public static byte[] ConvertObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;
            // Serialization goes through a temporary file, which is deleted on both the success
            // and the failure path; on failure the original exception is rethrown after cleanup.
            string tmp = Path.GetTempFileName();
            FileStream fs = new FileStream(tmp, FileMode.Create);
            try
            {
                // XamlWriter.Save writes the object as XAML text, so the returned bytes are
                // readable XAML that ConvertByteArrayToObject can parse back.
                System.Windows.Markup.XamlWriter.Save(obj, fs);
            }
            catch
            {
                fs.Close();
                File.Delete(tmp);
                throw;
            }
            // The stream must be closed before ReadAllBytes so every buffered byte is on disk and
            // the file is no longer held open.
            fs.Close();
            fs.Dispose();
            fs = null;
            byte[] bytes = File.ReadAllBytes(tmp);
            File.Delete(tmp);
            return bytes;
        }

        /// <summary>
        /// Converts byte array to an object
        /// </summary>
        public static object ConvertByteArrayToObject(byte[] bytes)
        {
            // Null or empty input gives null, matching the null result ConvertObjectToByteArray
            // returns for a null object.
            if (bytes == null || bytes.Length == 0)
                return null;
            MemoryStream ms = new MemoryStream(bytes);
            ms.Seek(0, SeekOrigin.Begin);
            // XamlReader.Load builds a new object graph from the XAML, so the result is a fresh
            // instance, not the object that was saved.
            object obj = System.Windows.Markup.XamlReader.Load(ms);
            ms.Close();
            ms.Dispose();
            return obj;
        }

        /// <summary>
        /// Finds a Parent of a given item on the visual tree.
        /// </summary>
        /// <typeparam name="T">The type of the queried item.</typeparam>
        /// <param name="childObject">A direct or indirect child of the queried item.</param>
        public static T GetVisualParent<T>(Visual childObject) where T : Visual
        {
            // The search starts at childObject itself, so a child that is already a T is returned
            // as is. Otherwise it climbs parent by parent and yields null at the root.
            DependencyObject depObj = childObject;

            while (depObj != null && !(depObj is T))
                depObj = VisualTreeHelper.GetParent(depObj);

            return depObj as T;
        }

        /// <summary>
        /// Finds a Child of a given item in the visual tree. 
        /// </summary>
        /// <param name="visual">A direct or indirect parent of the queried item.</param>
        public static T FindVisualChild<T>(Visual visual) where T : Visual
        {
            // Depth-first, pre-order: each child is tested before its own descendants. If child 0
            // holds a T deep inside and child 1 is a T, the deep one under child 0 is returned. A
            // null visual gives null.
            if (visual != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(visual); i++)
                {
                    Visual child = (Visual)VisualTreeHelper.GetChild(visual, i);
                    if (child != null)
                    {
                        T correctlyTyped = child as T;
                        if (correctlyTyped != null)
                            return correctlyTyped;

                        T descendent = FindVisualChild<T>(child);
                        if (descendent != null)
                            return descendent;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds all children of given type within the visual tree of the specified object.
        /// </summary>
        public static List<T> FindAllVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            // Collects every match in depth-first pre-order, including matches nested inside other
            // matches. obj itself is never tested, only its descendants.
            List<T> found = new List<T>();

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);

                if (child != null)
                {
                    // Check the item itself
                    if (child is T)
                        found.Add((T)child);

                    // Enumerate the children of the item
                    List<T> children = FindAllVisualChild<T>(child);
                    if (children.Count > 0)
                        found.AddRange(children);
                }
            }

            return found;
        }

        /// <summary>
        /// Finds all children of a specified type from a specified list of types within the visual tree of the specified object.
        /// </summary>
        public static List<T> FindAllVisualChildFromTypes<T>(DependencyObject obj, List<Type> lstType) where T : DependencyObject
        {
            // Matches by exact runtime type, so subclasses of a listed type are not picked up.
            // Every listed type must be assignable to T or the cast throws InvalidCastException.
            List<T> found = new List<T>();

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);

                if (child != null)
                {
                    // Check the item itself
                    if (lstType.Contains(child.GetType()))
                        found.Add((T)child);

                    // Enumerate the children of the item
                    List<T> children = FindAllVisualChildFromTypes<T>(child, lstType);
                    if (children.Count > 0)
                        found.AddRange(children);
                }
            }

            return found;
        }

        /// <summary>
        /// Gets the cells presenter of the row, then the cell container at columnIndex. Null is
        /// returned when row is null or the presenter has not been generated.
        /// </summary>
        public static DataGridCell GetCell(DataGrid grid, DataGridRow row, int columnIndex = 0)
        {
            if (row != null)
            {
                DataGridCellsPresenter presenter = FindVisualChild<DataGridCellsPresenter>(row);

                if (presenter == null)
                    return null;

                DataGridCell cell = (DataGridCell) presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex);

                if (cell == null)
                {
                    // A virtualized cell may have no container yet. Scrolling it into view lets
                    // the generator realize it; the second lookup returns whatever exists
                    // afterwards, which may still be null.
                    grid.ScrollIntoView(row.Item, grid.Columns[columnIndex]);
                    cell = (DataGridCell) presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex);
                }

                return cell;
            }
            return null;
        }

        /// <summary>
        /// Makes the first letter Uppercase
        /// </summary>
        public static string ToUpperFirst(string source)
        {
            if (string.IsNullOrEmpty(source))
                return string.Empty;

            // The whole string is lowercased before the first letter is raised, so "hELLO wORLD"
            // becomes "Hello world". Null or empty input returns an empty string, not null.
            char[] letters = source.ToLower().ToCharArray();
            letters[0] = char.ToUpper(letters[0]);

            return new string(letters);
        }

        /// <summary>
        /// Gets the Name of the ActiveView's Document
        /// </summary>
        public static string GetActiveView()
        {
            // Follows MainWindow.ActiveView.Document.Name by reflection. A missing property makes
            // GetProperty return null and the call throw, which is caught and turned into "".
            try
            {
                object mainWin = Application.Current.MainWindow;
                object obj = mainWin.GetType().GetProperty("ActiveView").GetValue(mainWin, null);

                // When ActiveView is null, obj stays null and the method returns null rather than
                // "". A non-string Name also gives null through the as cast.
                if (obj != null)
                {
                    obj = obj.GetType().GetProperty("Document").GetValue(obj, null);
                    obj = obj.GetType().GetProperty("Name").GetValue(obj, null);
                }

                return obj as string;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Gets the ActiveView's Path
        /// </summary>
        public static string GetActiveViewPath()
        {
            // Same reflection chain as GetActiveView, ending at Document.Path. It returns null
            // when there is no active view and "" on any lookup failure.
            try
            {
                object mainWin = Application.Current.MainWindow;
                object obj = mainWin.GetType().GetProperty("ActiveView").GetValue(mainWin, null);

                if (obj != null)
                {
                    obj = obj.GetType().GetProperty("Document").GetValue(obj, null);
                    obj = obj.GetType().GetProperty("Path").GetValue(obj, null);
                }

                return obj as string;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Gets the Id property from alarmListItem object.
        /// </summary>
        public static object GetDataContextAlarmId(object dataContext)
        {
            // Not guarded: a null dataContext or one without an Id property throws.
            return dataContext.GetType().GetProperty("Id").GetValue(dataContext, null);
        }

        /// <summary>
        /// Gets the Event.Id property from alarmListItem object.
        /// </summary>
        public static object GetDataContextEventId(object dataContext)
        {
            // The Event property must exist. A null Event value is returned as null without
            // reading Id.
            object value = dataContext.GetType().GetProperty("Event").GetValue(dataContext, null);

            if (value != null)
                return value.GetType().GetProperty("Id").GetValue(value, null);

            return value;
        }

        /// <summary>
        /// Gets the History.Id property from alarmListItem object.
        /// </summary>
        public static object GetDataContextHistoryId(object dataContext)
        {
            // The property looked up is "HistoryID"; a data context without it yields null instead
            // of throwing.
            PropertyInfo prop = dataContext.GetType().GetProperty("HistoryID");
            if (prop != null)
                return prop.GetValue(dataContext, null);

            return null;
        }

        /// <summary>
        /// Gets the IsLoading
        /// </summary>
        public static string GetActiveViewerIsLoading()
        {
            // Follows MainWindow.DataContext.ActiveView.Content.IsLoading, unlike GetActiveView,
            // which starts at the window itself. There is no try block, so a missing ActiveView or
            // Content property throws.
            object mainWin = Application.Current.MainWindow;
            object obj = mainWin.GetType().GetProperty("DataContext").GetValue(mainWin, null);

            if (obj != null)
            {
                obj = obj.GetType().GetProperty("ActiveView").GetValue(obj, null);

                if (obj != null)
                {
                    obj = obj.GetType().GetProperty("Content").GetValue(obj, null);

                    if (obj != null)
                    {
                        PropertyInfo prop = obj.GetType().GetProperty("IsLoading");
                        if (prop != null)
                        {
                            obj = prop.GetValue(obj, null);
                            // The value is returned as text, e.g. "True" or "False". Any null link
                            // in the chain, or a Content without IsLoading, gives "".
                            return obj.ToString();
                        }
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Captures the given control as a bitmap
        /// </summary>
        public static BitmapSource GetScreen(System.Windows.Forms.Control wb)
        {
            // The bitmap is sized to the control's client area, and DrawToBitmap renders the
            // control into it.
            System.Drawing.Bitmap bmp = new Bitmap(wb.ClientRectangle.Width, wb.ClientRectangle.Height);
            wb.DrawToBitmap(bmp, wb.ClientRectangle);

            // GetHbitmap creates a separate GDI bitmap. The finally block frees it with
            // DeleteObject even if conversion throws.
            IntPtr hBitmap = bmp.GetHbitmap();
            BitmapSource source;
            try
            {
                source = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                DeleteObject(hBitmap);
            }
            // Freezing makes the BitmapSource immutable so it can be used from threads other than
            // the one that created it.
            source.Freeze();
            bmp.Dispose();
            bmp = null;
            return source;
        }

        public static bool IsProgramInstalled(string displayName, bool x86Platform)
        {
            try
            {
                string registryKey = string.Empty;

                bool found = false;
                
                // true reads the Uninstall key under SOFTWARE directly; false reads it under
                // Wow6432Node.
                switch (x86Platform)
                {
                    case true: registryKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall"; break;
                    default: registryKey = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall"; break;
                }

                // Matches subkey names, or their DisplayName values, under the Uninstall key,
                // ignoring case. A missing key makes key null, and the resulting exception yields
                // false.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryKey))
                {
                    string[] keys = key.GetSubKeyNames();

                    for (int i = 0; i < keys.Length; i++)
                    {
                        using (RegistryKey subkey = key.OpenSubKey(keys[i]))
                        {
                            if (keys[i].Equals(displayName, StringComparison.CurrentCultureIgnoreCase)
                                || string.Equals(subkey?.GetValue("DisplayName") as string, displayName, StringComparison.CurrentCultureIgnoreCase))
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                }

                return found;

            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Raised with no arguments by OnFocusTagPicker; handlers are added and removed through the
        /// methods below.
        /// </summary>
        public static event FocusTagPicker FocusTagPickerEvent;

        /// <summary>
        /// Any existing entry for the same method is removed first, so registering one handler
        /// twice leaves a single copy.
        /// </summary>
        public static void RegisterOnFocusTagPicker(FocusTagPicker handler)
        {
            if (FocusTagPickerEvent == null)
                FocusTagPickerEvent += handler;
            else
            {
                UnregisterOnFocusTagPicker(handler);
                FocusTagPickerEvent += handler;
            }
        }

        public static void UnregisterOnFocusTagPicker(FocusTagPicker handler)
        {
            if (FocusTagPickerEvent == null) return;

            Delegate[] delegateList = FocusTagPickerEvent.GetInvocationList();

            for (int i = 0; i < delegateList.Length; i++)
            {
                // The match test compares only Method, while -= removes an entry equal to handler
                // in both method and target.
                if (delegateList[i].Method == handler.Method)
                {
                    FocusTagPickerEvent -= handler;
                    break;
                }
            }
        }

        /// <summary>
        /// Matching is by method name alone, so any registered handler with the same method name
        /// counts, whatever its declaring type or target.
        /// </summary>
        public static bool IsFocusTagPickerEventRegistered(FocusTagPicker prospectiveHandler)
        {
            if (FocusTagPickerEvent != null)
            {
                var delegateList = FocusTagPickerEvent.GetInvocationList();

                for (int i = 0; i < delegateList.Length; i++)
                {
                    if (((FocusTagPicker)delegateList[i]).Method.Name == prospectiveHandler.Method.Name)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Raising with no subscribers is a no-op.
        /// </summary>
        public static void OnFocusTagPicker()
        {
            if (FocusTagPickerEvent != null)
            {
                FocusTagPickerEvent();
            }
        }

        /// <summary>
        /// Gets the Tag.Type from class name setted as parameter, if not returns null
        /// </summary>               
        public static Type GetTypeFromTagType(string className)
        {
            // Null or an unrecognized name yields null. Type.GetType also returns null when the
            // named type cannot be found.
            Type retType = null;

            if (className == null)
                return retType;

            // The class name is upper-cased, so matching ignores case. Each known name maps to a
            // Kernel.Tag type, qualified with the full display name of the assembly containing
            // Kernel.Helpers.Paths.
            Assembly assembly = typeof(Kernel.Helpers.Paths).Assembly;
            string f = className.ToUpper();
            switch (f)
            {
                case "INTEGER":
                    return Type.GetType("Kernel.Tag.TagInteger," + assembly.ToString());
                case "BOOLEAN":
                    return Type.GetType("Kernel.Tag.TagBool," + assembly.ToString());
                case "FLOAT":
                    return Type.GetType("Kernel.Tag.TagFloat," + assembly.ToString());
                case "STRING":
                    return Type.GetType("Kernel.Tag.TagString," + assembly.ToString());
                case "DATETIME":
                    return Type.GetType("Kernel.Tag.TagDateTime," + assembly.ToString());
            }

            return retType;
        }

        /// <summary>
        /// Gets the char from Key sended as parameter
        /// </summary>               
        public static char GetCharFromKey(Key key)
        {
            // The space is returned when ToUnicode produces nothing (0) or reports a dead key
            // (-1).
            char ch = ' ';

            int virtualKey = KeyInterop.VirtualKeyFromKey(key);
            // The keyboard state snapshot lets modifiers affect the result: Key.A while Shift is
            // held translates to 'A'.
            byte[] keyboardState = new byte[256];
            
            GetKeyboardState(keyboardState);

            uint scanCode = MapVirtualKey((uint)virtualKey, MapType.MAPVK_VK_TO_VSC);
            // The buffer holds two characters. When ToUnicode writes more than one, only the first
            // is returned.
            StringBuilder stringBuilder = new StringBuilder(2);

            int result = ToUnicode((uint)virtualKey, scanCode, keyboardState, stringBuilder, stringBuilder.Capacity, 0);
            switch (result)
            {
                case -1:
                    break;
                case 0:
                    break;
                case 1:
                    {
                        ch = stringBuilder[0];
                        break;
                    }
                default:
                    {
                        ch = stringBuilder[0];
                        break;
                    }
            }
            return ch;
        }

        // Graphics Object Permission Dictionaries
        public static Dictionary<string, List<ConfigSuite.Security.PermissionConfig>> GraphicsObjectsCDA { get; set; }
        public static Dictionary<string, List<ConfigSuite.Security.PermissionConfig>> GraphicsObjectsCES { get; set; }

        /// <summary>
        /// Backing delegate for OpenNewView, read by OpenView.
        /// </summary>
        private static OpenNewViewHandler openNewView;
        /// <summary>
        /// Add and remove use a compare-and-swap loop. Each pass combines or removes against a
        /// snapshot, and Interlocked.CompareExchange publishes the result only if the field still
        /// holds that snapshot. Otherwise the pass repeats with the newer value, so concurrent
        /// subscriptions are not lost.
        /// </summary>
        public static event OpenNewViewHandler OpenNewView
        {
            add
            {
                OpenNewViewHandler prev, curr = openNewView, next;

                do
                {
                    prev = curr;
                    next = (OpenNewViewHandler)Delegate.Combine(prev, value);
                    curr = Interlocked.CompareExchange(ref openNewView, next, prev);
                } while (curr != prev);
            }
            remove
            {
                OpenNewViewHandler prev, curr = openNewView, next;

                do
                {
                    prev = curr;
                    next = (OpenNewViewHandler)Delegate.Remove(prev, value);
                    curr = Interlocked.CompareExchange(ref openNewView, next, prev);
                } while (curr != prev);
            }
        }

        public static void OpenView(string path)
        {
            // Copying to a local keeps a concurrent removal between the null check and the call
            // from making the invocation target null.
            OpenNewViewHandler handler = openNewView;
            if (handler == null)
                return;

            handler(path);
        }

        /// <summary>
        /// Posts ExitFrame at Input priority, then runs a nested dispatcher loop. Pending work at
        /// Input priority or higher is processed before ExitFrame ends the frame.
        /// </summary>
        public static void DoEvents()
        {
            DispatcherFrame frame = new DispatcherFrame();
            DispatcherOperation operation = Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Input, exitFrameCallback, frame);

            try
            {
                // Exceptions thrown while the nested loop runs are swallowed.
                Dispatcher.PushFrame(frame);
            }
            catch
            {
            }

            // If the frame ended before the callback ran, the operation is aborted so it cannot
            // stop a later frame.
            if (operation.Status != DispatcherOperationStatus.Completed)
                operation.Abort();
        }

        /// <summary>
        /// A single cached delegate is shared by every DoEvents call.
        /// </summary>
        private static readonly DispatcherOperationCallback exitFrameCallback = new DispatcherOperationCallback(ExitFrame);

        private static object ExitFrame(object c)
        {
            (c as DispatcherFrame).Continue = false;

            return null;
        }        

        // Dump Writer util
        public static void AddExceptionToWebDumpFile(string message, string source = null,
            string additionalInfo = null)
        {
            // Builds a block with a timestamped header, an optional Source line, the message,
            // optional additional info and a footer. It appends the block to the day's dump file.
            // Any failure, including path or I/O errors, is swallowed.
            try
            {
                DateTime now = DateTime.Now;
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(string.Format("-------------------------------\t{0:yyyy/MM/dd - HH:mm:ss}\t-------------------------------", now));
                if (!string.IsNullOrEmpty(source))
                    sb.AppendLine("\tSource: " + source);
                sb.AppendLine(message);
                if (!string.IsNullOrEmpty(additionalInfo))
                    sb.AppendLine("\n\tAdditional Info: " + additionalInfo);
                sb.AppendLine(string.Format("-------------------------------------------------------------------------------------"));
                sb.AppendLine("");
                // The true argument appends, so every call on the same day adds to one file.
                StreamWriter streamWirter = new StreamWriter(GetLogFileAtDate(now), true);
                streamWirter.WriteLine(sb.ToString());
                streamWirter.Close();
                streamWirter.Dispose();
                streamWirter = null;
            }
            catch { }
        }

        private static string GetLogFileAtDate(DateTime date)
        {
            // One file per calendar day under Kernel.Helpers.Paths.DumpFilesPath, named "WebDump_"
            // plus the eight-digit yyyyMMdd date and ".dump".
            return Path.Combine(Kernel.Helpers.Paths.DumpFilesPath, string.Format("WebDump_{0:yyyyMMdd}.dump", date));
        }
    }
}
