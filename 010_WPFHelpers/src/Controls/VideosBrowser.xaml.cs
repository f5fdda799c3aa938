/*
 * A modal picker that lists the .mp4 and .wmv files found in Paths.VideosPath, lets the user
 * choose one, and imports new files into that folder. The constructor binds the list and starts a
 * worker thread that reads the folder; the items themselves are built on the UI thread through the
 * dispatcher. A choice can be accepted by Enter, double-click or the accept button, and typing a
 * letter or digit jumps to a matching title. Two static events tell other code when a choice is
 * accepted or a video is imported. When the window closes, every item is disposed and the list is
 * set to null, which later handlers check for.
 */
using System.Windows.Input;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers.Controls.Videos;
using WPFHelpers.Dialogs;
using WPFHelpers.MockHelper;



namespace WPFHelpers.Controls
{
    /// <summary>
    ///     Lógica de interacción para VideosBrowser.xaml
    /// </summary>
    public partial class VideosBrowser : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Extensions are compared without regard to case by IsValidExtension.
        /// </summary>
        private readonly List<string> _extFilter = new List<string> {".mp4", ".wmv"};
        /// <summary>
        /// Serves as the list box's ItemsSource and is set to null in OnClosed, so code that may
        /// run after closing checks it for null first.
        /// </summary>
        private ObservableCollection<VideosItem> _items = new ObservableCollection<VideosItem>();
        /// <summary>
        /// Static, so the folder of the last imported file is kept across window instances and
        /// offered as the open dialog's starting folder.
        /// </summary>
        private static string _videoFolder;

        /// <summary>
        /// Holds the accepted video's title; an empty value makes AcceptSelection set DialogResult
        /// to false.
        /// </summary>
        private string _FilePath = "";


        public VideosBrowser(string VideoPath)
        {
            InitializeComponent();
            // The source is bound before the loader starts, so items added later show up in the
            // list.
            lbxVideos.ItemsSource = _items;
            Closed += OnClosed;
            ConfigurationHelper.SetWindowImage(this, "Suite");
            PreviewKeyDown += OnKeyDown;
            // A background thread does not keep the process alive if the window goes away while
            // the folder is still being read.
            var threadLoad = new Thread(OnInitVideos) {IsBackground = true};
            threadLoad.SetApartmentState(ApartmentState.STA);
            threadLoad.Start(VideoPath);
        }

        private void OnInitVideos(object videoPath)
        {
            // Only the folder read runs on the worker thread; everything that touches _items or
            // lbxVideos is posted to the dispatcher, because those objects belong to the UI
            // thread.
            var files = Directory.GetFiles(Paths.VideosPath);
                
            Dispatcher.BeginInvoke(() =>
            {
                var select = false;
                for (var i = 0; i < files.Length; i++)
                {
                    if (!IsValidExtension(files[i])) continue;

                    // The window can close before the posted work runs, and OnClosed sets _items
                    // to null.
                    if (_items == null)
                    {
                        continue;
                    }

                    var currItem = new VideosItem(files[i]);
                    _items.Add(currItem);

                    // i counts every file, skipped ones included, so messages are pumped at i =
                    // 50, 100, 150 and so on to keep the window responsive during long loads.
                    if (i > 0 && i % 50 == 0)
                    {
                        WPFHelper.DoEvents();
                    }

                    // Only the first file that matches gets selected; later files are just added.
                    if (select)
                    {
                        continue;
                    }

                    if (videoPath == null)
                    {
                        continue;
                    }

                    // The match is on the bare file name and is case-sensitive, so "clip.mp4" does
                    // not select "Clip.mp4".
                    if (Path.GetFileName(files[i]) != videoPath.ToString())
                    {
                        continue;
                    }

                    lbxVideos.SelectedItem = currItem;
                    lbxVideos.ScrollIntoView(currItem);

                    select = true;
                }
            });
        }
        
        public delegate void AddNewVideoDelegate();

        public static event AddNewVideoDelegate AddNewVideo;

