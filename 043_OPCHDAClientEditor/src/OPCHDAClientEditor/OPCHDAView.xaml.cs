/*
 * Part of a WPF Grid view for the OPC HDA client editor: it holds the view's working state (undo
 * history, item wrappers and the hosts and text boxes mapped to them, pending selections, tag
 * managers to save) and exposes three events. RefreshEvent and UpdateViewEvent store their
 * handlers in static fields, so every instance shares them, while SelectDocPropertiesEvent is per
 * instance. All three add and remove handlers with a lock-free compare-and-swap loop.
 * RegisterRefreshEvent and UnregisterRefreshEvent sit on top of RefreshEvent so a handler is
 * subscribed at most once. The remote PC text box falls back to "localhost" when left empty.
 */
#region Using Directives
using Editors;
using Editors.Controls;
using Kernel.Logic;
using Kernel.Tag;
using Memento;
using OPCHDAClientEditor.Controls;
using OPCHDAClientEditor.OPCHDAKernel;
using OPCDAClientEditor.Objects.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Threading;
using WPFHelpers.Controls;
using Kernel.Messages;
using Kernel.Helpers;
#endregion Using Directives

namespace OPCHDAClientEditor
{
    /// <summary>
    /// Interaction logic for OPCHDAView.xaml
    /// </summary>
    public partial class OPCHDAView : Grid, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        #region Fields

        UndoRedoHistory<ArrayList> undoHistory;

        ArrayList localItems = new ArrayList();
        private string lastRemotePC = "";

        /// <summary>
        /// Static, so a handler registered through one view stays subscribed for all views until it
        /// is explicitly removed.
        /// </summary>
        static Refresh refreshHandler;

        OpcHdaDllHelper dllHelper;

        public OPCHDADocument m_OPCHDADocument;
        public OPCHDAWrapper wrapper;

        private List<object> toSelect = new List<object>();
        private List<object> boundItems = new List<object>();
        private Dictionary<OPCHDAItemWrapper, WindowsFormsHost> hostsByItem =
            new Dictionary<OPCHDAItemWrapper, WindowsFormsHost>();
        private Dictionary<OPCHDAItemWrapper, PhiTextBox> itemTextBoxes =
            new Dictionary<OPCHDAItemWrapper, PhiTextBox>();

        HDANumberOfValuesValidation hdaValidation = new HDANumberOfValuesValidation();

        /// <summary>
        /// Static like refreshHandler and shared by every view instance.
        /// </summary>
        private static UpdateView updateViewHandler;

        /// <summary>
        /// Per-instance backing field for SelectDocPropertiesEvent.
        /// </summary>
        private SelectDocPropertiesHandler SelectDocProperties;

        private List<IndexOPCHDAItemWrapper> indexedItems = new List<IndexOPCHDAItemWrapper>();
        private bool fillViewAllowed;
        private Dictionary<OPCHDAItemProperties, TGAction> actionByProperty =
            new Dictionary<OPCHDAItemProperties, TGAction>();

        public Dictionary<string, TagManager> managersToSave;
        public Dictionary<ITypeString, string> tagsToUpdateView;

        private int retryCount;
        private int etIndexValue;
        private EditorReference LateHighlightReference;
        private PropertyChangedEventHandler changeNotifier;
        private string lastAction;
        private string savedValue;
        private OPCHDADocProperty docProperty;
        private bool isLoaded;

        #endregion Fields

        #region Events

        /// <summary>
        /// Delegate that will execute in Another Thread refreshing the values
        /// </summary>
        public static event Refresh RefreshEvent
        {
            // Delegates are immutable, so each pass builds a new combined delegate from a
            // snapshot. CompareExchange installs it only if the field still equals that snapshot.
            // Example: the snapshot is A, another thread adds B first, and CompareExchange returns
            // A+B instead of A; the loop then retries and combines A+B with the new value.
            add
            {
                Refresh _tempHandler, _preHandler;

                _tempHandler = refreshHandler;
                do
                {
                    _preHandler = _tempHandler;
                    _tempHandler = System.Threading.Interlocked.CompareExchange(ref refreshHandler, (Refresh)Delegate.Combine(_preHandler, value), _preHandler);
                }
                while (_tempHandler != _preHandler);
            }
            // The same retry loop with Delegate.Remove, which drops the last occurrence of the
            // value. Removing the only handler leaves the field null.
            remove
            {
                Refresh _tempHandler, _preHandler;

                _tempHandler = refreshHandler;
                do
                {
                    _preHandler = _tempHandler;
                    _tempHandler = System.Threading.Interlocked.CompareExchange(ref refreshHandler, (Refresh)Delegate.Remove(_preHandler, value), _preHandler);
                }
                while (_tempHandler != _preHandler);
            }
        }

