namespace LanguageEditor
{
	using ConfigSuite.Internationalization;
	using Editors;
	using Kernel.Messages;
	using global::LanguageEditor.Dialogs;
	using global::LanguageEditor.Objects.Properties;
	using Memento;
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using WPFHelpers;
	using WPFHelpers.Collections;
	using WPFHelpers.Dialogs;

	/// <summary>
	/// Interaction logic for LanguageView.xaml
	/// </summary>
	public partial class LanguageView : Grid, IView, ISelectable, IDisposable, INotifyPropertyChanged
	{
		#region Private Fields

		private LanguageDocument languageDocument;

		private UndoRedoHistory<ArrayList> undoHistory;

		private ArrayList openDocuments;

		private RENRIVANObservableCollectionWpf<LanguagesDataGridItem> gridItems;

		private EditorReference editorReference;

		LanguageDocProperty documentProperty;

		private MouseButtonEventHandler previewDataGridMouseDownBtnEvent;

		PropertyChangedEventHandler propertyChanged;

		bool isDisposed = false;

		static LanguageView instance;

		#endregion Private Fields

		/// <summary>
		/// Initializes a new instance of the <see cref="LanguageView"/> class.
		/// </summary>
		public LanguageView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LanguageView"/> class for the given document.
		/// </summary>
		/// <param name="document">The language document to edit.</param>
		public LanguageView(LanguageDocument document)
			: this()
		{
			this.languageDocument = document;

			// Passing false later removes these same three handlers.
			SetNotificationChanges(true);

			// store all data in a list
			openDocuments = new ArrayList();

			undoHistory = new UndoRedoHistory<ArrayList>(openDocuments);

			openDocuments.Add(languageDocument);
			openDocuments.Add(gridLanguages);

			OnPropertyChanged("Document");

			InitializeGridItems();
		}



		#region Change Tracking
		public void SetNotificationChanges(bool subscribed)
		{
			if (subscribed)
			{
				languageDocument.RegisterOnPropertyChanging(this.OnDocumentPropertyChanging);
				languageDocument.RegisterOnPropertyChanged(this.OnDocumentPropertyChanged);
				languageDocument.RegisterCanEnableLanguage(this.ValidateLanguageEnable);
			}
			else
			{
				languageDocument.UnregisterOnPropertyChanging(this.OnDocumentPropertyChanging);
				languageDocument.UnregisterOnPropertyChanged(this.OnDocumentPropertyChanged);
				languageDocument.UnregisterCanEnableLanguage(this.ValidateLanguageEnable);
			}
		}

		/// <summary>
		/// Returns true without asking when Languages is null or already has entries; it asks only
		/// when the list exists but is empty.
		/// </summary>
		private bool ValidateLanguageEnable()
		{
			// if there is at least one language already then nothing to do
			if (languageDocument.Languages == null || languageDocument.Languages.Count != 0)
			{
				return true;
			}

			// if no languages just ask the user whether this should enable the language
			if (CustomMessageBox.Show(StringTable.Language_Enable_NoLanguage,
				StringTable.Language, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
			{
				bool enabled = ShowLanguageDialog(true);
				// if it has been enabled, set the application language to the first one
				if (enabled)
				{
					// The first language added becomes the application language.
					if (languageDocument.Languages.Count > 0)
					{
						languageDocument.ApplicationLanguage = languageDocument.Languages[0].Name;
					}
				}
				return enabled;
			}
			else
			{
				return false;
			}
		}

		bool ShowLanguageDialog(bool initial)
		{
			LanguageDlg dlg = new LanguageDlg();
			dlg.Owner = WPFHelper.GetVisualParent<Window>(this);
			bool? dialogResult = dlg.ShowDialog();
			// Closing or cancelling the dialog gives null or false; only true adds a language.
			if (dialogResult.HasValue)
			{
				if (dialogResult.Value)
				{
					// get dialog stuff
					string cultureName = dlg.LanguageName;
					string description = dlg.LanguageDescription;

					// create a new language container
					CreateLanguage(cultureName, description, initial);

					OnPropertyChanged("Document");

					// set document as dirty
					languageDocument.IsDirty = true;

					return true;
				}
			}

			return false;
		}

		private Language CreateLanguage(string cultureName, string description, bool initial)
		{
			Language newLanguage = new Language(cultureName, description);

			// The first language gets no items. Later languages get one empty column and one
			// LanguageItem per grid row, matched by key, so every language stays aligned with the
			// rows.
			if (languageDocument.Languages.Count > 0)
			{
				// for every data grid item add a special column
				foreach (LanguagesDataGridItem item in gridItems)
				{
					item.AddColumn(string.Empty);

					LanguageItem languageItem = new LanguageItem(item.Key);
					newLanguage.Items.Add(languageItem);
				}
			}

			languageDocument.Languages.Add(newLanguage);

			// The new column index equals the new language's index; with two languages already
			// present it becomes index 2.
			CreateLanguageColumn(languageDocument.Languages.Count - 1, cultureName);

			RecordLanguageChange(newLanguage);

			if (initial)
			{
				RebuildGrid();
			}

			return newLanguage;
		}

		private void RemoveLanguage()
		{
			int index = -1;

			if (gridLanguages.SelectedCells.Count > 0)
			{
				DataGridCellInfo info = gridLanguages.SelectedCells[0];
				index = info.Column.DisplayIndex;
			}

			// The display index of the first selected cell is taken as the language index, so
			// column order must match Languages order. Index 0 is the main language and cannot be
			// removed; -1 means nothing is selected.
			if (index >= 1)
			{
				// removing a language along with all the properties from the items
				if (languageDocument.Languages.Count > index)
				{
					Language language = languageDocument.Languages[index];
					// ask for confirmation on remove
					if (CustomMessageBox.Show(string.Format(StringTable.Language_Remove, language.Name),
						StringTable.Language, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
					{
						return;
					}

					// Keep the column before removing it so the removal record holds both the
					// column and the language at this index.
					DataGridColumn column = gridLanguages.Columns[index];

					languageDocument.Languages.RemoveAt(index);
					// removing a column
					gridLanguages.Columns.RemoveAt(index);
					// set document as dirty
					languageDocument.IsDirty = true;

					UpdateIndex(column, index, language);
				}
			}
			else
			{
				if (index == 0)
				{
					// remove only a column but not the language (the main language)
					CustomMessageBox.Show(StringTable.Lanaguage_RemoveMainLanguage, StringTable.Language, MessageBoxButton.OK, MessageBoxImage.Information);
				}
				else
				{
					// something wrong
					CustomMessageBox.Show(StringTable.Language_InvalidRemove, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
				}
			}
		}

		/// <summary>
		/// These handlers run before the document changes the property value.
		/// </summary>
		void OnDocumentPropertyChanging(object sender, PropertyChangingEventArgs e)
		{
			if (e.PropertyName.Equals("ApplicationLanguage"))
			{
				SetApplicationLanguage();
				return;
			}

			if (e.PropertyName.Equals("IsLanguageEnabled"))
			{
				EnableLanguageToggle();
				return;
			}
		}

		void OnDocumentPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any other property change marks the document dirty; skipping IsDirty itself keeps
			// this handler from reacting to its own assignment.
			if (e.PropertyName != "IsDirty")
			{
				languageDocument.IsDirty = true;
			}
		}

		#endregion

		#region Grid Methods

		private void InitializeGridItems()
		{
			if (gridItems == null)
				gridItems = new RENRIVANObservableCollectionWpf<LanguagesDataGridItem>();

			// Columns are added before the items are loaded into them.
			AddLanguageColumns();
			LoadGridItems(false);
		}

		#endregion
	}
}
