using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Dictionaries;
using Kernel.DataModel;
using Kernel.DataModel.Base_Objects.Base_Types;
using Kernel.Functions;
using Kernel.Functions.ArrayUniform;
using Kernel.Functions.BasicArithmetic;
using Kernel.Functions.BooleanFlipFlops;
using Kernel.Functions.BooleanOperations;
using Kernel.Functions.BooleanTriggers;
using Kernel.Functions.BooleanTwoState;
using Kernel.Functions.BoxMulti;
using Kernel.Functions.Comparison;
using Kernel.Functions.Conversion;
using Kernel.Functions.Delay;
using Kernel.Functions.ExpressionIEC;
using Kernel.Functions.FileLog;
using Kernel.Functions.FirmVariables;
using Kernel.Functions.Group;
using Kernel.Functions.HMINetworkConnection;
using Kernel.Functions.IEC61850;
using Kernel.Functions.InOutFunction;
using Kernel.Functions.InOutLink;
using Kernel.Functions.InputGate;
using Kernel.Functions.IntegerMath;
using Kernel.Functions.Interrupts;
using Kernel.Functions.LookupTable;
using Kernel.Functions.MemBitList;
using Kernel.Functions.MemBoolList;
using Kernel.Functions.MultiSwitch;
using Kernel.Functions.NetworkFunctions;
using Kernel.Functions.OutputBit;
using Kernel.Functions.Parameter;
using Kernel.Functions.ParameterINT64;
using Kernel.Functions.ParameterINT8;
using Kernel.Functions.ParameterLREAL;
using Kernel.Functions.ParameterREAL;
using Kernel.Functions.ParameterString;
using Kernel.Functions.ParameterUINT8;
using Kernel.Functions.ParameterULINT64;
using Kernel.Functions.PXCouplings;
using Kernel.Functions.Ramp;
using Kernel.Functions.Register;
using Kernel.Functions.StateMachine;
using Kernel.Functions.StateTransitionWElse;
using Kernel.Functions.String;
using Kernel.Functions.Tag;
using Kernel.Functions.Terminator;
using Kernel.Functions.Timer;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Socket.MessageTypes;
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
        /// success and L2K92eClVwi accepts the full value. Every other path logs or marks an error
        /// and returns false.
        /// </summary>
        public bool ValidateNameTag(String value, string view, string path)
        {
            // Re-entrancy guard. A call made while a validation is still running returns false at
            // once and changes nothing.
            if (IsValidating)
            {
                return false;
            }

            else
            {
                IsValidating = true;
            }

            // When a new name may not be created, the entered name is cleared to empty instead of
            // being kept with an error. No message is logged on this path.
            if (!OnCanCreateNewTag())
            {
                Kw3927xLTxs = true;
                TPHasError = true;
                GAh92M3QClW = "";
                if (TPNameTag != GAh92M3QClW)
                {
                    TPNameTag = GAh92M3QClW;
                }
                RiC922f51yp("NameTag");
                ptbTagName.Focus();
                IsValidating = false;
                return false;
            }

            // These branches act on the message already held in qci92UyWFpq. The tpErrorTag text
            // only counts while Cb392DkX6LO is set.
            if (qci92UyWFpq.Contains(string.Format(StringTable.TagException_DoNotAcepptGeneric, value))
                || (qci92UyWFpq.Contains(StringTable.tpErrorTag) && Cb392DkX6LO)
                || qci92UyWFpq.Contains(StringTable.tpErrorSintax)
                || qci92UyWFpq.Contains(StringTable.tpErrorMember))
            {
                Kw3927xLTxs = true;
                TPHasError = true;
                GAh92M3QClW = value;

                // The reference type picks which id is read from DataContext. If no Guid comes
                // back, the reference keeps the id it already had.
                EditorReference editorReference = AUC920tjxWk();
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

                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(qci92UyWFpq, view, null, path, editorReference));
                // Only the shown name loses its spaces, so "Tank 1" is shown as "Tank1".
                // GAh92M3QClW keeps "Tank 1".
                TPNameTag = GAh92M3QClW.Replace(" ", "");
                RiC922f51yp("NameTag");
                kgg92tjUTPB();
                // Clearing the flag means a tpErrorTag message is logged once, until Cb392DkX6LO
                // is set again.
                if (qci92UyWFpq.Contains(StringTable.tpErrorTag))
                {
                    Cb392DkX6LO = false;
                }
                IsValidating = false;
                return false;
            }

            try
            {
                bool? result;

                // The question uses only the base name. "Motor[3].Speed" and "Motor.Speed[2]" both
                // become "Motor".
                string tagValue = value;
                if (tagValue.Contains('['))
                {
                    tagValue = tagValue.Substring(0, tagValue.IndexOf('['));
                }
                if (tagValue.Contains('.'))
                {
                    tagValue = tagValue.Substring(0, tagValue.IndexOf('.'));
                }

                // Any answer other than Yes, including closing the box, is treated as a refusal
                // and logged as an error.
                if (CustomMessageBox.Show(WPFHelpers.MockHelper.Mock.MainWindow, string.Format(StringTable.NewTag_Question, tagValue), StringTable.NewTag, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                {
                    Kw3927xLTxs = true;
                    TPHasError = true;
                    GAh92M3QClW = value;
                    if (TPNameTag != GAh92M3QClW)
                    {
                        TPNameTag = GAh92M3QClW;
                    }

                    EditorReference editorReference = AUC920tjxWk();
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

                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.TagException_Exception, GAh92M3QClW), view, null, path, editorReference));
                    RiC922f51yp("NameTag");
                    kgg92tjUTPB();
                }
                else
                {
                    // The held message is cleared before the dialog, so a later call does not take
                    // the first error branch because of it.
                    qci92UyWFpq = "";
                    ptbTagName.Focus();

                    // A leading '@' is dropped only for the name passed to the dialog, so "@Pump"
                    // becomes "Pump". The later check still sees the full value.
                    if (tagValue.StartsWith("@"))
                    {
                        tagValue = tagValue.Substring(1);
                    }
                    NewTag newTag = new NewTag(tagValue);
                    // No owner is set under unit tests, so the dialog is not tied to the main
                    // window there.
                    if (!ProjectSettingsHandler.IsUnitTest)
                    {
                        newTag.Owner = WPFHelpers.MockHelper.Mock.MainWindow;
                        newTag.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    }

                    WPFHelpers.MockHelper.Mock.notification.genericWindow = newTag;
                    result = WPFHelpers.MockHelper.Mock.notification.GenericShowDialog();
                    // The single & means L2K92eClVwi(value) runs even when the dialog was
                    // cancelled. A null result counts as false.
                    if (result.GetValueOrDefault() & L2K92eClVwi(value))
                    {
                        GAh92M3QClW = value;
                        Kw3927xLTxs = false;
                        TPHasError = false;
                        if (TPNameTag != GAh92M3QClW)
                        {
                            TPNameTag = GAh92M3QClW;
                        }
                        RiC922f51yp("NameTag");
                        // The callback runs only on success and only when one is attached.
                        if (lHd92SKfI4e != null)
                        {
                            lHd92SKfI4e();
                        }
                        return true;
                    }

                    Kw3927xLTxs = true;
                    TPHasError = true;
                    GAh92M3QClW = value;

                    EditorReference editorReference = AUC920tjxWk();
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

                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.TagException_Exception, GAh92M3QClW), view, null, path, editorReference));
                    RiC922f51yp("NameTag");
                    kgg92tjUTPB();
                }
            }
            catch (Exception)
            {
            }
            // An exception thrown inside the try block arrives here without anything being logged.
            // The guard is still reset and false returned.
            IsValidating = false;
            return false;
        }
    }
}
