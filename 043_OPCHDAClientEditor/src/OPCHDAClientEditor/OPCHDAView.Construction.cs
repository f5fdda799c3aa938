/*
 * Builds the OPC HDA editor view and wires it into the editor. The constructor subscribes the view
 * to its document's fill-view event, to assembly resolution, to grid updates and to tag-manager
 * reloads. It then records the main controls in an undo history and makes the list's selection
 * brushes transparent. Several of these callbacks end in RefreshTagItems, which re-serializes the
 * tags, refills the view from the document and logs a warning for each tag that no longer appears.
 * Items reads the list's ItemsSource with a direct cast to a virtualizing collection.
 */
using Editors;
using Kernel.Helpers;
using OPCHDAClientEditor.Controls;
using OPCHDAClientEditor.DockableWindows;
using OPCHDAClientEditor.OPCHDAKernel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Loader;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Media;
using WPFHelpers;
using WPFHelpers.Controls;
using WPFHelpers.DataVirtualization;
using static Kernel.Tag.TagManager;
using static OPCHDAClientEditor.Controls.OPCHDAItemWrapper;

namespace OPCHDAClientEditor
{
    /// <summary>
    /// Interaction logic for OPCHDAView.xaml
    /// </summary>
    public partial class OPCHDAView : System.Windows.Controls.Grid, Editors.IView, Editors.ISelectable, System.IDisposable,
        Editors.ICommunicationView, System.ComponentModel.INotifyPropertyChanged
    {
        public bool CanExecuteFillView { get { return fillViewAllowed; } set { fillViewAllowed = value; } }

        /// <summary>
        /// Constructor
        /// </summary>
        public OPCHDAView(OPCHDADocument doc)
        {
            m_OPCHDADocument = doc;
            // With a null document the view still builds, but it never receives fill-view calls
            // from a document.
            if (m_OPCHDADocument != null)
            {
                this.m_OPCHDADocument.RegisterFillViewEvent(new OPCHDADocument.FillView(HandleFillView));
            }

            InitializeComponent();

            dllHelper = new OpcHdaDllHelper();

            // Resolving is raised only after the default load context fails to find an assembly,
            // so this handler acts as a fallback lookup in the install folder.
            System.Runtime.Loader.AssemblyLoadContext.Default.Resolving += ResolveAssemblyFromInstallPath;
            Editors.Controls.ViewUpdater.RegisterUpdateOpenedViewGridEvent(new Editors.Controls.ViewUpdater.UpdateOpenedViewGrid(OnViewGridUpdated));

            this.BControl.Name = this.EnableControlName;

            SerializeTagItems();

            // The wrapper comes from the XAML resources, so this lookup has to run after
            // InitializeComponent has loaded them.
            this.wrapper = (OPCHDAWrapper)base.FindResource("opcHDAWrapper");
            this.wrapper.View = this;
            this.wrapper.RegisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(OnDocumentPropertyChanged));

            this.m_oTextBoxRemotePC.LostFocus += new RoutedEventHandler(m_oTextBoxRemotePC_LostFocus);
            this.toSelect = new List<object>();
            this.boundItems = new List<object>();
            this.hostsByItem = new Dictionary<OPCHDAItemWrapper, WindowsFormsHost>();
            this.itemTextBoxes = new Dictionary<OPCHDAItemWrapper, PhiTextBox>();

            this.PreviewMouseDown += OnPreviewMouseDown;

            this.RegisterRefreshEvent(new Refresh(RefreshTagItems));
            Kernel.Tag.TagManager.RegisterOnTagManagerReloaded(new OnTagManagerReloadedHandler(RefreshOnUiThread));

            localItems = new System.Collections.ArrayList();
            // The undo history is built over localItems, which then receives the server, remote
            // PC, trigger, action, enable control and list controls.
            undoHistory = new Memento.UndoRedoHistory<System.Collections.ArrayList>(localItems);
            localItems.Add(this.m_oComboBoxServer);
            localItems.Add(this.m_oTextBoxRemotePC);
            localItems.Add(this.m_oTagPickerTrigger);
            localItems.Add(this.m_oComboBoxAction);
            localItems.Add(this.BControl);
            localItems.Add(this.OPCHDAList);

            // ResourceDictionary.Add throws when the key already exists, so any existing entry is
            // removed first.
            if (OPCHDAList.Resources.Contains(System.Windows.SystemColors.HighlightBrushKey))
            {
                OPCHDAList.Resources.Remove(System.Windows.SystemColors.HighlightBrushKey);
            }
            OPCHDAList.Resources.Add(System.Windows.SystemColors.HighlightBrushKey, System.Windows.Media.Brushes.Transparent);
            if (OPCHDAList.Resources.Contains(System.Windows.SystemColors.ControlBrushKey))
            {
                OPCHDAList.Resources.Remove(System.Windows.SystemColors.ControlBrushKey);
            }
            // With both the highlight brush and the inactive control brush set to transparent,
            // selected rows are drawn without the system highlight, whether or not the list has
            // focus.
            OPCHDAList.Resources.Add(System.Windows.SystemColors.ControlBrushKey, System.Windows.Media.Brushes.Transparent);
        }

