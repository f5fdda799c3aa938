/*
 * Edits a tag through a clone in a WPF window. The constructor picks the public properties whose
 * ShowOnTagViewer attribute has Show set, clones the tag, and builds one TagViewerItem row per
 * picked property from the clone. Each cell edit is validated, written into the clone with
 * ChangePropertyValue, and then the whole table is re-read from the clone. Saving copies only rows
 * marked HasChanged onto the original tag, saves the TagManager given to OpenTagViewer if there is
 * one, and raises the static UpdateViewEvent with the changed rows. Cancel only closes the window,
 * so the original tag is untouched until a save.
 */
using ConfigSuite.AttributeHelper;
using ConfigSuite.Configuration;
using Kernel.Alarm;
using Kernel.Helpers;
using Kernel.Tag;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using WPFHelpers;
using WPFHelpers.Controls;
using WPFHelpers.Dialogs;
using WPFHelpers.MockHelper;

namespace Editors.Controls
{
    public partial class TagViewer : Window
    {
        #region Events and Register Handlers
        public delegate void UpdateView(object sender, IEnumerable items);

        /// <summary>
        /// Static, so every TagViewer raises to the same subscribers, and the event keeps each
        /// handler's target referenced until it is unregistered.
        /// </summary>
        public static event UpdateView UpdateViewEvent;

        /// <summary>
        /// Any handler with the same method and target is removed before adding, so registering one
        /// handler twice still leaves a single subscription and one notification per save.
        /// </summary>
        public static void RegisterUpdateView(UpdateView handler)
        {
            if (UpdateViewEvent != null)
            {
                UnregisterUpdateView(handler);
            }

            UpdateViewEvent += handler;
        }

        public static void UnregisterUpdateView(UpdateView handler)
        {
            if (UpdateViewEvent != null)
            {
                var handlerarr = UpdateViewEvent.GetInvocationList();

                // The loop walks the array returned by GetInvocationList, so removing from the
                // event inside it does not disturb the iteration.
                foreach (var del in handlerarr)
                {
                    if (del.Method == handler.Method &&
                        del.Target == handler.Target)
                    {
                        UpdateViewEvent -= (UpdateView)del;
                    }
                }
            }
        }
        #endregion

        #region Members
        /// <summary>
        /// Name of the tag captured at construction; at save it is the fallback used to find the
        /// tag again when the original has no Name.
        /// </summary>
        private string _SearchTag = "";
        /// <summary>
        /// The tag passed in; it only receives values in btnSave_Click and may be replaced there by
        /// a looked-up tag.
        /// </summary>
        private ITag _oEffectiveConfigTag = null;
        /// <summary>
        /// Editable copy that every row reads from and every cell edit writes to.
        /// </summary>
        private ITag _oClonedEffectiveConfigTag = null;
        /// <summary>
        /// Property names whose ShowOnTagViewer attribute has Show set; only these become rows.
        /// </summary>
        private List<string> _shownProperties = new List<string>();
        /// <summary>
        /// Rows bound as the window's DataContext; the same instance is kept for the whole life of
        /// the window.
        /// </summary>
        private List<TagViewerItem> _lProperties = new List<TagViewerItem>();
        /// <summary>
        /// Set only by OpenTagViewer; while null, saving applies changes without calling Save on a
        /// manager.
        /// </summary>
        private TagManager _tagManager = null;
        private ObservableCollection<string> _validServerTypes = new ObservableCollection<string>();

        #endregion

        #region Constructors
        public TagViewer(ITag oTag) : base()
        {
            InitializeComponent();
            try
            {
                _shownProperties = new List<string>();
                // Attributes are looked up on the runtime type of the tag, so subclasses can show
                // properties that the declared ITag type lacks.
                foreach (var oProperty in oTag.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    var oShowOnTagViewerAttribute = AttibuteHelpers.GetCustomAttribute<ShowOnTagViewerAttribute>(oTag.GetType(), oProperty, true);
                    if (oShowOnTagViewerAttribute != null && oShowOnTagViewerAttribute.Show)
                        _shownProperties.Add(oProperty.Name);
                }
                _oEffectiveConfigTag = oTag;
                _SearchTag = _oEffectiveConfigTag.Name.ValueString;
                // The clone must exist before InitializeTagViewer, because rows and validators are
                // built from it rather than from the original.
                _oClonedEffectiveConfigTag = (ITag)_oEffectiveConfigTag.Clone();
                InitializeTagViewer();
                DataContext = _lProperties;

                foreach (string sServer in CommURI.Servers)
                {
                    _validServerTypes.Add(sServer);
                }
            }
            catch (Exception)
            {
                throw;
            }
            ConfigurationHelper.SetWindowImage(this, "Suite");
        }
        #endregion

