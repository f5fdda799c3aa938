/*
 * Declares part of the state held by the ReportView scroll viewer: a rich text box, the document
 * it works with, a private report document and a data grid reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows;
using Editors;
using ReportEditor.Objects;
using System.Windows.Controls.DataVisualization.Charting;
using ConfigSuite;
using System.Windows.Shapes;
using Microsoft.Win32;
using WPFHelpers;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using List = System.Windows.Documents.List;
using Path = System.IO.Path;
using Point = System.Windows.Point;
using System.Printing;
using System.Windows.Media.Effects;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace ReportEditor
{
    public partial class ReportView: ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
    {
        /// <summary>
        /// Auto-property with a public setter; it stays null until a caller assigns it.
        /// </summary>
        public RichTextBox RTBReport { get; set; }
        public IDocument Document { get; set; }
        /// <summary>
        /// Starts null, so it must be assigned before use.
        /// </summary>
        private ReportDocument reportDocument = null;
        /// <summary>
        /// A public field, not a property, so callers read and write it directly; it starts null.
        /// </summary>
        public RDataGrid _selectedDataGrid = null;
    }
}
