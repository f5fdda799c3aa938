/*
 * Holds one report's settings and content as a data-contract object, with a public property for
 * each persisted field. The persisted fields are the trigger, output, file name, page layout,
 * enable expression, document bytes, the chart/image/grid collections and the printer settings.
 * Unpersisted dictionaries hold runtime links between table IDs, data grid keys, tables and
 * figures. Most setters act only when the value differs, and then bracket the assignment with
 * SetChanging and SetChanged. While InUndoRedo is true, FileName and IsRelativePath skip those
 * calls. Setting Enable also recompiles the enable text into the shared EnableLogic expression.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Properties;
using Kernel.Tag;
using Microsoft.Windows.Controls;
using WPFHelpers;
using WPFHelpers.Collections;
using ReportEditor.Objects;

namespace ReportEditor
{
    [DataContract(Name = "ReportDocument", Namespace = "ReportEditor", IsReference = true)]
    [KnownType(typeof(LogicalExpr))]
    [KnownType(typeof(MatrixTransform))]
    public partial class ReportDocument : AbstractDocument, IReferencedObject
    {
        #region Members

        /// <summary>
        /// Each persisted field is written under its DataMember Name, not the field name. The field
        /// can be renamed freely, but changing a Name stops older saved documents from loading that
        /// value.
        /// </summary>
        [DataMember(Name = "Trigger")]
        private string triggerText;
        [DataMember(Name = "Output")]
        private eReportOutput output;
        [DataMember(Name = "FileName")]
        private string fileName;
        [DataMember(Name = "Orientation")]
        private eReportOrientation orientation;
        [DataMember(Name = "PageSize")]
        private eReportPageSize pageSize;
        [DataMember(Name = "Enable")]
        private string enable;
        /// <summary>
        /// Saved with the document, so after loading it comes from the stored data rather than from
        /// UpdateEnableLogic. The KnownType for LogicalExpr lets that concrete type be read back
        /// through the interface.
        /// </summary>
        [DataMember(Name = "EnableLogic")]
        private ILogicalExpr enableLogic;
        /// <summary>
        /// Raw bytes behind the FDocument property; nothing in this class interprets them.
        /// </summary>
        [DataMember(Name = "FDocument")]
        private byte[] documentBytes;
        [DataMember(Name = "Charts")]
        private RENRIVANObservableCollectionWpf<ReportEditor.Objects.RChart> charts;
        [DataMember(Name = "Images")]
        private RENRIVANObservableCollectionWpf<ReportEditor.Objects.RImage> images;
        [DataMember(Name = "DataGrids")]
        private RENRIVANObservableCollectionWpf<ReportEditor.Objects.RDataGrid> dataGrids;
        [DataMember(Name = "PrinterSettings")]
        private ReportPrinterSettings printerSettings;
        [DataMember(Name = "IsRelativePath")]
        private bool isRelativePath;

        /// <summary>
        /// Fields without DataMember are not persisted. DataContractSerializer does not run the
        /// constructor, so on a loaded document these keep default values (null dictionaries and
        /// lists) until something assigns them.
        /// </summary>
        private bool isChangeSuppressed;
        private Dictionary<int, Table> parallelTableList;
        private Dictionary<int, Figure> figures;
        private Dictionary<string, Table> dataGridTables;

        private Brush fontColor;
        public RichTextBox TextEditor;
        private bool inUndoRedo;
        private string enabledText;

        private List<string> keptImageNames;

        public bool isCleaningParallelLists = false;

        private Dictionary<System.Windows.Controls.Image, TextPointer> imageAnchors;

        /// <summary>
        /// Static, so one factory serves every ReportDocument instance.
        /// </summary>
        private static LogicalFactory logicalFactory = new LogicalFactory();

        private ILogicalCompiler compiler;
        private bool isDisposed;

        #endregion

        #region Constructors
        public ReportDocument()
            : base()
        {
            // A new document starts with an empty trigger and file name, enable text "TRUE" and
            // relative paths; Output, Orientation and PageSize keep their enum defaults. Enable is
            // set through the field, so UpdateEnableLogic does not run here.
            triggerText = "";
            fileName = "";
            enable = "TRUE";
            parallelTableList = new Dictionary<int, Table>();
            figures = new Dictionary<int, Figure>();
            dataGridTables = new Dictionary<string, Table>();
            keptImageNames = new List<string>();

            images = new RENRIVANObservableCollectionWpf<ReportEditor.Objects.RImage>();
            printerSettings = new ReportPrinterSettings();
            isRelativePath = true;
            dataGrids = new RENRIVANObservableCollectionWpf<RDataGrid>();
            charts = new RENRIVANObservableCollectionWpf<RChart>();

            // Assigns through the FontColor property, so that property's change handling applies
            // even during construction.
            ApplyFontColor(this);

        }

        private void ApplyFontColor(ReportDocument report)
        {
            // Opaque black: alpha 255 with red, green and blue all 0.
            Color colCodeColor = new Color();
            colCodeColor.A = 255;
            colCodeColor.B = 0;
            colCodeColor.G = 0;
            colCodeColor.R = 0;
            report.FontColor = new SolidColorBrush(colCodeColor);
        }

        #endregion

        #region Properties

        /// <summary>
        /// When true, the FileName and IsRelativePath setters store the value without
        /// SetChanging/SetChanged; the other setters ignore this flag.
        /// </summary>
        public bool InUndoRedo
        {
            get { return inUndoRedo; }
            set { inUndoRedo = value; }
        }
        // FontColor (with change notifications) is declared in ReportDocument.TagSearch.cs.

        public string Trigger
        {
            // A null field reads as an empty string, for example after Trigger = null.
            get { return triggerText != null ? triggerText : ""; }
            set
            {
                // Only a real change is reported; assigning the current value does nothing.
                if (triggerText != value)
                {
                    SetChanging("Trigger");
                    triggerText = value;
                    SetChanged("Trigger");
                }
            }
        }
        public eReportOutput Output
        {
            get { return output; }
            set
            {
                if (output != value)
                {
                    SetChanging("Output");
                    output = value;
                    SetChanged("Output");
                }
            }
        }
        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                if (fileName != value)
                {
                    // Outside undo/redo the change is reported; during undo/redo the value is
                    // written silently.
                    if (!InUndoRedo)
                    {
                        SetChanging("FileName");
                        fileName = value;
                        SetChanged("FileName");
                    }
                    else
                    {
                        fileName = value;
                    }
                }
            }
        }
        public eReportOrientation Orientation
        {
            get { return orientation; }
            set
            {
                if (orientation != value)
                {
                    SetChanging("Orientation");
                    orientation = value;
                    SetChanged("Orientation");
                }
            }
        }
        public eReportPageSize PageSize
        {
            get { return pageSize; }
            set
            {
                if (pageSize != value)
                {
                    SetChanging("PageSize");
                    pageSize = value;
                    SetChanged("PageSize");
                }
            }
        }
        public string Enable
        {
            get { return enable != null ? enable : ""; }
            set
            {
                if (enable != value)
                {
                    SetChanging("Enable");
                    enable = value;

                    // Runs between SetChanging and SetChanged, so EnableLogic already holds the
                    // new source when the change is announced.
                    UpdateEnableLogic();

                    SetChanged("Enable");
                }
            }
        }
        public string Enabled
        {
            // Plain text with no notification and no persistence, separate from Enable.
            get { return enabledText; }
            set
            {
                enabledText = value;
            }
        }

        private void UpdateEnableLogic()
        {
            // Created on first use only, named from the compiled group name of FullName and
            // Editor.DocDirectory plus "_Enable", then reused for every later change.
            if (enableLogic == null)
                enableLogic = logicalFactory.CreateExpr(string.Concat(Paths.ReturnCompiledGroupName(this.FullName, Editor.DocDirectory), "_Enable"), false);

            bool boolValue;
            // "TRUE" parses as a bool, so SourceCode becomes "true". Text like "A AND B" fails to
            // parse and is stored as written. A null Enable reads as "", which also fails and
            // gives empty source.
            if (bool.TryParse(Enable, out boolValue))
            {
                ((ILogicalUnit)enableLogic).SourceCode = Enable.ToLower();
                return;
            }

            ((ILogicalUnit)enableLogic).SourceCode = Enable;
        }

        public ILogicalExpr EnableLogic
        {
            get
            {
                // Stays null on a new document until Enable is first changed, unless the document
                // was loaded with a stored expression.
                return enableLogic;
            }
        }
        public byte[] FDocument
        {
            get { return documentBytes; }
            set
            {
                // Arrays compare by reference: a new array with identical bytes still counts as a
                // change, while editing the current array in place is not reported.
                if (documentBytes != value)
                {
                    SetChanging("FDocument");
                    documentBytes = value;
                    SetChanged("FDocument");
                }
            }
        }
        public RENRIVANObservableCollectionWpf<RChart> Charts
        {
            get
            {
                return charts;
            }
            set
            {
                // Compared by reference, so assigning a different collection with the same items
                // still notifies; adding items to the current collection does not go through this
                // setter.
                if (charts != value)
                {
                    SetChanging("Charts");
                    charts = value;
                    SetChanged("Charts");
                }
            }
        }

        public RENRIVANObservableCollectionWpf<RDataGrid> DataGrids
        {
            get
            {
                return dataGrids;
            }
            set
            {
                if (dataGrids != value)
                {
                    SetChanging("DataGrids");
                    dataGrids = value;
                    SetChanged("DataGrids");
                }
            }
        }

        public Dictionary<string, Table> DicDataGrids
        {
            get
            {
                // Returns the live dictionary; entries added or removed by callers bypass the
                // setter and its notifications.
                return dataGridTables;
            }
            set
            {
                if (dataGridTables != value)
                {
                    SetChanging("DataGrid");
                    dataGridTables = value;
                    SetChanged("DataGrid");
                }
            }
        }

        public Dictionary<int, Table> TableDictionary
        {
            get
            {
                // Int keys here are table IDs; like DicDataGrids, the dictionary itself is shared,
                // not copied.
                return parallelTableList;
            }
            set
            {
                if (parallelTableList != value)
                {
                    SetChanging("Tables");
                    parallelTableList = value;
                    SetChanged("Tables");
                }
            }
        }

        public RENRIVANObservableCollectionWpf<RImage> Images
        {
            get
            {
                return images;
            }
            set
            {
                if (images != value)
                {
                    SetChanging("Images");
                    images = value;
                    SetChanged("Images");
                }
            }
        }

        public ReportPrinterSettings RPrinterSettings
        {
            get
            {
                return printerSettings;
            }
            set
            {
                if (printerSettings != value)
                {
                    // Replacing the settings object is reported; changing properties on the
                    // existing object is not seen here.
                    SetChanging("RPrinterSettings");
                    printerSettings = value;
                    SetChanged("RPrinterSettings");
                }
            }
        }

        public bool IsRelativePath
        {
            get
            {
                return isRelativePath;
            }
            set
            {
                if (isRelativePath != value)
                {
                    if (!InUndoRedo)
                    {
                        SetChanging("RelativePath");
                        isRelativePath = value;
                        SetChanged("RelativePath");
                    }
                    else
                    {
                        isRelativePath = value;
                    }
                }
            }
        }

        public Dictionary<int, Figure> TableIDToTableVisual
        {
            get
            {
                // Maps each table ID to the Figure that displays it.
                return figures;
            }
            set
            {
                if (figures != value)
                {
                    SetChanging("TableIDToTableVisual");
                    figures = value;
                    SetChanged("TableIDToTableVisual");
                }
            }
        }


        #endregion

        #region AbstractDocument Members

        public override event EventHandler Saved
        {
            // Empty accessors drop every handler, so subscribing to Saved on this class has no
            // effect.
            add { }
            remove { }
        }

        #endregion

    }
}