        private void OnClosed(object sender, EventArgs e)
        {
            // Items are disposed from the front, and the loop stops early if it meets a null
            // entry.
            while (_items != null && _items.Count > 0 && _items[0] != null)
            {
                _items[0].Dispose();
                _items.RemoveAt(0);
            }

            _items = null;
        }

        public delegate void UpdateVideosHandler();

        public static event UpdateVideosHandler UpdateVideosEvent;

        /// <summary>
        ///     Registers a method as the callback method to update items.
        /// </summary>
        /// <param name="handler">The callback method.</param>
        public static void RegisterUpdateItemsEvent(UpdateVideosHandler handler)
        {
            // A handler is added only when none is registered yet, so a second, different handler
            // is silently ignored.
            if (UpdateVideosEvent == null)
            {
                UpdateVideosEvent += handler;
            }
        }

        /// <summary>
        ///     Unregisters a method as the callback method to update items.
        /// </summary>
        /// <param name="handler">The callback method.</param>
        public static void UnregisterUpdateItemsEvent(UpdateVideosHandler handler)
        {
            if (UpdateVideosEvent == null)
            {
                return;
            }

            // Every entry whose method matches is removed, whatever instance it is bound to, so
            // the same method registered on another object is removed too.
            var dele = UpdateVideosEvent.GetInvocationList();
            for (var ii = 0; ii < dele.Length; ii++)
            {
                if (dele[ii].Method == handler.Method)
                {
                    UpdateVideosEvent -= (UpdateVideosHandler) dele[ii];
                }
            }
        }

