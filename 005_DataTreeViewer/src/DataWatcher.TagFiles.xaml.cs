/*
 * Part of the DataWatcher control that ties tag rows to the tag engine, keeps the host window on
 * top, and saves or loads lists of tag names as plain text files. Both file handlers go through
 * Mock.notification: the dialog must be assigned to it before its Show method runs, and the chosen
 * file name is read from it afterwards. A saved file is a "Tag Name" header line followed by one
 * name per line, which is the format the loader reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Aga.Controls.Tree;
using ConfigSuite.Internationalization;
using WPFHelpers.MockHelper;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;

namespace DataTreeViewer
{
    public partial class DataWatcher : UserControl, Kernel.Tag.IEventHandler,
        System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        private void SubscribeTagEvents(RowStruct row, DataWatcherItemRT item)
        {
            if (row == null || item == null) return;

            // Replaces any earlier event list on the row. If TagSize1 is null, the row ends up
            // with an empty list.
            row.tagEvent = new ();
            ITagEvent te = (ITagEvent)tagEngine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);

            // Info carries the row itself, so the asynchronous handler can find which row the
            // event belongs to.
            te.Info = row;
            te.Handler = this;

            if (item.TagSize1 == null)
                return;

            te.Tag = item.TagSize1.Tag;
            item.TagSize1.Subscribe(te, true, false);

            row.tagEvent.Add(te);
        }

        private void ToggleAlwaysOnTop(object sender, RoutedEventArgs args)
        {
            // A direct Window parent takes precedence over the window found through Mock.
            Window w = Mock.GetWindow(this);
            if (Parent is Window) w = (Window)Parent;
            if (w == null)  return;
            try
            {
                // The flag, the window's Topmost and the menu check are updated together so they
                // stay in step. Any exception is logged and not rethrown.
                alwaysOnTopEnabled = !alwaysOnTopEnabled;
                if (alwaysOnTopEnabled) { w.Topmost = true; AlwaysOnTop.IsChecked = true; }
                else { w.Topmost = false; AlwaysOnTop.IsChecked = false; }
            }
            catch (Exception e)
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, e);
            }
        }

        private void SaveTagNames(object sender, RoutedEventArgs e)
        {
            bool? retVal;
            FileStream file;
            StreamWriter sw;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = StringTable.DataWatcher_SaveFileFilter;

            Mock.notification.saveFileDlg = sfd;

            retVal =  Mock.notification.SaveFileShowDialog();

            if (!retVal.Value) return;

            // FileMode.Create truncates an existing file of the same name.
            file = new FileStream(Mock.notification.saveFileDlgFileName, FileMode.Create, FileAccess.Write);
            sw = new StreamWriter(file);
            sw.WriteLine("Tag Name");

            StringBuilder sb = new();

            // Only items of tree.Items are written, in their order, and rows whose tagName is null
            // or empty are skipped.
            foreach (TreeNode node in tree.Items)
            {

                if (!string.IsNullOrEmpty(((RowStruct)node.Tag).tagName))
                {
                    sb.Append(((RowStruct)node.Tag).tagName);
                    sw.WriteLine(sb.ToString());
                    // Clearing the builder keeps each written line to a single name.
                    sb.Remove(0, sb.Length);
                }
            }

            sw.Close();
            sw = null;
            file.Close();
            file.Dispose();
            file = null;
        }

        private void LoadTagFile(object sender, RoutedEventArgs e)
        {
            bool? retVal;
            FileStream file;
            StreamReader sr;
            string s = null;
            OpenFileDialog sfd = new OpenFileDialog();

            sfd.Filter = StringTable.DataWatcher_LoadFileFilter;
            Mock.notification.openFileDlg = sfd;
            retVal =  Mock.notification.OpenFileShowDialog();

            if (!retVal.Value) return;

            tree.ScrollIntoView(tree.Rows.Last());
            tree.UpdateLayout();

            file = new FileStream(Mock.notification.openFileDlgFileName, FileMode.Open, FileAccess.Read);

            sr = new StreamReader(file);

            List<string> tags = new List<string>();
            while ((s = sr.ReadLine()) != null)
            {
                // Only an exact "Tag Name" line is dropped, so a file from SaveTagNames loads back
                // as its names. Blank lines are kept.
                if (s != "Tag Name") 
                {
                    tags.Add(s); 
                }
            }

            sr.Close();
            file.Close();

            List<DataWatcherItem> items = ViewerTagManager.LoadAllTagsDataWatcher(false, false, tags);
            this.PopulateTree(items);
            tree.RefreshItens();
            tree.ScrollIntoView(tree.Rows.Last());
        }
    }
}
