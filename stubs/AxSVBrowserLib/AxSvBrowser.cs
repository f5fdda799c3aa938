// Stand-in for AxSVBrowserLib.AxSvBrowser (the ActiveX item browser of OPC DA/HDA, PI and TCP servers): the browse
// settings are kept. For an OPC DA server (ServerType 0) Browse lists the items the OPC DA stand-in (stubs/SvOpcDA)
// serves in a plain list dialog and selects the one picked; for the other server types it selects nothing.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AxSVBrowserLib
{
    public class AxSvBrowser : Control, ISupportInitialize
    {
        /// <summary>0 OPC DA, 1 OPC HDA, 2 PI, 3 TCP (as BrowserControl sets it).</summary>
        public int ServerType { get; set; }

        public string RemoteServer { get; set; }

        public int AggregateId { get; set; }

        public double TempoInicial { get; set; }

        public double TempoFinal { get; set; }

        public string SelectedItem { get; private set; } = "";

        public AxHost.State OcxState { get; set; }

        public bool Browse(string progId, string currentItem)
        {
            if (ServerType != 0)
                return false;

            var server = new SvOpcDA.Runtime();
            string name = string.IsNullOrEmpty(RemoteServer) ? progId : @"\\" + RemoteServer + @"\" + progId;
            if (!string.IsNullOrEmpty(server.Connect(name, false)))
                return false;
            var items = new List<string>();
            AddItems(server, null, items);
            server.Disconnect();

            using (var dialog = new Form { Text = name, Width = 400, Height = 400, StartPosition = FormStartPosition.CenterParent })
            {
                var list = new ListBox { Dock = DockStyle.Fill };
                list.Items.AddRange(items.ToArray<object>());
                list.SelectedItem = items.Contains(currentItem) ? currentItem : null;
                list.DoubleClick += (s, e) => dialog.DialogResult = DialogResult.OK;
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                dialog.Controls.Add(list);
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                if (dialog.ShowDialog() != DialogResult.OK || list.SelectedItem == null)
                    return false;
                SelectedItem = (string)list.SelectedItem;
                return true;
            }
        }

        private static void AddItems(SvOpcDA.Runtime server, string branch, List<string> items)
        {
            foreach (SvOpcDA.BrowseElement element in server.Browse(branch))
            {
                if (element.IsItem)
                    items.Add(element.ItemID);
                if (element.HasChildren)
                    AddItems(server, element.ItemID, items);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