        /// <summary>
        ///     Checks if a callback has been registered for updating Items.
        /// </summary>
        /// <param name="prospectiveHandler">The callback method.</param>
        /// <returns>
        ///     <para>True: If the method has been already registered.</para>
        ///     <para>False: When any error occur, or is not registered.</para>
        /// </returns>
        public static bool IsUpdateItemsEventRegistered(UpdateVideosHandler prospectiveHandler)
        {
            if (UpdateVideosEvent == null)
            {
                return false;
            }

            var invokes = UpdateVideosEvent.GetInvocationList();
            for (var ii = 0; ii < invokes.Length; ii++)
            {
                var handler = (UpdateVideosHandler) invokes[ii];


                // Handlers are compared by method name only, so a method with the same name in
                // another class also counts as registered.
                if (handler.Method.Name != prospectiveHandler.Method.Name)
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        public bool IsValidExtension(string file)
        {
            // Both sides are upper-cased for a case-insensitive suffix test; for example
            // "Clip.Mp4" becomes "CLIP.MP4", which ends with ".MP4".
            var upper = file.ToUpper().Clone() as string;
            for (var i = 0; i < _extFilter.Count; i++)
            {
                if (!upper.EndsWith(_extFilter[i].ToUpper()))
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        public string FilePath
        {
            get => _FilePath;
            set
            {
                _FilePath = value;
                // Raising the notification makes bindings to FilePath refresh.
                SetChanged("FilePath");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetChanged(string sProp)
        {
            if (PropertyChanged == null)
            {
                return;
            }

            PropertyChanged(this, new PropertyChangedEventArgs(sProp));
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Enter is neither a letter nor a digit, so after accepting, the search below returns
            // without doing anything.
            if (e.Key == Key.Enter && lbxVideos.SelectedItem != null)
            {
                e.Handled = true;
                AcceptSelection();
            }

            var search = false;
            var keyF = "";

            // Key.A through Key.Z are contiguous, and their names "A" to "Z" are compared with
            // upper-cased titles.
            if (e.Key >= Key.A && e.Key <= Key.Z)
            {
                search = true;
                keyF = e.Key.ToString();
            }
            else if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9))
            {
                search = true;
                // Top-row and numpad digits both map to "0" to "9" through KeyToString.
                keyF = KeyToString(e.Key.ToString());
            }

            if (!search)
            {
                return;
            }

            // The search walks _items in collection order, not the sorted view order, and selects
            // the first title that starts with the typed character.
            IEnumerator<VideosItem> items = _items.GetEnumerator();
            try
            {
                while (items.MoveNext())
                {
                    var item = items.Current;
                    if (item.Title.ToUpper().StartsWith(keyF))
                    {
                        lbxVideos.SelectedItem = item;
                        lbxVideos.ScrollIntoView(item);
                        return;
                    }
                }
            }
            finally
            {
                if (items != null)
                {
                    items.Dispose();
                }
            }
        }

        private void AcceptSelection()
        {
            if (lbxVideos.SelectedIndex >= 0)
            {
                // Only the item's title, not its full path, is stored in FilePath.
                FilePath = (lbxVideos.SelectedItem as VideosItem).Title;
            }

            // The result is true only when a title was stored; pressing accept with nothing
            // selected and an empty FilePath gives false.
            DialogResult = !string.IsNullOrEmpty(FilePath);

            // Subscribers are notified whether or not a video was chosen.
            if (UpdateVideosEvent != null)
            {
                UpdateVideosEvent();
            }

            Close();
        }

        private void OnAccept_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            AcceptSelection();
        }

       
        private void OnItem_DoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            AcceptSelection();
        }

        /// <summary>
        /// Maps the Key enum names of top-row and numpad digits to the digit character; any other
        /// name gives "". Callers pass only digit keys, because an empty prefix would match every
        /// title.
        /// </summary>
        public string KeyToString(string key)
        {
            switch (key)
            {
                case "NumPad0":
                    return "0";
                case "NumPad1":
                    return "1";
                case "NumPad2":
                    return "2";
                case "NumPad3":
                    return "3";
                case "NumPad4":
                    return "4";
                case "NumPad5":
                    return "5";
                case "NumPad6":
                    return "6";
                case "NumPad7":
                    return "7";
                case "NumPad8":
                    return "8";
                case "NumPad9":
                    return "9";
                case "D0":
                    return "0";
                case "D1":
                    return "1";
                case "D2":
                    return "2";
                case "D3":
                    return "3";
                case "D4":
                    return "4";
                case "D5":
                    return "5";
                case "D6":
                    return "6";
                case "D7":
                    return "7";
                case "D8":
                    return "8";
                case "D9":
                    return "9";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Holds the row under the mouse: it is set when the pointer enters a row grid and cleared
        /// when it leaves, and while it is set the first row stays current.
        /// </summary>
        private VideosItem _currentItem = null;
        private void OnShowDeleteButton(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (_currentItem != null)
            {
                return;
            }

            // The sender must be a Grid whose DataContext is a VideosItem, or the casts throw.
            _currentItem = (VideosItem) ((Grid) sender).DataContext;
        }

        private void OnHideDeleteButton(object sender, System.Windows.Input.MouseEventArgs e)
        {
            _currentItem = null;
        }

        private void btnNewVideo_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var ofd = new OpenFileDialog();
            ofd.Multiselect = true;
            ofd.InitialDirectory = Paths.ProjectPath;
            ofd.Filter = StringTable.VideoFilter;
            // FilterIndex is 1-based, so this picks the seventh entry of StringTable.VideoFilter.
            ofd.FilterIndex = 7;
            // The ProjectPath set above is always overwritten here, by the last import folder or
            // by My Documents.
            if (Directory.Exists(_videoFolder))
            {
                ofd.InitialDirectory = _videoFolder;
            }
            else
            {
                ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            if (ofd.ShowDialog() != true)
            {
                return;
            }

            var chooseAgain = false;
            var fileNames = ofd.FileNames;
            for (var ii = 0; ii < fileNames.Length; ii++)
            {
                var filePath = fileNames[ii];

                // Names longer than 120 characters are rejected. Answering Yes skips the file and
                // reopens the dialog at the end; answering No abandons all remaining files.
                if (Paths.GetNameFromPath(filePath).Length > 120)
                {
                    var result = CustomMessageBox.Show(Application.Current.MainWindow, StringTable.ImageFilenameError + "\n" + StringTable.ImageFilenameChooseAnother, StringTable.ImageFilenameErrorTitle, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    if (result != MessageBoxResult.Yes)
                    {
                        return;
                    }

                    chooseAgain = true;
                    continue;
                }

                // A file with a wrong extension is skipped, and the dialog reopens once the loop
                // ends.
                if (!IsValidExtension(filePath))
                {
                    CustomMessageBox.Show(StringTable.VideoExtInvalid, StringTable.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
                    chooseAgain = true;
                    continue;
                }

                _videoFolder = Paths.GetFolderFromPath(filePath);
                var newFile = new VideosItem(filePath);

                var canCopy = true;
                // The destination is Paths.VideosPath joined to the title by plain concatenation,
                // so it relies on VideosPath ending with a separator.
                if (File.Exists(Paths.VideosPath + newFile.Title))
                {
                    // Replacement is offered only when the chosen file is not the existing
                    // destination itself; picking a file already in the folder neither deletes nor
                    // copies anything.
                    if (newFile.Path.ToUpper() != (Paths.VideosPath + newFile.Title).ToUpper())
                    {
                        var message = string.Format(StringTable.InsertVideo_ConfirmReplace, newFile.Title);
                        var conf = CustomMessageBox.Show(this, message, StringTable.Warning, MessageBoxButton.YesNo);

                        if (conf == MessageBoxResult.No)
                        {
                            continue;
                        }

                        FileAttributes att = File.GetAttributes(Paths.VideosPath + newFile.Title);
                        // The read-only flag is cleared so that File.Delete can remove the file.
                        if (att.ToString().Contains(FileAttributes.ReadOnly.ToString()))
                        {
                            File.SetAttributes(Paths.VideosPath + newFile.Title, FileAttributes.Normal);
                        }

                        try
                        {
                            File.Delete(Paths.VideosPath + newFile.Title);
                        }
                        catch (Exception)
                        {
                            // If the delete fails, the copy is skipped and the window is closed,
                            // but the loop still goes on with the remaining files.
                            Mock.notification.Show(Mock.MainWindow, StringTable.VideosView_VideoInUse);
                            canCopy = false;
                            Close();
                        }

                        if (canCopy)
                        {
                            // The old entry with the same title is removed so that the recreated
                            // item takes its place.
                            var idxDup = -1;
                            if (_items != null)
                            {
                                foreach (var item in _items)
                                {
                                    if (item.Title == newFile.Title)
                                    {
                                        idxDup = _items.IndexOf(item);
                                        break;
                                    }
                                }
                            }

                            if (idxDup > -1)
                            {
                                _items.RemoveAt(idxDup);
                            }
                        }
                    }
                }

                if (!canCopy)
                {
                    continue;
                }

                // Paths are compared without regard to case; the copy happens only when the source
                // is outside the videos folder.
                if (newFile.Path.ToUpper() != (Paths.VideosPath + newFile.Title).ToUpper())
                {
                    File.Copy(filePath, Paths.VideosPath + newFile.Title);
                }

                // The item is rebuilt from the destination so that it points at the file inside
                // the videos folder.
                newFile = new VideosItem(Paths.VideosPath + newFile.Title);

                // VideosItemComparer decides duplicates, so a file that is already listed is not
                // added twice.
                if (_items == null || _items.Contains(newFile, new VideosItemComparer()))
                {
                    continue;
                }

                _items.Add(newFile);

                lbxVideos.SelectedItem = newFile;

                // The sort applies to the list's view by Title, ascending, and leaves the order of
                // _items unchanged.
                lbxVideos.Items.SortDescriptions.Clear();
                lbxVideos.Items.SortDescriptions.Add(new SortDescription("Title", ListSortDirection.Ascending));

                if (AddNewVideo != null)
                {
                    AddNewVideo();
                }
            }

            // The method calls itself, so the dialog reopens after all chosen files are handled
            // when at least one was rejected.
            if (chooseAgain)
            {
                btnNewVideo_Click(sender, e);
            }
        }
    }
}
