/*
 * Represents a report grid as serializable settings and turns them into a WPF flow-document Table
 * through CreateTable. The settings are fonts, heights, alignments, page placement and a
 * PropDataGridConfig with columns, colors, grid lines and the data source. The Table constructor
 * reads such a table back into settings. The built table has one row group: a header row, then
 * rows from caller values, from config.GetTable when Program.IsRuntime is set, or a single sample
 * row. After SetNotificationChanges(true), inner property changes are forwarded through
 * SetChanging and SetChanged, and some config changes rebuild the table.
 */
using ConfigSuite;
using ConfigSuite.AttributeHelper;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using Editors;
using Editors.PropertyObjects;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using WPFHelpers.Collections;

namespace ReportEditor.Objects
{
    /// <summary>
    /// Only the DataMember fields are persisted; the table and figure references are runtime-only
    /// and are rebuilt or reassigned through GetTable and SetTable.
    /// </summary>
    [DataContract(Name = "RDataGrid", Namespace = "ReportEditor")]
    public class RDataGrid : AbstractPropertyContainer
    {

        [DataMember(Name = "Name")]
        private string rectName;
        /// <summary>
        /// Header font; CreateTable multiplies its Size by 1.35 for the cells and the Table
        /// constructor multiplies a cell size by 0.74 and rounds to get it back.
        /// </summary>
        [DataMember(Name = "HeaderFormat")]
        private PropEditFont headerFormat;
        [DataMember(Name = "CellFormat")]
        private PropEditFont fontFormat;
        /// <summary>
        /// Header and cell alignment combos are optional in the stream; OnDeserialized restores
        /// them with their four options, and their indexes seed per-column alignments when the
        /// stream lacks the columnsAligned flag.
        /// </summary>
        [DataMember(Name = "HeaderTextAlignment", IsRequired = false)]
        private PropCombo headerTextAlignment;
        [DataMember(Name = "CellTextAlignment", IsRequired = false)]
        private PropCombo cellTextAlignment;
        [DataMember(Name = "HeaderHeight")]
        private PropEditDouble headerHeight;
        [DataMember(Name = "CellHeight")]
        private PropEditDouble cellHeight;
        [DataMember(Name = "Config")]
        private PropDataGridConfig config;
        /// <summary>
        /// This combo holds the placement of the whole grid on the page, not text alignment:
        /// SetAlign maps its indexes 0, 1 and 2 to page left, center and right. It is exposed as
        /// DataGridAlignment.
        /// </summary>
        [DataMember(Name = "Alignment")]
        private PropCombo textAlignment;
        /// <summary>
        /// True once per-column header and cell alignments exist; a stream without this member
        /// deserializes it as false, which makes OnDeserialized seed the columns from the two
        /// alignment combos.
        /// </summary>
        [DataMember(Name = "UpdatedColumnsAlign")]
        private bool columnsAligned;

        /// <summary>
        /// Built table, not serialized; null after deserialization until GetTable or SetTable sets
        /// it.
        /// </summary>
        private Table table;
        public Figure _figure;
        private bool disposed;

        /// <summary>
        /// Creates a new grid with default formats and an Audit-type config. The type is set first,
        /// then the columns are refreshed, and the table is built last from that column list.
        /// </summary>
        public RDataGrid(String name) : base()
        {
            rectName = "";
            headerFormat = new PropEditFont();
            fontFormat = new PropEditFont();
            headerTextAlignment = new PropCombo();
            cellTextAlignment = new PropCombo();
            headerHeight = new PropEditDouble();
            cellHeight = new PropEditDouble();
            config = new PropDataGridConfig();
            textAlignment = new PropCombo();
            CreateDataGridAlignItems();
            rectName = name;
            SetDefaultFormats();
            config.Type = (int)DataGridType.Audit;
            config.UpdateColumns();
            table = GetTable(true);
        }
        /// <summary>
        /// Takes only the name and a clone of the config from the source; fonts, heights and
        /// alignments get the defaults from SetDefaultFormats. The fresh config created first is
        /// replaced by the clone, so the table is built from the clone.
        /// </summary>
        public RDataGrid(RDataGrid datagrid) : base()
        {
            rectName = "";
            headerFormat = new PropEditFont();
            fontFormat = new PropEditFont();
            headerTextAlignment = new PropCombo();
            cellTextAlignment = new PropCombo();
            headerHeight = new PropEditDouble();
            cellHeight = new PropEditDouble();
            config = new PropDataGridConfig();
            textAlignment = new PropCombo();
            CreateDataGridAlignItems();
            SetDefaultFormats();
            rectName = datagrid.Name;
            config = (PropDataGridConfig)datagrid.config.Clone();
            config.UpdateColumns();
            table = GetTable(true);
        }

