/*
 * Plain data holder for one browse outcome: the selected item string, an aggregate id and the two
 * double values TempoInicial and TempoFinal. BrowserControl.RunBrowse creates one and fills every
 * property from the browser control after a browse.
 */
namespace OPCBrowser
{
    public class BrowseData
    {
        /// <summary>
        /// Stays null until set; RunBrowse always assigns it, using an empty string when the browse
        /// fails.
        /// </summary>
        private string selectedItem;
        private int aggregateId;
        private double tempoInicial;
        private double tempoFinal;

        public string SelectedItem
        {
            get
            {
                return this.selectedItem;
            }
            set
            {
                this.selectedItem = value;
            }
        }

        public int AggregateId
        {
            get
            {
                return this.aggregateId;
            }
            set
            {
                this.aggregateId = value;
            }
        }

        public double TempoInicial
        {
            get
            {
                return this.tempoInicial;
            }
            set
            {
                this.tempoInicial = value;
            }
        }

        public double TempoFinal
        {
            get
            {
                return this.tempoFinal;
            }
            set
            {
                this.tempoFinal = value;
            }
        }

        public BrowseData()
        {
        }
    }
}