        /// <summary>
        /// While LogicalCompiler.ValidatingApplication is set, nothing is subscribed.
        /// </summary>
        public void RegisterRefreshEvent(Refresh handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            // Any handler with the same method and target is removed first, so repeated calls leave a single
            // entry instead of stacking duplicates.
            if (refreshHandler != null)
                UnregisterRefreshEvent(handler);
            RefreshEvent += handler;
        }

        public void UnregisterRefreshEvent(Refresh handler)
        {
            if (refreshHandler != null)
            {
                // The loop walks a snapshot array, so removals made through the event change the
                // field but not the array being iterated.
                Delegate[] _invocationList = refreshHandler.GetInvocationList();
                for (int i = 0; i < _invocationList.Length; i++)
                {
                    Delegate _del = _invocationList[i];
                    // Matching is by Method and Target, so the same method bound to another
                    // instance is kept.
                    if (_del.Method == handler.Method && _del.Target == handler.Target)
                    {
                        // Each matching entry triggers its own removal, so if the same handler was
                        // added three times, three passes remove all of them.
                        RefreshEvent -= (Refresh)_del;
                    }
                }
            }
        }

        /// <summary>
        /// Shares the lock-free pattern of RefreshEvent and is static too, so it is visible to all
        /// views.
        /// </summary>
        public static event UpdateView UpdateViewEvent
        {
            add
            {
                UpdateView _tempHandler, _preHandler;

                _tempHandler = updateViewHandler;
                do
                {
                    _preHandler = _tempHandler;
                    _tempHandler = System.Threading.Interlocked.CompareExchange(ref updateViewHandler, (UpdateView)Delegate.Combine(_preHandler, value), _preHandler);
                }
                while (_tempHandler != _preHandler);
            }
            remove
            {
                UpdateView _tempHandler, _preHandler;

                _tempHandler = updateViewHandler;
                do
                {
                    _preHandler = _tempHandler;
                    _tempHandler = System.Threading.Interlocked.CompareExchange(ref updateViewHandler, (UpdateView)Delegate.Remove(_preHandler, value), _preHandler);
                }
                while (_tempHandler != _preHandler);
            }
        }

        /// <summary>
        /// Instance event using the same compare-and-swap add and remove loops, over
        /// SelectDocProperties.
        /// </summary>
        public event SelectDocPropertiesHandler SelectDocPropertiesEvent
        {
            add
            {
                SelectDocPropertiesHandler _tempHandler, _preHandler;

                _tempHandler = SelectDocProperties;
                do
                {
                    _preHandler = _tempHandler;
                    _tempHandler = System.Threading.Interlocked.CompareExchange(ref SelectDocProperties, (SelectDocPropertiesHandler)Delegate.Combine(_preHandler, value), _preHandler);
                }
                while (_tempHandler != _preHandler);
            }
            remove
            {
                SelectDocPropertiesHandler _tempHandler, _preHandler;

                _tempHandler = SelectDocProperties;
                do
                {
                    _preHandler = _tempHandler;
                    _tempHandler =
                        System.Threading.Interlocked.CompareExchange(ref SelectDocProperties, (SelectDocPropertiesHandler)Delegate.Remove(_preHandler, value), _preHandler);
                }
                while (_tempHandler != _preHandler);
            }
        }

        #endregion Events

        public void m_oTextBoxRemotePC_LostFocus(object sender, RoutedEventArgs e)
        {
            // Only a completely empty box is replaced; text made of spaces is left as it is.
            if (m_oTextBoxRemotePC.Text == "")
                m_oTextBoxRemotePC.Valor = "localhost";
        }
    }
}
