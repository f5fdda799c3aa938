/*
 * Routes each new tag name through one of three paths in the NameTag setter. Before the control is
 * loaded, the first non-empty value is parked in UfcpquUJx2. While ViewerTagManager runs, the
 * value is accepted without validation. Otherwise it is validated, and the result decides the
 * error flags, whether TPNameTag is synced, whether the value is stored, and whether a debug
 * message is logged with the matching editor reference.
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
using System.Windows.Controls;
using System.Windows.Threading;
using WPFHelpers;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for TagPicker.xaml
    /// </summary>
    public partial class TagPicker : UserControl, IDataErrorInfo, INotifyPropertyChanged
    {
        public string NameTag
        {
            get
            {
                return MMFpLMsJ63;
            }
            set
            {
                string sValue = value;

                // Before load, a non-empty value is kept in UfcpquUJx2 only while that field is
                // still empty and no paste is in progress; the backing field stays unchanged and
                // no notification fires.
                if (!MockHelper.Mock.GetElementIsLoaded(this) && sValue != "" && sValue != null
                    && UfcpquUJx2 == "" && !IsPasting)
                {
                    UfcpquUJx2 = sValue;
                    return;
                }

                // Reassigning the current value returns early, so listeners get no redundant
                // change notification.
                if (MMFpLMsJ63 == sValue)
                {
                    return;
                }

                // While the tag manager runs, validation and error flags are skipped entirely and
                // any value is stored.
                if (ViewerTagManager.IsRunning)
                {
                    if (AdressesITag)
                    {
                        IDictionary<TagKey, ITagProperty> dTags = ViewerTagManager.GetTagsPropertiesFromTagName(sValue);
                        if (dTags.Count > 0)
                        {
                            KeyValuePair<TagKey, ITagProperty> kvp = dTags.First();
                            // Only the first matching tag is inspected, and '[' wins over '.'. For
                            // example, "Motor" whose first match is named "Motor[0]" becomes
                            // "Motor[".
                            if (kvp.Key.Name.Contains('[') && !sValue.Contains('['))
                            {
                                sValue = sValue + "[";
                            }
                            else if (kvp.Key.Name.Contains('.') && !sValue.Contains('.'))
                            {
                                sValue = sValue + ".";
                            }
                        }
                    }

                    MMFpLMsJ63 = sValue;
                    NotifyPropertyChanged("NameTag");
                    UpdateNameTagPicker(sValue);
                    return;
                }

                bool bValid = ValidateTag(sValue);
                // The generic check runs only as a fallback when the normal check fails and
                // FcZpFxc2i9 is set.
                if (!bValid && FcZpFxc2i9)
                {
                    bValid = ValidateGenericTag(sValue);
                }

                if (bValid)
                {
                    // On success the message and both error flags are cleared before storing, so
                    // bindings never see a valid name alongside a stale error.
                    GSnp6aq5k5 = "";
                    GWZpQ2tvtK = false;
                    TPHasError = false;
                    MMFpLMsJ63 = sValue;
                    if (TPNameTag != MMFpLMsJ63)
                    {
                        TPNameTag = MMFpLMsJ63;
                    }

                    NotifyPropertyChanged("NameTag");
                    // The callback, if set, runs after the change notification, and kJSpxDxW50 is
                    // then reset.
                    sxVpUpltYD?.Invoke();
                    kJSpxDxW50 = false;
                    return;
                }

                var _sView = WPFHelper.GetActiveView();
                var sViewPath = WPFHelper.GetActiveViewPath();

                // When loaded and GSnp6aq5k5 holds any of these five texts, the value is rejected.
                // It is only logged at debug level through the dispatcher, and neither the stored
                // name nor the error flags change here.
                if (base.IsLoaded
                    && (GSnp6aq5k5.Contains(StringTable.tpErrorTag)
                        || GSnp6aq5k5.Contains(StringTable.tpErrorPath)
                        || GSnp6aq5k5.Contains(string.Format(StringTable.TagException_DoNotAcepptGeneric, sValue))
                        || GSnp6aq5k5.Contains(StringTable.tpErrorMember)
                        || GSnp6aq5k5.Contains(StringTable.tpErrorSintax)))
                {
                    Dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate { Logger.Log(MessageSeverity.Debug, new MessageData(GSnp6aq5k5, sValue)); }));
                    return;
                }

                // If none of these three texts is present, the error is flagged but the value is
                // not stored. The screen-tag text is built from the active view and the name
                // without its first character, so "#Speed" is checked as "Speed".
                if (!GSnp6aq5k5.Contains(StringTable.tpErrorDataType)
                    && !GSnp6aq5k5.Contains(StringTable.tpErrorIndex)
                    && !GSnp6aq5k5.Contains(string.Format(StringTable.GraphicDoesNotHaveScreenTag, _sView, sValue.Substring(1))))
                {
                    GWZpQ2tvtK = true;
                    TPHasError = true;
                    return;
                }

                // For data-type, index or screen-tag errors, the value is stored despite the
                // error.
                GWZpQ2tvtK = true;
                TPHasError = true;
                MMFpLMsJ63 = sValue;
                if (TPNameTag != MMFpLMsJ63)
                {
                    TPNameTag = MMFpLMsJ63;
                }

                // The log entry carries an editor reference whose id comes from DataContext. Alarm
                // is tried first, then events, then history, and an id is set only if it is a
                // Guid.
                EditorReference reference = GetEditorReference();
                AlarmEditorReference alarmEditor = reference as AlarmEditorReference;
                if (alarmEditor != null)
                {
                    object id = WPFHelper.GetDataContextAlarmId(base.DataContext);
                    if (id is Guid)
                    {
                        Guid alarmId = (Guid)id;
                        alarmEditor.m_sAlarmId = alarmId;
                    }
                }
                else
                {
                    EventsEditorReference eventsEditor = reference as EventsEditorReference;
                    if (eventsEditor != null)
                    {
                        object id = WPFHelper.GetDataContextEventId(base.DataContext);
                        if (id is Guid)
                        {
                            Guid eventsId = (Guid)id;
                            eventsEditor.Id = eventsId;
                        }
                    }
                    else
                    {
                        HistoryEditorReference historyEditor = reference as HistoryEditorReference;
                        if (historyEditor != null)
                        {
                            object historyId = WPFHelper.GetDataContextHistoryId(base.DataContext);
                            if (historyId is Guid)
                            {
                                Guid historyIdValue = (Guid)historyId;
                                historyEditor.Id = historyIdValue;
                            }
                        }
                    }
                }

                // Logging precedes the notification and the error display refresh, so the message
                // includes the view name, view path and reference.
                Logger.Log(MessageSeverity.Debug, new MessageData(GSnp6aq5k5, _sView, null, sViewPath, reference));
                NotifyPropertyChanged("NameTag");
                UpdateErrorDisplay();
            }
        }
    }
}
