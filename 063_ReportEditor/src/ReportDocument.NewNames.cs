/*
 * Picks unused default names for charts, images and data grids, and repairs the report after
 * deserialization. Each name generator finds the lowest free numbered name in its own collection.
 * The deserialization hook first replaces missing collections and printer settings, then names
 * blank items, so the generators never scan a null collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Kernel;
using Editors;
using Kernel.Tag;
using WPFHelpers.Collections;

namespace ReportEditor
{
    public partial class ReportDocument : AbstractDocument, IReferencedObject
    {
        public string GetNewChartName()
        {
            // Tries Chart0, Chart1 and so on, and returns the first name not in use. For example,
            // with Chart0 and Chart2 taken it returns Chart1. The comparison is case-sensitive.
            List<string> usedNames = (from c in charts select c.Name).ToList(); string str = ""; int i = 0;
            while (true)
            {
                str = $"Chart{i}"; if (!usedNames.Contains(str)) return str; i += 1;
            }
        }

        public string GetNewImageName()
        {
            List<string> usedNames = (from c in images select c.Name).ToList(); string str = ""; int i = 0;
            while (true)
            {
                str = $"Image{i}"; if (!usedNames.Contains(str)) return str; i += 1;
            }
        }
        public string GetNewDataGridName()
        {
            List<string> usedNames = (from c in dataGrids select c.Name).ToList(); string str = ""; int i = 0;
            while (true)
            {
                str = $"DataGrid{i}";
                if (!usedNames.Contains(str)) return str;
                i += 1;
            }
        }


        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            if (charts == null)
                charts = new RENRIVANObservableCollectionWpf<Objects.RChart>();
            if (images == null)
                images = new RENRIVANObservableCollectionWpf<Objects.RImage>();
            if(dataGrids == null)
                dataGrids = new RENRIVANObservableCollectionWpf<Objects.RDataGrid>();
            if(printerSettings == null)
                printerSettings = new ReportPrinterSettings();
            foreach (var item in charts)
            {
                // Named charts keep their names. Each call rereads the collection, so a name just
                // assigned counts as taken for the next blank chart.
                if (string.IsNullOrEmpty(item.Name))
                {
                    item.Name = GetNewChartName();
                }
            }
            foreach (var item in images)
            {
                if (string.IsNullOrEmpty(item.Name))
                {
                    item.Name = GetNewImageName();
                }
            }
            foreach (var item in dataGrids)
            {
                // Every grid is given a table built from an empty row list before it is named.
                item.CreateTable(new List<List<object>>());
                if (string.IsNullOrEmpty(item.Name))
                {
                    item.Name = GetNewDataGridName();
                }
            }
        }
    }
}
