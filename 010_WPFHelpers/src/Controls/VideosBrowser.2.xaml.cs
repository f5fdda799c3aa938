/*
 * Lists the .mp4 and .wmv files in the videos folder, lets the user add more by copying them into
 * that folder, and returns the chosen file name. The constructor starts a background thread that
 * reads the folder and hands the list-building back to the dispatcher, preselecting the entry
 * whose file name matches the argument. Adding runs through a file dialog, name and extension
 * checks, an optional replace of an existing file, a copy, a re-sort and the static AddNewVideo
 * notification. Enter, OK and double-click all end in SetFile, which stores the title, sets
 * DialogResult, raises the static update event and closes the window. Closing disposes the items
 * and nulls the collection, which several methods test before using it.
 */
using Kernel;
using Kernel.Helpers;
using Microsoft.VisualBasic.FileIO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Shapes;
using WPFHelpers.Dialogs;
using ConfigSuite.Internationalization;
using System;
using System.IO;
using System.ComponentModel;
using Microsoft.Win32;
using WPFHelpers.Controls.Videos;
using System.Linq;
using System.Threading;
using WPFHelpers.Controls.Images.Player;
using WPFHelpers.MockHelper;

namespace WPFHelpers.Controls
{
    /// <summary>
    /// Interaction logic for VideosBrowser.xaml
    /// </summary>
    public partial class VideosBrowser : Window, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Static, so handlers added through AddNewVideo are shared by every window of this type;
        /// it is invoked after each video is added to the list.
        /// </summary>
        private static AddNewVideoDelegate addNewVideoHandler;

        /// <summary>
        /// Compared case-insensitively by IsValidExtension, which upper-cases both sides.
        /// </summary>
        private List<string> validExtensions = new List<string>() { ".mp4", ".wmv" };
        /// <summary>
        /// Bound as the list box source in the constructor and set to null once the window closes.
        /// </summary>
        private ObservableCollection<VideosItem> videos = new ObservableCollection<VideosItem>();
        /// <summary>
        /// Static backing field of UpdateVideosEvent; SetFile invokes it when a choice is
        /// confirmed.
        /// </summary>
        private static UpdateVideosHandler updateVideosHandler;
        /// <summary>
        /// Static, so the file dialog in any later browser window starts in the folder of the last
        /// accepted file.
        /// </summary>
        private static string previousPath;
        /// <summary>
        /// Backing field of FilePath; it holds the chosen title and stays empty until SetFile
        /// stores one.
        /// </summary>
        private string filePath = "";
        private PropertyChangedEventHandler propertyChangedHandler;
        /// <summary>
        /// Item under the mouse pointer, set on enter only when empty and cleared on leave.
        /// </summary>
        VideosItem _tmsFileBeingDragged = null;

        // -- Events -----------------------------------------------------------
        public static event AddNewVideoDelegate AddNewVideo
        {
            // Lock-free subscribe: the handler is combined with a snapshot, which is published
            // only if the field still equals that snapshot, otherwise the loop retries, so
            // concurrent adds and removes lose no handler.
            add
            {
                AddNewVideoDelegate oldValue, newValue;
                do
                {
                    oldValue = addNewVideoHandler;
                    newValue = (AddNewVideoDelegate)Delegate.Combine(oldValue, value);
                }
                while (Interlocked.CompareExchange(ref addNewVideoHandler, newValue, oldValue) != oldValue);
            }

            // Same compare-and-swap loop with Delegate.Remove; removing a handler that is not
            // present leaves the field unchanged.
            remove
            {
                AddNewVideoDelegate oldValue, newValue;
                do
                {
                    oldValue = addNewVideoHandler;
                    newValue = (AddNewVideoDelegate)Delegate.Remove(oldValue, value);
                }
                while (Interlocked.CompareExchange(ref addNewVideoHandler, newValue, oldValue) != oldValue);
            }
        }
        
        /// <summary>
        /// VideoPath is only a file name to preselect; the folder that is read is always
        /// Paths.VideosPath.
        /// </summary>
        public VideosBrowser(string VideoPath)
        {
            InitializeComponent();

            Closed += Handle_Closed;
            lbxVideos.ItemsSource = videos;

            ConfigurationHelper.SetWindowImage(this, "Suite");
            this.PreviewKeyDown += new KeyEventHandler(OnPreviewKeyPressedAction);

            ConfigurationHelper.SetWindowImage(this, "Suite");

            // The folder listing runs off the UI thread on a background STA thread, which does not
            // keep the process alive by itself.
            var fileLoadThread = new Thread(LoadItems);
            fileLoadThread.IsBackground = true;
            fileLoadThread.SetApartmentState(ApartmentState.STA);
            fileLoadThread.Start(VideoPath);
        }