        /// <summary>
        /// Returns null when there is no name or no matching file, so the load can still fail
        /// normally. For example, a request for "Foo" is resolved only if Paths.InstallPath
        /// contains Foo.dll.
        /// </summary>
        private Assembly ResolveAssemblyFromInstallPath(AssemblyLoadContext context, AssemblyName assemblyName)
        {
            if (assemblyName == null)
            {
                return null;
            }
            string candidatePath = Path.Combine(Paths.InstallPath, assemblyName.Name + ".dll");
            if (!File.Exists(candidatePath))
            {
                return null;
            }
            return context.LoadFromAssemblyPath(candidatePath);
        }

        private void OnViewGridUpdated(string source, string documentPath)
        {
            if (m_OPCHDADocument == null)
            {
                return;
            }
            if (m_OPCHDADocument.FullNameDocument == null)
            {
                return;
            }

            // Forward slashes become backslashes before the ordinal, case-sensitive comparison.
            // For example, "C:/p/a.hda" becomes "C:\p\a.hda". Tags are refreshed only when another
            // document was updated, not this one.
            if (!m_OPCHDADocument.FullNameDocument.Replace("/", "\\").Equals(documentPath))
            {
                RefreshTagItems();
            }
        }

        private void OnPreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            OPCHDADock activeDock;
            // The hosting dock is either the direct parent or, when the view is wrapped in a Grid,
            // the grandparent.
            if ((this).Parent is System.Windows.Controls.Grid)
            {
                activeDock = ((System.Windows.Controls.Grid)((this).Parent)).Parent as OPCHDADock;
            }
            else
            {
                activeDock = (this).Parent as OPCHDADock;
            }
            if (activeDock == null) return;
            ((AvalonDock.ManagedContent)activeDock).Activate();
            ((AvalonDock.ManagedContent)activeDock).Manager.SelectDocument(activeDock);
            if (SelectDocProperties != null)
            {
                SelectDocProperties();
            }
        }

        public void Remote_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            m_oTextBoxRemotePC.SelectAll();
        }

        private void RefreshTagItems()
        {
            // Returns without refilling while the document has unsaved changes.
            if (Document.IsDirty)
            {
                return;
            }

            // Tags are captured before the refill, normalized by dropping "@" and trimming. For
            // example, " @Pump1 " becomes "Pump1".
            var oldITag = new List<string>();
            foreach (var old in this.Items)
            {
                if (!string.IsNullOrEmpty(old.Data.Tag))
                {
                    oldITag.Add(old.Data.Tag.Replace("@", "").Trim());
                }
            }

            SerializeTagItems();
            this.FillView((object)this.Document as OPCHDADocument, false);

            foreach (var old in oldITag)
            {
                bool found = false;
                foreach (var item in this.Items)
                {
                    // ToUpper on both sides makes the match case-insensitive. For example, "pump1"
                    // matches the item tag "@PUMP1".
                    if (item.Data.Tag != null && old.ToUpper() == item.Data.Tag.Replace("@", "").Trim().ToUpper())
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    // Logs one warning for each pre-refresh tag with no match, with "@" put back
                    // in front of the name in the message.
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning,
                        new Kernel.Messages.MessageData(string.Format(ConfigSuite.Internationalization.StringTable.DriverView_TagHasBeenRemoved,
                        "@" + old, (object)Document.Name), Document.Name));
                }
            }
        }

        private void HandleFillView(OPCHDADocument document, bool refresh = false)
        {
            // Always passes false to FillView, whatever refresh value was given.
            FillView(document, false);
        }

        public VirtualizingCollection<OPCHDAItemWrapper> Items
        {
            get
            {
                // A direct cast, so an ItemsSource of another type throws InvalidCastException
                // instead of returning null.
                return (VirtualizingCollection<OPCHDAItemWrapper>)(this.OPCHDAList).ItemsSource;
            }
        }
    }
}
