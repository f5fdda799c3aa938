/*
 * Builds a report editing view around a ReportDocument and its rich text box. The constructor
 * wires document and control events, registers the editable controls and document collections with
 * a compound undo history, loads content and objects, and then sizes the page. Page dimensions
 * come from the document's output, page size and orientation settings, converted from inches to
 * pixels. A mouse-down handler opens a compound undo step that the save handler closes, so the two
 * are meant to run as a pair. Helper methods renumber runs of consecutive decimal lists and step
 * through insertion positions in the flow document.
 */
using AvalonDock;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Editing;
using Editors;
using Kernel;


namespace ReportEditor {
    /// <summary>
    /// Interaction logic for ReportView.xaml
    /// </summary>
    public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable {
        public ReportView(ReportDocument document) {
            // Set the document
            reportDocument = document;
            // Subscribe to the property changed event in order to know when a property has changed
            reportDocument.RegisterOnPropertyChanged(new PropertyChangedEventHandler(ProcessPropertyChanged));
            reportDocument.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnChildPropertyChanging));
            reportDocument.RegisterSaved(new EventHandler(FocusEditor));
            Loaded += ReportView_Loaded;
            PreviewMouseDown += new MouseButtonEventHandler(OnPreviewMouseDownActivate);
            // InitializeComponent must come before any use of rtbReport or BControl, because named
            // XAML elements are null until it runs.
            InitializeComponent();
            rtbReport.TextChanged += new TextChangedEventHandler(OnDocumentTextChanged);
            BControl.Name = EnableControlName;
            // Set the document's rtb in order to load the content and handle event triggers
            reportDocument.TextEditor = rtbReport;
            rtbReport.Document.FontFamily = new FontFamily("Segoe UI");
            rtbReport.Document.FontSize = 16.200000000000003;
            // Initialize the list of all components
            mementoList = new ArrayList();
            // The history is created with the same list instance that is filled below. It is given
            // the controls and the document's chart, table and grid collections.
            undoManager = new ReportCompoundHistory<ArrayList>(mementoList);
            mementoList.Add(m_oTagPickerTrigger);
            mementoList.Add(m_oComboBoxOutput);
            mementoList.Add(m_oPhiTextBoxFilePath);
            mementoList.Add(m_oComboBoxPageSize);
            mementoList.Add(m_oComboBoxOrientation);
            mementoList.Add(BControl);
            mementoList.Add(rtbReport);
            mementoList.Add(m_oRelative);
            mementoList.Add(reportDocument.Charts);
            mementoList.Add(reportDocument.TableDictionary);
            mementoList.Add(reportDocument.DataGrids);
            // We have to load the document here so they can be counted
            reportDocument.LoadFlowDocumentContent();
            rtbReport.PreviewTextInput += new TextCompositionEventHandler(HandleReportTextInput);
            rtbReport.AllowDrop = false;
            RTBReport.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnReportLostKeyboardFocus);
            // Load all objects to the interface
            LoadObjects(false);
            UpdateTableDictionary();
            // The flag is set only after objects and tables are loaded, so it marks the first key
            // press made after construction.
            firstKeyDown = true;
            ApplyPageSettings();
            SyncDatagrids();
            // The caret is placed at the end of the content and layout is forced. Keyboard focus
            // is then cleared so no element holds focus when the view first appears.
            rtbReport.CaretPosition = rtbReport.Document.ContentEnd;
            rtbReport.UpdateLayout();
            Keyboard.ClearFocus();
        }

        private void OnParallelListsChanged(object sender, NotifyCollectionChangedEventArgs e) {
            if (reportDocument.isCleaningParallelLists) {
                return;
            }
        }

        /// <summary>
        /// Auto-complete is detached on focus loss except while its completion list is open.
        /// </summary>
        private void OnReportLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
            if (!isCompletionOpen) {
                DetachAutoComplete();
            }
        }

        /// <summary>
        /// Configure the size depending if it's for printing or just a screen preview
        /// </summary>
        private void ApplyPageSettings() {
            // default to 8.5x11
            Size PageSize = new Size(8.5, 11);
            // A4 (8.27 x 11.69 in) is chosen for every printer output, and for screen output only
            // when A4 is selected. All other cases keep the 8.5 x 11 letter default.
            ReportDocument settings = (ReportDocument)this.Document;
            if (settings.Output == eReportOutput.Printer || (settings.Output == eReportOutput.Screen && settings.PageSize == eReportPageSize.A4)) {
                PageSize = new Size(8.27, 11.69);
            }
            // Convert measurement inches into pixels
            PageSize = ConvertToPixels(PageSize);
            // In landscape the width and height are swapped. For example, letter landscape becomes
            // about 1088 x 839 pixels.
            rtbReport.Document.PageWidth = (settings.Orientation == eReportOrientation.Portrait) ? PageSize.Width : PageSize.Height;
            rtbReport.Document.PageHeight = (settings.Orientation == eReportOrientation.Portrait) ? PageSize.Height : PageSize.Width;
            // The box is made wider than the page by the system scroll bar width, so the page is
            // not narrowed by the vertical scroll bar. The height is fixed at 500.
            this.rtbReport.Width = this.rtbReport.Document.PageWidth + System.Windows.SystemParameters.VerticalScrollBarWidth;
            this.rtbReport.Height = 500;
        }

        private Size ConvertToPixels(Size PageSize) {
            // Inches are multiplied by 96 units per inch and then scaled by 1.85/1.8. For example,
            // 8.5 in gives 816, then about 838.67.
            return new Size(PageSize.Width * 96 * 1.85 / 1.8, PageSize.Height * 96 * 1.85 / 1.8);
        }
        private void BeginUndoOnMouseDown(object sender, MouseButtonEventArgs e) {
            // The flag records that a compound step is open, so that OnSaveRequested ends only a
            // step that was begun.
            isCompoundActive = true;
            undoManager.BeginCompoundDo();
        }

        private void OnSaveRequested(object sender, RoutedEventArgs e) {
            if (undoManager != null && isCompoundActive) {
                // The file name is rewritten for the current relative-path setting before the
                // compound step ends, so the change is recorded inside that step.
                Settings.FileName = Kernel.Helpers.Paths.ChangePathMode(Settings.FileName, Settings.Folder, Settings.IsRelativePath);
                isCompoundActive = false;
                undoManager.EndCompoundDo();
            }
        }

        private void OnPreviewMouseDownActivate(object sender, MouseButtonEventArgs e) {
            ReportEditor.DockableWindows.ReportDock dock;
            // The dock is found either as the direct parent or behind an intermediate Grid. With
            // no dock found, nothing is activated.
            if (Parent is Grid) {
                dock = ((Grid)Parent).Parent as ReportEditor.DockableWindows.ReportDock;
            } else {
                dock = Parent as ReportEditor.DockableWindows.ReportDock;
            }
            if (dock == null) {
                return;
            }
            dock.Activate();
            dock.Manager.SelectDocument(dock);
            // The document-properties handler runs only when nothing is selected in the report
            // text.
            if (selectDocPropertiesHandler != null) {
                if (rtbReport != null && rtbReport.Selection.IsEmpty) {
                    selectDocPropertiesHandler();
                }
            }
        }

        /// <summary>
        /// Gives the decimal lists that follow one another, starting at the given block index, a
        /// continuous numbering. For example, if the previous list starts at 1 with 3 items, this
        /// list starts at 4, and a next list follows after this one's items. Numbering stops at the
        /// first block that is not a decimal list.
        /// </summary>
        private void RenumberFollowingLists(int listCurrentPos) {
            int index = 1;
            Block block;
            Block list;

            int previousPos = listCurrentPos - 1;
            if (previousPos >= 0) {
                list = RTBReport.Document.Blocks.ElementAt(previousPos);
                if (list is List && ((List)list).MarkerStyle == TextMarkerStyle.Decimal) {
                    // Numbering continues from the StartIndex of the preceding decimal list plus
                    // its item count. Each following list then starts after the last item of the
                    // list before it.
                    index = (((List)RTBReport.Document.Blocks.ElementAt(previousPos)).StartIndex) + ((List)list).ListItems.Count;
                }
            }
            for (int i = listCurrentPos; i < RTBReport.Document.Blocks.Count; i++) {
                block = RTBReport.Document.Blocks.ElementAt(i);
                if (!(block is List)) {
                    return;
                }
                if (((List)block).MarkerStyle != TextMarkerStyle.Decimal) {
                    return;
                }
                ((List)block).StartIndex = index;
                index += ((List)block).ListItems.Count;
            }
        }

        /// <summary>
        /// Advances the pointer by up to offset insertion positions. An offset of zero or less
        /// returns the pointer unchanged. The walk stops early at the content end.
        /// </summary>
        private TextPointer GetInsertionPositionAt(int offset, TextPointer from) {
            if (offset == 0)
                return from;
            TextPointer start = from;
            // Keep interating until we reach the end of the FlowDocument
            for (int i = 0; start != null && i < offset; i++) {
                if (start.CompareTo(rtbReport.Document.ContentEnd) == 0)
                    return start;
                TextPointer position = start.GetNextInsertionPosition(LogicalDirection.Forward);
                // When there is no next position, start stays the same but the loop still uses up
                // the remaining count.
                if (position != null)
                    start = position;
            }
            return start;
        }
    }
}
