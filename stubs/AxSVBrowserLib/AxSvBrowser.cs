// Stand-in for AxSVBrowserLib.AxSvBrowser (the ActiveX item browser of OPC DA/HDA, PI and TCP servers): the browse
// settings are kept; there is no browser dialog, so Browse selects nothing and returns false.
using System.ComponentModel;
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
            return false;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
