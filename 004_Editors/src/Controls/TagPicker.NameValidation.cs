/*
 * Checks a typed tag name and offers to create the tag when the name is not known yet, then
 * updates the picker's error state and shown name to match. A flag stops a second call from
 * running while one is still in progress. A name already flagged by a stored error message is
 * logged and rejected at once. Otherwise the user is asked whether to create the tag and, on Yes,
 * a NewTag dialog opens. Each failure path logs against the active editor reference and raises the
 * NameTag and tag-error notifications.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers;
using WPFHelpers.Controls;
using WPFHelpers.Dialogs;

namespace Editors.Controls
{
    public partial class TagPicker : UserControl, IDataErrorInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns true only when the user agrees to create the missing name, the dialog reports
        /// success and OnIsValidTag accepts the full value. Every other path logs or marks an error
        /// and returns false.
        /// </summary>
        public bool ValidateNameTag(String value, string view, string path)
        {
            // A call that arrives while another validation is still running returns false and
            // changes no state. Every later exit clears IsValidating so that the next call can
            // run.
            if (IsValidating)
            {
                return false;
            }

            else
            {
                IsValidating = true;
            }

            // When a new tag may not be created, the field is emptied in both tagName and
            // TPNameTag, marked in error, and given focus back. No dialog is shown.
            if (!OnCanCreateNewTag())
            {
                hasError = true;
                TPHasError = true;
                tagName = "";
                // The assignment is made only when the value differs, so the setter is skipped
                // when nothing changes.
                if (TPNameTag != tagName)
                {
                    TPNameTag = tagName;
                }
                OnPropertyChanged("NameTag");
                ptbTagName.Focus();
                IsValidating = false;
                return false;
            }

            // These branches act on the message already held in errorMessage. The tpErrorTag text
            // only counts while wasValidated is set.
            if (errorMessage.Contains(string.Format(StringTable.TagException_DoNotAcepptGeneric, value))
                || (errorMessage.Contains(StringTable.tpErrorTag) && wasValidated)
                || errorMessage.Contains(StringTable.tpErrorSintax)
                || errorMessage.Contains(StringTable.tpErrorMember))
            {
                hasError = true;
                TPHasError = true;
                tagName = value;

                // Before logging, the active editor reference takes the alarm, event or history
                // Guid found in DataContext. The logged message then carries the item this picker
                // belongs to. If no Guid is found, the reference is logged as it was returned.
                EditorReference editorReference = GetActiveViewReference();
                if (editorReference is AlarmEditorReference alarmReference)
                {
                    if (WPFHelper.GetDataContextAlarmId(DataContext) is Guid alarmId)
                    {
                        alarmReference.m_sAlarmId = alarmId;
                    }
                }
                else if (editorReference is EventsEditorReference eventReference)
                {
                    if (WPFHelper.GetDataContextEventId(DataContext) is Guid eventId)
                    {
                        eventReference.Id = eventId;
                    }
                }
                else if (editorReference is HistoryEditorReference historyReference)
                {
                    if (WPFHelper.GetDataContextHistoryId(DataContext) is Guid historyId)
                    {
                        historyReference.Id = historyId;
                    }
                }

                // The stored errorMessage itself is logged here, unlike the other failure paths,
                // which log TagException_Exception.
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(errorMessage, view, null, path, editorReference));
                // Only the shown name loses its spaces, so "Tank 1" is shown as "Tank1".
                // tagName keeps "Tank 1".
                TPNameTag = tagName.Replace(" ", "");
                OnPropertyChanged("NameTag");
                NotifyTagError();
                // Clearing the flag means a tpErrorTag message is logged once, until wasValidated
                // is set again.
                if (errorMessage.Contains(StringTable.tpErrorTag))
                {
                    wasValidated = false;
                }
                IsValidating = false;
                return false;
            }

            try
            {
                bool? result;

                // tagValue keeps only the base name, cut before the first '[' and then before the
                // first '.'. For example, "Motor[2].Speed" becomes "Motor" and "Pump.Run" becomes
                // "Pump". This base name is the one the user is asked to create.
                string tagValue = value;
                if (tagValue.Contains('['))
                {
                    tagValue = tagValue.Substring(0, tagValue.IndexOf('['));
                }
                if (tagValue.Contains('.'))
                {
                    tagValue = tagValue.Substring(0, tagValue.IndexOf('.'));
                }

                // Any answer other than Yes keeps the full typed value in tagName and TPNameTag,
                // marks the error, and logs TagException_Exception with that value.
                if (CustomMessageBox.Show(WPFHelpers.MockHelper.Mock.MainWindow, string.Format(StringTable.NewTag_Question, tagValue), StringTable.NewTag, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                {
                    hasError = true;
                    TPHasError = true;
                    tagName = value;
                    if (TPNameTag != tagName)
                    {
                        TPNameTag = tagName;
                    }

                    EditorReference editorReference = GetActiveViewReference();
                    if (editorReference is AlarmEditorReference alarmReference)
                    {
                        if (WPFHelper.GetDataContextAlarmId(DataContext) is Guid alarmId)
                        {
                            alarmReference.m_sAlarmId = alarmId;
                        }
                    }
                    else if (editorReference is EventsEditorReference eventReference)
                    {
                        if (WPFHelper.GetDataContextEventId(DataContext) is Guid eventId)
                        {
                            eventReference.Id = eventId;
                        }
                    }
                    else if (editorReference is HistoryEditorReference historyReference)
                    {
                        if (WPFHelper.GetDataContextHistoryId(DataContext) is Guid historyId)
                        {
                            historyReference.Id = historyId;
                        }
                    }

                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.TagException_Exception, tagName), view, null, path, editorReference));
                    OnPropertyChanged("NameTag");
                    NotifyTagError();
                }
                else
                {
                    // Agreeing clears errorMessage, so a later call is not rejected by the message
                    // checks above for this old error.
                    errorMessage = "";
                    ptbTagName.Focus();

                    // A leading '@' is removed only for the dialog, so "@Tank" opens NewTag with
                    // "Tank". The question shown before still read "@Tank".
                    if (tagValue.StartsWith("@"))
                    {
                        tagValue = tagValue.Substring(1);
                    }
                    NewTag newTag = new NewTag(tagValue);
                    // Under unit tests the dialog gets no owner and no centring, so it is not tied
                    // to the main window.
                    if (!ProjectSettingsHandler.IsUnitTest)
                    {
                        newTag.Owner = WPFHelpers.MockHelper.Mock.MainWindow;
                        newTag.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    }

                    // The NewTag window is passed through the shared notification object. Its
                    // nullable result is read from GenericShowDialog.
                    WPFHelpers.MockHelper.Mock.notification.genericWindow = newTag;
                    result = WPFHelpers.MockHelper.Mock.notification.GenericShowDialog();
                    // The single & means OnIsValidTag(value) runs even when the dialog was
                    // cancelled. A null result counts as false.
                    if (result.GetValueOrDefault() & OnIsValidTag(value))
                    {
                        // On success tagName stores the full value, such as "Motor[2].Speed", not
                        // the trimmed base name. TagValidResult is invoked only when a handler is
                        // attached, after NameTag is announced.
                        tagName = value;
                        hasError = false;
                        TPHasError = false;
                        if (TPNameTag != tagName)
                        {
                            TPNameTag = tagName;
                        }
                        OnPropertyChanged("NameTag");
                        if (TagValidResult != null)
                        {
                            TagValidResult();
                        }
                        IsValidating = false;
                        return true;
                    }

                    // A cancelled dialog and a value that OnIsValidTag rejects both end here. They
                    // are logged the same way as a refused question.
                    hasError = true;
                    TPHasError = true;
                    tagName = value;

                    EditorReference editorReference = GetActiveViewReference();
                    if (editorReference is AlarmEditorReference alarmReference)
                    {
                        if (WPFHelper.GetDataContextAlarmId(DataContext) is Guid alarmId)
                        {
                            alarmReference.m_sAlarmId = alarmId;
                        }
                    }
                    else if (editorReference is EventsEditorReference eventReference)
                    {
                        if (WPFHelper.GetDataContextEventId(DataContext) is Guid eventId)
                        {
                            eventReference.Id = eventId;
                        }
                    }
                    else if (editorReference is HistoryEditorReference historyReference)
                    {
                        if (WPFHelper.GetDataContextHistoryId(DataContext) is Guid historyId)
                        {
                            historyReference.Id = historyId;
                        }
                    }

                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.TagException_Exception, tagName), view, null, path, editorReference));
                    OnPropertyChanged("NameTag");
                    NotifyTagError();
                }
            }
            catch (Exception)
            {
            }
            // The method reaches this point after either failure branch inside the try, and after
            // any exception that the empty catch discards. In each case the flag is cleared and
            // false is returned.
            IsValidating = false;
            return false;
        }
    }
}
