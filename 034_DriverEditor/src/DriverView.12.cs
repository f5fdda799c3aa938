/*
 * Opens an SNMP tag integration dialog filled in from the document's properties, then makes the
 * driver's item grid match the tags the user picked, all as one compound undo step. Items whose
 * tag was not picked are removed. Each picked tag is resolved to a tag object and given a comm URI
 * built from its comm fields. It is then added as a new grid item, replacing any item that already
 * has the same tag. Last, the main window's tag count is refreshed and empty rows are tidied up.
 */
using DriverEditor.Objects.Properties;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using Memento;
using MibBrowser.Dialogs;
using RemoveDriverUndo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers.Collections;

namespace DriverEditor
{
    /// <summary>
    /// Interaction logic for DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView
    {
        private void EditTagIntegration()
        {
            // These defaults are used when the matching property is missing; the port changes only
            // if the property's value parses as an int.
            string host = "127.0.0.1";
            int port = 161;
            string community = "";
            string limpdata = "";

            // The host is the value of the outer property that contains a sub-property with a
            // default named param_17, not the value of that nested entry.
            var grupo = m_oDocument.PropsDocument.FirstOrDefault(i => i.SubProperty.Any(x => x.DefaultProperty.Any(p => p.Name == "param_17")));
            if (grupo != null)
                host = grupo.Value;

            var grupo1 = m_oDocument.PropsDocument.FirstOrDefault(i => i.Name.Equals("$totalCallVar"));
            if (grupo1 != null && int.TryParse(grupo1.Value, out int porta))
                port = porta;

            var grupo2 = m_oDocument.PropsDocument.FirstOrDefault(o => o.Name.Equals("param_20"));
            if (grupo2 != null)
                community = grupo2.Value;

            var grupo3 = m_oDocument.PropsDocument.FirstOrDefault(i => i.Name.Equals("param_9"));
            if (grupo3 != null)
                limpdata = grupo3.Value;

            MibBrowser.Dialogs.SnmpTagIntegrationDlg dlg = new MibBrowser.Dialogs.SnmpTagIntegrationDlg(host, port, community, limpdata, Items.ToList());
            bool? result = dlg.ShowDialog();
            // A closed or cancelled dialog (null or false) returns before the undo compound is
            // opened, so nothing changes.
            if (result == null || !result.Value)
                return;

            List<TagIntegrationSnmpItem> itensCollector = dlg.Tags.ToList();
            if (itensCollector == null)
                return;

            undoHistory.BeginCompoundDo();

            // Items with an empty tag are always kept; the rest are dropped when no picked tag has
            // the same name, and the removals run in a second loop rather than during this
            // enumeration.
            List<IDriverItem> tests = new List<IDriverItem>();
            foreach (var item in Items)
            {
                if (string.IsNullOrEmpty(item.Tag))
                    continue;

                if (itensCollector.FirstOrDefault(t => t.TagName == item.Tag) == null)
                {
                    RemoveComm(item);
                    tests.Add(item);
                }
            }

            foreach (var item in tests)
            {
                driverItems.Remove(item);
            }

            foreach (var item in itensCollector)
            {
                // The live runtime tag is preferred; a missing or dummy one falls back to
                // ResolveTag against the dialog's tag document, and tags that still can't be
                // resolved are skipped.
                var collector = TagManager.GetRuntimeTagFromTagName(item.TagName) as ITagComm;
                if (collector == null || TagManager.IsDummyTag(collector as ITag))
                    collector = ResolveTag(item, dlg.TagDocument);

                if (collector == null)
                    continue;

                CommURI comm = new CommURI("");
                comm.Server = Kernel.Helpers.ServerType.ExternalConnection.ToString();
                comm.Group = m_oDocument.FullNameDocument;

                // Each key of fgherP79hZ adds its value, or nothing if absent, followed by ¨; with
                // two keys where only the first has "a", the result is "¨a¨¨".
                string valorizacao = "¨";
                foreach (var itemc in fgherP79hZ)
                {
                    if (item.Comm.ContainsKey(itemc))
                        valorizacao += item.Comm[itemc];
                    valorizacao += "¨";
                }
                comm.Item = valorizacao;

                string topic = null;
                if (collector is ITag tag)
                {
                    // Keeps the text after the last '/': "Area/Pump1" gives "Pump1", and a name
                    // without '/' stays whole because LastIndexOf returns -1.
                    topic = tag.Name.ValueString.Remove(0, tag.Name.ValueString.LastIndexOf('/') + 1);
                }
                else if (collector is TagManager tagManager)
                {
                    topic = Paths.GetParcialPath(tagManager.Name);
                }

                if (string.IsNullOrEmpty(topic))
                    continue;

                // An existing row for the same tag is removed and disposed first, so each tag
                // appears in the grid once.
                var lastOrDefaul = driverItems.FirstOrDefault(i => i.Tag == item.TagName);
                if (lastOrDefaul != null)
                {
                    List<int> idx = new List<int>();
                    idx.Add(driverItems.IndexOf(lastOrDefaul));
                    ConfirmRemoveItems(idx, true);
                    lastOrDefaul.Dispose();
                }

                var newItem = new TagsGridDriverItem(comm.Uri, topic);
                driverItems.Add(newItem);
                undoHistory.Do(new RemoveDriverMemento(gridRows.IndexOf(gridTags), newItem));
                m_oDocument.IsDirty = true;
            }

            var find = Application.Current?.MainWindow as IViewContainer;
            if (find != null)
                find.UpdateNumberOfTags();

            // These run before EndCompoundDo, inside the same compound step.
            RemoveEmptyItems();
            AddDriverItem(true);
            undoHistory.EndCompoundDo();
        }
    }
}
