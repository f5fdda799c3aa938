using Editors;
using Kernel;
using Kernel.Messages;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Documents;
using ConfigSuite.Configuration;
using System.Xml.Serialization;
using System;
using EventsEditor.Objects.Properties;
using EventsEditor.DockableWindows;
using System.Collections;
using System.Collections.Generic;
using Memento;
using System.Linq;
using System.Windows.Input;
using System.Diagnostics;
using EventsEditor.Controls;
using WPFHelpers;
using WPFHelpers.DataVirtualization;

namespace EventsEditor
{
    /// <summary>
    /// Interaction logic for EventsView.xaml
    /// </summary>
    public partial class EventsView : ScrollViewer, IView, ISelectable, IDisposable
    {
        private EventsDocument document;

        public IList<Object> m_lsItems;
        private IList<object> changedItems;
        private ArrayList triggerItems;

        EventsHeaderWrapper headerWrapper;
        Dictionary<int, EventsWrapper> wrapperCache = new Dictionary<int, EventsWrapper>();
        EventTagWrapper tagWrapper;

        public List<IndexEventsWrapper> m_listChangedEvents;

        #region Events

        private SelectDocPropertiesHandler selectDocPropertiesHandler;

        public event SelectDocPropertiesHandler SelectDocPropertiesEvent
        {
            add { selectDocPropertiesHandler += value; }
            remove { selectDocPropertiesHandler -= value; }
        }

        #endregion

        private UndoRedoHistory<ArrayList> undoHistory;

        // events
        private EventHandler enableChangedHandler;
        private MouseButtonEventHandler mouseDownHandler;

        private EditorReference editorReference;

        // property
        private EventsDocProperty docProperty;
        private bool isDisposed;
        private bool isBusy;

        /// <summary>
        /// A view built this way has no document, so Enable would fail on it. Key, mouse and
        /// time-format handlers are wired only by the constructor that takes a document.
        /// </summary>
        public EventsView() {
            InitializeComponent();

            // remove the highlight colors which is used to paint the line highlighting
            if(this.Resources.Contains(SystemColors.HighlightBrushKey))
                this.Resources.Remove(SystemColors.HighlightBrushKey);
            if(this.Resources.Contains(SystemColors.ControlBrushKey))
                this.Resources.Remove(SystemColors.ControlBrushKey);
        }

        public EventsView(EventsDocument doc) : this() {
            this.document = doc;

            document.RegisterOnPropertyChanging(new PropertyChangingEventHandler(IgnorePropertyChanging));
            document.RegisterFillViewEvent(new EventsDocument.FillView(OnFillView));

            InitializeComponent();

            headerWrapper = (EventsHeaderWrapper)this.FindResource("eventWrapper");
            headerWrapper.View = this;

            // initialize the undoables control for the undo redo history
            triggerItems = new ArrayList();
            // The history is built over this list, and EnableControl and TriggersList are the
            // controls whose state it covers.
            undoHistory = new UndoRedoHistory<ArrayList>(triggerItems);
            triggerItems.Add((EnableControl));
            triggerItems.Add((TriggersList));

            // Preview events tunnel, so the view sees Delete and mouse clicks before the child
            // controls handle them.
            PreviewKeyDown += new KeyEventHandler(OnPreviewKeyDown);
            PreviewMouseDown += new MouseButtonEventHandler(OnPreviewMouseDown);

            ConfigHelper.RegisterUpdateTimeFormatEvent(new ConfigHelper.UpdateTimeFormatHandler(OnTimeFormatUpdated));
        }

        /// <summary>
        /// Any time-format change refills the whole view from the document.
        /// </summary>
        private void OnTimeFormatUpdated() {
            FillView(document);
        }

        /// <summary>
        /// Delete only acts when the selected item has a generated container. With nothing
        /// selected, or with its container virtualized away, the key passes through untouched.
        /// </summary>
        private void OnPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Sets a ListBoxItem object variable to the selected item in the ListBox
            ListBoxItem selectedItem = TriggersList.ItemContainerGenerator.ContainerFromItem(TriggersList.SelectedItem) as ListBoxItem;
            