        /// <summary>
        /// Fills the placement combo with the TextAlign enum names in declaration order and selects
        /// index 0. An existing combo object is reused, so handlers attached to it by
        /// SetNotificationChanges stay attached when this runs again.
        /// </summary>
        private void CreateDataGridAlignItems()
        {
            if (textAlignment == null)
                textAlignment = new PropCombo();
            List<string> options = new List<string>();
            string[] names = Enum.GetNames(typeof(TextAlign));
            for (int i = 0; i < names.Length; i++)
            {
                options.Add(names[i]);
            }
            textAlignment.Options = options;
            textAlignment.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds settings from an existing Table, the inverse of CreateTable. Column headers and
        /// widths come from the first row, header styling from its first cell, cell styling from
        /// the first cell of the second row, and placement from the parent Figure. A null table
        /// returns right after the property objects are created, leaving the name empty and no
        /// defaults applied.
        /// </summary>
        public RDataGrid(Table table)
        {
            rectName = "";
            headerFormat = new PropEditFont();
            fontFormat = new PropEditFont();
            headerTextAlignment = new PropCombo();
            cellTextAlignment = new PropCombo();
            headerHeight = new PropEditDouble();
            cellHeight = new PropEditDouble();
            config = new PropDataGridConfig();
            textAlignment = new PropCombo();
            if (table == null)
                return;
            SetDefaultFormats();
            // The name comes from Tag, which CreateTable sets to Name; an untagged table is named
            // DataGrid.
            rectName = table.Tag != null ? table.Tag.ToString() : "DataGrid";
            this.table = table;

            //Header columns
            if (this.table.Columns != null && this.table.RowGroups.Count > 0 && this.table.RowGroups.First().Rows.Count > 0 && this.table.RowGroups.First().Rows.First().Cells.Count > 0)
            {
                TableCellCollection headerCells = this.table.RowGroups.First().Rows.First().Cells;
                foreach (TableCell cell in headerCells)
                {
                    int index = headerCells.IndexOf(cell);
                    // A header cell beyond the table's column count is skipped, so every added
                    // column has a width to read.
                    if (this.table.Columns.Count <= index)
                        continue;
                    // Assumes each header cell starts with a Paragraph whose first inline is a
                    // Run, as CreateTable produces; any other content makes these casts throw.
                    string header = ((Run)((Paragraph)cell.Blocks.First()).Inlines.First()).Text;
                    // A header of timestamp or ts, in any case and with surrounding spaces, marks
                    // the column as date-time; for example " TS " matches.
                    bool isDateTime = header.Trim().ToLower().Equals("timestamp") || header.Trim().ToLower().Equals("ts");
                    // The header text serves as both column name and header; the width is
                    // truncated to int, so 120.7 becomes 120.
                    Config.Columns.Add(new DataGridColumn(header, header, string.Empty, (int)this.table.Columns[index].Width.Value, isDateTime, false, 0, "", 1, 0));
                }
            }
            //Header format
            if (this.table.RowGroups.Count > 0 && this.table.RowGroups.First().Rows.Count > 0 && this.table.RowGroups.First().Rows.First().Cells.Count > 0)
            {
                TableCell headerCell = this.table.RowGroups.First().Rows.First().Cells.First();
                Config.HeaderBackground.SelectedBrush = headerCell.Background;
                Config.HeaderForeground.SelectedBrush = headerCell.Foreground;
                HeaderFormat.Family = headerCell.FontFamily.Source;
                // Inverts the 1.35 factor CreateTable applies: a cell font of 16.2 gives
                // Math.Round(11.988) = 12.
                HeaderFormat.Size = Math.Round(headerCell.FontSize * 0.74);
                HeaderFormat.Italic = headerCell.FontStyle.Equals((FontStyle)new FontStyleConverter().ConvertFrom("Italic"));
                HeaderFormat.Bold = headerCell.FontWeight.Equals(FontWeight.FromOpenTypeWeight(700));
                HeaderHeight.Value = headerCell.LineHeight;
                // Maps Left, Center and Right to 0, 1 and 2, and anything else to 3, the inverse
                // of GetCellTextAlignment.
                HeaderTextAlignment.SelectedIndex = headerCell.TextAlignment == TextAlignment.Left ? 0 : headerCell.TextAlignment == TextAlignment.Center ? 1 : headerCell.TextAlignment == TextAlignment.Right ? 2 : 3;
            }
            //Cell format
            if (this.table.RowGroups.Count > 0 && this.table.RowGroups.First().Rows.Count > 1 && this.table.RowGroups.First().Rows[1].Cells.Count > 0)
            {
                TableCell valueCell = this.table.RowGroups.First().Rows[1].Cells.First();
                Config.CellBackground.SelectedBrush = valueCell.Background;
                Config.CellForeground.SelectedBrush = valueCell.Foreground;
                CellFormat.Family = valueCell.FontFamily.Source;
                CellFormat.Size = Math.Round(valueCell.FontSize * 0.74);
                CellFormat.Italic = valueCell.FontStyle.Equals((FontStyle)new FontStyleConverter().ConvertFrom("Italic"));
                CellFormat.Bold = valueCell.FontWeight.Equals(FontWeight.FromOpenTypeWeight(700));
                CellHeight.Value = valueCell.LineHeight;
                CellTextAlignment.SelectedIndex = valueCell.TextAlignment == TextAlignment.Left ? 0 : valueCell.TextAlignment == TextAlignment.Center ? 1 : valueCell.TextAlignment == TextAlignment.Right ? 2 : 3;
            }
            // Runs before the Figure is read, so the anchor-based index set below is not reset to
            // 0 by it.
            CreateDataGridAlignItems();
            Figure figure = this.table.Parent as Figure;
            if (figure != null)
            {
                // PageLeft and PageRight map to 0 and 2; any other anchor maps to 1.
                switch (figure.HorizontalAnchor)
                {
                    case FigureHorizontalAnchor.PageLeft:
                        DataGridAlignment.SelectedIndex = 0;
                        break;
                    case FigureHorizontalAnchor.PageRight:
                        DataGridAlignment.SelectedIndex = 2;
                        break;
                    default:
                        DataGridAlignment.SelectedIndex = 1;
                        break;
                }
            }
            // A table counts as Audit only when its five columns match exactly these headers and
            // widths in this order. For example, a Message width of 121 leaves it as Table.
            Config.Type = (int)DataGridType.Table;
            if (Config.Columns.Count == 5
                && Config.Columns[0].Header == "User" && Config.Columns[0].Width == 50
                && Config.Columns[1].Header == "Action" && Config.Columns[1].Width == 50
                && Config.Columns[2].Header == "Message" && Config.Columns[2].Width == 120
                && Config.Columns[3].Header == "Comment" && Config.Columns[3].Width == 120
                && Config.Columns[4].Header == "Timestamp" && Config.Columns[4].Width == 140)
            {
                Config.Type = (int)DataGridType.Audit;
                Config.Columns[4].IsDateTime = true;
            }
        }

        /// <summary>
        /// Sets the defaults shared by the constructors: Segoe UI 12 for both fonts, the four
        /// localized alignment options for header and cells, and heights of 25. columnsAligned is
        /// set to true, so a grid created this way never takes the alignment seeding path in
        /// OnDeserialized.
        /// </summary>
        private void SetDefaultFormats()
        {
            headerFormat.HorizontalLayout = true;
            headerFormat.Family = "Segoe UI";
            headerFormat.Size = 12;
            headerFormat.UnderlineVisibility = Visibility.Hidden;

            fontFormat.HorizontalLayout = true;
            fontFormat.Family = "Segoe UI";
            fontFormat.Size = 12;
            fontFormat.UnderlineVisibility = Visibility.Hidden;

            headerTextAlignment.Options = new List<string> { StringTable.TextAlignLeft, StringTable.TextAlignCenter, StringTable.TextAlignRight, StringTable.TextAlignJustify };
            cellTextAlignment.Options = new List<string> { StringTable.TextAlignLeft, StringTable.TextAlignCenter, StringTable.TextAlignRight, StringTable.TextAlignJustify };

            headerHeight.Value = 25;
            cellHeight.Value = 25;
            columnsAligned = true;
        }

        /// <summary>
        /// Indexes 0, 1 and 2 give Left, Center and Right; every other value, including negatives,
        /// gives Justify.
        /// </summary>
        private TextAlignment GetCellTextAlignment(int index)
        {
            TextAlignment horiz = TextAlignment.Left;
            switch (index)
            {
                case 0:
                    horiz = TextAlignment.Left;
                    break;
                case 1:
                    horiz = TextAlignment.Center;
                    break;
                case 2:
                    horiz = TextAlignment.Right;
                    break;
                default:
                    horiz = TextAlignment.Justify;
                    break;
            }
            return horiz;
        }
        #region Properties

        [AttributeTooltip("PropertyGrid_Config_HeaderFont")]
        [AttributeDescription("Description_HeaderFont")]
        [AttributeDisplayName("DisplayName_HeaderFont")]
        [AttributeCategory("Category_Configuration")]
        [OrderCategory(1)]
        public PropEditFont HeaderFormat
        {
            get { return headerFormat; }
            set { headerFormat = value; }
        }
        [AttributeCategory("Category_Configuration")]
        [OrderCategory(2)]
        [AttributeDisplayName("DisplayName_CellFont")]
        [AttributeDescription("Description_CellFont")]
        [AttributeTooltip("PropertyGrid_Config_CellsFont")]
        public PropEditFont CellFormat
        {
            get { return fontFormat; }
            set { fontFormat = value; }
        }

        /// <summary>
        /// Hidden from the property grid. The value is filled by the Table constructor and read by
        /// OnDeserialized to seed column alignments.
        /// </summary>
        [Browsable(false)]
        public PropCombo HeaderTextAlignment
        {
            get { return headerTextAlignment; }
            set { headerTextAlignment = value; }
        }
        [Browsable(false)]
        public PropCombo CellTextAlignment
        {
            get { return cellTextAlignment; }
            set { cellTextAlignment = value; }
        }
        [AttributeTooltip("PropertyGrid_Config_HeaderHeight")]
        [AttributeDescription("Description_HeaderHeight")]
        [AttributeDisplayName("DisplayName_HeaderHeight")]
        [OrderCategory(5)]
        [AttributeCategory("Category_Configuration")]
        public PropEditDouble HeaderHeight
        {
            get { return headerHeight; }
            set { headerHeight = value; }
        }

        [AttributeDescription("Description_CellHeight")]
        [AttributeTooltip("PropertyGrid_Config_CellsHeight")]
        [AttributeCategory("Category_Configuration")]
        [AttributeDisplayName("DisplayName_CellHeight")]
        [OrderCategory(6)]
        public PropEditDouble CellHeight
        {
            get { return cellHeight; }
            set { cellHeight = value; }
        }
        [AttributeCategory("Category_Configuration")]
        [OrderAttribute(7)]
        [AttributeDisplayName("DisplayName_TableAlignment")]
        [AttributeDescription("Description_TableAlignment")]
        [AttributeTooltip("PropertyGrid_Config_TableAlignment")]
        public PropCombo DataGridAlignment
        {
            get
            {
                return textAlignment;
            }
            set
            {
                // Assigning the same instance is ignored. A different instance is stored without
                // re-registering handlers; SetNotificationChanges acts on whichever combo the
                // field holds when it is called.
                if (textAlignment == value)
                    return;
                textAlignment = value;
            }
        }

        [AttributeDescription("Description_DataGridConfig")]
        [AttributeTooltip("PropertyGrid_Config_DataGridConfig")]
        [AttributeDisplayName("DisplayName_DataGridConfig")]
        [OrderCategory(8)]
        [AttributeCategory("Category_Configuration")]
        public PropDataGridConfig Config
        {
            get { return config; }
            set { config = value; }
        }
        [Browsable(false)]
        public string Name
        {
            get { return rectName; }
            set
            {
                rectName = value;
            }
        }
        [Browsable(false)]
        public Table Table
        {
            get { return this.table; }
        }

        /// <summary>
        /// With force false, an existing table is returned untouched. Otherwise, or when none
        /// exists, CreateTable refills the same Table object from values, or from GetTableValues
        /// when values is null.
        /// </summary>
        public Table GetTable(bool force, List<List<object>> values = null)
        {
            if (this.table != null && !force)
                return this.table;
            CreateTable(values);
            return this.table;
        }
        /// <summary>
        /// Replaces the table reference without rebuilding it or reading settings from it.
        /// </summary>
        public void SetTable(Table table)
        {
            this.table = table;
        }

        /// <summary>
        /// Builds the table from the settings. Every configured column gets a TableColumn, hidden
        /// ones included, but hidden columns get no header or data cell. Cell borders follow
        /// GridLinesVisibility, and an unlisted visibility value leaves a cell's default thickness.
        /// </summary>
        public Table CreateTable(List<List<object>> values = null)
        {
            double cellSpacing = 0.123456;
            if (this.table == null)
            {
                this.table = new Table();
            }
            // The outer table border is drawn only with all grid lines; the other modes draw lines
            // through cell borders alone.
            this.table.BorderBrush = Brushes.Black;
            if (config.GridLinesVisibility == (int)GridLinesVisibility.All)
            {
                this.table.BorderThickness = new Thickness(0.5);
            }
            else
            {
                this.table.BorderThickness = new Thickness(0);
            }
            // Clearing columns and row groups lets the same Table be rebuilt repeatedly without
            // duplicating content.
            this.table.Columns.Clear();
            this.table.RowGroups.Clear();
            this.table.CellSpacing = cellSpacing;

            this.table.Tag = Name;
            this.table.Name = Name;

            foreach (DataGridColumn c in config.Columns)
            {
                TableColumn tc = new TableColumn();
                // The integer width is converted through its string form, so 120 becomes a fixed
                // pixel GridLength of 120.
                tc.Width = (GridLength)new GridLengthConverter().ConvertFromString(c.Width.ToString());
                this.table.Columns.Add(tc);
            }
            //Header
            this.table.RowGroups.Add(new TableRowGroup());
            TableRow headerRow = new TableRow();
            headerRow.Foreground = config.HeaderForeground.SelectedBrush;
            this.table.RowGroups[0].Rows.Add(headerRow);
            // Counts the visible header cells; below it becomes the minimum number of cells per
            // data row.
            int columnIndex = 0;

            foreach (DataGridColumn item in config.Columns)
            {

                if (item.HideColumn)
                {
                    continue;
                }
                TableCell tc = new TableCell(new Paragraph(new Run(item.Header)));

                tc.BorderBrush = Brushes.Black;
                if (config.GridLinesVisibility == (int)GridLinesVisibility.All)
                {
                    tc.BorderThickness = new Thickness(1);
                }
                else if (config.GridLinesVisibility == (int)GridLinesVisibility.OnlyRows)
                {
                    // The header's bottom edge of 0.5 meets the first data row's top edge of 0.5.
                    tc.BorderThickness = new Thickness(0, 1, 0, 0.5);
                }
                else if (config.GridLinesVisibility == (int)GridLinesVisibility.OnlyColumns)
                {
                    // Outer edges are 1 and inner edges 0.5, so two neighbouring halves form one
                    // line of 1.
                    tc.BorderThickness = new Thickness(columnIndex == 0 ? 1 : 0.5, 0, (columnIndex == config.Columns.Count - 1) ? 1 : 0.5, 0);
                }
                else if (config.GridLinesVisibility == (int)GridLinesVisibility.None)
                {
                    tc.BorderThickness = new Thickness(0);
                }
                tc.Background = config.HeaderBackground.SelectedBrush;
                tc.Foreground = config.HeaderForeground.SelectedBrush;
                tc.FontFamily = new FontFamily(headerFormat.Family);
                // Font size is the configured size times 1.35; for example, 12 becomes 16.2.
                tc.FontSize = headerFormat.Size * 1.35;
                tc.FontStyle = (FontStyle)new FontStyleConverter().ConvertFrom(headerFormat.Italic ? "Italic" : "Normal");
                tc.FontWeight = FontWeight.FromOpenTypeWeight(headerFormat.Bold ? 700 : 400);
                tc.LineHeight = (double)headerHeight.Value;
                tc.TextAlignment = GetCellTextAlignment(item.HeaderAlign);
                headerRow.Cells.Add(tc);
                columnIndex++;
            }
            // Outside runtime, a non-Audit grid whose columns are all hidden, or that has no
            // columns, gets one centered placeholder header cell reading Header.
            if (!Program.IsRuntime)
            {
                if (config.Columns.FirstOrDefault(c => !c.HideColumn) == null && config.Type != (int)DataGridType.Audit)
                {
                    TableCell tc = new TableCell(new Paragraph(new Run("Header")));
                    tc.BorderBrush = Brushes.Black;
                    tc.BorderThickness = new Thickness(1);
                    tc.Background = config.HeaderBackground.SelectedBrush;
                    tc.Foreground = config.HeaderForeground.SelectedBrush;
                    tc.FontFamily = new FontFamily(headerFormat.Family);
                    tc.FontSize = headerFormat.Size * 1.35;
                    tc.FontStyle = (FontStyle)new FontStyleConverter().ConvertFrom(headerFormat.Italic ? "Italic" : "Normal");
                    tc.FontWeight = FontWeight.FromOpenTypeWeight(headerFormat.Bold ? 700 : 400);
                    tc.LineHeight = (double)headerHeight.Value;
                    tc.TextAlignment = TextAlignment.Center;
                    headerRow.Cells.Add(tc);
                }
            }
            TableRowCollection tableRowCollection = this.table.RowGroups[0].Rows;
            // Expects one row per value list, or 1 when values is null or empty. Capacity never
            // drops below the rows already present, so a null values list with only the header row
            // keeps it at 1.
            var expectedRows = (values == null) ? 1 : (values.Count == 0) ? 1 : values.Count;
            tableRowCollection.Capacity = Math.Max(expectedRows, tableRowCollection.Count);

            // The template only holds the data cell style computed once; its properties are copied
            // to each new cell, and it is never added to the table.
            TableCell template = new TableCell();
            template.BorderBrush = Brushes.Black;
            template.Background = config.CellBackground.SelectedBrush;
            template.Foreground = config.CellForeground.SelectedBrush;
            template.FontFamily = new FontFamily(fontFormat.Family);
            template.FontSize = fontFormat.Size * 1.35;
            template.FontStyle = (FontStyle)new FontStyleConverter().ConvertFrom(fontFormat.Italic ? "Italic" : "Normal");
            template.FontWeight = FontWeight.FromOpenTypeWeight(fontFormat.Bold ? 700 : 400);
            template.LineHeight = (double)cellHeight.Value;
            // Filled only when values is null, by passing it by reference through GetTableValues
            // to config.GetTable.
            Dictionary<string, DatabaseManager> usedDBs = new Dictionary<string, DatabaseManager>();

            // Caller values take precedence. An empty list produces no data rows, unlike null,
            // which yields queried or sample data.
            values = (values == null) ? GetTableValues(ref usedDBs) : values;
            int lineIndex = 0;
            foreach (var rows in values)
            {
                TableRow tr = new TableRow();
                // columnIndex only grows across rows. With 3 visible headers and no hidden
                // columns, a row of 5 values gives 5 cells, and a later row of 2 values still gets
                // 5, the last 3 empty.
                columnIndex = Math.Max(columnIndex, rows.Count);
                for (int i = 0; i < columnIndex; i++)
                {
                    // Values are matched to columns by position, so a hidden column drops the
                    // value at its own index; indexes past the configured columns are never
                    // skipped.
                    if (config.Columns.Count > i && config.Columns[i].HideColumn) continue;
                    // Each value is rendered with ToString, so a row must not contain null
                    // entries.
                    TableCell tc = new TableCell(new Paragraph(new Run(rows.Count > i ? rows[i].ToString() : "")));
                    tc.BorderBrush = template.BorderBrush;

                    if (config.GridLinesVisibility == (int)GridLinesVisibility.All)
                    {
                        tc.BorderThickness = new Thickness(1);
                    }
                    else if (config.GridLinesVisibility == (int)GridLinesVisibility.OnlyRows)
                    {
                        // Only the last data row gets a bottom edge of 1; the other rows use 0.5
                        // top and bottom, so shared lines add up to 1.
                        tc.BorderThickness = new Thickness(0, 0.5, 0, lineIndex == values.Count - 1 ? 1 : 0.5);
                    }
                    else if (config.GridLinesVisibility == (int)GridLinesVisibility.OnlyColumns)
                    {
                        tc.BorderThickness = new Thickness(i == 0 ? 1 : 0.5, 0, (i == config.Columns.Count - 1) ? 1 : 0.5, 0);
                    }
                    else if (config.GridLinesVisibility == (int)GridLinesVisibility.None)
                    {
                        tc.BorderThickness = new Thickness(0);
                    }

                    tc.Background = template.Background;
                    tc.Foreground = template.Foreground;
                    tc.FontFamily = template.FontFamily;
                    tc.FontSize = template.FontSize;
                    tc.FontStyle = template.FontStyle;
                    tc.FontWeight = template.FontWeight;
                    tc.LineHeight = template.LineHeight;
                    // Cells past the configured columns keep the default text alignment.
                    if (config.Columns.Count > i)
                    {
                        tc.TextAlignment = GetCellTextAlignment(config.Columns[i].CellAlign);
                    }

                    tr.Cells.Add(tc);
                }
                lineIndex++;
                tableRowCollection.Add(tr);
            }
            return this.table;
        }
        /// <summary>
        /// At runtime, rows come from config.GetTable with the column list, Filter and OrderBy.
        /// Otherwise a single sample row is produced.
        /// </summary>
        public List<List<object>> GetTableValues(ref Dictionary<string, DatabaseManager> usedDBs)
        {
            List<List<object>> list = null;
            if (Program.IsRuntime && config != null)
            {
                string columns = "";
                // Only Audit grids send an explicit column list; for other types the string stays
                // empty.
                if (this.config.Type == (int)DataGridType.Audit && (this.config.Columns).Count > 0)
                {

                    foreach (var col in config.Columns)
                    {
                        // Names are lowercased, each occurrence of timestamp is wrapped in double
                        // quotes, and the names are joined with commas: User and Timestamp give
                        // user, "timestamp".
                        columns += col.Name.ToString().ToLower().Replace("timestamp", "\"timestamp\"") + ", ";
                    }
                    // Drops the trailing comma and space; each column adds at least two
                    // characters, so the check passes whenever a column was added.
                    if (columns.Length > 1)
                        columns = columns.Remove(columns.Length - 2);
                }
                list = config.GetTable(columns, config.Filter, ref usedDBs, config.OrderBy);
            }
            else
            {
                List<object> row = new List<object>();
                list = new List<List<object>>();
                // The sample row has one entry per configured column, hidden ones included,
                // because CreateTable skips hidden columns by index. Date-time columns get the
                // current time in the project format; the others get item0, item1 and so on.
                if (config.Columns.FirstOrDefault(c => !c.HideColumn) != null)
                {
                    for (int i = 0; i < this.config.Columns.Count; i++)
                    {
                        if (this.config.Columns[i].IsDateTime)
                            row.Add(DateTime.Now.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator));
                        else
                            row.Add($"item{i}");
                    }
                }
                else
                    row.Add($"item{0}");

                list.Add(row);
            }
            return list;
        }

