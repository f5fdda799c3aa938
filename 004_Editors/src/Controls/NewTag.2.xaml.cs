/*
 * A WPF dialog collects a new tag's name, type, target document, dimension and sizes, checks them,
 * and asks TagManager.SaveNewTag to create the tag. Its bindable properties report changes through
 * SetChanged, and a change to Dimension also re-reports the visibility properties so the size
 * fields and the dynamic option appear or collapse. On OK, whether from the button or the Return
 * key, the static CanSaveNewTagEvent fires before saving and UpdateNewTagEvent fires after a
 * successful save, each with the document name. Escape or the close button ends the dialog with
 * DialogResult false.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPFHelpers;
using WPFHelpers.Controls;
using WPFHelpers.Dialogs;
using Kernel.Tag;
using ConfigSuite.Internationalization;

namespace Editors.Controls
{
	/// <summary>
	/// Logica di interazione per NewTag.xaml
	/// </summary>
	public partial class NewTag : Window, INotifyPropertyChanged
	{
		/// <summary>
		/// Static, so handlers are shared by every NewTag window; it is raised with the document
		/// name just before the save is attempted.
		/// </summary>
		public static event NewTag.CanSaveNewTagHandler CanSaveNewTagEvent;

		/// <summary>
		/// Raised with the document name only after TagManager.SaveNewTag has succeeded.
		/// </summary>
		public static event NewTag.UpdateNewTagHandler UpdateNewTagEvent;

		/// <summary>
		/// Picks the default document: "TAGS" when it is among the available documents, otherwise
		/// the first one, or null when there is none, which the TagDocument getter then reports as
		/// "".
		/// </summary>
		public NewTag()
		{
			this.InitializeComponent();
			base.PreviewKeyDown += this.OnPreviewKeyDown;
			ConfigurationHelper.SetWindowImage(this, "Suite");
			if (this.AvailableDocs.Contains("TAGS"))
			{
				this.TagDocument = "TAGS";
			}
			else
			{
				this.TagDocument = this.AvailableDocs.FirstOrDefault<string>();
			}
		}

		public NewTag(string tName) : this()
		{
			this.TagName = tName;
		}

		/// <summary>
		/// Checks run in order and the first failure shows a message and leaves the dialog open:
		/// document chosen, type chosen, then name not already in TagsMap.
		/// </summary>
		private void DialogBoxOkClickHandler(object sender, RoutedEventArgs e)
		{
			if (this.TagDocument == null || this.TagDocument.Length == 0)
			{
				CustomMessageBox.Show(this, StringTable.NewTag_SelectDocument, StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Information);
				return;
			}
			if (this.TagType == null || this.TagType.Length == 0)
			{
				CustomMessageBox.Show(this, StringTable.NewTag_SelectType, StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Information);
				return;
			}
			// The name is looked up in upper case, so "abc" is caught if the map holds the key
			// "ABC".
			if (TagManager.TagsMap.ContainsKey(this.TagName.ToUpper()))
			{
				CustomMessageBox.Show(this, string.Format(StringTable.NewTag_NameAlreadyExist, this.TagName));
				return;
			}
			// A NewTagException from a handler or from the save is caught and ignored, which
			// leaves the dialog open without a message.
			try
			{
				string errorText = "";
				lock (this)
				{
					if (NewTag.CanSaveNewTagEvent != null)
					{
						NewTag.CanSaveNewTagEvent(this.TagDocument);
					}
					errorText = "";
					// When the save fails, errorText is shown only if it is not empty, and the
					// dialog stays open so the user can correct the input.
					if (!TagManager.SaveNewTag(this.TagName, this.TagType, this.TagDocument, this.Dimension, this.Size1, this.Size2, this.Size3, this.IsDynamic, ref errorText))
					{
						if (!string.IsNullOrEmpty(errorText))
						{
							CustomMessageBox.Show(Window.GetWindow(this), errorText, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
						}
						return;
					}
					if (NewTag.UpdateNewTagEvent != null)
					{
						NewTag.UpdateNewTagEvent(this.TagDocument);
					}
					Thread.Sleep(100);
					base.DialogResult = new bool?(true);
					base.Close();
				}
			}
			catch (NewTagException)
			{
			}
		}

		/// <summary>
		/// Return runs the OK path only while btnOk is enabled and focus is not in one of the size
		/// boxes S1 to S3 or on a combo box item, so Enter in those places is left to the control.
		/// </summary>
		private void OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			Key key = e.Key;
			if (key == Key.Return)
			{
				if (!this.btnOk.IsEnabled)
				{
					return;
				}
				if (this.S1.IsFocused || this.S2.IsFocused || this.S3.IsFocused || e.OriginalSource is System.Windows.Controls.ComboBoxItem)
				{
					return;
				}
				e.Handled = true;
				this.DialogBoxOkClickHandler(sender, e);
				return;
			}
			if (key == Key.Escape)
			{
				this.closeButtonClickHandler(sender, e);
			}
		}

		private void closeButtonClickHandler(object sender, RoutedEventArgs e)
		{
			base.DialogResult = new bool?(false);
			base.Close();
		}

		/// <summary>
		/// The list is rebuilt on every read from TagManager.Managers, and "SystemTags" is left out
		/// whatever its letter case.
		/// </summary>
		public IList<string> AvailableDocs
		{
			get
			{
				IList<string> result = new List<string>();
				foreach (KeyValuePair<string, TagManager> keyValuePair in TagManager.Managers)
				{
					if (keyValuePair.Key.ToUpper() != "SystemTags".ToUpper())
					{
						result.Add(keyValuePair.Key);
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Returns "" in place of null, so the checks in DialogBoxOkClickHandler never see a null
		/// name.
		/// </summary>
		public string TagName
		{
			get
			{
				if (this.m_TagName == null)
				{
					return "";
				}
				return this.m_TagName;
			}
			set
			{
				this.m_TagName = value;
				this.SetChanged("TagName");
			}
		}

		public string TagType
		{
			get
			{
				if (this.m_TagType == null)
				{
					return "";
				}
				return this.m_TagType;
			}
			set
			{
				this.m_TagType = value;
				this.SetChanged("TagType");
			}
		}

		public string TagDocument
		{
			get
			{
				if (this.m_TagDocument == null)
				{
					return "";
				}
				return this.m_TagDocument;
			}
			set
			{
				this.m_TagDocument = value;
				this.SetChanged("TagDocument");
			}
		}

		/// <summary>
		/// Assigning the current value does nothing, so IsDynamic survives it; any real change
		/// clears IsDynamic and refreshes all four visibility properties.
		/// </summary>
		public int Dimension
		{
			get
			{
				return this.m_Dimension;
			}
			set
			{
				if (this.m_Dimension == value)
				{
					return;
				}
				this.IsDynamic = false;
				this.m_Dimension = value;
				this.SetChanged("Dimension");
				this.SetChanged("S1Visibility");
				this.SetChanged("S2Visibility");
				this.SetChanged("S3Visibility");
				this.SetChanged("DynamicVisibility");
			}
		}

		public int Size1
		{
			get
			{
				return this.m_Size1;
			}
			set
			{
				this.m_Size1 = value;
				this.SetChanged("Size1");
			}
		}

		public int Size2
		{
			get
			{
				return this.m_Size2;
			}
			set
			{
				this.m_Size2 = value;
				this.SetChanged("Size2");
			}
		}

		public int Size3
		{
			get
			{
				return this.m_Size3;
			}
			set
			{
				this.m_Size3 = value;
				this.SetChanged("Size3");
			}
		}

		/// <summary>
		/// Only S1Visibility depends on this flag, so only that one is re-reported.
		/// </summary>
		public bool IsDynamic
		{
			get
			{
				return this.m_IsDynamic;
			}
			set
			{
				this.m_IsDynamic = value;
				this.SetChanged("IsDynamic");
				this.SetChanged("S1Visibility");
			}
		}

		/// <summary>
		/// Example: with Dimension 2 and IsDynamic false, S1 and S2 are visible while S3 and the
		/// dynamic option are collapsed. With Dimension 1 and IsDynamic true, S1 collapses and
		/// DynamicVisibility is visible.
		/// </summary>
		public Visibility S1Visibility
		{
			get
			{
				if (this.Dimension >= 1 && !this.IsDynamic)
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		public Visibility S2Visibility
		{
			get
			{
				if (this.Dimension >= 2)
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		public Visibility S3Visibility
		{
			get
			{
				if (this.Dimension == 3)
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		public Visibility DynamicVisibility
		{
			get
			{
				if (this.Dimension == 1)
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		public IList<string> TagTypes
		{
			get
			{
				return TagFactory.TagTypes;
			}
		}

		/// <summary>
		/// Any matching handler already present is removed first, so repeated registration leaves
		/// exactly one copy.
		/// </summary>
		public static void RegisterCanSaveNewTag(NewTag.CanSaveNewTagHandler handler)
		{
			if (NewTag.CanSaveNewTagEvent == null)
			{
				NewTag.CanSaveNewTagEvent += handler;
				return;
			}
			NewTag.UnregisterCanSaveNewTag(handler);
			NewTag.CanSaveNewTagEvent += handler;
		}

		public static void UnregisterCanSaveNewTag(NewTag.CanSaveNewTagHandler handler)
		{
			if (NewTag.CanSaveNewTagEvent != null)
			{
				Delegate[] invocationList = NewTag.CanSaveNewTagEvent.GetInvocationList();
				for (int i = 0; i < invocationList.Length; i++)
				{
					Delegate @delegate = invocationList[i];
					// The match uses Method and Target, so a new delegate built from the same
					// method on the same object counts as the same handler.
					if (@delegate.Method == handler.Method && @delegate.Target == handler.Target)
					{
						NewTag.CanSaveNewTagEvent -= handler;
					}
				}
			}
		}

		public static void RegisterUpdateNewTag(NewTag.UpdateNewTagHandler handler)
		{
			if (NewTag.UpdateNewTagEvent == null)
			{
				NewTag.UpdateNewTagEvent += handler;
				return;
			}
			NewTag.UnregisterUpdateNewTag(handler);
			NewTag.UpdateNewTagEvent += handler;
		}

		public static void UnregisterUpdateNewTag(NewTag.UpdateNewTagHandler handler)
		{
			if (NewTag.UpdateNewTagEvent != null)
			{
				Delegate[] invocationList = NewTag.UpdateNewTagEvent.GetInvocationList();
				for (int i = 0; i < invocationList.Length; i++)
				{
					Delegate @delegate = invocationList[i];
					if (@delegate.Method == handler.Method && @delegate.Target == handler.Target)
					{
						NewTag.UpdateNewTagEvent -= (NewTag.UpdateNewTagHandler)@delegate;
					}
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Bindings rely on these notifications, including the ones for the computed visibility
		/// properties, which have no setters of their own.
		/// </summary>
		protected void SetChanged(string PropertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
			}
		}

		private string m_TagName;

		private string m_TagType;

		private string m_TagDocument;

		/// <summary>
		/// Dimension starts at 0, so every size field and the dynamic option stay collapsed until a
		/// dimension is chosen.
		/// </summary>
		private int m_Dimension;

		/// <summary>
		/// The sizes start at 1.
		/// </summary>
		private int m_Size1 = 1;

		private int m_Size2 = 1;

		private int m_Size3 = 1;

		private bool m_IsDynamic;

		public delegate void CanSaveNewTagHandler(string docName);

		public delegate void UpdateNewTagHandler(string docName);
	}
}