            // Checks to see if ListBox item exists (stops null reference exceptions)
            if (selectedItem != null)
            {
                // Process the code only if the delete key is pressed
                if (e.Key != System.Windows.Input.Key.Delete)
                    return;

                // Sets a selectedItemTextBoxsList variable to the list of text boxes in the ListBoxItem
                List<UIElement> selectedItemTextBoxsList = WPFHelpers.WPFHelper.FindAllVisualChildFromTypes<UIElement>(selectedItem, new List<Type> { typeof(System.Windows.Controls.Primitives.TextBoxBase) }).Where(element => !((System.Windows.Controls.Primitives.TextBoxBase)element).IsReadOnly).ToList();

                // Sets a selectedItemDatePickersList variable to the list of DatePickers in the ListBoxItem
                List<UIElement> selectedItemDatePickersList = WPFHelpers.WPFHelper.FindAllVisualChildFromTypes<UIElement>(selectedItem, new List<Type> { typeof(Microsoft.Windows.Controls.DateTimePicker) }).Where(element => element is Microsoft.Windows.Controls.DateTimePicker).ToList();

                // Sets bool flag to see if editing text boxes or DateTime pickers
                bool isEditing = false;

                if (selectedItemTextBoxsList != null)
                {   
                    // For loop to all the text boxes in our selectedItemTextBoxsList and tests to see one has received focus (is being edited)
                    for (int i = 0; i < selectedItemTextBoxsList.Count; i++)
                    {
                        // Sets isEditing to true if the current text box has focus (is being edited) if it hasnt already been set to true
                        isEditing |= selectedItemTextBoxsList[i].IsFocused;
                    }
                }
                if (selectedItemDatePickersList != null)
                { 
                    // For loop to all the DatePickers in our selectedItemDatePickersList and tests to see one has received focus (is being edited)
                    for (int i = 0; i < selectedItemDatePickersList.Count; i++)
                        {
                            // Sets isEditing to true if the current DatePicker has focus (is being edited) if it hasnt already been set to true
                            isEditing |= selectedItemDatePickersList[i].IsFocused;
                            // A DateTimePicker is built from inner controls, so focus usually sits
                            // on one of its parts rather than on the picker. IsKeyboardFocusWithin
                            // catches that case where IsFocused alone would miss it.
                            isEditing |= ((System.Windows.UIElement)selectedItemDatePickersList[i]).IsKeyboardFocusWithin;
                        }
                }
                
                // While a field inside the selected item is being edited, Delete belongs to that
                // field and must not remove the whole event.
                if (isEditing)
                    return;

                RemoveEvent();
            }
        }

        private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e) {
            EventsDock dock;
            // The view is recognized inside an EventsDock either directly or wrapped in a Grid.
            // Under any other parent a click neither activates a dock nor raises
            // SelectDocPropertiesEvent.
            if (base.Parent is Grid)
                dock = (base.Parent as Grid).Parent as EventsDock;
            else
                dock = base.Parent as EventsDock;

            if (dock != null) {

                dock.Activate();

                dock.Manager.SelectDocument(dock);

                // Document properties are requested only after the dock has been activated and
                // selected, and only when a dock was found.
                if (selectDocPropertiesHandler != null)
                    selectDocPropertiesHandler();
            }
        }

        private void OnFillView(EventsDocument e)
        {
            FillView(e);
        }

        public VirtualizingCollection<EventsWrapper> Items
        {
            get
            {
                // Items throws if DataContext holds anything other than this collection type, and
                // returns null while DataContext is unset.
                return (VirtualizingCollection<EventsWrapper>)DataContext;
            }
        }

        #region IView Members

        public string Enable
        {
            get
            {
                return document.Enable;
            }

            set
            {
                document.Enable = value;
            }
        }
        #endregion
    }
}
