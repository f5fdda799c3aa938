/*
 * Wraps an AxSvBrowser ActiveX control in a hidden user control and offers one browse call per
 * server kind. Each public method first sets the control's ServerType code, then either browses
 * directly or hands over to RunBrowse. RunBrowse loads the server, aggregate and time values into
 * the control, browses, and copies the control's state into a BrowseData. The control keeps its
 * properties between calls, so the type must be set before browsing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AxSVBrowserLib;

namespace OPCBrowser
{
    public class BrowserControl : UserControl
    {
        private IContainer components;
        private AxSvBrowser svBrowser;

        public BrowserControl()
        {
            this.InitializeComponent();
            // Hidden right after setup; callers use the control through its methods.
            base.Visible = false;
        }

        public string Browse(string server, string progid, string currentItem)
        {
            this.svBrowser.ServerType = 0;
            // Unlike RunBrowse, this path leaves AggregateId and the two time values as the last
            // call set them.
            this.svBrowser.RemoteServer = server;
            if (!this.svBrowser.Browse(progid, currentItem))
            {
                return "";
            }
            return this.svBrowser.SelectedItem;
        }

        public BrowseData BrowsePI(string server, string progid, string currentItem, int aggregateId, double tempoInicial, double tempoFinal)
        {
            this.svBrowser.ServerType = 2;
            return this.RunBrowse(server, progid, currentItem, aggregateId, tempoInicial, tempoFinal);
        }

        public BrowseData BrowseTCP(string server, string progid, string currentItem, int aggregateId, double tempoInicial, double tempoFinal)
        {
            this.svBrowser.ServerType = 3;
            return this.RunBrowse(server, progid, currentItem, aggregateId, tempoInicial, tempoFinal);
        }

        public BrowseData BrowseHDA(string server, string progid, string currentItem, int aggregateId, double tempoInicial, double tempoFinal)
        {
            this.svBrowser.ServerType = 1;
            return this.RunBrowse(server, progid, currentItem, aggregateId, tempoInicial, tempoFinal);
        }

        /// <summary>
        /// Sets the same ServerType 1 as BrowseHDA and passes aggregateId through unchanged.
        /// </summary>
        public BrowseData BrowseHDAWithoutAggregate(string server, string progid, string currentItem, int aggregateId, double tempoInicial, double tempoFinal)
        {
            this.svBrowser.ServerType = 1;
            return this.RunBrowse(server, progid, currentItem, aggregateId, tempoInicial, tempoFinal);
        }

        /// <summary>
        /// Relies on the caller having set ServerType first. Values are read back from the control
        /// after Browse rather than echoed from the arguments, so the result holds whatever the
        /// control has at that point. A failed browse still returns them, with SelectedItem empty.
        /// </summary>
        private BrowseData RunBrowse(string server, string progid, string currentItem, int aggregateId, double tempoInicial, double tempoFinal)
        {
            this.svBrowser.RemoteServer = server;
            this.svBrowser.AggregateId = aggregateId;
            this.svBrowser.TempoInicial = tempoInicial;
            this.svBrowser.TempoFinal = tempoFinal;
            BrowseData result = new BrowseData();
            if (this.svBrowser.Browse(progid, currentItem))
            {
                result.SelectedItem = this.svBrowser.SelectedItem;
            }
            else
            {
                result.SelectedItem = "";
            }
            result.AggregateId = this.svBrowser.AggregateId;
            result.TempoInicial = this.svBrowser.TempoInicial;
            result.TempoFinal = this.svBrowser.TempoFinal;
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BrowserControl));
            this.svBrowser = new AxSvBrowser();
            ((ISupportInitialize)this.svBrowser).BeginInit();
            this.SuspendLayout();
            this.svBrowser.Enabled = true;
            this.svBrowser.Location = new Point(0, 0);
            this.svBrowser.Name = "SvBrowser";
            this.svBrowser.OcxState = (AxHost.State)resources.GetObject("RenrivanBrowser.OcxState");
            this.svBrowser.Size = new Size(42, 30);
            this.svBrowser.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.svBrowser);
            this.Name = "BrowserControl";
            this.Size = new Size(44, 32);
            ((ISupportInitialize)this.svBrowser).EndInit();
            this.ResumeLayout(false);
        }
    }
}