        private void LoadItems(object path)
        {
            // Only the directory read happens on this thread; all changes to the collection and
            // list box are marshalled to the dispatcher because they belong to the UI thread.
            string[] files = Directory.GetFiles(Paths.VideosPath);

            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                bool selected = false;

                for (int i = 0; i < files.Length; i++)
                {
                    string item = files[i];

                    if (!IsValidExtension(item))
                        continue;

                    // If the window closed before this delegate ran, videos is null and the loop
                    // stops instead of filling a discarded list.
                    if (videos == null)
                        return;

                    VideosItem tmpItem = new VideosItem(item);
                    videos.Add(tmpItem);

                    // The index counts the raw listing, including skipped files, so messages are
                    // pumped at i = 50, 100, 150… only when that entry passes the extension check,
                    // keeping the window responsive for large folders.
                    if (i > 0 && i % 50 == 0)
                        WPFHelper.DoEvents();

                    // Compares just the file name part with the argument, case-sensitively; only
                    // the first match is selected.
                    if (!selected && path != null && System.IO.Path.GetFileName(item) == path.ToString())
                    {
                        lbxVideos.SelectedItem = tmpItem;
                        lbxVideos.ScrollIntoView(tmpItem);
                        selected = true;
                    }
                }
            }), new object[] { });
        }

        /// <summary>
        /// Removes items from the front one at a time, disposing each before removal, then drops
        /// the collection so later code sees null.
        /// </summary>
        private void Handle_Closed(object sender, EventArgs e)
        {
            for (; ; )
            {
                if (videos.Count <= 0)
                    break;

                if (videos[0] != null)
                {
                    videos[0].Dispose();
                    videos.RemoveAt(0);
                }
            }

            videos = null;
        }

        // -- Events -----------------------------------------------------------
        public static event UpdateVideosHandler UpdateVideosEvent
        {
            add
            {
                UpdateVideosHandler oldValue, newValue;
                do
                {
                    oldValue = updateVideosHandler;
                    newValue = (UpdateVideosHandler)Delegate.Combine(oldValue, value);
                }
                while (Interlocked.CompareExchange(ref updateVideosHandler, newValue, oldValue) != oldValue);
            }

            remove
            {
                UpdateVideosHandler oldValue, newValue;
                do
                {
                    oldValue = updateVideosHandler;
                    newValue = (UpdateVideosHandler)Delegate.Remove(oldValue, value);
                }
                while (Interlocked.CompareExchange(ref updateVideosHandler, newValue, oldValue) != oldValue);
            }
        }



        /// <summary>
        /// Adds the handler only when none is registered at all, so a second call with a different
        /// handler is ignored.
        /// </summary>
        public static void RegisterUpdateItemsEvent(UpdateVideosHandler handler)
        {
            if (updateVideosHandler == null)
                UpdateVideosEvent += handler;
        }
        
        /// <summary>
        /// Matches on the target method rather than delegate identity, so a new delegate wrapping
        /// the same method removes the registered one, whatever its target object.
        /// </summary>
        public static void UnregisterUpdateItemsEvent(UpdateVideosHandler handler)
        {
            if (updateVideosHandler != null)
            {
                Delegate[] delegates = updateVideosHandler.GetInvocationList();

                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate del = delegates[i];

                    if (del.Method == handler.Method)
                    {
                        UpdateVideosEvent -= (UpdateVideosHandler)del;
                    }
                }
            }
        }

        /// <summary>
        /// Compares only method names, so any registered handler with the same name counts as
        /// registered.
        /// </summary>
        public static bool IsUpdateItemsEventRegistered(UpdateVideosHandler prospectiveHandler)
        {
            if (updateVideosHandler != null)
            {
                Delegate[] delegates = updateVideosHandler.GetInvocationList();

                for (int i = 0; i < delegates.Length; i++)
                {
                    if (((UpdateVideosHandler)delegates[i]).Method.Name == prospectiveHandler.Method.Name)
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Each picked file is validated, copied into Paths.VideosPath when it lies elsewhere and
        /// added to the list; a rejected file sets openAgain so the dialog reopens after the loop.
        /// </summary>
        private void btnNewVideo_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog fileOpen = new OpenFileDialog();
            fileOpen.Multiselect = true;
            fileOpen.InitialDirectory = Paths.ProjectPath;

            // The Paths.ProjectPath value is always replaced: by the last used folder if it still
            // exists, otherwise by My Documents.
            if (Directory.Exists(previousPath))
                fileOpen.InitialDirectory = previousPath;
            else
                fileOpen.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);

            fileOpen.Filter = StringTable.VideoFilter;
            fileOpen.FilterIndex = 7;

            bool fileFound = fileOpen.ShowDialog() == true;
            if (!fileFound)
                return;

            bool openAgain = false;
            string[] paths = fileOpen.FileNames;

            for (int i = 0; i < paths.Length; i++)
            {
                string path = paths[i];

                // Names over 120 characters are skipped; any answer but Yes abandons the rest of
                // the batch.
                if (Paths.GetNameFromPath(path).Length > 120)
                {
                    if (CustomMessageBox.Show(Application.Current.MainWindow, StringTable.ImageFilenameError+"\n"+StringTable.ImageFilenameChooseAnother, StringTable.ImageFilenameErrorTitle, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                        return;

                    openAgain = true;
                    continue;
                }

                if (!IsValidExtension(path))
                {
                    CustomMessageBox.Show(StringTable.VideoExtInvalid, StringTable.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
                    openAgain = true;
                    continue;
                }

                // Remembered only once a file has passed both the name and extension checks.
                previousPath = Paths.GetFolderFromPath(path);

                VideosItem image = new VideosItem(path);

                bool fileExists = true;

                // A same-titled file already in the videos folder that is not this very file
                // (paths compared upper-cased) needs confirmation; a file picked from inside the
                // folder skips this.
                if (File.Exists(Paths.VideosPath + image.Title) && image.Path.ToUpper() != (Paths.VideosPath + image.Title).ToUpper())
                {
                    string msg = String.Format(StringTable.InsertVideo_ConfirmReplace, image.Title);
                    // Any answer other than No counts as replace.
                    bool replaceFile = CustomMessageBox.Show(this, msg, StringTable.Warning, MessageBoxButton.YesNo) != MessageBoxResult.No;
                  
                    if (!replaceFile)
                        continue;

                    FileAttributes attr = File.GetAttributes(Paths.VideosPath + image.Title);

                    // Read-only is cleared first because File.Delete refuses read-only files.
                    if (attr.ToString().Contains(FileAttributes.ReadOnly.ToString()))
                        File.SetAttributes(Paths.VideosPath + image.Title, FileAttributes.Normal);

                    try
                    {
                        File.Delete(Paths.VideosPath + image.Title);
                    }
                    catch (Exception)
                    {
                        // On a failed delete a notice is shown and the window closed; fileExists
                        // false makes the loop skip copying this file.
                        WPFHelpers.MockHelper.Mock.notification.Show(WPFHelpers.MockHelper.Mock.MainWindow, StringTable.VideosView_VideoInUse);
                        fileExists = false;
                        Close();
                    }

                    if (fileExists)
                    {
                        // The old entry with the same title is removed so the replacement is not
                        // listed twice.
                        int index = -1;

                        if (videos != null)
                        {
                            foreach (VideosItem file in videos)
                            {
                                if (file.Title == image.Title)
                                {
                                    index = videos.IndexOf(file);
                                    break;
                                }
                            }
                        }

                        if (index > -1)
                            videos.RemoveAt(index);
                    }
                }

                if (!fileExists)
                    continue;

                // Copies only from outside the folder; in the replace case the target was deleted
                // above, so the copy does not meet an existing file.
                if (image.Path.ToUpper() != (Paths.VideosPath + image.Title).ToUpper())
                {
                    File.Copy(path, Paths.VideosPath + image.Title);
                }

                // Rebuilt from the destination path so the item points at the copy in the videos
                // folder, not at the source.
                image = new VideosItem(Paths.VideosPath + image.Title);

                if (videos == null)
                    continue;

                // VideosItemComparer decides equality; an item already listed is not added again
                // and no notification fires.
                if (videos.Contains(image, new VideosItemComparer()))
                    continue;

                videos.Add(image);
                lbxVideos.SelectedItem = image;

                // Sorting by Title is re-applied after each add so the new item lands in
                // alphabetical order.
                lbxVideos.Items.SortDescriptions.Clear();
                lbxVideos.Items.SortDescriptions.Add(new SortDescription("Title", ListSortDirection.Ascending));

                if (addNewVideoHandler != null)
                    addNewVideoHandler();
            }

            // Reopens the dialog recursively, once per batch that had a rejected file.
            if (openAgain)
                btnNewVideo_Click(sender, e);
        }



        #region Drag&drop

        /// <summary>
        /// Keeps the first item entered until MouseLeave clears it; the sender must be a Grid whose
        /// DataContext is a VideosItem, or the cast throws.
        /// </summary>
        private void Item_MouseEnter(object sender, MouseEventArgs e)
        {
            if (_tmsFileBeingDragged == null)
                _tmsFileBeingDragged = (VideosItem)((Grid)sender).DataContext;
        }

        private void Item_MouseLeave(object sender, MouseEventArgs e)
        {
            _tmsFileBeingDragged = null;

        }



        /// <summary>
        /// Maps Key enum names of top-row and keypad digits to the digit, e.g. "NumPad7" to "7";
        /// any other name gives an empty string.
        /// </summary>
        public string KeyToString(string key)
        {
            switch (key)
            {
                case "D0":
                case "NumPad0":
                    return "0";
                case "D1":
                case "NumPad1":
                    return "1";
                case "D2":
                case "NumPad2":
                    return "2";
                case "D3":
                case "NumPad3":
                    return "3";
                case "D4":
                case "NumPad4":
                    return "4";
                case "D5":
                case "NumPad5":
                    return "5";
                case "D6":
                case "NumPad6":
                    return "6";
                case "D7":
                case "NumPad7":
                    return "7";
                case "D8":
                case "NumPad8":
                    return "8";
                case "D9":
                case "NumPad9":
                    return "9";
                default:
                    return "";

            }
        }

        private void OnPreviewKeyPressedAction(object sender, KeyEventArgs e)
        {
            Key temp;

            string key = "";
            bool foundNUm = false;

            // Enter is not consumed when nothing is selected; since it is neither letter nor
            // digit, the method then returns without searching.
            if (e.Key == Key.Enter)
            {
                if (lbxVideos.SelectedItem != null)
                {
                    e.Handled = true;
                    SetFile();
                }
            }

            // A letter key's enum name is the letter itself, e.g. Key.M gives "M", matching the
            // upper-cased titles below.
            if (e.Key >= Key.A && e.Key <= Key.Z)
            {
                foundNUm = true;
                temp = e.Key;
                key = temp.ToString();
            }
            else if (e.Key >= Key.D0 && e.Key <= Key.D9)
            {
                foundNUm = true;
                temp = e.Key;
                key = KeyToString(temp.ToString());
            }
            else if (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
            {
                foundNUm = true;
                temp = e.Key;
                key = KeyToString(temp.ToString());
            }

            if (!foundNUm)
                return;

            // Searches in collection order, not the sorted view order; the first title whose
            // upper-cased form starts with key wins, e.g. NumPad3 selects the first title starting
            // with "3".
            foreach (VideosItem item in videos)
            {
                if (item.Title.ToUpper().StartsWith(key))
                {
                    lbxVideos.SelectedItem = item;
                    lbxVideos.ScrollIntoView(item);
                    return;
                }
            }
        }


        #endregion

        /// <summary>
        /// Stores the title, not the full path, so FilePath is a name inside the videos folder.
        /// </summary>
        private void SetFile()
        {
            if (lbxVideos.SelectedIndex >= 0)
                FilePath = ((VideosItem)lbxVideos.SelectedItem).Title;

            // True only when a title was stored; with no selection and an empty FilePath the
            // dialog result is false.
            this.DialogResult = !string.IsNullOrEmpty(FilePath);

            // The static handler fires whether or not a file was chosen.
            if (updateVideosHandler != null)
                updateVideosHandler();

            Close();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            SetFile();
          
        }

        private void lbxVideos_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SetFile();
        }


        /// <summary>
        /// The setter raises PropertyChanged with "FilePath" on every assignment, even when the
        /// value is unchanged.
        /// </summary>
        public string FilePath { get { return filePath; } set { filePath = value; SetChanged("FilePath"); } }

        #region Videos Browser

        /// <summary>
        /// Case-insensitive suffix match on the whole path: "C:\clip.MP4" passes, while
        /// "clip.mp4.bak" fails.
        /// </summary>
        public bool IsValidExtension(string file)
        {

            string f = file.ToUpper().Clone() as string;


            for (int i = 0; i < validExtensions.Count; ++i)
            {
                if (f.EndsWith(validExtensions[i].ToUpper()))
                {
                    return true;
                }
            }
            return false;
        }

        protected void SetChanged(string sProp)
        {
            if (propertyChangedHandler != null)
                propertyChangedHandler(this, new PropertyChangedEventArgs(sProp));
        }

        /// <summary>
        /// Same lock-free add and remove loop as the static events, but kept per window instance.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler oldValue, newValue;
                do
                {
                    oldValue = propertyChangedHandler;
                    newValue = (PropertyChangedEventHandler)Delegate.Combine(oldValue, value);
                }
                while (Interlocked.CompareExchange(ref propertyChangedHandler, newValue, oldValue) != oldValue);
            }
            remove
            {
                PropertyChangedEventHandler oldValue, newValue;
                do
                {
                    oldValue = propertyChangedHandler;
                    newValue = (PropertyChangedEventHandler)Delegate.Remove(oldValue, value);
                }
                while (Interlocked.CompareExchange(ref propertyChangedHandler, newValue, oldValue) != oldValue);
            }
        }

        #endregion

    }
}
