using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AvalonDock;
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Messages;
using OPCDAClientEditor.DockableWindows;

namespace OPCDAClientEditor
{
    /// <summary>
    /// The view of an OPC DA client document inside its OPCDock (the members the dock calls): the document's server,
    /// host PC and update rate, bound to the document; there is no undo history.
    /// </summary>
    public class OPCDAView : Grid, ICommunicationView, IDisposable
    {
        public delegate void SelectDocPropertiesHandler();
        public event SelectDocPropertiesHandler SelectDocPropertiesEvent;

        private OPCDADocument m_oDocument;
        private GenericDocProperty m_oDocProperty;

        public OPCDAView(OPCDADocument oDocument)
        {
            m_oDocument = oDocument;
            PreviewMouseDown += OPCDAView_PreviewMouseDown;
            StackPanel fields = new StackPanel { DataContext = oDocument };
            foreach (string[] field in new[] { new[] { StringTable.OPCHDAView_Server, "Server" }, new[] { StringTable.OPCHDAView_RemotePC, "RemotePC" }, new[] { "UpdateRate", "UpdateRate" } })
            {
                fields.Children.Add(new Label { Content = field[0] });
                TextBox box = new TextBox();
                box.SetBinding(TextBox.TextProperty, field[1]);
                fields.Children.Add(box);
            }
            Children.Add(fields);
        }

        private void OPCDAView_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A click in the view selects its dock and shows the document's properties.
            var dock = Parent is Grid ? ((Grid)Parent).Parent as OPCDock : Parent as OPCDock;
            if (dock == null)
                return;
            dock.Manager.SelectDocument(dock);
            dock.Activate();
            if (SelectDocPropertiesEvent != null)
                SelectDocPropertiesEvent();
        }

        public FrameworkElement Container => this;

        public IDocument Document
        {
            get { return m_oDocument; }
            set { m_oDocument = value as OPCDADocument; }
        }

        public void MenuCommand(string cmd)
        {
            switch (cmd)
            {
                case "Save":
                case "SaveAll":
                    Document.Save();
                    break;
                case "SaveAs":
                    Document.SaveAs();
                    break;
            }
        }

        public int UndoCount => 0;

        public int RedoCount => 0;

        public void Undo()
        {
        }

        public void Redo()
        {
        }

        public void Highlight(EditorReference reference)
        {
            Keyboard.Focus(this);
        }

        /// <summary>
        /// The view holds no tags grid, so there is nothing to rename.
        /// </summary>
        public void RenameOpenedTagsGrid()
        {
        }

        public IPropertyContainer getPropertyForDoc()
        {
            if (m_oDocProperty == null)
                m_oDocProperty = new GenericDocProperty(m_oDocument);
            return m_oDocProperty;
        }

        public void Dispose()
        {
            PreviewMouseDown -= OPCDAView_PreviewMouseDown;
            // As the other communication views, the view disposes the document it was given.
            if (m_oDocument != null)
            {
                m_oDocument.Dispose();
                m_oDocument = null;
            }
        }
    }
}