        /// <summary>
        /// Parses the number after a DataGrid prefix. DataGrid3 gives 3, and a name without the
        /// prefix gives -1. DataGrid alone or DataGridX gives 0, because a failed TryParse sets the
        /// out value to 0.
        /// </summary>
        public int GetDataGridIndex()
        {
            int index = -1;
            if (!string.IsNullOrEmpty(rectName) && rectName.StartsWith("DataGrid"))
            {
                int.TryParse(rectName.Substring("DataGrid".Length), out index);
            }

            return index;
        }
        public override string getIndex()
        {
            return "ReportGrid.html";
        }

        /// <summary>
        /// Passing true attaches handlers to the placement combo for both changing and changed, and
        /// to config for changed only; false detaches the same pairs.
        /// </summary>
        public void SetNotificationChanges(bool activate)
        {
            if (activate)
            {
                if (textAlignment != null)
                    textAlignment.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnInnerObject_PropertyChanging));
                if (textAlignment != null)
                    textAlignment.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnInnerObject_PropertyChanged));
                if (config != null)
                    config.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnInnerObject_PropertyChanged));
            }
            else
            {
                if (textAlignment != null)
                    textAlignment.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(OnInnerObject_PropertyChanging));
                if (textAlignment != null)
                    textAlignment.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnInnerObject_PropertyChanged));
                if (config != null)
                    config.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(OnInnerObject_PropertyChanged));
            }
        }
        /// <summary>
        /// Applies the placement combo to a figure: 0, 1 and 2 set page left, center and right. Any
        /// other index leaves the anchor unchanged, and a null figure is ignored.
        /// </summary>
        public void SetAlign(Figure fig)
        {
            if (fig == null)
            {
                return;
            }
            int index = DataGridAlignment.SelectedIndex;
            switch (index)
            {
                case 0:
                    fig.HorizontalAnchor = FigureHorizontalAnchor.PageLeft;
                    break;
                case 1:
                    fig.HorizontalAnchor = FigureHorizontalAnchor.PageCenter;
                    break;
                case 2:
                    fig.HorizontalAnchor = FigureHorizontalAnchor.PageRight;
                    break;
            }
        }
        #endregion

        #region Events
        private void OnInnerObject_PropertyChanging(object sender, PropertyChangingEventArgs args)
        {
            SetChanging(args.PropertyName);
        }
        /// <summary>
        /// Any change on the placement combo is reported as DataGridAlignment, whatever inner
        /// property changed. A config change to Type, Table, IsFreeQuery or Path first refreshes
        /// the columns, rebuilds the table and resets placement to index 0. Other names pass
        /// through unchanged.
        /// </summary>
        private void OnInnerObject_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (sender == textAlignment)
            {
                SetChanged("DataGridAlignment");
            }
            else if (sender == config && (args.PropertyName == "Type" || args.PropertyName == "Table" || args.PropertyName == "IsFreeQuery" || args.PropertyName == "Path"))
            {
                config.UpdateColumns();
                table = GetTable(true);
                CreateDataGridAlignItems();
                SetChanged(args.PropertyName);
            }
            else
            {
                SetChanged(args.PropertyName);
            }
        }
        /// <summary>
        /// Data contract deserialization skips constructors, so fields missing from the stream
        /// arrive null; they are rebuilt here with the same defaults SetDefaultFormats uses.
        /// Underline and layout flags are forced on every load, and existing combos keep their
        /// options unless those are empty.
        /// </summary>
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            if (this.headerFormat == null)
            {
                this.headerFormat = new PropEditFont();
                this.headerFormat.Family = "Segoe UI";
                this.headerFormat.Size = 12;
            }
            this.headerFormat.UnderlineVisibility = Visibility.Hidden;
            this.headerFormat.HorizontalLayout = true;

            if (this.fontFormat == null)
            {
                this.fontFormat = new PropEditFont();
                this.fontFormat.Family = "Segoe UI";
                this.fontFormat.Size = 12;
            }
            this.fontFormat.UnderlineVisibility = Visibility.Hidden;
            this.fontFormat.HorizontalLayout = true;

            if (this.headerTextAlignment == null)
                this.headerTextAlignment = new PropCombo();
            if (headerTextAlignment.Options == null || headerTextAlignment.Options.Count == 0)
                headerTextAlignment.Options = new List<string> { StringTable.TextAlignLeft, StringTable.TextAlignCenter, StringTable.TextAlignRight, StringTable.TextAlignJustify };
            if (this.cellTextAlignment == null)
                this.cellTextAlignment = new PropCombo();
            if (cellTextAlignment.Options == null || cellTextAlignment.Options.Count == 0)
                cellTextAlignment.Options = new List<string> { StringTable.TextAlignLeft, StringTable.TextAlignCenter, StringTable.TextAlignRight, StringTable.TextAlignJustify };

            if (this.headerHeight == null)
                this.headerHeight = new PropEditDouble() { Value = 25 };
            if (this.cellHeight == null)
                this.cellHeight = new PropEditDouble() { Value = 25 };

            if (textAlignment == null)
            {
                CreateDataGridAlignItems();
            }
            // Column alignments are seeded from the header and cell combo indexes, then the flag
            // is set, so a grid saved after this load carries true and skips this step.
            if (!columnsAligned)
            {
                if (config != null)
                    config.InitializeColumnsAlign(headerTextAlignment.SelectedIndex, cellTextAlignment.SelectedIndex);
                columnsAligned = true;
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes and clears each property object on the first call; later calls return at the
        /// guard. The table and figure references are left as they are.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;
            if (disposing)
            {
                if (headerFormat != null)
                    headerFormat.Dispose();
                headerFormat = null;
                if (fontFormat != null)
                    fontFormat.Dispose();
                fontFormat = null;
                if (cellTextAlignment != null)
                    cellTextAlignment.Dispose();
                cellTextAlignment = null;
                if (headerTextAlignment != null)
                    headerTextAlignment.Dispose();
                headerTextAlignment = null;
                if (cellHeight != null)
                    cellHeight.Dispose();
                cellHeight = null;
                if (headerHeight != null)
                    headerHeight.Dispose();
                headerHeight = null;
                if (textAlignment != null)
                    textAlignment.Dispose();
                textAlignment = null;
                if (config != null)
                    config.Dispose();
                config = null;
            }
            // The flag is set only after the base class is disposed, so the base runs at most once
            // through this override.
            base.Dispose(disposing);
            disposed = true;
        }
        #endregion
    }
}