        #region Properties
        public ObservableCollection<string> ValidServerTypes
        {
            get
            {
                // Temporary URI used only to read the clone's current server; it is disposed
                // before the getter returns.
                ICommURI oCommUri = new CommURI("");
                oCommUri.Server = _oClonedEffectiveConfigTag.CommUri.Server;
                oCommUri.Group = _oClonedEffectiveConfigTag.CommUri.Group;
                oCommUri.Item = _oClonedEffectiveConfigTag.CommUri.Item;
                // OPCHDA is offered only for numeric tags.
                if (_oClonedEffectiveConfigTag is ITagNumeric)
                {
                    // The getter changes the shared list on each read, adding or removing entries
                    // to match the clone at that moment.
                    if (!_validServerTypes.Contains(ServerType.OpcHDA.ToString()))
                        _validServerTypes.Add(ServerType.OpcHDA.ToString());
                }
                else if (_validServerTypes.Count != Enum.GetValues(typeof(ServerType)).Length - 1)
                {
                    // Reached only for non-numeric tags when the list count differs from the
                    // number of ServerType values minus one; with five ServerType values, for
                    // instance, a list of four skips this block.
                    if (_validServerTypes.Contains(ServerType.OpcHDA.ToString()))
                        _validServerTypes.RemoveAt(_validServerTypes.IndexOf(ServerType.OpcHDA.ToString()));
                    // A non-numeric clone still on OpcHDA has its Comm reset to an empty URI; this
                    // reaches the original only if the Comm row is later marked changed.
                    if (oCommUri.Server == ServerType.OpcHDA.ToString())
                    {
                        ICommURI oEmptyUri = new CommURI("");
                        _oClonedEffectiveConfigTag.Comm.Value = oEmptyUri.Uri;
                        oEmptyUri.Dispose();
                        oEmptyUri = null;
                    }
                }
                // PI is dropped whenever it is not installed, whatever the tag type.
                if (_validServerTypes.Contains(ServerType.PI.ToString()) && !ConfigHelper.HasPIInstalled)
                {
                    _validServerTypes.RemoveAt(_validServerTypes.IndexOf(ServerType.PI.ToString()));
                }
                oCommUri.Dispose();
                oCommUri = null;
                return _validServerTypes;
            }
            set
            {
                _validServerTypes = value;
            }
        }

        public Dictionary<string, List<string>> Groups
        {
            get
            {
                // A new dictionary is built on each read; Add throws if two supported editors
                // share a ComboName. The setter discards its value.
                Dictionary<string, List<string>> groups = new Dictionary<string, List<string>>();
                foreach (IEditor oEditor in AbstractEditor.SupportedServers)
                {
                    groups.Add(oEditor.ComboName, oEditor.Groups.ToList());
                }
                return groups;
            }
            set
            {
            }
        }

