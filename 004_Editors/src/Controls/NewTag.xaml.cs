/*
 * A modal WPF dialog that collects a new tag's name, type, target document, dimension, sizes and
 * dynamic flag through bindable properties, then creates the tag with TagManager. The OK path
 * checks the document, the type and whether the name is already taken. It then raises the static
 * CanSaveNewTagEvent, calls TagManager.SaveNewTag, and on success raises UpdateNewTagEvent,
 * refreshes the main window's tag count and closes with DialogResult true. Static
 * Register/Unregister helpers stop a handler from being subscribed twice. The Visibility
 * properties are derived from Dimension and IsDynamic, and they show or hide the size and dynamic
 * inputs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPFHelpers.Dialogs;
using Kernel.Tag;
using ConfigSuite.Internationalization;
using WPFHelpers;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for NewTag.xaml
    /// </summary>
    public partial class NewTag : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// The event is static, so its subscribers are shared by every NewTag instance and outlive
        /// any single dialog. It is raised with the chosen document before the save is attempted.
        /// </summary>
        public delegate void CanSaveNewTagHandler (string tagDocument);
        public static event CanSaveNewTagHandler CanSaveNewTagEvent;

        /// <summary>
        /// Also static, but raised only after TagManager.SaveNewTag reports success.
        /// </summary>
        public delegate void UpdateNewTagHandler (string tagDocument);
        public static event UpdateNewTagHandler UpdateNewTagEvent;
    

        //Construtores
        public NewTag()
        {
            // The sizes start at 1 and are written straight to the fields, so the bound size
            // inputs show 1 when the window first appears.
            size1 = 1;
            size2 = 1;
            size3 = 1;

            InitializeComponent();
            // Handling keys at the preview stage lets Enter and Escape be seen before the child
            // controls handle them.
            PreviewKeyDown += NewTag_OnPreviewKeyDown;
            ConfigurationHelper.SetWindowImage(this, "Suite");

            ///Set default document
            if (AvailableDocs.Contains("TAGS"))
                TagDocument = "TAGS";
            else
                TagDocument = AvailableDocs.FirstOrDefault();
        }
        
        /// <summary>
        /// Chains to the default constructor so the sizes and default document are set before the
        /// name is prefilled.
        /// </summary>
        public NewTag(string tName)
            : this()
        {
            TagName = tName;
        }
        
        private void NewTag_OnOk(object sender, RoutedEventArgs e)
        {
            // The count refresh below is skipped when there is no current Application or when its
            // main window does not implement IViewContainer.
            IViewContainer mw = ((Application.Current == null) ? null : Application.Current.MainWindow) as IViewContainer;

            // The getters never return null, so these Length checks cannot throw. TagDocument is
            // empty when AvailableDocs is empty, because FirstOrDefault then yields null.
            if (TagDocument.Length == 0)
            {
                CustomMessageBox.Show(this, StringTable.NewTag_SelectDocument, StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (TagType.Length == 0)
            {
                CustomMessageBox.Show(this, StringTable.NewTag_SelectType, StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            /// verifica se o tag existe.
            if (TagManager.TagsMap.ContainsKey(TagName.ToUpper ()))
            {
                // The name is upper-cased before the lookup, so "pump1" is checked as "PUMP1". The
                // message shows the name as typed.
                CustomMessageBox.Show(this, string.Format(StringTable.NewTag_NameAlreadyExist, TagName));
                return;
            }

            // A NewTagException thrown by a CanSaveNewTag handler or by the save is swallowed
            // here, which leaves the dialog open with no message.
            try
            {
                // Holds the instance lock across the notification, the save and the close.
                lock (this)
                {
                    if (CanSaveNewTagEvent != null)
                        CanSaveNewTagEvent(TagDocument);

                    string msg = "";
                    // On failure, msg carries the error text by reference. An empty msg means
                    // nothing is shown and the dialog simply stays open.
                    if (TagManager.SaveNewTag(TagName, TagType, TagDocument, Dimension,
                        Size1, Size2, Size3, IsDynamic, ref msg))
                    {
                        if (UpdateNewTagEvent != null)
                            UpdateNewTagEvent(TagDocument);

                        if (mw != null)
                            mw.UpdateNumberOfTags();

                        Thread.Sleep(100);
                        // DialogResult true tells the caller of ShowDialog that a tag was created.
                        DialogResult = true;
                        Close();
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(msg))
                        {
                            CustomMessageBox.Show(Window.GetWindow(this), msg, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }
                    }
                }
            }
            catch (NewTagException)
            {
            }
        }

        private void NewTag_OnCancel(object sender, RoutedEventArgs e)
        {
            // DialogResult false tells the caller that no tag was created.
            DialogResult = false;
            Close();
        }

        private void NewTag_OnPreviewKeyDown(object sender, KeyEventArgs e) 
        {
            if (e.Key == Key.Enter)
            {
                // Enter triggers OK only when the OK button is enabled and focus is not in a size
                // box (S1–S3) or on a combo box item. In those places Enter is left to the
                // control.
                if (btnOk.IsEnabled && !S1.IsFocused && !S2.IsFocused && !S3.IsFocused
                    && !(e.OriginalSource is ComboBoxItem))
                {
                    e.Handled = true;
                    NewTag_OnOk(sender, e);
                }
                // Returning here stops an Enter key from falling through to the Escape check.
                return;
            }
            // Escape cancels whatever control has focus.
            if (e.Key == Key.Escape)
            {
                NewTag_OnCancel(sender, e);
            }
        }

        //Methods
        public IList<string> AvailableDocs
        {            
            get {
                // A new list is built on every read from the keys of TagManager.Managers.
                // "SystemTags" is skipped by a case-insensitive comparison, so it can never be
                // offered as a target document.
                IList<string> docs = new List<string>();
                
                foreach (KeyValuePair<string,TagManager> pair in TagManager.Managers)
                {
                    if (pair.Key.ToUpper () != "SystemTags".ToUpper ())
                        docs.Add(pair.Key);
                }
                
                return docs;
            }
        }

        //----------------------------------------------------------------------------------------
        #region - Variaveis de propriedade -

            private string tagName;
            private string tagType;
            private string tagDocument;
            /// <summary>
            /// Dimension starts at 0, so all size inputs and the dynamic option start collapsed.
            /// </summary>
            private int dimension;
            private int size1;
            private int size2;
            private int size3;
            private bool isDynamic;

        #endregion

        //----------------------------------------------------------------------------------------
        #region - Propriedades -
                
            public string TagName
            {
                get
                {
                    // Null is mapped to an empty string, so callers and bindings never see null.
                    if (tagName != null)
                        return tagName;
                    return "";
                }
                set
                {
                    this.tagName = value;
                    this.SetChanged("TagName");
                }
            }

            public string TagType
            {
                get
                {
                    if (this.tagType != null)
                        return this.tagType;
                    return "";
                }
                set
                {
                    this.tagType = value;
                    this.SetChanged("TagType");
                }
            }

            public string TagDocument
            {
                get
                {
                    if (this.tagDocument != null)
                        return this.tagDocument;
                    return "";
                }
                set
                {
                    this.tagDocument = value;
                    this.SetChanged("TagDocument");
                }
            }

            public int Dimension
            {
                get
                {
                    return this.dimension;
                }
                set
                {
                    // Acts only on a real change. It clears IsDynamic and then notifies every
                    // derived visibility. For example, going from 1 to 2 collapses the dynamic
                    // option and shows S1 and S2.
                    if (this.dimension != value)
                    {
                        // IsDynamic is reset because it only applies to one dimension, and a stale
                        // true would keep S1 hidden.
                        this.IsDynamic = false;
                        this.dimension = value;
                        this.SetChanged("Dimension");
                        this.SetChanged("S1Visibility");
                        this.SetChanged("S2Visibility");
                        this.SetChanged("S3Visibility");
                        this.SetChanged("DynamicVisibility");
                    }
                }
            }

            public int Size1
            {
                get
                {
                    return this.size1;
                }
                set
                {
                    this.size1 = value;
                    this.SetChanged("Size1");
                }

            }

            public int Size2
            {
                get {
                    return this.size2;
                }
                set
                {
                    this.size2 = value;
                    this.SetChanged("Size2");
                }
            }

            public int Size3
            {
                get
                {
                    return this.size3;
                }
                set
                {
                    this.size3 = value;
                    this.SetChanged("Size3");
                }
            }

            public bool IsDynamic
            {
                get
                {
                    return this.isDynamic;
                }
                set
                {
                    // S1Visibility is notified as well because a dynamic tag hides the first size
                    // input.
                    this.isDynamic = value;
                    this.SetChanged("IsDynamic");
                    this.SetChanged("S1Visibility");
                }
            }

            public Visibility S1Visibility
            {
                get
                {
                    // With Dimension 1 and IsDynamic true, S1 is collapsed. S2 needs at least 2,
                    // and S3 needs exactly 3.
                    if (this.Dimension >= 1 && !this.IsDynamic)
                        return Visibility.Visible;
                    return Visibility.Collapsed;
                }
            }

            public Visibility S2Visibility
            {
                get
                {
                    if (this.Dimension >= 2)
                        return Visibility.Visible;
                    return Visibility.Collapsed;
                }
            }

            public Visibility S3Visibility
            {
                get
                {
                    if (this.Dimension == 3)
                        return Visibility.Visible;
                    return Visibility.Collapsed;
                }
            }

            public Visibility DynamicVisibility
            {
                get
                {
                    // The dynamic option is offered only for one-dimensional tags.
                    if (this.Dimension == 1)
                        return Visibility.Visible;
                    return Visibility.Collapsed;
                }
            }

            public IList<string> TagTypes
            {
                get 
                {
                    // Reads TagFactory.TagTypes on every access and does not cache it.
                    return TagFactory.TagTypes;
                }
            }

        #endregion

        //----------------------------------------------------------------------------------------
        #region - Regras do bind -

            public static void RegisterCanSaveNewTag(CanSaveNewTagHandler handler)
            {
                // Removes any earlier matching subscription first, so registering the same method
                // on the same target twice does not call it twice.
                if (CanSaveNewTagEvent != null)
                    UnregisterCanSaveNewTag(handler);
                CanSaveNewTagEvent += handler;
            }

            public static void UnregisterCanSaveNewTag(CanSaveNewTagHandler handler)
            {
                if (CanSaveNewTagEvent != null)
                {
                    // GetInvocationList returns a snapshot array, so removing subscriptions inside
                    // the loop does not disturb the iteration. Delegates match when both Method
                    // and Target are equal, so two separately created delegates for the same
                    // instance method count as one.
                    foreach (var item in CanSaveNewTagEvent.GetInvocationList())
                    {
                        if(item.Method == handler.Method && item.Target == handler.Target)
                            CanSaveNewTagEvent -= handler;   
                    }
                }
            }

            public static void RegisterUpdateNewTag(UpdateNewTagHandler handler)
            {
                if (UpdateNewTagEvent != null)
                    UnregisterUpdateNewTag(handler);
                UpdateNewTagEvent += handler;
            }

            public static void UnregisterUpdateNewTag(UpdateNewTagHandler handler)
            {
                if (UpdateNewTagEvent != null)
                {
                    foreach (var item in UpdateNewTagEvent.GetInvocationList())
                    {
                        // Removes the matched delegate taken from the invocation list itself.
                        if(item.Method == handler.Method && item.Target == handler.Target)
                            UpdateNewTagEvent -= (UpdateNewTagHandler)item;   
                    }
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            protected void SetChanged(string PropertyName)
            {
                // The null check skips raising the event when nothing is bound or subscribed.
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
                }
            }

        #endregion

    }
}
