using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AvalonDock;
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Helpers;
using Kernel.ProjectInfo;
using Kernel.Tag;

namespace ConfigSuite
{
    /// <summary>
    /// The suite's main window: the project tree (an editor per document type with its documents) and the docking
    /// host of the documents' views, with the output, build, find and log panels below. The editors reach it as their Container and through Application.Current.MainWindow.
    /// </summary>
    public partial class MainWindow : Window, IViewContainer
    {
        private readonly List<IEditor> editors = new List<IEditor>
        {
            new TagsGroupEditor.TGroupEditor(), new DriverEditor.DriverEditor(), new OPCUAClientEditor.OPCUAEditor(),
            new OPCDAClientEditor.OPCDAEditor(), new OPCHDAClientEditor.OPCHDAEditor(), new VXLEditor.VXL_Editor(),
            new DatabaseEditor.DBEditor(), new AlarmsEditor.AEditor(), new HistoryEditor.HistEditor(),
            new EventsEditor.Events_Editor(), new RecipeEditor.RecipeEditor(), new ReportEditor.RepEditor(),
            new TunnelingEditor.TunEditor(), new ScriptEditor.SEditor(), new FunctionLibrary.FunctionLibraryEditor(),
            new ZentaDex.ZentaDexEditor(), new LanguageEditor.LanguageEditor(), new ImagesEditor.ImagesEditor(),
            new SimulationEngine.SimulationEditor(),
        };

        public MainWindow()
        {
            InitializeComponent();
            tabBuild.Header = StringTable.Main_Build_Label;
            tabFind.Header = StringTable.Main_Find_Label;
            TunnelingEditor.TunEditor.InitializeSupportedEditors();
            // The tunnel view offers, besides All and None, the editors whose tags it tunnels between: the communication
            // editors and the simulation.
            foreach (IEditor editor in editors.Where(editor => editor is ICommunicationEditor || editor is SimulationEngine.SimulationEditor))
                TunnelingEditor.TunEditor.SupportedEditors.Add(editor);
            TreeViewItem root = new TreeViewItem { Header = ProjectInfo.Info?.ProjectName ?? StringTable.Main_NavigationTree, IsExpanded = true };
            foreach (IEditor editor in editors)
            {
                editor.Container = this;
                TreeViewItem node = new TreeViewItem { Header = editor.Name, Tag = editor };
                if (!string.IsNullOrEmpty(Paths.Project))
                {
                    editor.InitializeFolder(editor.Path);
                    FillNode(node, editor);
                    if (editor.CanCreateDocument)
                    {
                        MenuItem newItem = new MenuItem { Header = StringTable.Main_Menu_New_Title };
                        newItem.Click += (sender, e) => New(node, editor);
                        node.ContextMenu = new ContextMenu { Items = { newItem } };
                    }
                }
                root.Items.Add(node);
            }
            tvProject.Items.Add(root);
            UpdateNumberOfTags();
        }

        /// <summary>
        /// Lists the documents of an editor under its node.
        /// </summary>
        private void FillNode(TreeViewItem node, IEditor editor)
        {
            node.Items.Clear();
            foreach (string document in editor.GetAllDocuments())
                node.Items.Add(new TreeViewItem { Header = document, Tag = document });
        }

        /// <summary>
        /// Shows the view of a new document the editor creates in its folder; the node lists it once it is saved. A driver
        /// worksheet takes its driver type and channel from its folders (driver type \ channel \ channel.chnl), so a new
        /// one is made in the first channel's folder, where the driver editor's check lets it be saved.
        /// </summary>
        private void New(TreeViewItem node, IEditor editor)
        {
            string folder = editor.Extention != "drv" ? editor.Path : Directory.EnumerateFiles(editor.Path, "*.chnl", SearchOption.AllDirectories)
                .Select(Path.GetDirectoryName).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).FirstOrDefault() ?? editor.Path;
            IView view = editor.CreateView(Paths.FormPath(folder, ""));
            if (view == null)
                return;
            // A view may raise Saved from the thread that wrote the document (the function library's saves run as tasks).
            view.Saved += (sender, e) => Dispatcher.BeginInvoke(new Action(() => FillNode(node, editor)));
            Show(view);
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            ActiveView?.MenuCommand("Save");
        }

        private void SaveAll_Click(object sender, RoutedEventArgs e)
        {
            foreach (IView view in dockManager.DockableContents.OfType<IView>().ToList())
                view.MenuCommand("SaveAll");
            // The editors list their documents again, so a new document saved here is listed under its editor.
            if (!string.IsNullOrEmpty(Paths.Project))
                foreach (TreeViewItem node in ((TreeViewItem)tvProject.Items[0]).Items)
                    FillNode(node, (IEditor)node.Tag);
        }

        private void Undo_Click(object sender, RoutedEventArgs e)
        {
            ActiveView?.Undo();
        }

        private void Redo_Click(object sender, RoutedEventArgs e)
        {
            ActiveView?.Redo();
        }

        private void tvProject_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (tvProject.SelectedItem is TreeViewItem item && item.Tag is string document && item.Parent is TreeViewItem node && node.Tag is IEditor editor)
                Open(editor, document);
        }

        /// <summary>
        /// Shows a document of an editor: its open view, else a new view the editor creates for it. The document is
        /// a name under the editor's folder, or the full path with its extension where the editor lists those (ZentaDex).
        /// </summary>
        public void Open(IEditor editor, string document)
        {
            string path = document.EndsWith("." + editor.Extention) ? document : Paths.FormPath(editor.Path, document) + "." + editor.Extention;
            Show(IsViewOpened(path) ?? editor.CreateView(path));
        }

        private void Show(IView view)
        {
            if (view is DockableContent content)
            {
                if (!dockManager.DockableContents.Contains(content))
                    dockManager.MainDocumentPane.Items.Add(content);
                dockManager.DockableContents.BringToFront(content);
                dockManager.ActiveContent = content;
            }
        }

        public IView ActiveView
        {
            get { return dockManager.ActiveContent as IView; }
        }

        public IView IsViewOpened(string path)
        {
            return dockManager.isOpened(path);
        }

        /// <summary>
        /// The open views of the documents of a channel (the documents in the folder of its .chnl file).
        /// </summary>
        public IList<IView> GetChannelDriversOpened(string channelName)
        {
            string folder = Path.GetDirectoryName(channelName) + Path.DirectorySeparatorChar;
            return dockManager.DockableContents.OfType<IView>().Where(view => view.Document != null && view.Document.Path != channelName
                && view.Document.Path.StartsWith(folder, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        public void UpdateNumberOfTags()
        {
            lblNumberOfTags.Text = StringTable.Tag_Count + ": " + TagManager.TagsMap.Count;
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            dockManager.PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            dockManager.PropertyChanged -= handler;
        }
    }
}