        public Visibility TagSettingsVisibility
        {
            get
            {
                return Visibility.Visible;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Open the TagViewer
        /// </summary>
        /// <param name="tm"></param>
        public void OpenTagViewer(TagManager tm)
        {
            // A null manager does nothing: the window is not shown.
            if (tm != null)
            {
                _tagManager = tm;
                // Owner must implement IViewContainer; it is asked whether the manager's .tg file
                // is open in a view.
                IView View = (Owner as IViewContainer).IsViewOpened(Paths.AppendTagsPath($"{tm.Name}.tg"));
                // While that view has unsaved edits the viewer stays closed and a message naming
                // the manager is shown instead.
                if (View != null &&
                    View.Document.IsDirty)
                {
                    CustomMessageBox.Show(string.Format(ConfigSuite.Internationalization.StringTable.TagsGrid_TagsModifiedError, tm.Name));
                    return;
                }
                else
                {
                    // The window is shown modally through the Mock notification helper, so this
                    // call returns after the window closes.
                    Mock.notification.genericWindow = this;
                    Mock.notification.GenericShowDialog();
                }
            }
        }
        /// <summary>
        /// Initialize the tagviewer UI.
        /// </summary>
        public void InitializeTagViewer()
        {
            try
            {
                var reflector = new ObjectReflector(_oClonedEffectiveConfigTag);
                var visibleProperties = reflector.GetPropertyNames();
                // Moves AtomicName and then Name to the front, giving Name first and AtomicName
                // second. If either is missing, IndexOf gives -1, RemoveAt throws, and the outer
                // catch leaves the table empty.
                visibleProperties.RemoveAt(visibleProperties.IndexOf("AtomicName"));
                visibleProperties.Insert(0, "AtomicName");
                visibleProperties.RemoveAt(visibleProperties.IndexOf("Name"));
                visibleProperties.Insert(0, "Name");
                foreach (var sProperty in visibleProperties)
                {
                    var oTagViewerItem = new TagViewerItem(sProperty);
                    try
                    {
                        // A property that fails to read is still added as a row, with its Value
                        // left at whatever TagViewerItem starts with.
                        oTagViewerItem.Value = reflector.GetPropertyValue<object>(sProperty);

                        // For numeric tags the five bound-related properties get
                        // AcceptValueEngExpression as their validator; other rows are not
                        // range-checked here.
                        if (_oClonedEffectiveConfigTag is ITagNumeric &&
                            (sProperty.Equals("InitialValue") ||
                             sProperty.Equals("MinEng") ||
                             sProperty.Equals("MaxEng") ||
                             sProperty.Equals("MinValue") ||
                             sProperty.Equals("MaxValue")))
                        {
                            oTagViewerItem.AcceptValueEvent += AcceptValueEngExpression;
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // Items are built for every reflected property, but only the shown ones are
                    // kept.
                    if (_shownProperties.Contains(sProperty))
                        _lProperties.Add(oTagViewerItem);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles the value changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void TagViewewItem_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // The sender is a control inside the grid; its DataGridCell supplies the row item.
            // Edits from outside a cell are ignored.
            DataGridCell cell = WPFHelper.GetVisualParent<DataGridCell>(sender as Visual);
            if (cell == null)
                return;
            TagViewerItem oItem = cell.DataContext as TagViewerItem;
            // Only TagProperty values are validated here; CommURI, alarms and plain values go
            // straight to the clone.
            if (oItem.Value is Kernel.Tag.TagProperty)
            {
                oItem.ValidateValue((oItem.Value as TagProperty).ValueScript);
                if (!oItem.AcceptValue)
                {
                    // A rejected value is not written. Re-reading the table puts the clone's value
                    // back into the row, while AcceptValue stays false, so Save reports the error.
                    UpdateTable();
                    return;
                }
            }
            // The edit lands in the clone first; HasChanged is what later selects this row for
            // copying onto the original.
            ChangePropertyValue(oItem, _oClonedEffectiveConfigTag);
            oItem.HasChanged = true;
            UpdateTable();
        }
        /// <summary>
        /// Update the tag viewer table
        /// </summary>
        private void UpdateTable()
        {
            try
            {
                var reflector = new ObjectReflector(_oClonedEffectiveConfigTag);
                reflector.GetPropertyNames();
                foreach (var oItem in _lProperties)
                {
                    try
                    {
                        // Each row's Value is replaced by a fresh read from the clone, so derived
                        // changes made by the tag itself also appear.
                        oItem.Value = reflector.GetPropertyValue<object>(oItem.Property);
                    }
                    catch (Exception)
                    {
                    }
                }
                // Setting DataContext to the same list would not notify the bindings, so it is
                // cleared first to force WPF to rebind every row.
                DataContext = null;
                DataContext = _lProperties;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// changes the temporary tag property values from the gui
        /// </summary>
        /// <param name="oItem"></param>
        /// <param name="oTag"></param>
        public static void ChangePropertyValue(TagViewerItem oItem, ITag oTag)
        {
            // Used both for cell edits on the clone and, at save, for the original tag. Composite
            // values are copied field by field into the target's existing objects instead of
            // replacing them.
            var reflector = new ObjectReflector(oTag);
            if (oItem.Value is Kernel.Tag.TagProperty)
            {
                // Only the script text is copied, so the target keeps its own TagProperty
                // instance.
                reflector.GetPropertyValue<TagProperty>(oItem.Property).ValueScript = ((TagProperty)oItem.Value).ValueScript;
                return;
            }
            if (!(oItem.Value is AbstractAlarm))
            {
                // CommURI values are copied through their Uri string alone.
                if (oItem.Value is CommURI)
                {
                    reflector.GetPropertyValue<CommURI>(oItem.Property).Uri = ((CommURI)oItem.Value).Uri;
                    return;
                }
                Type type = typeof(ObjectReflector);
                // For any other value, SetPropertyValue is called with the value's runtime type as
                // its generic argument, since that type is known only at run time.
                MethodInfo method = type.GetMethod("SetPropertyValue").MakeGenericMethod(new Type[] { oItem.Value.GetType() });
                object[] args = new object[]
                {
                        oItem.Property,
                        oItem.Value
                };
                method.Invoke(reflector, args);
                return;
            }
            // Every alarm gets Message and Priority copied; the checks below then copy only the
            // fields of the matching alarm subtype.
            reflector.GetPropertyValue<AbstractAlarm>(oItem.Property).Message.ValueString = ((AbstractAlarm)oItem.Value).Message.ValueString;
            reflector.GetPropertyValue<AbstractAlarm>(oItem.Property).Priority.ValueInt = ((AbstractAlarm)oItem.Value).Priority.ValueInt;
            if (!(oItem.Value is LimitAlarm))
            {
                if (oItem.Value is FreezeAlarm)
                {
                    reflector.GetPropertyValue<FreezeAlarm>(oItem.Property).DeadBand.ValueScript = ((FreezeAlarm)oItem.Value).DeadBand.ValueScript;
                    reflector.GetPropertyValue<FreezeAlarm>(oItem.Property).Time.ValueScript = ((FreezeAlarm)oItem.Value).Time.ValueScript;
                    return;
                }
                if (oItem.Value is DeviationAlarm)
                {
                    reflector.GetPropertyValue<DeviationAlarm>(oItem.Property).Variance.ValueScript = ((DeviationAlarm)oItem.Value).Variance.ValueScript;
                    reflector.GetPropertyValue<DeviationAlarm>(oItem.Property).TimeToLevelUp.ValueScript = ((DeviationAlarm)oItem.Value).TimeToLevelUp.ValueScript;
                    return;
                }
                // An alarm of any other subtype keeps only the Message and Priority copied above.
                if (!(oItem.Value is WatchDogAlarm))
                {
                    return;
                }
                reflector.GetPropertyValue<WatchDogAlarm>(oItem.Property).Time.ValueScript = ((WatchDogAlarm)oItem.Value).Time.ValueScript;
                return;
            }
            else
            {
                reflector.GetPropertyValue<LimitAlarm>(oItem.Property).Limit.ValueScript = ((LimitAlarm)oItem.Value).Limit.ValueScript;
            }
        }

        /// <summary>
        /// Close the window on click in "Cancel" button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clicked in Save, it updates the tag in the manager
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Any rejected row blocks the save: only the first error is shown, and the window
            // stays open.
            var errors = from a in _lProperties.Cast<TagViewerItem>()
                         where !a.AcceptValue
                         select a;

            if (errors.Count() > 0)
            {
                CustomMessageBox.Show(this, errors.First().ErrorMessage);
                return;
            }
            // Deferred query, so it is evaluated each time it is enumerated, both while applying
            // the changes and in the event's handlers.
            var changes = from a in _lProperties.Cast<TagViewerItem>()
                          where a.HasChanged
                          select a;

            // If the original has lost its Name, the tag is looked up again by the captured name
            // with every "@" removed. A lookup that fails leaves the original in place.
            if (_oEffectiveConfigTag.Name == null)
            {
                GeneralTagEnumerator oGeneralEnumerator = new GeneralTagEnumerator(_SearchTag.Replace("@", ""), null);
                if (oGeneralEnumerator.MoveNext() &&
                    oGeneralEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
                {
                    _oEffectiveConfigTag = (object)oGeneralEnumerator.FindTag(oGeneralEnumerator.Current) as ITag;
                }
                oGeneralEnumerator.Dispose();
            }

            // Reached as null only when the lookup result is not an ITag; then the window stays
            // open and nothing is saved.
            if (_oEffectiveConfigTag == null)
                return;

            string sTagName = _oEffectiveConfigTag.Name != null ? _oEffectiveConfigTag.Name.ValueString : _SearchTag;
            // Exactly one leading "@" is put on the name after removing any it had. If that name
            // does not resolve, nothing is copied, but the window still closes.
            TagEnumerator oEnumerator = new TagEnumerator("@" + sTagName.Replace("@", ""), null);
            if (oEnumerator.MoveNext() &&
                oEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
            {
                new ObjectReflector(_oEffectiveConfigTag);
                // Changed rows hold values read from the clone, so this copies the clone's current
                // state of each changed property onto the original.
                foreach (var oItem in changes)
                {
                    ChangePropertyValue(oItem, _oEffectiveConfigTag);
                }
                if (_tagManager != null)
                {
                    _tagManager.Save();
                }
                RaiseUpdateView(changes);
            }
            oEnumerator.Dispose();
            Close();
        }

        /// <summary>
        /// Notifies the registered views about the changed tag.
        /// </summary>
        /// <param name="changes"></param>
        private void RaiseUpdateView(IEnumerable changes)
        {
            if (UpdateViewEvent != null)
            {
                // The sender is the tag that received the changes, which may be the looked-up tag
                // rather than the one passed to the constructor.
                UpdateViewEvent.Invoke(_oEffectiveConfigTag, changes);
            }
        }
        #endregion Methods
        /// <summary>
        /// Validator for numeric bound properties: value must be a ScriptVar and viewerItem.Value
        /// the clone's TagProperty, otherwise the casts throw. It returns false and fills
        /// ErrorMessage when the value is out of range.
        /// </summary>
        private bool AcceptValueEngExpression(TagViewerItem viewerItem, object value)
        {
            bool result = true;
            TagProperty tagProperty = (TagProperty)viewerItem.Value;
            ITagNumeric tagNumeric = (ITagNumeric)_oClonedEffectiveConfigTag;
            ScriptVar newValue = (ScriptVar)value;
            ScriptVar maxValue;
            ScriptVar minValue;

            // Picks the bounds by object identity against the clone's own property instances, so
            // viewerItem.Value must be the instance read from the clone.
            if (ReferenceEquals(tagProperty, _oClonedEffectiveConfigTag.InitialValue))
            {
                // InitialValue must lie between the clone's current MinValue and MaxValue.
                maxValue = (ScriptVar)tagNumeric.MaxValue.ValueReal;
                minValue = (ScriptVar)tagNumeric.MinValue.ValueReal;
            }
            else if (ReferenceEquals(tagProperty, tagNumeric.MaxValue))
            {
                // MaxValue may go up to the type's MAX_VALUE but not below the current MinValue.
                maxValue = tagNumeric.MAX_VALUE;
                minValue = (ScriptVar)tagNumeric.MinValue.ValueReal;
            }
            else
            {
                // Every other hooked property (MinValue, MinEng, MaxEng) is bounded by the type's
                // MIN_VALUE and the current MaxValue.
                minValue = tagNumeric.MIN_VALUE;
                maxValue = (ScriptVar)tagNumeric.MaxValue.ValueReal;
            }
            // Both bounds are inclusive. With MinValue 0 and MaxValue 100, an InitialValue of 100
            // is accepted, while 150 fails here and the message lists 0 and 100.
            if (newValue > maxValue)
            {
                result = false;
            }
            else if (newValue < minValue)
            {
                result = false;
            }
            if (!result)
            {
                // The message names the property and the interval that was checked; btnSave_Click
                // shows it if this row is the first rejected one.
                viewerItem.ErrorMessage = string.Format(ConfigSuite.Internationalization.StringTable.ValidationRules_ValidInterval, new object[]
                {
                    viewerItem.Property,
                    minValue,
                    maxValue
                });
            }
            return result;
        }
    }
}
