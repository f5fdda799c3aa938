/*
 * Builds the editor view's controls in code and later tears its state down. InitializeComponent
 * makes the opcHDAWrapper resource the DataContext, so every binding below reads and writes that
 * object, then gives each direct child its own grid row. Dispose(bool) does its work at most once,
 * guarded by isLoaded: it disposes the helper, document, wrapper and hosted forms, detaches
 * handlers and empties the shared collections.
 */
using Editors;
using Editors.Controls;
using Kernel.Tag;
using OPCHDAClientEditor.OPCHDAKernel;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Runtime.Loader;
using WPFHelpers.Controls;

namespace OPCHDAClientEditor
{
    /// <summary>
    /// Lógica de interacción para OPCHDAView.xaml
    /// </summary>
    public partial class OPCHDAView : Grid, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        /// <summary>
        /// Assigned in InitializeComponent rather than from XAML.
        /// </summary>
        internal BoolControl BControl;
        internal ComboBox m_oComboBoxServer;
        internal PhiTextBox m_oTextBoxRemotePC;
        internal TagPicker m_oTagPickerTrigger;
        internal ComboBox m_oComboBoxAction;
        internal ListBox OPCHDAList;

        /// <summary>
        /// Must run before these fields are used, including by Dispose. Six direct children result,
        /// since the ListBox sits inside oListGrid, so rows 0–4 get Auto height and row 5, the list
        /// grid, gets Star.
        /// </summary>
        public void InitializeComponent()
        {
            // The view's resources: the header the fields below show and edit, and the number-of-values validation.
            Resources.Add("opcHDAWrapper", new Controls.OPCHDAWrapper());
            Resources.Add("hdaValidation", new Kernel.Helpers.HDANumberOfValuesValidation());
            DataContext = Resources["opcHDAWrapper"];

            BControl = new BoolControl();
            BControl.SetBinding(BoolControl.BCExpressionProperty, new Binding("Enable") { Mode = BindingMode.TwoWay });
            Children.Add(BControl);

            m_oComboBoxServer = new ComboBox();
            m_oComboBoxServer.MouseMove += FinishInitializing;
            m_oComboBoxServer.SetBinding(ItemsControl.ItemsSourceProperty, "Servers");
            m_oComboBoxServer.SetBinding(ComboBox.TextProperty, "Server");
            Children.Add(m_oComboBoxServer);

            m_oTextBoxRemotePC = new PhiTextBox();
            m_oTextBoxRemotePC.GotMouseCapture += Remote_GotFocus;
            m_oTextBoxRemotePC.SetBinding(PhiTextBox.ValorProperty, "RemotePC");
            Children.Add(m_oTextBoxRemotePC);

            m_oTagPickerTrigger = new TagPicker();
            m_oTagPickerTrigger.SetBinding(TagPicker.TagPickerProperty, new Binding("Trigger") { Mode = BindingMode.TwoWay });
            Children.Add(m_oTagPickerTrigger);

            m_oComboBoxAction = new ComboBox();
            m_oComboBoxAction.PreviewMouseDown += OnPreviewMouseDown;
            m_oComboBoxAction.ItemsSource = new[] { "Read", "InsertReplace" };
            m_oComboBoxAction.SetBinding(ComboBox.TextProperty, "Action");
            Children.Add(m_oComboBoxAction);

            Grid oListGrid = new Grid();
            oListGrid.SizeChanged += OnSizeChanged;
            Children.Add(oListGrid);

            OPCHDAList = new ListBox();
            OPCHDAList.SelectionChanged += OnSelectionChanged;
            oListGrid.Children.Add(OPCHDAList);

            // One row per field; the item list takes the rest.
            for (int i = 0; i < Children.Count; i++)
            {
                RowDefinitions.Add(new RowDefinition { Height = i < Children.Count - 1 ? GridLength.Auto : new GridLength(1, GridUnitType.Star) });
                SetRow(Children[i], i);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // After the first call isLoaded is true, so any later call returns at once.
            if (isLoaded)
                return;

            // When false, only the flag below is set and no managed object is touched.
            if (disposing)
            {
                dllHelper.Dispose();
                // AssemblyLoadContext.Default is static and outlives the view, so a handler left
                // attached would keep this instance reachable.
                AssemblyLoadContext.Default.Resolving -= ResolveAssemblyFromInstallPath;
                m_oTextBoxRemotePC.LostFocus -= m_oTextBoxRemotePC_LostFocus;
                PreviewMouseDown -= OnPreviewMouseDown;
                UnregisterRefreshEvent(RefreshTagItems);
                Kernel.Tag.TagManager.UnregisterOnTagManagerReloaded(RefreshOnUiThread);

                if (undoHistory != null)
                {
                    undoHistory.Clear();
                    undoHistory = null;
                }

                if (localItems != null)
                {
                    localItems.Clear();
                    localItems = null;
                }

                if (m_OPCHDADocument != null)
                {
                    // The fill-view handler is detached before the document is disposed.
                    m_OPCHDADocument.UnregisterFillViewEvent(HandleFillView);
                    m_OPCHDADocument.Dispose();
                    m_OPCHDADocument = null;
                }

                if (wrapper != null)
                {
                    wrapper.UnregisterOnPropertyChanged(OnDocumentPropertyChanged);
                    wrapper.Dispose();
                    wrapper = null;
                }

                if (hostsByItem != null)
                {
                    // Hosted forms are owned here and disposed before the map is cleared.
                    foreach (var oForm in hostsByItem.Values)
                        oForm.Dispose();
                    hostsByItem.Clear();
                    hostsByItem = null;
                }

                if (itemTextBoxes != null)
                {
                    itemTextBoxes.Clear();
                    itemTextBoxes = null;
                }

                if (indexedItems != null)
                {
                    indexedItems.Clear();
                    indexedItems = null;
                }

                if (toSelect != null)
                {
                    toSelect.Clear();
                    toSelect = null;
                }

                if (boundItems != null)
                {
                    boundItems.Clear();
                    boundItems = null;
                }

                if (actionByProperty != null)
                {
                    // It is the keys of actionByProperty that get disposed, not the values.
                    foreach (var oAction in actionByProperty)
                        oAction.Key.Dispose();
                    actionByProperty.Clear();
                    actionByProperty = null;
                }

                if (tagsToUpdateView != null)
                {
                    tagsToUpdateView.Clear();
                    tagsToUpdateView = null;
                }

                if (managersToSave != null)
                {
                    managersToSave.Clear();
                    managersToSave = null;
                }

                lastRemotePC = null;
                savedValue = null;
                lastAction = null;
                LateHighlightReference = null;
                hdaValidation = null;
            }

            // Set on both paths, so the guard above also covers a call with disposing false.
            isLoaded = true;
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {

        }

        private void RaiseRefresh()
        {
            // Forwards to RefreshTagItems, the same method registered and unregistered as the
            // refresh event handler.
            RefreshTagItems();
        }
    }
}
