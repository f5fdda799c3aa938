/*
 * Static WPF helpers. They round-trip objects through XAML bytes, search the visual tree, and
 * clean text for names. They read the active view's state from the main window by reflection. They
 * capture a WinForms control as a WPF image, check the registry uninstall list, and map keys to
 * characters through user32. They manage a process-wide focus-tag-picker delegate, pump the
 * dispatcher, and append error entries to a daily dump file. The only shared state is static: the
 * two permission dictionaries, the `_handler` delegate chain, and the cached `exitFrameCallback`
 * that `DoEvents` queues.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using Control = System.Windows.Forms.Control;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.IO;
using Kernel;
using ConfigSuite.Security;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Markup;
using System.Xaml;
using Binding = System.Windows.Data.Binding;
using SWPoint = System.Windows.Point;
using SWRect = System.Windows.Rect;
using System.Reflection;

namespace WPFHelpers
{
    [Serializable]
    public class WPFHelper
    {
        /// <summary>
        /// Parameterless callback; `OnFocusTagPicker` runs every subscribed one in turn.
        /// </summary>
        public delegate void FocusTagPicker();
        /// <summary>
        /// Backing multicast delegate for `FocusTagPickerEvent`, shared by the whole process
        /// because it is static; null while nothing is subscribed.
        /// </summary>
        static FocusTagPicker _handler;
        
        /// <summary>
        /// Permission lists keyed by string, exposed through `GraphicsObjectsCDA`; the setter
        /// stores the caller's dictionary as is, and the field stays null until something assigns
        /// it.
        /// </summary>
        private static Dictionary<string, List<PermissionConfig>> _graphicsObjectsCDANet;

        public static Dictionary<string, List<PermissionConfig>> GraphicsObjectsCDA
        {
            get { return WPFHelper._graphicsObjectsCDANet; }
            set { WPFHelper._graphicsObjectsCDANet = value; }
        }
        /// <summary>
        /// Same arrangement as the CDA dictionary, exposed through `GraphicsObjectsCES`.
        /// </summary>
        private static Dictionary<string, List<PermissionConfig>> _graphicsObjectsCESNet;

        public static Dictionary<string, List<PermissionConfig>> GraphicsObjectsCES
        {
            get { return WPFHelper._graphicsObjectsCESNet; }
            set { WPFHelper._graphicsObjectsCESNet = value; }
        }

        /// <summary>
        /// Created once and reused by every `DoEvents` call, so the queued operation always targets
        /// `ExitFrame`.
        /// </summary>
        private static readonly DispatcherOperationCallback exitFrameCallback = new DispatcherOperationCallback(ExitFrame);

        /// <summary>
        /// Translation modes for `MapVirtualKey`; `GetCharFromKey` uses only `MAPVK_VK_TO_VSC`,
        /// virtual key to scan code.
        /// </summary>
        public enum MapType : uint
        {
            MAPVK_VK_TO_VSC = 0x0,
            MAPVK_VSC_TO_VK = 0x1,
            MAPVK_VK_TO_CHAR = 0x2,
            MAPVK_VSC_TO_VK_EX = 0x3,
        }

        /// <summary>
        /// Translates a virtual key and scan code under a given keyboard state into UTF-16 text in
        /// `pwszBuff`; it returns the number of characters written, 0 for none, or a negative value
        /// for a dead key.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ToUnicode")]
        public static extern int ToUnicode(
            uint wVirtKey,
            uint wScanCode,
            byte[] lpKeyState,
            [System.Runtime.InteropServices.Out, MarshalAs(UnmanagedType.LPWStr)]
            StringBuilder pwszBuff,
            int cchBuff,
            uint wFlags);

        /// <summary>
        /// Fills a 256-byte array, one byte per virtual key, with the current keyboard state.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetKeyboardState")]
        public static extern bool GetKeyboardState(byte[] lpKeyState);

        [DllImport("user32.dll", EntryPoint = "MapVirtualKey")]
        public static extern uint MapVirtualKey(uint uCode, MapType uMapType);

        /// <summary>
        /// Releases the GDI bitmap handle that `GetScreen` receives from `GetHbitmap`.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Serializes `obj` as XAML into a temporary file and returns the file's bytes, deleting
        /// the file afterwards; a null object gives null, and `ConvertByteArrayToObject` reverses
        /// it.
        /// </summary>
        public static byte[] ConvertObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;

            // `GetTempFileName` has already created an empty file, and `FileMode.Create` simply
            // truncates and opens it.
            string filePath = Path.GetTempFileName();
            FileStream fs = new FileStream(filePath, FileMode.Create);
            // If `XamlWriter` throws, the stream is released and the temp file deleted before
            // rethrowing, so a failed save leaves no file behind.
            try
            {
                System.Windows.Markup.XamlWriter.Save(obj, fs);
            }
            catch
            {
                fs.Dispose();
                System.IO.File.Delete(filePath);
                throw;
            }
            // Closing flushes the buffered XAML and releases the write handle; reading the bytes
            // before this could see partial content or be refused access to the file.
            fs.Close();
            fs.Dispose();
            fs = null;

            byte[] stream = File.ReadAllBytes(filePath);
            System.IO.File.Delete(filePath);

            return stream;
        }

        /// <summary>
        /// Parses XAML bytes back into an object graph with `XamlReader.Load`; null or zero-length
        /// input gives null, and the caller must cast the result.
        /// </summary>
        public static object ConvertByteArrayToObject(byte[] bytes)
        {
            if (bytes == null)
                return null;
            
            if (bytes.Length == 0)
                return null;

            MemoryStream stream = new MemoryStream(bytes);
            stream.Seek(0, SeekOrigin.Begin);
            var result = System.Windows.Markup.XamlReader.Load(stream);
            stream.Close();
            stream.Dispose();

            return result;
        }

        /// <summary>
        /// Walks up the visual tree starting at `childObject` itself, so a child that already is a
        /// `T` is returned unchanged; reaching the root without a match gives null.
        /// </summary>
        public static T GetVisualParent<T>(Visual childObject) where T : Visual
        {
            DependencyObject parent = childObject;
            while ((parent != null) && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as T;
        }

        /// <summary>
        /// Depth-first, pre-order search that never tests `visual` itself. Each child is tested,
        /// then its whole subtree is searched before the next sibling. So a deep match under the
        /// first child wins over a direct match in the second child.
        /// </summary>
        public static T FindVisualChild<T>(Visual visual) where T : Visual
        {
            if (visual != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(visual); i++)
                {
                    Visual child = (Visual)VisualTreeHelper.GetChild(visual, i);
                    if (child != null)
                    {
                        T correctlyTyped = child as T;
                        if (correctlyTyped != null)
                        {
                            return correctlyTyped;
                        }

                        T descendent = FindVisualChild<T>(child);
                        if (descendent != null)
                        {
                            return descendent;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Collects every descendant that is a `T` or derived from it, in depth-first pre-order,
        /// excluding `obj` itself. Matching children are still searched, so nested matches are
        /// included too. `obj` must be non-null.
        /// </summary>
        public static List<T> FindAllVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            List<T> lstChildren = new List<T>();
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); ++i)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child != null)
                {
                    if (child is T)
                    {
                        lstChildren.Add((T)child);
                    }

                    List<T> lstChildrenOfChild = FindAllVisualChild<T>(child);
                    if (lstChildrenOfChild.Count > 0)
                    {
                        lstChildren.AddRange(lstChildrenOfChild);
                    }
                }
            }

            return lstChildren;
        }

        /// <summary>
        /// Unlike `FindAllVisualChild`, matching compares the exact runtime type against `lstType`.
        /// With `{ typeof(TextBox) }`, a control derived from `TextBox` is skipped while its own
        /// descendants are still searched. Every listed type must be castable to `T`, or the cast
        /// throws.
        /// </summary>
        public static List<T> FindAllVisualChildFromTypes<T>(DependencyObject obj, List<Type> lstType) where T : DependencyObject
        {
            List<T> lstChildren = new List<T>();
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); ++i)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child != null)
                {
                    if (lstType.Contains(child.GetType()))
                    {
                        lstChildren.Add((T)child);
                    }

                    List<T> lstChildrenOfChild = FindAllVisualChildFromTypes<T>(child, lstType);
                    if (lstChildrenOfChild.Count > 0)
                    {
                        lstChildren.AddRange(lstChildrenOfChild);
                    }
                }
            }

            return lstChildren;
        }

        /// <summary>
        /// Gets the cell container for `columnIndex` in `row`; it returns null for a null row or
        /// when the row has no generated cells presenter yet.
        /// </summary>
        public static DataGridCell GetCell(DataGrid grid, DataGridRow row, int columnIndex = 0)
        {
            if (row == null)
                return null;

            DataGridCellsPresenter presenter = FindVisualChild<DataGridCellsPresenter>(row);
            if (presenter == null)
                return null;

            DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex);
            if (cell != null)
                return cell;

            // A missing container usually means the column was virtualized away, so the grid
            // scrolls the row and column into view; `columnIndex` must then be a valid index into
            // `grid.Columns`.
            grid.ScrollIntoView(row.Item, grid.Columns[columnIndex]);

            // The retry's result is returned as is, which can still be null.
            cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex);

            return cell;
        }

        /// <summary>
        /// Lowercases the whole string, then uppercases only the first character, so "hELLO wORLD"
        /// becomes "Hello world"; null or empty input gives an empty string.
        /// </summary>
        public static string ToUpperFirst(string source)
        {
            if (string.IsNullOrEmpty(source))
                return string.Empty;

            char[] letters = source.ToLower().ToCharArray();
            letters[0] = char.ToUpper(letters[0]);
            return new string(letters);
        }

        /// <summary>
        /// Optionally strips accents first, then deletes every character outside ASCII letters,
        /// digits, '.', '_', space, parentheses and '-'. "Café #1" becomes "Cafe 1" with accents
        /// removed. With `removeAccents` false it becomes "Caf 1", because the whole 'é' is
        /// deleted.
        /// </summary>
        public static string RemoveInvalidCharacters(string text, bool removeAccents = true)
        {
            if (removeAccents)
                text = RemoveAccents(text);

            Regex filter = new Regex(@"[^a-zA-Z0-9._ ()-]");
            return filter.Replace(text, "");
        }

        /// <summary>
        /// Decomposes to FormD so accented letters split into base letter plus combining marks,
        /// drops the nonspacing marks, and recomposes to FormC. Letters with no decomposition, such
        /// as 'ø' or 'ß', survive unchanged. Null, empty or whitespace-only input is returned
        /// untouched.
        /// </summary>
        public static string RemoveAccents(string text)
        {
            if (String.IsNullOrWhiteSpace(text))
                return text;

            var normalizedString = text.Normalize(NormalizationForm.FormD);
            var stringBuilder = new StringBuilder();

            for (int i = 0; i < normalizedString.Length; i++)
            {
                char c = normalizedString[i];
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    stringBuilder.Append(c);
            }

            return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Follows MainWindow.ActiveView.Document.Name by reflection, so any window type with
        /// properties of those names works. A null ActiveView or Document, or a non-string Name,
        /// yields null. A missing property makes `GetProperty` return null, and the resulting
        /// exception is caught and turned into "".
        /// </summary>
        public static string GetActiveView()
        {
            try
            {
                object window = System.Windows.Application.Current.MainWindow;
                object content = window.GetType().GetProperty("ActiveView").GetValue(window, null);

                if (content != null)
                {
                    content = content.GetType().GetProperty("Document").GetValue(content, null);

                    if (content != null)
                    {
                        content = content.GetType().GetProperty("Name").GetValue(content, null);
                    }
                }

                return content as string;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Same reflection chain as `GetActiveView`, but it ends at Document.Path; the same
        /// null-versus-empty-string outcomes apply.
        /// </summary>
        public static string GetActiveViewPath()
        {
            try
            {
                object window = System.Windows.Application.Current.MainWindow;
                object content = window.GetType().GetProperty("ActiveView").GetValue(window, null);

                if (content != null)
                {
                    content = content.GetType().GetProperty("Document").GetValue(content, null);

                    if (content != null)
                    {
                        content = content.GetType().GetProperty("Path").GetValue(content, null);
                    }
                }

                return content as string;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Reads the `Id` property by reflection with no guard, so a null `dataContext` or a type
        /// without `Id` throws.
        /// </summary>
        public static object GetDataContextAlarmId(object dataContext)
        {
            return dataContext.GetType().GetProperty("Id").GetValue(dataContext, null);
        }

        /// <summary>
        /// Returns Event.Id, or null when the `Event` property's value is null; a missing `Event`
        /// or `Id` property throws.
        /// </summary>
        public static object GetDataContextEventId(object dataContext)
        {
            object eventvalues = dataContext.GetType().GetProperty("Event").GetValue(dataContext, null);
            if (eventvalues != null)
            {
                eventvalues = eventvalues.GetType().GetProperty("Id").GetValue(eventvalues, null);
            }
            return eventvalues;
        }
        //Get Historian ID
        public static object GetDataContextHistoryId(object dataContext)
        {
            // Unlike the alarm and event lookups, a data context without a `HistoryID` property
            // gives null instead of throwing.
            var prop = dataContext.GetType().GetProperty("HistoryID");
            if (prop != null)
            {
                return prop.GetValue(dataContext, null);
            }
            return null;
        }

        /// <summary>
        /// Follows MainWindow.DataContext.ActiveView.Content.IsLoading and returns its text form,
        /// e.g. "True". It returns "" when any link is null or Content has no `IsLoading`. With no
        /// try block, a missing DataContext, ActiveView or Content property throws to the caller.
        /// </summary>
        public static string GetActiveViewerIsLoading()
        {
            object window = System.Windows.Application.Current.MainWindow;
            var dockcontent = window.GetType().GetProperty("DataContext").GetValue(window, null);

            if (dockcontent != null)
            {
                dockcontent = dockcontent.GetType().GetProperty("ActiveView").GetValue(dockcontent, null);

                if (dockcontent != null)
                {
                    dockcontent = dockcontent.GetType().GetProperty("Content").GetValue(dockcontent, null);

                    if (dockcontent != null)
                    {
                        PropertyInfo prpI = dockcontent.GetType().GetProperty("IsLoading");
                        if (prpI != null)
                        {
                            dockcontent = prpI.GetValue(dockcontent, null);
                            return dockcontent.ToString();
                        }

                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Draws the WinForms control's client area into a GDI+ bitmap and converts it to a WPF
        /// `BitmapSource`; a zero-sized client area makes the `Bitmap` constructor throw.
        /// </summary>
        public static System.Windows.Media.Imaging.BitmapSource GetScreen(Control wb)
        {
            Bitmap screenshot = new Bitmap(wb.ClientRectangle.Width, wb.ClientRectangle.Height);
            wb.DrawToBitmap(screenshot, wb.ClientRectangle);

            // `GetHbitmap` creates a new GDI object owned by this code; the finally block deletes
            // it even if conversion fails, otherwise each call would leak a GDI handle.
            IntPtr hBitmap = screenshot.GetHbitmap();
            BitmapSource src;
            try
            {
                src = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                      hBitmap,
                      IntPtr.Zero,
                      Int32Rect.Empty,
                      BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                DeleteObject(hBitmap);
            }
            // Freezing makes the image immutable and usable from threads other than the one that
            // created it.
            src.Freeze();
            screenshot.Dispose();
            screenshot = null;
            return src;
        }

        /// <summary>
        /// Scans an Uninstall registry key under HKLM and reports true when a subkey's name or its
        /// `DisplayName` value equals `displayName`, ignoring case. When `x86Platform` is true the
        /// key path without Wow6432Node is read, otherwise the Wow6432Node path. Any exception,
        /// including a missing key, ends in false.
        /// </summary>
        public static bool IsProgramInstalled(string displayName, bool x86Platform)
        {
            try
            {
                string registryKey = string.Empty;
                if (x86Platform)
                    registryKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                else
                    registryKey = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";

                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryKey))
                {
                    string[] subkeyNames = key.GetSubKeyNames();
                    for (int i = 0; i < subkeyNames.Length; i++)
                    {
                        using (RegistryKey subkey = key.OpenSubKey(subkeyNames[i]))
                        {
                            if (subkeyNames[i].Equals(displayName, StringComparison.CurrentCultureIgnoreCase)
                                || string.Equals(subkey?.GetValue("DisplayName") as string, displayName, StringComparison.CurrentCultureIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }

            return false;
        }

        /// <summary>
        /// Custom accessors store subscribers in `_handler`; a plain += here adds a duplicate if
        /// the same delegate is already present.
        /// </summary>
        public static event FocusTagPicker FocusTagPickerEvent
        {
            add { _handler += value; }
            remove { _handler -= value; }
        }
        /// <summary>
        /// Removes matching entries through `UnregisterOnFocusTagPicker` before adding, so
        /// registering the same delegate repeatedly leaves one subscription.
        /// </summary>
        public static void RegisterOnFocusTagPicker(FocusTagPicker handler)
        {
            if (_handler != null)
            {
                UnregisterOnFocusTagPicker(handler);
            }
            FocusTagPickerEvent += handler;
        }
        /// <summary>
        /// A match is found by `MethodInfo` alone, but -= removes only an entry equal in both
        /// target and method. With `a.OnFocus` subscribed twice, both entries match and two
        /// removals empty the chain. With `b.OnFocus` subscribed, passing `a.OnFocus` matches but
        /// removes nothing. The invocation list is a snapshot, so removals don't disturb the loop.
        /// </summary>
        public static void UnregisterOnFocusTagPicker(FocusTagPicker handler)
        {
            if (_handler != null)
            {
                Delegate[] invocationList = _handler.GetInvocationList();
                for (int i = 0; i < invocationList.Length; i++)
                {
                    if (invocationList[i].Method == handler.Method)
                    {
                        FocusTagPickerEvent -= handler;
                    }
                }
            }
        }

        /// <summary>
        /// Compares method names only, so a handler of the same name on any class or instance
        /// counts as registered.
        /// </summary>
        public static bool IsFocusTagPickerEventRegistered(FocusTagPicker prospectiveHandler)
        {
            if (_handler != null)
            {
                Delegate[] invocationList = _handler.GetInvocationList();

                for (int i = 0; i < invocationList.Length; i++)
                {
                    if (((FocusTagPicker)invocationList[i]).Method.Name == prospectiveHandler.Method.Name)
                    {
                        return true;
                    }
                }
            }
            
            return false;
        }
        /// <summary>
        /// Runs every subscriber synchronously on the calling thread; with no subscribers it does
        /// nothing.
        /// </summary>
        public static void OnFocusTagPicker()
        {
            if (_handler == null)
            {
                return;
            }
            _handler();
        }

        /// <summary>
        /// Maps a tag type name, case-insensitively, to a type in the assembly that holds
        /// `Kernel.Tag.TagNumeric`; for example "float" becomes "FLOAT" and resolves
        /// Kernel.Tag.TagFloat. Unknown or null names give null, as does a type name that
        /// `Type.GetType` cannot resolve.
        /// </summary>
        public static Type GetTypeFromTagType(string className)
        {
            Type type = null;
            Type numericType = typeof(Kernel.Tag.TagNumeric);

            if (numericType != null && className != null)
            {
                var assembly = numericType.Assembly;

                switch (className.ToUpper())
                {
                    case "INTEGER":
                        return Type.GetType("Kernel.Tag.TagInteger," + assembly.ToString());

                    case "FLOAT":
                        return Type.GetType("Kernel.Tag.TagFloat," + assembly.ToString());

                    case "BOOLEAN":
                        return Type.GetType("Kernel.Tag.TagBool," + assembly.ToString());

                    case "STRING":
                        return Type.GetType("Kernel.Tag.TagString," + assembly.ToString());

                    case "DATETIME":
                        return Type.GetType("Kernel.Tag.TagDateTime," + assembly.ToString());
                }
            }

            return type;
        }

        /// <summary>
        /// Returns the character that `key` would type under the current keyboard state, so Shift
        /// and Caps Lock are honoured. A space is returned when nothing is produced (0) or for a
        /// dead key (-1). When two or more characters are produced, only the first is kept.
        /// </summary>
        public static char GetCharFromKey(Key key)
        {
            char ch = ' ';

            int virtualKey = KeyInterop.VirtualKeyFromKey(key);
            // `GetKeyboardState` requires exactly 256 bytes, one per virtual-key code.
            byte[] keyboardState = new byte[256];
            GetKeyboardState(keyboardState);

            var scanCode = MapVirtualKey((uint)virtualKey, MapType.MAPVK_VK_TO_VSC);
            // The builder's capacity of 2 is passed as the buffer length `ToUnicode` may fill.
            StringBuilder result = new StringBuilder(2);
            switch (ToUnicode((uint)virtualKey, scanCode, keyboardState, result, result.Capacity, 0))
            {
                case -1:
                    break;
                case 0:
                    break;
                case 1:
                    {
                        ch = result[0];
                        break;
                    }
                case 2:
                    {
                        ch = result[0];
                        break;
                    }
                default:
                    {
                        ch = result[0];
                        break;
                    }
            }

            return ch;
        }

        #region OpenNewView            
        /// <summary>
        /// `OpenView` raises `OpenNewView` with the path; with no subscriber the call does nothing.
        /// </summary>
        public delegate void OpenNewViewHandler(string path);
        public static event OpenNewViewHandler OpenNewView;
        public static void OpenView(string path)
        {
            OpenNewView?.Invoke(path);
        }
        #endregion

        /// <summary>
        /// Pushes a nested dispatcher frame and queues `ExitFrame` at Input priority. Queued work
        /// above that priority, and earlier Input items, runs before the frame ends. Lower-priority
        /// work such as Background stays queued. Exceptions escaping the frame are swallowed.
        /// </summary>
        public static void DoEvents()
        {
            DispatcherFrame frame = new DispatcherFrame();
            DispatcherOperation dispatcherOperation = Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Input, exitFrameCallback, frame);
            try
            {
                Dispatcher.PushFrame(frame);
            }
            catch
            {
            }

            // If the frame ended without `ExitFrame` running, the operation is aborted so it
            // cannot later stop an unrelated frame.
            if (dispatcherOperation.Status != DispatcherOperationStatus.Completed)
            {
                dispatcherOperation.Abort();
            }
        }

        /// <summary>
        /// Ends the frame pushed by `DoEvents` by clearing `Continue`; the null return satisfies
        /// `DispatcherOperationCallback`.
        /// </summary>
        private static object ExitFrame(object f)
        {
            ((DispatcherFrame)f).Continue = false;

            return null;
        }

        /// <summary>
        /// Appends one entry to the current day's dump file. The entry has a timestamped header,
        /// the optional Source line, the message, optional additional info and a closing rule;
        /// `WriteLine` adds one more line break. Any I/O failure is swallowed, so logging never
        /// throws to the caller.
        /// </summary>
        public static void AddExceptionToWebDumpFile(string message, string source = null, string additionalInfo = null)
        {
            StreamWriter sw = null;
            try
            {
                var now = DateTime.Now;
                // Opening in append mode creates the file when it does not exist yet.
                sw = new StreamWriter(GetFilePath(now), true);

                StringBuilder sb = new StringBuilder();

                sb.AppendLine(string.Format("-------------------------------\t{0:yyyy/MM/dd - HH:mm:ss}\t-------------------------------", now));
                if (!string.IsNullOrEmpty(source))
                    sb.AppendLine("\tSource: " + source);
                sb.AppendLine(message);
                if (!string.IsNullOrEmpty(additionalInfo))
                    sb.AppendLine("\n\tAdditional Info: " + additionalInfo);
                sb.AppendLine("-------------------------------------------------------------------------------------");
                sb.AppendLine("");
                sw.WriteLine(sb.ToString());
                sw.Close();
            }
            catch
            {

            }
            finally
            {
                sw?.Dispose();
                sw = null;
            }
        }

        /// <summary>
        /// One file per local calendar day, named WebDump_ followed by the date as yyyyMMdd with a
        /// .dump extension, in `Kernel.Helpers.Paths.DumpFilesPath`.
        /// </summary>
        private static string GetFilePath(DateTime date) => System.IO.Path.Combine(Kernel.Helpers.Paths.DumpFilesPath, $"WebDump_{date:yyyyMMdd}.dump");
    }
}
