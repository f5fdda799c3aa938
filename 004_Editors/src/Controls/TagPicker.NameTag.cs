/*
 * Drives the tag-name text box of the picker, mainly through the NameTag setter. A name set before
 * the control is loaded is parked in pendingNameTag, and LoadValueToSet replays it later. While
 * the runtime is active, a name is completed from the first matching tag and rendered without
 * validation. At design time a name is validated and then accepted, shown as an error, or stored,
 * flagged and logged against the active editor item. A mouse handler makes the first click into
 * the text box select all of its text, and several properties raise PropertyChanged for bindings.
 */
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using WPFHelpers;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Editors.Controls
{
    public partial class TagPicker : UserControl, IDataErrorInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// When a click lands inside a text box that does not yet have keyboard focus, this focuses
        /// it, selects all its text and marks the event handled so later handlers do not act on the
        /// click. Clicks outside any text box, or inside one that is already focused, pass through
        /// untouched.
        /// </summary>
        private static void SelectivelyHandleMouseButton(object sender, object e)
        {
            DependencyObject parent = FindTextBoxAncestor(((RoutedEventArgs)e).OriginalSource);
            if (parent == null)
            {
                return;
            }

            // The cast cannot fail, because FindTextBoxAncestor returns only null or a TextBox.
            TextBox textBox = (TextBox)parent;
            if (!textBox.IsKeyboardFocusWithin)
            {
                textBox.Focus();
                textBox.SelectAll();
                ((RoutedEventArgs)e).Handled = true;
            }
        }

        /// <summary>
        /// Returns the source itself if it is a TextBox, otherwise the nearest TextBox above it in
        /// the visual tree. It returns null when it reaches the root, or at once when the source is
        /// not a UIElement.
        /// </summary>
        private static DependencyObject FindTextBoxAncestor(object source)
        {
            DependencyObject parent = source as UIElement;
            while (parent != null && !(parent is TextBox))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent;
        }

        /// <summary>
        /// Replays the name that NameTag parked in pendingNameTag before load, so it now goes through
        /// full validation.
        /// </summary>
        public void LoadValueToSet()
        {
            NameTag = pendingNameTag;
        }

        private string TagNameAutomationId
        {
            get
            {
                // With Name "picker1" and an inner box named "ptbTagName" this gives
                // "picker1ptbTagName". An AutomationId of "Alarm" set on this control replaces the
                // prefix, giving "AlarmptbTagName".
                string automationId = string.Concat(base.Name, ptbTagName.Name);
                string parentAutomationId = base.GetValue(AutomationProperties.AutomationIdProperty) as string;
                if (!string.IsNullOrEmpty(parentAutomationId))
                {
                    automationId = string.Concat(parentAutomationId, ptbTagName.Name);
                }
                return automationId;
            }
        }

        private void OnUpdateScreenTagsDictionary(Dictionary<string, string> dic)
        {
            ScreenTagsDictionary = dic;
        }

        public static void RaiseEvent(Dictionary<string, string> dic)
        {
            // With no handler attached, nothing happens.
            if (updateScreenTagsDicEvent != null)
            {
                updateScreenTagsDicEvent(dic);
            }
        }

        public Visibility ButtonVisibility
        {
            get
            {
                return buttonVisibility;
            }
            set
            {
                buttonVisibility = value;
                // Notifies even when the value is unchanged.
                OnPropertyChanged("ButtonVisibility");
            }
        }

        public string Type
        {
            get
            {
                return tagType;
            }
            set
            {
                if (tagType != value)
                {
                    tagType = value;
                    // TPType is kept in step before bindings hear of the change.
                    TPType = tagType;
                    OnPropertyChanged("Type");
                }
            }
        }

        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
        }

        public bool IsPasting
        {
            get
            {
                return isPasting;
            }
            // While set, the NameTag setter applies a name immediately instead of parking it
            // before load.
            set
            {
                isPasting = value;
            }
        }

        public string NameTag
        {
            get
            {
                return tagName;
            }
            set
            {
                TagNameContext context = new TagNameContext();
                context.Owner = this;
                context.TagName = value;

                // Parks the name only when the control is not loaded, the name is non-empty,
                // nothing is parked yet and no paste is running. Once a name is parked, later
                // names fall through to the normal path.
                if (!MockHelper.Mock.GetElementIsLoaded(this) && context.TagName != "" && context.TagName != null
                    && pendingNameTag == "" && pendingNameTag != context.TagName && !IsPasting)
                {
                    pendingNameTag = context.TagName;
                    return;
                }

                // Setting the same name again does nothing, so it is not revalidated, notified or
                // logged twice.
                if (tagName == context.TagName)
                {
                    return;
                }

                // While the runtime is active the name is always stored and announced first, then
                // checked by RenderImage. The error reporting below never runs.
                if (ViewerTagManager.IsRunning)
                {
                    // If the typed name lacks the '[' or '.' that the first matching tag has, that
                    // character is appended. For example, "Motor1" becomes "Motor1[" when the
                    // first match is "Motor1[0]". The '.' check runs only when the '[' case does
                    // not apply.
                    if (AdressesITag)
                    {
                        Dictionary<TagKey, ITagProperty> tags = ViewerTagManager.GetTagsPropertiesFromTagName(context.TagName);
                        if (tags.Count > 0)
                        {
                            KeyValuePair<TagKey, ITagProperty> firstTag = tags.First();
                            if (firstTag.Key.Name.Contains('[') && !context.TagName.Contains('['))
                            {
                                context.TagName = string.Concat(context.TagName, "[");
                            }
                            else
                            {
                                firstTag = tags.First();
                                if (firstTag.Key.Name.Contains('.') && !context.TagName.Contains('.'))
                                {
                                    context.TagName = string.Concat(context.TagName, ".");
                                }
                            }
                        }
                    }

                    tagName = context.TagName;
                    OnPropertyChanged("NameTag");
                    RenderImage(context.TagName);
                    return;
                }

                // Failing both checks leads to one of three outcomes below, chosen by the text of
                // errorMessage.
                bool isValid = OnIsValidTag(context.TagName);
                // The alternative form is tried only after the normal check fails and only when
                // acceptsConstants is set.
                if (!isValid && acceptsConstants)
                {
                    isValid = IsValidValue(context.TagName);
                }

                if (isValid)
                {
                    errorMessage = "";
                    hasError = false;
                    TPHasError = false;
                    tagName = context.TagName;
                    // TPNameTag is written only when it differs.
                    if (TPNameTag != tagName)
                    {
                        TPNameTag = tagName;
                    }
                    OnPropertyChanged("NameTag");
                    if (TagValidResult != null)
                    {
                        // Callers subscribed to TagValidResult learn that a valid name was
                        // accepted.
                        TagValidResult();
                    }
                    wasValidated = false;
                    return;
                }

                // The view name and path feed the screen-tag message format and the log entry.
                context.ActiveView = WPFHelper.GetActiveView();
                context.ActiveViewPath = WPFHelper.GetActiveViewPath();

                // For tag, path, generic, member or syntax errors on a loaded control, the error
                // is shown synchronously and the setter returns. tagName keeps its old value and
                // hasError is not set on this path.
                if (base.IsLoaded
                    && (errorMessage.Contains(StringTable.tpErrorTag)
                        || errorMessage.Contains(StringTable.tpErrorPath)
                        || errorMessage.Contains(string.Format(StringTable.TagException_DoNotAcepptGeneric, context.TagName))
                        || errorMessage.Contains(StringTable.tpErrorMember)
                        || errorMessage.Contains(StringTable.tpErrorSintax)))
                {
                    base.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(context.ShowError));
                    return;
                }

                hasError = true;
                TPHasError = true;

                // Any error other than data type, index or missing screen tag only raises the
                // error flags, and the old name stays. The screen-tag message is formatted with
                // the name minus its first character.
                if (!errorMessage.Contains(StringTable.tpErrorDataType)
                    && !errorMessage.Contains(StringTable.tpErrorIndex)
                    && !errorMessage.Contains(string.Format(StringTable.GraphicDoesNotHaveScreenTag, context.ActiveView, context.TagName.Substring(1))))
                {
                    return;
                }

                // These three error kinds still store the name, so it stays in the box but is
                // flagged and logged.
                tagName = context.TagName;
                if (TPNameTag != tagName)
                {
                    TPNameTag = tagName;
                }

                // The item's Guid is copied from the DataContext into the matching alarm, events
                // or history reference, so the log entry can point back to it. Other reference
                // types, and ids that are not Guids, are left as they are.
                EditorReference reference = GetActiveViewReference();
                AlarmEditorReference alarmReference = reference as AlarmEditorReference;
                if (alarmReference != null)
                {
                    object alarmId = WPFHelper.GetDataContextAlarmId(base.DataContext);
                    if (alarmId is Guid)
                    {
                        alarmReference.m_sAlarmId = (Guid)alarmId;
                    }
                }
                else
                {
                    EventsEditorReference eventsReference = reference as EventsEditorReference;
                    if (eventsReference != null)
                    {
                        object eventId = WPFHelper.GetDataContextEventId(base.DataContext);
                        if (eventId is Guid)
                        {
                            eventsReference.Id = (Guid)eventId;
                        }
                    }
                    else
                    {
                        HistoryEditorReference historyReference = reference as HistoryEditorReference;
                        if (historyReference != null)
                        {
                            object historyId = WPFHelper.GetDataContextHistoryId(base.DataContext);
                            if (historyId is Guid)
                            {
                                historyReference.Id = (Guid)historyId;
                            }
                        }
                    }
                }

                // The log entry carries the current error text, the view and the reference. After
                // it, bindings are notified and NotifyTagError runs.
                Logger.Log(MessageSeverity.Error, new MessageData(errorMessage, context.ActiveView, null, context.ActiveViewPath, reference));
                OnPropertyChanged("NameTag");
                NotifyTagError();
            }
        }
    }
}
