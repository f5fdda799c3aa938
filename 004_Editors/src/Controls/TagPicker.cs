/*
 * Checks a tag name typed into the picker and offers to create a new tag from it. ValidateNameTag
 * first refuses reentry and the case where OnCanCreateNewTag is false. It then rejects names whose
 * stored message GSnp6aq5k5 already holds a known error text. Otherwise it asks the user, shows
 * the NewTag dialog and checks the result with LHqx4HP8sk. Failures set GWZpQ2tvtK and TPHasError,
 * and all but the first also log an error whose EditorReference gets its id from
 * AssignDataContextId.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers;
using WPFHelpers.Dialogs;

namespace Editors.Controls
{
    public partial class TagPicker : UserControl
    {
        /// <summary>
        /// Validate the tagname
        /// </summary>
        /// <param name="value">Entrada de usuario</param>
        public bool ValidateNameTag(string value,
                                                string view, string path)
        {
            // A call made while a validation is running returns false at once, and every later
            // return path clears the flag again.
            if (IsValidating)
                return false;

            IsValidating = true;

            // When no new tag may be created, the name is cleared to an empty string, the error
            // state is set and focus returns to ptbTagName, with nothing logged.
            if (!OnCanCreateNewTag())
            {
                GWZpQ2tvtK = true;
                TPHasError = true;
                MMFpLMsJ63 = "";

                // The property is assigned only when it differs, so its setter runs only on a real
                // change.
                if (TPNameTag != MMFpLMsJ63)
                    TPNameTag = MMFpLMsJ63;

                XE5xIFInuP("NameTag");
                ptbTagName.Focus();
                IsValidating = false;
                return false;
            }

            // Each check looks for an error text in GSnp6aq5k5; the tpErrorTag text counts only
            // while kJSpxDxW50 is true, and that flag is reset below, so this case fires once each
            // time the flag is set.
            if (GSnp6aq5k5.Contains(string.Format(StringTable.TagException_DoNotAcepptGeneric, value)) ||
                (GSnp6aq5k5.Contains(StringTable.tpErrorTag) && kJSpxDxW50) ||
                GSnp6aq5k5.Contains(StringTable.tpErrorSintax) ||
                GSnp6aq5k5.Contains(StringTable.tpErrorMember))
            {
                GWZpQ2tvtK = true;
                TPHasError = true;
                MMFpLMsJ63 = value;

                EditorReference errorReference = SOZxEfg2Sd();
                AssignDataContextId(errorReference);

                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                    new MessageData(GSnp6aq5k5, view, null, path, errorReference));

                // Spaces are stripped only on this path, e.g. "My Tag" becomes "MyTag", while
                // MMFpLMsJ63 keeps the original value.
                TPNameTag = MMFpLMsJ63.Replace(" ", "");
                XE5xIFInuP("NameTag");
                ys4xOQFQTE();

                if (GSnp6aq5k5.Contains(StringTable.tpErrorTag))
                    kJSpxDxW50 = false;

                IsValidating = false;
                return false;
            }

            try
            {
                string tagName = value;

                // The tag name is cut at the first '[' and then at the first '.', e.g.
                // "Motor[3].Speed" gives "Motor" and "Pump.Level" gives "Pump".
                if (tagName.Contains('['))
                    tagName = tagName.Substring(0, tagName.IndexOf('['));

                if (tagName.Contains('.'))
                    tagName = tagName.Substring(0, tagName.IndexOf('.'));

                MessageBoxResult result = CustomMessageBox.Show(MockHelper.Mock.MainWindow,
                    String.Format(StringTable.NewTag_Question, tagName),
                    StringTable.NewTag,
                    MessageBoxButton.YesNo, MessageBoxImage.Warning);

                if (result == MessageBoxResult.Yes)
                {
                    // On Yes the stored message is cleared, so a later call no longer matches the
                    // error checks above.
                    GSnp6aq5k5 = "";
                    ptbTagName.Focus();

                    // A leading '@' still shows in the question but is removed before NewTag gets
                    // the name, e.g. "@Motor" becomes "Motor".
                    if (tagName.StartsWith("@"))
                        tagName = tagName.Substring(1);

                    // Creamos un runtime Tag
                    NewTag tagFT = new NewTag(tagName);
                    // Owner and centering are set only outside unit tests.
                    if (!ProjectSettingsHandler.IsUnitTest)
                    {
                        tagFT.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        tagFT.Owner = MockHelper.Mock.MainWindow;
                    }
                    WPFHelpers.MockHelper.Mock.notification.genericWindow = tagFT;

                    bool? dialogResult = WPFHelpers.MockHelper.Mock.notification.GenericShowDialog();

                    // The single & evaluates LHqx4HP8sk(value) even when the dialog result is
                    // false or null; success needs both, and only this path returns true, after
                    // invoking sxVpUpltYD if it is set.
                    if (dialogResult.GetValueOrDefault() & LHqx4HP8sk(value))
                    {
                        MMFpLMsJ63 = value;
                        GWZpQ2tvtK = false;
                        TPHasError = false;

                        if (TPNameTag != MMFpLMsJ63)
                            TPNameTag = MMFpLMsJ63;

                        XE5xIFInuP("NameTag");
                        sxVpUpltYD?.Invoke();
                        IsValidating = false;
                        return true;
                    }

                    // The user confirmed but the dialog or the check failed, so the error is set
                    // and logged while TPNameTag is left as it is.
                    GWZpQ2tvtK = true;
                    TPHasError = true;
                    MMFpLMsJ63 = value;

                    EditorReference editorReference = SOZxEfg2Sd();
                    AssignDataContextId(editorReference);

                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                        new MessageData(string.Format(StringTable.TagException_Exception, MMFpLMsJ63), view, null, path, editorReference));

                    XE5xIFInuP("NameTag");
                    ys4xOQFQTE();
                }
                else
                {
                    // The user declined; unlike the path above, TPNameTag is also set to the
                    // value.
                    GWZpQ2tvtK = true;
                    TPHasError = true;
                    MMFpLMsJ63 = value;

                    if (TPNameTag != MMFpLMsJ63)
                        TPNameTag = MMFpLMsJ63;

                    EditorReference editorReference = SOZxEfg2Sd();
                    AssignDataContextId(editorReference);

                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                        new MessageData(string.Format(StringTable.TagException_Exception, MMFpLMsJ63), view, null, path, editorReference));

                    XE5xIFInuP("NameTag");
                    ys4xOQFQTE();
                }
            }
            catch (Exception)
            {
            }

            // Reached after any branch in the try that does not succeed, and after a swallowed
            // exception.
            IsValidating = false;
            return false;
        }

        /// <summary>
        /// Only alarm, events and history references get an id, and it is copied only when the
        /// helper returns a Guid, so a null or other result leaves the reference unchanged.
        /// </summary>
        private void AssignDataContextId(EditorReference editorReference)
        {
            if (editorReference is AlarmEditorReference alarmReference)
            {
                if (WPFHelper.GetDataContextAlarmId(this.DataContext) is Guid alarmId)
                    alarmReference.m_sAlarmId = alarmId;
            }
            else if (editorReference is EventsEditorReference eventsReference)
            {
                if (WPFHelper.GetDataContextEventId(this.DataContext) is Guid eventId)
                    eventsReference.Id = eventId;
            }
            else if (editorReference is HistoryEditorReference historyReference)
            {
                if (WPFHelper.GetDataContextHistoryId(this.DataContext) is Guid historyId)
                    historyReference.Id = historyId;
            }
        }
    }
}
