/*
 * Shows the image files of one folder in a WPF editor view, listing each file in two list boxes,
 * lbxWindows and lbxThumbnail, which mirror each other's selection and show the selected file in
 * imgWindows. Files enter the folder through a file dialog or a Ctrl+V paste of a file drop list,
 * which copy them into FolderPath and ask before replacing a file with the same name. Files leave
 * it through Delete or the "DeleteImage" menu command, which first asks the handlers of the static
 * PreviewRemoveImage event whether the path is still in use. Both lists are rebuilt from the
 * folder's files once after construction and whenever ImagesBrowser raises its update event.
 * Letter and digit keys select the first item whose title starts with that character, and Dispose
 * detaches the handlers the constructor attached.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

using Microsoft.Win32;

using ConfigSuite.Internationalization;
using Editors;
using ImagesEditor.DockableWindows;
using ImagesEditor.Objects.Properties;
using Kernel.Messages;
using WPFHelpers;
using WPFHelpers.Controls;
using WPFHelpers.Controls.Images;
using WPFHelpers.Dialogs;
using MockHelper = WPFHelpers.MockHelper;

using XamlAnimatedGif;

#endregion

namespace ImagesEditor
{
	/// <summary>
	/// Interaction logic for ImagesView.xaml
	/// </summary>
	public partial class ImagesView :
		ScrollViewer, INotifyPropertyChanged
	{
		/// <summary>Asked before an image file is deleted; true when the image is in use.</summary>
		public delegate bool PreviewRemoveImageHandler(string path);

		public delegate void SelectDocPropertiesHandler();

		/// <summary>
		/// Static, so it is shared by every view; a handler returns true to block the deletion of
		/// that path.
		/// </summary>
		public static event PreviewRemoveImageHandler PreviewRemoveImage;

		/// <summary>
		/// Removing first keeps registration idempotent: registering the same method twice still
		/// leaves a single entry.
		/// </summary>
		public static void RegisterPreviewRemoveImage(PreviewRemoveImageHandler handler)
		{
			UnregisterPreviewRemoveImage(handler);

			PreviewRemoveImage += handler;
		}

		public static void UnregisterPreviewRemoveImage(PreviewRemoveImageHandler handler)
		{
			if (PreviewRemoveImage != null)
			{
				Delegate[] dels = PreviewRemoveImage.GetInvocationList();

				for (int i = 0; i < dels.Length; i++)
				{
					// Matches on the method only, so every delegate with that method is removed,
					// whatever object it targets.
					if (dels[i].Method == handler.Method)
					{
						PreviewRemoveImage -= (PreviewRemoveImageHandler)dels[i];
					}
				}
			}
		}
		
		/// <summary>
		/// Matches on the method name only, so a registered handler from another type with the same
		/// method name also counts.
		/// </summary>
		public static bool IsPreviewRemoveImageRegistered(PreviewRemoveImageHandler prospectiveHandler)
		{
			if (PreviewRemoveImage != null)
			{
				foreach (PreviewRemoveImageHandler existingHandler in
					PreviewRemoveImage.GetInvocationList())
				{
					if (existingHandler.Method.Name == prospectiveHandler.Method.Name)
						return true;
				}
			}

			return false;
		}

		public event SelectDocPropertiesHandler SelectDocPropertiesEvent;

		/// <summary>
		/// Static, so the folder of the last inserted file is shared by all views and used as the
		/// dialog's start folder.
		/// </summary>
		private static string docFolder;

		public ImagesView(ImagesDocument doc)
		{
			docType = new string[]
			{
				".png", ".jpg", ".jpeg", ".bmp", ".ico",
				".tif", ".gif", ".jpe", ".jfif", ".tiff"
			};

			Document = doc;

			InitializeComponent();

			lbxWindows.SelectionChanged +=
				lbxWindows_SelectionChanged;
			lbxThumbnail.SelectionChanged +=
				lbxThumbnail_SelectionChanged;

			// Dispose unregisters this same method, so it must stay a method and not a lambda.
			ImagesBrowser.RegisterUpdateItemsEvent(RefreshImagesEvent);

			// Queued on the dispatcher, so the first fill of the lists runs after the constructor
			// returns and the XAML controls exist.
			Dispatcher.BeginInvoke(new Action(SceneView_LoadedEventHandler));

			doc.IsWindows = true;

			PreviewKeyDown += new KeyEventHandler(ImagesView_PreviewKeyDown);

			PreviewMouseDown += ClickOnHeader;
		}

		#region ClickOnHeader

		/// <summary>
		/// The view sits either directly in an ImagesDock or in a Grid inside one; any other parent
		/// gives null and nothing is activated.
		/// </summary>
		private void ClickOnHeader(object sender, MouseButtonEventArgs e)
		{
			ImagesDock p;

			if (!(Parent is Grid))
			{
				p = Parent as ImagesDock;
			}
			else
			{
				p = ((Grid)Parent).Parent as ImagesDock;
			}

			ImagesDock manager = p;
			if (manager != null)
			{
				manager.Activate();
				manager.Manager.SelectDocument(manager);

				if (SelectDocPropertiesEvent != null)
				{
					SelectDocPropertiesEvent();
				}
			}
		}

		#endregion

		#region ImagesView_PreviewKeyDown

		private void ImagesView_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			bool isKeyStillDown = false;

			// Needs Control alone; Ctrl+Shift+V does not paste.
			if (e.Key == Key.V &&
				Keyboard.Modifiers == ModifierKeys.Control)
			{
				var clContent = Clipboard.GetFileDropList();
				if (clContent != null && clContent.Count > 0)
				{
					foreach (var imagePath in clContent)
					{
						// Missing files and unlisted extensions are skipped silently; a failure on
						// one file shows its message and the loop goes on with the next file.
						if (File.Exists(imagePath) && IsValidExtension(imagePath))
						{
							try
							{
								InsertImage(imagePath);
							}
							catch (Exception ex)
							{
								MockHelper.Mock.notification.Show(
									MockHelper.Mock.MainWindow,
									ex.Message);
							}
						}
					}

					SortItems();
				}
			}
			else if (e.Key == Key.Delete)
			{
				PreviewImage_PreviewRemoveImage();
			}

			// V lies within A..Z, so after a Ctrl+V paste the first title starting with "V" is
			// also selected.
			string filter = "";

			if (e.Key >= Key.A && e.Key <= Key.Z)
			{
				isKeyStillDown = true;
				// A letter key's name is the single uppercase letter, e.g. Key.B gives "B", which
				// is matched against the upper-cased title.
				filter = e.Key.ToString();
			}
			else if ((e.Key >= Key.D0 && e.Key <= Key.D9) ||
				(e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9))
			{
				isKeyStillDown = true;
				filter = KeyToString(e.Key.ToString());
			}

			if (isKeyStillDown)
			{
				foreach (ImagesItem item in lbxWindows.Items)
				{
					// Scans in list order and stops at the first match.
					if (item.Title.ToUpper().StartsWith(filter))
					{
						lbxWindows.SelectedItem = item;
						lbxWindows.ScrollIntoView(item);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Maps the names of main-row keys D0–D9 and keypad keys NumPad0–NumPad9 to their digit,
		/// e.g. "D5" and "NumPad5" both give "5"; any other name gives an empty string.
		/// </summary>
		public string KeyToString(string key)
		{
			if (key == "D5")
				return "5";
			else if (key == "D0")
				return "0";
			else if (key == "D9")
				return "9";
			else if(key == "NumPad7")
				return "7";
			else if (key == "D7")
				return "7";
			else if (key == "D1")
				return "1";
			else if (key == "NumPad9")
				return "9";
			else if (key == "D8")
				return "8";
			else if (key == "NumPad2")
				return "2";
			else if (key == "NumPad4")
				return "4";
			else if (key == "D2")
				return "2";
			else if (key == "D4")
				return "4";
			else if (key == "NumPad5")
				return "5";
			else if (key == "D6")
				return "6";
			else if (key == "NumPad3")
				return "3";
			else if (key == "D3")
				return "3";
			else if (key == "NumPad1")
				return "1";
			else if (key == "NumPad6")
				return "6";
			else if (key == "NumPad0")
				return "0";
			else if (key == "NumPad8")
				return "8";
			else
				return "";
		}

		#endregion

		#region IsValidExtension

		private string[] docType;

		/// <summary>
		/// Case-insensitive suffix test, e.g. "Photo.JPEG" becomes "PHOTO.JPEG", which ends with
		/// ".JPEG"; only the end of the path is checked.
		/// </summary>
		public bool IsValidExtension(string file)
		{
			string upFile = file.ToUpper().Clone() as string;

			for (int i = 0; i < docType.Length; i++)
			{
				if (upFile.EndsWith(docType[i].ToUpper()))
				{
					return true;
				}
			}

			return false;
		}

		#endregion

		#region Editor-Properties

		public FrameworkElement Container
		{
			get { return this; }
		}

		private ImagesDocument doc;

		/// <summary>
		/// The setter keeps the value only when it is an ImagesDocument; any other IDocument sets
		/// doc to null.
		/// </summary>
		public IDocument Document
		{
			get
			{
				return doc;
			}
			set
			{
				doc = value as ImagesDocument;
			}
		}

		/// <summary>
		/// IDocument - Files-Settings
		/// </summary>
		public ImagesDocument Settings
		{
			get { return doc; }
		}

		/// <summary>
		/// Paths are built as FolderPath + title by plain concatenation, so this string has to end
		/// with a directory separator; without a document it falls back to the shared images path.
		/// </summary>
		public string FolderPath
		{
			get
			{
				if (Document == null)
					return Kernel.Helpers.Paths.ImagesPath;
				else
					return Document.Folder;
			}
		}

		#endregion
        
		#region Editor-Funktionen

		public void UpdateData()
		{
			Keyboard.Focus(this);
		}

		#region MenuCommand

		/// <summary>
		/// Unknown command strings are ignored.
		/// </summary>
		public void MenuCommand(string cmd)
		{
			switch (cmd)
			{
				case "InsertImage":
					InsertImage();
					break;
				case "DeleteImage":
					PreviewImage_PreviewRemoveImage();
					break;
			}
		}

		#endregion

		#region IDocument

		/// <summary>
		/// The view keeps no undo history: both counts are 0, and Undo and Redo do nothing.
		/// </summary>
		public int UndoCount
		{
			get { return 0; }
		}

		public int RedoCount
		{
			get { return 0; }
		}

		public void Undo()
		{
		}

		public void Redo()
		{
		}

		public void Highlight(Kernel.Messages.EditorReference reference)
		{
		}

		public Kernel.Messages.EditorReference LateHighlight
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		#endregion

		#endregion

		#region OnSelected

		/// <summary>
		/// Both overloads raise Selected with the cached property container as sender and null
		/// event arguments; the BoolEventArgs is not read.
		/// </summary>
		public void OnSelected()
		{
			if (Selected != null)
			{
				MouseButtonEventArgs f = null;

				Selected(getPropertyForDoc(), f);
			}
		}

		public void OnSelected(BoolEventArgs e)
		{
			if (Selected != null)
			{
				MouseButtonEventArgs f = null;

				Selected(getPropertyForDoc(), f);
			}
		}

		#endregion

		#region getPropertyForDoc

		private ImagesDocProperty _ImagesDocProperty;

		/// <summary>
		/// Created once from the document current at that time and then cached, so a later Document
		/// change does not reach it.
		/// </summary>
		public IPropertyContainer getPropertyForDoc()
		{
			if (_ImagesDocProperty == null)
			{
				_ImagesDocProperty = new ImagesDocProperty(Document as ImagesDocument);
			}

			return _ImagesDocProperty;
		}
        
		#endregion

		#region Events

		/// <summary>
		/// Selected selektierte Document
		/// </summary>
		public event MouseButtonEventHandler Selected;

		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		protected void SetChanged(string p)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(p));
			}
		}

		#endregion

		#endregion

		#region IsWindows_Checked

		private void IsWindows_Checked(object sender, RoutedEventArgs e)
		{
			// Assigns the current value back to itself, so whatever the IsWindows setter does runs
			// again.
			doc.IsWindows = doc.IsWindows;
		}

		#endregion

		#region IsThumbnail_Checked

		private void IsThumbnail_Checked(object sender, RoutedEventArgs e)
		{
			doc.IsThumbnail = doc.IsThumbnail;
		}

		#endregion

		#region ImagesView_Loaded

		private void SceneView_LoadedEventHandler()
		{
			RefreshImagesEvent();
		}

		#endregion

		#region InsertImage

		/// <summary>
		/// Opens a multi-select dialog in the last used folder, or in My Documents when that folder
		/// is missing, and selects the seventh filter entry (FilterIndex is 1-based).
		/// </summary>
		private bool InsertImage()
		{
			bool bolExist = false;

			OpenFileDialog myDialog = new OpenFileDialog();

			myDialog.Filter = StringTable.ImageFilter;

			myDialog.FilterIndex = 7;
			myDialog.Multiselect = true;

			if (System.IO.Directory.Exists(docFolder))
			{
				myDialog.InitialDirectory = docFolder;
			}
			else
			{
				myDialog.InitialDirectory =
					Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			}
			
			var dialogResult = myDialog.ShowDialog();
			if (dialogResult.HasValue &&
				dialogResult.Value)
			{
				if (myDialog.FileNames.Length == 0)
				{
					return false;
				}

				try
				{
					foreach (string file in myDialog.FileNames)
					{
						// A name longer than 120 characters asks the user: Yes opens a nested
						// dialog and then goes on with the remaining files, and No returns false
						// without sorting.
						if (Kernel.Helpers.Paths.GetNameFromPath(file).Length > 120)
						{
							if (CustomMessageBox.Show(Application.Current.MainWindow,
								StringTable.ImageFilenameError + "\n" + StringTable.ImageFilenameChooseAnother,
								StringTable.ImageFilenameErrorTitle,
								MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
							{
								InsertImage();
							}
							else
							{
								return false;
							}
						}
						else
						{
							InsertImage(file);
						}
					}

					// The result is true only when every selected file went through without an
					// exception.
					SortItems();
					bolExist = true;
				}
				catch (Exception ex)
				{
					// An exception stops the remaining files; files already copied stay in the
					// folder and in the lists.
					MockHelper.Mock.notification.Show(
						MockHelper.Mock.MainWindow,
						ex.Message);
					return false;
				}
				return bolExist;
			}
			else
			{
				return false;
			}
		}

		#endregion

		#region InsertImage

		/// <summary>
		/// Copies one file into FolderPath under its title and adds a new item for the copy to both
		/// lists.
		/// </summary>
		private void InsertImage(string fileName)
		{
			int index = -1;

			//remembers the folder for the next file dialog
			docFolder = Kernel.Helpers.Paths.GetFolderFromPath(fileName);

			ImagesItem item = new ImagesItem(fileName);

			item.RegisterGetItemIndex(GetItemIndex);

			// A file with the same name already in the folder is replaced only after the user
			// confirms.
			if (System.IO.File.Exists(FolderPath + item.Title))
			{
				string msg = String.Format(StringTable.InsertImage_ConfirmReplace, item.Title);
				if (MockHelper.Mock.notification.Show(
					MockHelper.Mock.MainWindow,
					msg,
					StringTable.Warning, MessageBoxButton.YesNo) !=
					MessageBoxResult.Yes)
				{
					return;
				}

				// The bytes are read before the target is deleted, so a source that is the target
				// file itself still has its data.
				byte[] imageData = File.ReadAllBytes(fileName);
				index = -1;
				// Placeholder; when no list item matches, removing it changes nothing and index
				// stays -1.
				ImagesItem oldItemWin = new ImagesItem();
				oldItemWin.UnregisterGetItemIndex(GetItemIndex);

				foreach (ImagesItem itemWin in lbxWindows.Items)
				{
					if (string.Equals(itemWin.Title, item.Title, StringComparison.OrdinalIgnoreCase))
					{
						oldItemWin = itemWin;
						index = lbxWindows.Items.IndexOf(itemWin);
						break;
					}
				}

				// The selection is read before the removal, which can change it.
				int selectedIndex = lbxWindows.SelectedIndex;

				lbxWindows.Items.Remove(oldItemWin);
				lbxThumbnail.Items.Remove(oldItemWin);

				FileAttributes ATT = File.GetAttributes(FolderPath + item.Title);
				// Clears a read-only flag, because File.Delete throws on read-only files.
				if (ATT.ToString().Contains(FileAttributes.ReadOnly.ToString()))
				{
					System.IO.File.SetAttributes(FolderPath + item.Title, FileAttributes.Normal);
				}

				System.IO.File.Delete(FolderPath + item.Title);
				
				System.IO.File.WriteAllBytes(FolderPath + item.Title, imageData);
				// The new item points at the copy in the folder, not at the source file.
				item = new ImagesItem(FolderPath + item.Title);
				item.SourceImage = (ImageSource)item.updateImage(item.Path);

				lbxWindows.Items.Add(item);
				lbxThumbnail.Items.Add(item);

				// The preview is updated only if the replaced item was the selected one; e.g.
				// selection 3 and replaced index 3 goes on, while replaced index 5 returns here.
				if (selectedIndex != index)
				{
					return;
				}

				// GIFs are played by XamlAnimatedGif in an endless loop; other formats get the
				// static ImageSource.
				if (item.IsGif)
				{
					AnimationBehavior.SetSourceUri(imgWindows, new Uri(item.Path));
					AnimationBehavior.SetAutoStart(imgWindows, true);
					AnimationBehavior.SetRepeatBehavior(imgWindows, RepeatBehavior.Forever);
				}
				else
				{
					imgWindows.Source = item.SourceImage;
				}

				imgWindows.Height = item.Height;
				imgWindows.Width = item.Width;

				lbxWindows.SelectedItem = item;
				lbxThumbnail.SelectedItem = item;
			}
			else
			{
				// Copy without overwrite; the target is known not to exist on this branch.
				System.IO.File.Copy(fileName, FolderPath + item.Title);

				item = new ImagesItem(FolderPath + item.Title);
				item.SourceImage = (ImageSource)item.updateImage(item.Path);
				lbxWindows.Items.Add(item);
				lbxThumbnail.Items.Add(item);
			}
		}

		#endregion

		#region Delete-Funktionen

		/// <summary>
		/// Needs a selection, a confirmation and no veto from any PreviewRemoveImage handler; then
		/// it deletes the file and removes the item from both lists. Any exception, including a
		/// failed delete, shows the in-use message.
		/// </summary>
		private void PreviewImage_PreviewRemoveImage()
		{
			bool isInUse = false;

			try
			{
				// Checks the thumbnail selection but takes the item from lbxWindows; the selection
				// handlers keep both lists on the same index.
				if (lbxThumbnail.SelectedIndex < 0)
				{
					CustomMessageBox.Show(
						MockHelper.Mock.MainWindow,
						StringTable.Images_NoImage,
						StringTable.Warning);
					return;
				}

				ImagesItem item =
					lbxWindows.SelectedItem as ImagesItem;

				if (item == null)
				{
					return;
				}

				// Only an explicit No cancels.
				if (CustomMessageBox.Show(
					string.Format(StringTable.Images_Delete_Confirm_Text, item.Title),
					StringTable.Images_Delete_Confirm_Caption,
					MessageBoxButton.YesNo) == MessageBoxResult.No)
				{
					return;
				}

				if (PreviewRemoveImage != null)
				{
					Delegate[] dels = PreviewRemoveImage.GetInvocationList();

					for (int i = 0; i < dels.Length; i++)
					{
						// The first handler that returns true stops the loop, and the later
						// handlers are not asked.
						if (((PreviewRemoveImageHandler)dels[i]).Invoke(item.Path))
						{
							isInUse = true;
							break;
						}
					}
				}

				if (isInUse)
				{
					MockHelper.Mock.notification.Show(
						MockHelper.Mock.MainWindow,
						StringTable.ImagesView_ImageInUse);
					return;
				}

				FileAttributes ATT = File.GetAttributes(item.Path);

				if (ATT.ToString().Contains(FileAttributes.ReadOnly.ToString()))
				{
					System.IO.File.SetAttributes(item.Path, FileAttributes.Normal);
				}

				System.IO.File.Delete(item.Path);

				imgWindows.Source = null;

				lbxWindows.Items.Remove(item);
				lbxThumbnail.Items.Remove(item);
			}
			catch (Exception)
			{
				MockHelper.Mock.notification.Show(
					MockHelper.Mock.MainWindow,
					StringTable.ImagesView_ImageInUse);
			}
		}

		/// <summary>
		/// Sortieren der Daten
		/// </summary>
		private void SortItems()
		{
			// Sorts the list views by Title ascending; clearing first stops descriptions from
			// piling up on repeated calls.
			lbxWindows.Items.SortDescriptions.Clear();
			lbxWindows.Items.SortDescriptions.Add(new SortDescription("Title", ListSortDirection.Ascending));

			lbxThumbnail.Items.SortDescriptions.Clear();
			lbxThumbnail.Items.SortDescriptions.Add(new SortDescription("Title", ListSortDirection.Ascending));
		}

		#endregion

		#region lbxWindows_SelectionChanged

		/// <summary>
		/// Opens the file as a System.Drawing.Bitmap only to read its pixel size; a missing file is
		/// logged and leaves the preview and the other list unchanged.
		/// </summary>
		private void lbxWindows_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (lbxWindows.SelectedIndex < 0)
			{
				return;
			}

			ImagesItem item =
				lbxWindows.SelectedItem as ImagesItem;

			System.Drawing.Image gifImage = null;
			if (System.IO.File.Exists(((ImagesItem)lbxWindows.SelectedItem).Path))
			{
				gifImage = new System.Drawing.Bitmap(((ImagesItem)lbxWindows.SelectedItem).Path);
			}
			else
			{
				Kernel.Helpers.Logger.Log(
					ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
					string.Format(StringTable.ImageError, ((ImagesItem)lbxWindows.SelectedItem).Path));
				return;
			}

			if (((ImagesItem)lbxWindows.SelectedItem).IsGif)
			{
				AnimationBehavior.SetSourceUri(imgWindows, new Uri(((ImagesItem)lbxWindows.SelectedItem).Path));
				AnimationBehavior.SetAutoStart(imgWindows, true);
				AnimationBehavior.SetRepeatBehavior(imgWindows, RepeatBehavior.Forever);
			}
			else
			{
				imgWindows.Source = item.updateImage(((ImagesItem)lbxWindows.SelectedItem).Path);
			}

			// The preview takes the file's pixel size, e.g. a 640×480 image sets Width 640 and
			// Height 480.
			imgWindows.Height = gifImage.Height;
			imgWindows.Width = gifImage.Width;

			gifImage.Dispose();

			// Mirrors the selection; the thumbnail handler writes the same index back, which
			// triggers no further change.
			lbxThumbnail.SelectedIndex = lbxWindows.SelectedIndex;
		}

		#endregion

		#region lbxThumbnail_SelectionChanged

		private void lbxThumbnail_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// A cleared selection, index -1, is not copied over, so clearing one list leaves the
			// other selected.
			if (lbxThumbnail.SelectedIndex < 0)
			{
				return;
			}

			lbxWindows.SelectedIndex = lbxThumbnail.SelectedIndex;
		}

		#endregion

		#region Bild-Full-screen darstellen

		/// <summary>
		/// Bild-Full-screen darstellen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ShowFullScreen_Click(
			object sender,
			MouseButtonEventArgs e)
		{
			// Full screen opens only in thumbnail mode and with an item selected.
			if (!doc.IsThumbnail)
			{
				return;
			}

			ImagesItem curr =
				lbxThumbnail.SelectedItem as ImagesItem;

			if (curr == null)
			{
				return;
			}

			// The dialog is shown modally, centred on the main window through the notification
			// helper, and is disposed in finally even if showing it throws.
			Dialogs.ThumbnailDlg dlg =
				new Dialogs.ThumbnailDlg(
					curr.Path,
					curr.Height,
					curr.Width);

			try
			{
				dlg.WindowStartupLocation =
					System.Windows.WindowStartupLocation.CenterOwner;
				MockHelper.Mock.notification.genericWindow = dlg;
				MockHelper.Mock.notification.genericWOwner =
					MockHelper.Mock.MainWindow;
				MockHelper.Mock.notification.GenericShowDialog();
			}
			finally
			{
				if (dlg != null)
				{
					((IDisposable)dlg).Dispose();
				}
			}
		}

		#endregion

		#region RefreshImages

		/// <summary>
		/// Rebuilds both lists synchronously; Directory.GetFiles throws when the folder does not
		/// exist.
		/// </summary>
		public void RefreshImages()
		{
			lbxThumbnail.Items.Clear();
			lbxWindows.Items.Clear();

			var actImages = System.IO.Directory.GetFiles(
				FolderPath);

			foreach (string images in actImages)
			{
				if (!IsValidExtension(images))
				{
					continue;
				}
				ImagesItem item = new ImagesItem(images);
				item.RegisterGetItemIndex(GetItemIndex);

				lbxWindows.Items.Add(item);
				lbxThumbnail.Items.Add(item);
			}
		}

		/// <summary>
		/// Does nothing when the folder is missing, and checks m_disposed so a view disposed during
		/// message pumping stops adding items.
		/// </summary>
		private void RefreshImagesEvent()
		{
			if (System.IO.Directory.Exists(FolderPath))
			{
				var actImages = System.IO.Directory.GetFiles(
					FolderPath);

				lbxWindows.Items.Clear();
				lbxThumbnail.Items.Clear();
				int item = 0;
				foreach (string images in actImages)
				{
					if (m_disposed || !IsValidExtension(images))
					{
						item++;
						continue;
					}
					ImagesItem items = new ImagesItem(images);
					items.RegisterGetItemIndex(GetItemIndex); 

					lbxWindows.Items.Add(items);
					lbxThumbnail.Items.Add(items);

					// The counter counts every file, skipped ones included, so the UI is pumped
					// only when a valid image falls on file 0, 50, 100 and so on.
					if (item % 50 == 0)
						WPFHelpers.WPFHelper.DoEvents();
					item++;
				}
			}
		}

		#endregion RefreshImages

		#region Helper

		/// <summary>
		/// Looks in lbxWindows first, then lbxThumbnail; IndexOf gives -1 when the item is in
		/// neither list.
		/// </summary>
		public int GetItemIndex(ImagesItem item)
		{
			int itemIndex = 0;

			if (lbxWindows.Items.Contains(item))
			{
				itemIndex = lbxWindows.Items.IndexOf(item);
			}
			else
			{
				itemIndex = lbxThumbnail.Items.IndexOf(item);
			}

			return itemIndex;
		}

		#endregion Helper

		#region IDisposable Members

		/// <summary>
		/// Set once by Dispose; RefreshImagesEvent also reads it.
		/// </summary>
		private bool m_disposed;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Handlers are detached and the document disposed only while doc is set; m_disposed makes
		/// later calls do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!m_disposed)
			{
				if (disposing)
				{
					if (this.doc != null)
					{
						lbxWindows.SelectionChanged -= lbxWindows_SelectionChanged;
						lbxThumbnail.SelectionChanged -= lbxThumbnail_SelectionChanged;
						ImagesBrowser.UnregisterUpdateItemsEvent(RefreshImagesEvent);

						this.PreviewKeyDown -= this.ImagesView_PreviewKeyDown;
						this.PreviewMouseDown -= this.ClickOnHeader;

						this.doc.Dispose();
						this.doc = null;
					}

					this.docType = null;

					// Disposes the stream behind a BitmapImage preview before clearing the Source.
					if (this.imgWindows != null)
					{
						if (this.imgWindows.Source != null &&
							this.imgWindows.Source is BitmapImage)
						{
							if (((BitmapImage)this.imgWindows.Source).StreamSource != null)
							{
								((BitmapImage)this.imgWindows.Source).StreamSource.Dispose();
							}

							this.imgWindows.Source = null;
						}
					}
				}

				m_disposed = true;
			}
		}

		#endregion
	}
}
