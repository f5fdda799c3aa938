/*
 * Shows an alarm document's alarm list, its alarm type and its database connection choice in a WPF
 * scroll viewer. The document constructor subscribes to the document's property-changing,
 * property-changed and fill-view notifications, and to mouse, key and selection events on the list
 * box. A mouse press activates the enclosing AlarmsDock and then raises SelectDocPropertiesEvent.
 * Delete removes the selected alarm unless a visible check box in that row has focus. SaveType and
 * DatabaseConnection read and write the document's values, and their getters return 0 or a blank
 * string when no document is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Documents;
using System.Data;
using AlarmsEditor.DockableWindows;
using AlarmsEditor.Objects;
using AlarmsEditor.Objects.Properties;
using AvalonDock;
using ConfigSuite.ProjectSettings;
using Editors;
using Memento;
using Microsoft.Win32;
using Kernel;
using Kernel.Messages;
using WPFHelpers;

namespace AlarmsEditor;

public partial class AlarmView : ScrollViewer, IView, ISelectable, IDisposable
{
    private ADocument document;
    private List<object> alarmItems;
    private HashSet<string> uniqueNames;
    private UndoRedoHistory<ArrayList> undoHistory;
    private ArrayList connectionItems2;
    private List<IndexAlarmWrapper> alarmWrappers;
    private AlarmView.SelectDocPropertiesHandler selectDocProperties;
    private List<string> connectionItems;
    public static bool toOverWrite;
    private EditorReference editorReference;
    private EventHandler changedHandler;
    private AlarmDocProperty documentProperty;
    private MouseButtonEventHandler previewMouseHandler;
    private bool isDisposed;

    /// <summary>
    /// Each accessor is lock-free: it reads the current delegate and builds the combined or reduced
    /// one. CompareExchange stores it only if the field still holds the value that was read;
    /// otherwise the loop retries with the newer value, so concurrent subscribers are not lost.
    /// </summary>
    public event AlarmView.SelectDocPropertiesHandler SelectDocPropertiesEvent
    {
        add
        {
            AlarmView.SelectDocPropertiesHandler propertiesHandler = this.selectDocProperties;
            AlarmView.SelectDocPropertiesHandler comparand;
            do
            {
                comparand = propertiesHandler;
                AlarmView.SelectDocPropertiesHandler updated = (AlarmView.SelectDocPropertiesHandler) Delegate.Combine((Delegate) comparand, (Delegate) value);
                propertiesHandler = Interlocked.CompareExchange<AlarmView.SelectDocPropertiesHandler>(ref this.selectDocProperties, updated, comparand);
            }
            while (propertiesHandler != comparand);
        }
        remove
        {
            AlarmView.SelectDocPropertiesHandler propertiesHandler = this.selectDocProperties;
            AlarmView.SelectDocPropertiesHandler comparand;
            do
            {
                comparand = propertiesHandler;
                AlarmView.SelectDocPropertiesHandler updated = (AlarmView.SelectDocPropertiesHandler) Delegate.Remove((Delegate) comparand, (Delegate) value);
                propertiesHandler = Interlocked.CompareExchange<AlarmView.SelectDocPropertiesHandler>(ref this.selectDocProperties, updated, comparand);
            }
            while (propertiesHandler != comparand);
        }
    }

    public AlarmView()
    {
      // Names are compared case-insensitively under the current culture, so "Alarm1" and "ALARM1"
      // count as the same name.
      this.uniqueNames = new HashSet<string>((IEqualityComparer<string>) StringComparer.CurrentCultureIgnoreCase);
      this.InitializeComponent();
      // Overriding both system brush keys with transparent brushes hides the list's default
      // selection background, focused or not. Each key is removed first because Add throws on a
      // key that already exists.
      if (this.AlarmsListBox.Resources.Contains((object) SystemColors.ControlBrushKey))
        this.AlarmsListBox.Resources.Remove((object) SystemColors.ControlBrushKey);
      this.AlarmsListBox.Resources.Add((object) SystemColors.ControlBrushKey, (object) Brushes.Transparent);
      if (this.AlarmsListBox.Resources.Contains((object) SystemColors.HighlightBrushKey))
        this.AlarmsListBox.Resources.Remove((object) SystemColors.HighlightBrushKey);
      this.AlarmsListBox.Resources.Add((object) SystemColors.HighlightBrushKey, (object) Brushes.Transparent);
    }

    public AlarmView(ADocument document)
      : this()
    {
      this.document = document;
      this.document.RegisterOnPropertyChanging(new PropertyChangingEventHandler(this.HandleDocumentPropertyChanging));
      this.document.RegisterOnPropertyChanged(new PropertyChangedEventHandler(this.HandleAlarmTypePropertyChanged));
      this.document.RegisterFillViewEvent(new ADocument.FillView(this.OnFillView));
      this.AlarmsListBox.PreviewMouseDown += new MouseButtonEventHandler(this.OnAlarmsListPreviewMouseDown);
      this.AlarmsListBox.PreviewKeyDown += new KeyEventHandler(this.OnAlarmsListKeyDown);
      this.AlarmsListBox.SelectionChanged += new SelectionChangedEventHandler(this.OnAlarmsSelectionChanged);
      // The combo box index is the document's alarm type. AlarmTypeSaved records this starting
      // value.
      this.cbAlarmType.SelectedIndex = this.document.AlarmType;
      this.cbConnItem.ItemsSource = (IEnumerable) this.document.ConnectionItems;
      this.cbConnItem.SelectedItem = (object) this.document.DatabaseConnection;
      this.document.AlarmTypeSaved = this.document.AlarmType;
      // Index 0 hides the connection combo box and its label, and any other index shows them.
      // Hidden keeps their layout space.
      this.cbConnItem.Visibility = this.cbAlarmType.SelectedIndex == 0 ? Visibility.Hidden : Visibility.Visible;
      this.lbConnItem.Visibility = this.cbAlarmType.SelectedIndex == 0 ? Visibility.Hidden : Visibility.Visible;
    }

    public int SaveType
    {
      get => this.document != null ? this.document.AlarmType : 0;
      set => this.document.AlarmType = value;
    }

    public List<string> ConnectionItems
    {
      get
      {
        // A cached list is returned only when it is non-empty. Otherwise a new list is built from
        // the project's connection keys on every call and is not stored.
        if (this.connectionItems != null && this.connectionItems.Count != 0)
          return this.connectionItems;
        List<string> stringList = new List<string>();
        foreach (string key in ProjectSettingsHandler.DataBaseConnections.Keys)
          stringList.Add(key);
        return stringList;
      }
      set => this.connectionItems = value;
    }

    public string DatabaseConnection
    {
      get => this.document != null ? this.document.DatabaseConnection : "";
      set
      {
        // The setter writes only on a real change, so assigning the current value leaves the
        // document untouched.
        if (!(this.document.DatabaseConnection != value))
          return;
        this.document.DatabaseConnection = value;
      }
    }

    private void OnAlarmsListKeyDown(object sender, KeyEventArgs e)
    {
      // The container is null when nothing is selected or its item has no generated container. In
      // that case the handler only refreshes the list.
      ListBoxItem container = this.AlarmsListBox.ItemContainerGenerator.ContainerFromItem(this.AlarmsListBox.SelectedItem) as ListBoxItem;
      if (container != null)
      {
        List<UIElement> source = WPFHelper.FindAllVisualChildFromTypes<UIElement>((DependencyObject) container, new List<Type>()
        {
          typeof (CheckBox)
        });
        // The filter delegate is created once and kept in the static
        // ConverterCache.IsVisibleElement for later calls.
        Func<UIElement, bool> func = ConverterCache.IsVisibleElement;
        if (func == null)
        {
          func = new Func<UIElement, bool>(ConverterCache.Default.FilterElement);
          ConverterCache.IsVisibleElement = func;
        }
        List<UIElement> alarmListItemUI = source.Where<UIElement>(func).ToList<UIElement>();
        // When a visible check box in the row has focus, Delete is left to that check box and the
        // alarm is kept.
        if (e.Key == Key.Delete)
        {
          bool checkBoxFocused = false;
          for (int index = 0; index < alarmListItemUI.Count; ++index)
            checkBoxFocused |= alarmListItemUI[index].IsFocused;
          if (!checkBoxFocused)
            this.RemoveAlarm();
        }
      }
      // The refresh runs after every key press, not only after Delete.
      this.RefreshAlarmsList();
    }

    private void OnAlarmsListPreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      // The view may sit directly in an AlarmsDock or in a Grid whose parent is one. With any
      // other parent the handler does nothing.
      AlarmsDock alarmsDock = this.Parent is Grid parent ? parent.Parent as AlarmsDock : this.Parent as AlarmsDock;
      if (alarmsDock == null)
        return;
      alarmsDock.Activate();
      alarmsDock.Manager.SelectDocument((ManagedContent) alarmsDock);
      if (this.selectDocProperties == null)
        return;
      this.selectDocProperties();
    }

    public IDocument Document
    {
      get => (IDocument) this.document;
      // Assigning anything that is not an ADocument leaves the field null.
      set => this.document = value as ADocument;
    }

    public void UpdateData()
    {
      // The only action is to move keyboard focus to the alarm list.
      Keyboard.Focus((IInputElement) this.AlarmsListBox);
    }

    private void OnFillView(ADocument filledDocument)
    {
      this.FillView(filledDocument);
    }
}
