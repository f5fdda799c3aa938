/*
 * Reads, writes and searches event definitions stored in event documents under Paths.EventsPath.
 * Each public method checks the document name with VerifyDocPath and builds the file path, adding
 * the editor's extension when it is missing. It then loads the document through
 * Events_Editor.CreateDocument and works on the EventsSerialization list, matching events by
 * Alias. Failures are logged as critical errors through RuntimeLogger and returned as false or an
 * empty list instead of being thrown. Saving and removing notify listeners through
 * AbstractEngine.UpdateEventsEvent, and the static constructor creates the shared editor and the
 * LogicalFactory that later methods rely on.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using EventsEditor.EventKernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.IO;

namespace EventsEditor.Utils
{
    /// <summary>
    /// Métodos utilitários para para o editor e o componente.
    /// </summary>
    public class EventsUtil
    {
        #region Public

        /// <summary>
        /// Salva um evento.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="alias"></param>
        /// <param name="type"></param>
        /// <param name="actionType"></param>
        /// <param name="actionValue"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public static bool SaveEvent(String name, String alias, int type, int actionType, string actionValue, string parameter)
        {
            // Builds an event object from plain values and hands it to the IEvent overload, which
            // does the validation, the file work and the notification.
            IEvent item = null;
            // The type code picks the trigger class: 1 builds a condition, 2 builds an interval,
            // and 0 or any other value falls to the tag trigger. An unknown code such as 5 is
            // therefore saved as a tag trigger whose tag is parameter.
            switch (type)
            {
                case 0:
                default:
                    item = new EventTagTrigger();
                    ((EventTagTrigger)item).TagTrigger = parameter;
                    break;
                case 2:
                    item = new EventInterval();
                    TimeSpan time;
                    // The interval parameter must parse as a TimeSpan, so "00:05:00" gives five
                    // minutes. Text that fails to parse logs a critical error and returns false
                    // before any document is touched.
                    if (TimeSpan.TryParse(parameter, out time))
                    {
                        ((EventInterval)item).IntervalTrigger = time;
                    }
                    else
                    {
                        string param = string.Format(StringTable.SVEvent_SaveEvent_InvalidParameter, "parameter", parameter);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param);
                        return false;
                    }
                    break;
                case 1:
                    item = new EventCondition();
                    ((EventCondition)item).ConditionTrigger = parameter;
                    break;
            }

            // The alias is the key the IEvent overload uses to decide whether this event replaces
            // an existing one or is appended.
            item.Alias = alias;
            // Action code 1 stores actionValue as a service, and 0 or any other value stores it as
            // an expression. ActionType keeps the enum name and ActionTypeIndex keeps its integer.
            // GetTriggerInfo reads only the index to choose which field to report.
            switch (actionType)
            {
                case 0:
                default:
                    item.ActionType = EventActionTypes.Expressions.ToString();
                    item.Expression = actionValue;
                    item.ActionTypeIndex = (int)EventActionTypes.Expressions;
                    break;
                case 1:
                    item.ActionType = EventActionTypes.Services.ToString();
                    item.Service = actionValue;
                    item.ActionTypeIndex = (int)EventActionTypes.Services;
                    break;
            }

            // Here name is the document name, not the event's alias.
            return EventsUtil.SaveEvent(name, item);
        }

        /// <summary>
        /// Salva um evento.
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool SaveEvent(string docName, IEvent item)
        {
            // Adds the event to the named document or replaces an existing one, saves the document
            // and notifies listeners. Returns true only when every step completes without an
            // exception.
            try
            {
                // An empty name, or a name with any segment rejected by VerifyDocPath, goes
                // straight to the else branch, which logs it and returns false.
                if (!string.IsNullOrEmpty(docName) && VerifyDocPath(docName))
                {
                    // A null event returns false without logging, unlike the other rejections.
                    if (item is null)
                    {
                        return false;
                    }

                    // A new editor is made for each call, both to read its extension and to load
                    // the document. The static eventsEditor is not used here.
                    Events_Editor events_Editor = new Events_Editor();
                    string path = System.IO.Path.Combine(Paths.EventsPath, docName);
                    // The extension is added only when the name does not already end with it, so a
                    // name given with or without the extension resolves to the same file.
                    if (!docName.EndsWith(events_Editor.Extention))
                    {
                        path += "." + events_Editor.Extention;
                    }

                    // When CreateDocument does not return an EventsDocument, an empty one bound to
                    // the same editor and path is built, so the save below always has a target.
                    EventsDocument eventsDocument = (events_Editor.CreateDocument(path) as EventsDocument);

                    if (eventsDocument is null)
                    {
                        eventsDocument = new EventsDocument();
                        eventsDocument.Editor = events_Editor;
                        eventsDocument.Path = path;
                    }

                    // A non-empty alias replaces the first stored event with an equal alias, using
                    // ordinal string equality. An empty or null alias sets the index to -1 and
                    // always appends, so events without an alias can pile up in one document.
                    int findIndex = 0;
                    if (!string.IsNullOrEmpty(item.Alias))
                    {
                        findIndex = eventsDocument.eventsList.EventsSerialization.FindIndex(ev => ev.Alias == item.Alias);
                    }
                    else 
                    {
                        findIndex = -1;
                    }

                    if (findIndex >= 0)
                    {
                        eventsDocument.eventsList.EventsSerialization[findIndex] = item;
                    }
                    else
                    {
                        eventsDocument.eventsList.EventsSerialization.Add(item);
                    }

                    // The index is taken after the insert or replace, so listeners receive the
                    // slot the event now occupies. A replacement keeps the old index, and an
                    // append gets the last one, for example 3 when three events were stored
                    // before.
                    int num = eventsDocument.eventsList.EventsSerialization.IndexOf(item);

                    // A document already backed by a file is saved in place. A new one is written
                    // with SaveAs using only the file-name part of docName, so "Plant/Alarms"
                    // passes "Alarms".
                    if (eventsDocument.HasFile)
                    {
                        eventsDocument.Save();
                    }
                    else
                    {
                        eventsDocument.SaveAs(System.IO.Path.GetFileName(docName));
                    }

                    #region UpdateEventsEvent

                    // The delegate is copied to a local before the null test, so the call uses the
                    // same value that was tested even if the static field changes in between.
                    AbstractEngine.UpdateEventsDelegate updateEventsEvent = AbstractEngine.UpdateEventsEvent;
                    if (updateEventsEvent != null)
                    {
                        // Listeners receive the caller's docName as given, not the built path,
                        // together with the alias and the index computed above.
                        updateEventsEvent(UpdateEventsEnum.Save, docName, item.Alias, num);
                    }

                    #endregion
                }
                else
                {
                    // The format string gets the parameter name and its rejected value, so the log
                    // shows which argument failed.
                    string param = string.Format(StringTable.SVEvent_SaveEvent_InvalidParameter, "docName", docName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from loading, saving or a listener are all logged and turned into
                // false, so callers see only the boolean.
                RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, ex);
            }

            return false;
        }

        /// <summary>
        /// Remove um evento.
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="alias"></param>
        /// <returns></returns>
        public static bool RemoveEvent(string docName, string alias)
        {
            // Deletes the event with the given alias from an existing document, saves the document
            // and notifies listeners with index -1.
            try
            {
                if (!string.IsNullOrEmpty(docName) && VerifyDocPath(docName))
                {
                    // An empty alias is rejected before any file access, because it could never
                    // identify a single event.
                    if (!string.IsNullOrEmpty(alias))
                    {
                        Events_Editor events_Editor = new Events_Editor();
                        string path = System.IO.Path.Combine(Paths.EventsPath, docName);
                        if (!docName.EndsWith(events_Editor.Extention))
                        {
                            path += "." + events_Editor.Extention;
                        }

                        EventsDocument eventsDocument = null;
                        // Unlike SaveEvent, the document is loaded only when the file already
                        // exists. When it does not, the removal and the save are skipped, but the
                        // notification below is still sent and the method returns true.
                        if (System.IO.File.Exists(path))
                        {
                            eventsDocument = (events_Editor.CreateDocument(path) as EventsDocument);
                        }

                        if (eventsDocument is not null)
                        {
                            // Only the first event whose alias equals the argument is removed. An
                            // alias that is not found logs and returns false, without saving or
                            // notifying.
                            int num = eventsDocument.eventsList.EventsSerialization.FindIndex(ev => ev.Alias == alias);
                            if (num >= 0)
                            {
                                eventsDocument.eventsList.EventsSerialization.RemoveAt(num);
                            }
                            else
                            {
                                string param = string.Format(StringTable.SVEvent_RemoveEvent_InvalidParameter, "alias", alias);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param);
                                return false;
                            }

                            // The document is saved only after a successful removal, so a failed
                            // lookup leaves the file unchanged.
                            eventsDocument.Save();
                        }

                        #region UpdateEventsEvent

                        AbstractEngine.UpdateEventsDelegate updateEventsEvent = AbstractEngine.UpdateEventsEvent;
                        if (updateEventsEvent is not null)
                        {
                            // Index -1 is passed because the removed event no longer has a
                            // position in the list.
                            updateEventsEvent(UpdateEventsEnum.Remove, docName, alias, -1);
                        }

                        #endregion
                    }
                    else
                    {
                        string param = string.Format(StringTable.SVEvent_RemoveEvent_InvalidParameter, "alias", alias);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param);
                        return false;
                    }
                }
                else
                {
                    string param = string.Format(StringTable.SVEvent_RemoveEvent_InvalidParameter, "docName", docName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, ex);
            }

            return false;
        }

        /// <summary>
        /// Retorna os cabeçalho de um evento.
        /// </summary>
        /// <param name="docName">Nome do evento.</param>
        /// <returns>Os informações do evento ou <c>null</c>.</returns>
        public static List<string> GetTriggerHeader(string docName)
        {
            // Returns a one-element list holding the document's Enable value. It returns an empty
            // list for an invalid name, a missing file, a load that does not give an
            // EventsDocument, or an exception, so callers tell success from failure by the count.
            string param;
            try
            {
                if (!String.IsNullOrEmpty(docName) && VerifyDocPath(docName))
                {
                    Events_Editor events_Editor = new Events_Editor();
                    string path = Path.Combine(Paths.EventsPath, docName);
                    if (!docName.EndsWith(events_Editor.Extention))
                    {
                        path += "." + events_Editor.Extention;
                    }

                    // Reading does not create the document. A missing file is logged and the
                    // method falls through to the empty list at the end.
                    if (File.Exists(path))
                    {
                        EventsDocument eventsDocument = events_Editor.CreateDocument(path) as EventsDocument;
                        if (eventsDocument is not null)
                        {
                            // Enable is the only header field returned, as a string.
                            return new List<string> { eventsDocument.Enable };
                        }
                    }
                    else
                    {
                        param = string.Format(StringTable.SVEvent_CreateTrigger_FileNotExist, docName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param);
                    }
                }
                else
                {
                    param = string.Format(StringTable.SVEvent_GetTriggerHeader_InvalidParameter, "docName", docName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param);

                    return new List<string> { };
                }

            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, ex);

                return new List<string> { };
            }

            return new List<string> { };
        }

        /// <summary>
        /// Retorna as informações de um evento.
        /// </summary>
        /// <param name="docName">Nome do evento.</param>
        /// <param name="alias">Alias a pesquisar.</param>
        /// <returns>Os informações do evento ou <c>null</c>.</returns>
        public static List<string> GetTriggerInfo(string docName, string alias)
        {
            // Returns a flat list whose layout depends on the event type: a type label, an action
            // label and the trigger value, then for calendar events extra recurrence blocks, then
            // always the action value and the alias. Consumers must read it by position. For
            // example, a tag trigger with an expression action gives five entries: [ComboTrigger,
            // ComboExpressions, tag, expression, alias].
            string param;
            try
            {
                if (!String.IsNullOrEmpty(docName) && VerifyDocPath(docName))
                {
                    if (!String.IsNullOrEmpty(alias))
                    {
                        Events_Editor events_Editor = new Events_Editor();
                        string path = Path.Combine(Paths.EventsPath, docName);
                        if (!docName.EndsWith(events_Editor.Extention))
                        {
                            path += "." + events_Editor.Extention;
                        }

                        if (File.Exists(path))
                        {
                            EventsDocument eventsDocument = events_Editor.CreateDocument(path) as EventsDocument;
                            if (eventsDocument is not null)
                            {
                                // The first event with an equal alias is reported. Later events
                                // with the same alias are never reached.
                                int num = eventsDocument.eventsList.EventsSerialization.FindIndex(ev => ev.Alias == alias);
                                if (num >= 0)
                                {
                                    List<string> l = new List<string>();
                                    IEvent item = eventsDocument.eventsList.EventsSerialization[num];
                                    // The type tests run as an else-if chain, so each event
                                    // matches one branch. An event of none of these types adds no
                                    // type block and yields only the final action value and alias.
                                    if (item is EventCondition eventCondition)
                                    {
                                        l.Add(StringTable.ListEvent_ComboCondition);
                                        // The action label comes from ActionTypeIndex. Expressions
                                        // gives the expressions label, Services gives the services
                                        // label, and any other index gives an empty string, so
                                        // this entry is never missing.
                                        l.Add(eventCondition.ActionTypeIndex ==
                                                (int)EventActionTypes.Expressions == true ? StringTable.ListEvent_ComboExpressions :
                                                                            eventCondition.ActionTypeIndex == (int)EventActionTypes.Services ? StringTable.ListEvent_ComboServices : ""
                                        );
                                        l.Add(eventCondition.ConditionTrigger);

                                    }
                                    else if (item is EventInterval eventInterval)
                                    {
                                        l.Add(StringTable.ListEvent_ComboInterval);
                                        l.Add(eventInterval.ActionTypeIndex ==
                                                (int)EventActionTypes.Expressions == true ? StringTable.ListEvent_ComboExpressions :
                                                                            eventInterval.ActionTypeIndex == (int)EventActionTypes.Services ? StringTable.ListEvent_ComboServices : ""
                                        );
                                        // The interval is written with TimeSpan.ToString, so five
                                        // minutes becomes "00:05:00", the same form SaveEvent can
                                        // parse back.
                                        l.Add(eventInterval.IntervalTrigger.ToString());
                                    }
                                    else if (item is EventTagTrigger eventTag)
                                    {
                                        l.Add(StringTable.ListEvent_ComboTrigger);
                                        l.Add(eventTag.ActionTypeIndex ==
                                                (int)EventActionTypes.Expressions == true ? StringTable.ListEvent_ComboExpressions :
                                                                            eventTag.ActionTypeIndex == (int)EventActionTypes.Services ? StringTable.ListEvent_ComboServices : ""
                                        );
                                        l.Add(eventTag.TagTrigger);
                                    }
                                    else if (item is EventCalendar eventCalendar)
                                    {
                                        l.Add(StringTable.ListEvent_ComboCalendar);
                                        l.Add(eventCalendar.ActionTypeIndex ==
                                                (int)EventActionTypes.Expressions == true ? StringTable.ListEvent_ComboExpressions :
                                                                            eventCalendar.ActionTypeIndex == (int)EventActionTypes.Services ? StringTable.ListEvent_ComboServices : ""
                                        );
                                        // After the label, action label and calendar trigger, the
                                        // recurrence details follow. These extra entries come only
                                        // from calendar events.
                                        l.Add(eventCalendar.CalendarTrigger.ToString());
                                   
                                        // The wrapper tests are separate ifs, not an else-if
                                        // chain. Each block starts with its own label, so a reader
                                        // can tell which recurrence data follows.
                                        if (eventCalendar.evWrapper is EventDailyCalendar)
                                        {
                                            EventDailyCalendar eventDaily = eventCalendar.evWrapper as EventDailyCalendar;
                                            l.Add(StringTable.Event_Daily);
                                            // The daily block has two entries: the label and the
                                            // day interval as text.
                                            l.Add(eventDaily.RecurEvery_Days.ToString());
                                        }

                                        if (eventCalendar.evWrapper is EventWeeklyCalendar)
                                        {
                                            EventWeeklyCalendar eventWeekly = eventCalendar.evWrapper as EventWeeklyCalendar;
                                            l.Add(StringTable.Event_Weekly);
                                            // The weekly block has nine entries: the label, the
                                            // week interval, then seven flags.
                                            l.Add(eventWeekly.RecurEvery_Weeks.ToString());

                                            // Each flag is the text "True" or "False" and tells
                                            // whether the character '1' to '7' appears anywhere in
                                            // SelectedDays. A null SelectedDays gives seven
                                            // "False" entries.
                                            l.Add(eventWeekly.SelectedDays is not null && eventWeekly.SelectedDays.Contains('1') == true ? "True" : "False");
                                            l.Add(eventWeekly.SelectedDays is not null && eventWeekly.SelectedDays.Contains('2') == true ? "True" : "False");
                                            l.Add(eventWeekly.SelectedDays is not null && eventWeekly.SelectedDays.Contains('3') == true ? "True" : "False");
                                            l.Add(eventWeekly.SelectedDays is not null && eventWeekly.SelectedDays.Contains('4') == true ? "True" : "False");
                                            l.Add(eventWeekly.SelectedDays is not null && eventWeekly.SelectedDays.Contains('5') == true ? "True" : "False");
                                            l.Add(eventWeekly.SelectedDays is not null && eventWeekly.SelectedDays.Contains('6') == true ? "True" : "False");
                                            l.Add(eventWeekly.SelectedDays is not null && eventWeekly.SelectedDays.Contains('7') == true ? "True" : "False");
                                        }
                                        
                                        if (eventCalendar.evWrapper is EventMonthlyCalendar)
                                        {
                                            EventMonthlyCalendar eventMonthly = eventCalendar.evWrapper as EventMonthlyCalendar;
                                            // The monthly block starts with the label and twelve
                                            // month flags, then adds a days block or an on block
                                            // when an inner wrapper exists.
                                            l.Add(StringTable.Event_Monthly);

                                            // Months 1 to 9 use HasSelectedNumber, which compares
                                            // whole ';'-separated numbers, so "10;12" does not
                                            // count as month 1 or 2. Months 10 to 12 use a
                                            // substring test on the raw text instead.
                                            l.Add(HasSelectedNumber(eventMonthly._selectedMonths, 1) ? "True" : "False");
                                            l.Add(HasSelectedNumber(eventMonthly._selectedMonths, 2) ? "True" : "False");
                                            l.Add(HasSelectedNumber(eventMonthly._selectedMonths, 3) ? "True" : "False");
                                            l.Add(HasSelectedNumber(eventMonthly._selectedMonths, 4) ? "True" : "False");
                                            l.Add(HasSelectedNumber(eventMonthly._selectedMonths, 5) ? "True" : "False");
                                            l.Add(HasSelectedNumber(eventMonthly._selectedMonths, 6) ? "True" : "False");
                                            l.Add(HasSelectedNumber(eventMonthly._selectedMonths, 7) ? "True" : "False");
                                            l.Add(HasSelectedNumber(eventMonthly._selectedMonths, 8) ? "True" : "False");
                                            l.Add(HasSelectedNumber(eventMonthly._selectedMonths, 9) ? "True" : "False");
                                            l.Add(eventMonthly._selectedMonths is not null && eventMonthly._selectedMonths.Contains("10") == true ? "True" : "False");
                                            l.Add(eventMonthly._selectedMonths is not null && eventMonthly._selectedMonths.Contains("11") == true ? "True" : "False");
                                            l.Add(eventMonthly._selectedMonths is not null && eventMonthly._selectedMonths.Contains("12") == true ? "True" : "False");

                                            // When the inner wrapper is null, the monthly block
                                            // ends after the twelve month flags.
                                            if (eventMonthly.evMthWrapper is not null)
                                            {
                                                if (eventMonthly.evMthWrapper is EventMonthlyDaysCalendar)
                                                {
                                                    EventMonthlyDaysCalendar eventMonthlyDays = eventMonthly.evMthWrapper as EventMonthlyDaysCalendar;

                                                    // The days block has thirty-two entries: the label,
                                                    // then one flag per day from 1 to 31. Days 1 to 9
                                                    // are matched as whole numbers and days 10 to 31 by
                                                    // substring.
                                                    l.Add(StringTable.Event_DaysColon);
                                                    l.Add(HasSelectedNumber(eventMonthlyDays.SelectedDays, 1) ? "True" : "False");
                                                    l.Add(HasSelectedNumber(eventMonthlyDays.SelectedDays, 2) ? "True" : "False");
                                                    l.Add(HasSelectedNumber(eventMonthlyDays.SelectedDays, 3) ? "True" : "False");
                                                    l.Add(HasSelectedNumber(eventMonthlyDays.SelectedDays, 4) ? "True" : "False");
                                                    l.Add(HasSelectedNumber(eventMonthlyDays.SelectedDays, 5) ? "True" : "False");
                                                    l.Add(HasSelectedNumber(eventMonthlyDays.SelectedDays, 6) ? "True" : "False");
                                                    l.Add(HasSelectedNumber(eventMonthlyDays.SelectedDays, 7) ? "True" : "False");
                                                    l.Add(HasSelectedNumber(eventMonthlyDays.SelectedDays, 8) ? "True" : "False");
                                                    l.Add(HasSelectedNumber(eventMonthlyDays.SelectedDays, 9) ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("10") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("11") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("12") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("13") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("14") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("15") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("16") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("17") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("18") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("19") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("20") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("21") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("22") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("23") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("24") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("25") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("26") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("27") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("28") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("29") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("30") == true ? "True" : "False");
                                                    l.Add(eventMonthlyDays.SelectedDays is not null && eventMonthlyDays.SelectedDays.Contains("31") == true ? "True" : "False");
                                                }

                                                if (eventMonthly.evMthWrapper is EventMonthlyOnCalendar)
                                                {
                                                    EventMonthlyOnCalendar eventMonthlyOn = eventMonthly.evMthWrapper as EventMonthlyOnCalendar;

                                                    // The on block has thirteen entries: the label, five
                                                    // flags for the characters '1' to '5' in SelectedOn,
                                                    // then seven for the characters '1' to '7' in
                                                    // SelectedWeekDays. Null text gives "False" flags.
                                                    l.Add(StringTable.Event_On);
                                                    l.Add(eventMonthlyOn.SelectedOn != null && eventMonthlyOn.SelectedOn.Contains('1') == true ? "True" : "False");
                                                    l.Add(eventMonthlyOn.SelectedOn != null && eventMonthlyOn.SelectedOn.Contains('2') == true ? "True" : "False");
                                                    l.Add(eventMonthlyOn.SelectedOn != null && eventMonthlyOn.SelectedOn.Contains('3') == true ? "True" : "False");
                                                    l.Add(eventMonthlyOn.SelectedOn != null && eventMonthlyOn.SelectedOn.Contains('4') == true ? "True" : "False");
                                                    l.Add(eventMonthlyOn.SelectedOn != null && eventMonthlyOn.SelectedOn.Contains('5') == true ? "True" : "False");
                                                    l.Add(eventMonthlyOn.SelectedWeekDays != null && eventMonthlyOn.SelectedWeekDays.Contains('1') == true ? "True" : "False");
                                                    l.Add(eventMonthlyOn.SelectedWeekDays != null && eventMonthlyOn.SelectedWeekDays.Contains('2') == true ? "True" : "False");
                                                    l.Add(eventMonthlyOn.SelectedWeekDays != null && eventMonthlyOn.SelectedWeekDays.Contains('3') == true ? "True" : "False");
                                                    l.Add(eventMonthlyOn.SelectedWeekDays != null && eventMonthlyOn.SelectedWeekDays.Contains('4') == true ? "True" : "False");
                                                    l.Add(eventMonthlyOn.SelectedWeekDays != null && eventMonthlyOn.SelectedWeekDays.Contains('5') == true ? "True" : "False");
                                                    l.Add(eventMonthlyOn.SelectedWeekDays != null && eventMonthlyOn.SelectedWeekDays.Contains('6') == true ? "True" : "False");
                                                    l.Add(eventMonthlyOn.SelectedWeekDays != null && eventMonthlyOn.SelectedWeekDays.Contains('7') == true ? "True" : "False");
                                                }
                                            }
                                        }
                                    }

                                    // Every type ends with the action value chosen by
                                    // ActionTypeIndex (the expression, the service or an empty
                                    // string), followed by the alias. For example, an interval
                                    // event with a service action gives [ComboInterval,
                                    // ComboServices, "00:05:00", service, alias].
                                    l.Add(item.ActionTypeIndex ==
                                                (int)EventActionTypes.Expressions == true ? item.Expression :
                                                            item.ActionTypeIndex == (int)EventActionTypes.Services ? item.Service : ""
                                    );

                                    l.Add(item.Alias);

                                    return l;
                                }
                                else
                                {
                                    // An alias that is not found is logged, and the method falls
                                    // through to the empty list below.
                                    param = string.Format(StringTable.SVEvent_GetTriggerInfo_InvalidParameter, "alias", alias);
                                    RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param);
                                }
                            }
                        }
                        else
                        {
                            param = string.Format(StringTable.SVEvent_CreateTrigger_FileNotExist, docName);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param);
                        }

                        // This point is also reached, without logging, when the loaded document is
                        // not an EventsDocument.
                        return new List<string> { };
                    }
                    else
                    {
                        param = string.Format(StringTable.SVEvent_GetTriggerInfo_InvalidParameter, "alias", alias);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param);

                        return new List<string> { };
                    }
                }
                else
                {
                    param = string.Format(StringTable.SVEvent_GetTriggerInfo_InvalidParameter, "docName", docName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param);

                    return new List<string> { };
                }

            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, ex);

                return new List<string> { };
            }
        }

        /// <summary>
        /// Retorna o status de um evento.
        /// </summary>
        /// <param name="docName">Nome do evento.</param>
        /// <param name="alias">Alias a pesquisar.</param>
        /// <returns><c>true</c> ativo ou <c>false</c> inativo</returns>
        public static bool GetTriggerStatus(string docName, string alias)
        {
            // Compiles the stored logical expression of the named event and returns the compiler's
            // boolean result. Every failure path returns false, so false cannot be told apart from
            // a failed lookup.
            string param;
            try
            {
                if (!string.IsNullOrEmpty(docName) && VerifyDocPath(docName))
                {
                    if (!string.IsNullOrEmpty(alias))
                    {
                        Events_Editor events_Editor = new Events_Editor();
                        string path = System.IO.Path.Combine(Paths.EventsPath, docName);
                        if (!docName.EndsWith(events_Editor.Extention))
                        {
                            path += "." + events_Editor.Extention;
                        }

                        if (File.Exists(path))
                        {
                            EventsDocument eventsDocument = (events_Editor.CreateDocument(path) as EventsDocument);
                            if (eventsDocument is not null)
                            {
                                // The first event with an equal alias is the one evaluated.
                                int findIndex = eventsDocument.eventsList.EventsSerialization.FindIndex(e => e.Alias == alias);

                                if (findIndex >= 0)
                                {
                                    IEvent item = eventsDocument.eventsList.EventsSerialization[findIndex];

                                    // Each call takes a new compiler from the shared factory and
                                    // stores it in the static logicalCompiler field, replacing the
                                    // one from the previous call. The event's LogicalExpression is
                                    // its only unit, and GenerateDll is turned off before
                                    // compiling.
                                    logicalCompiler = logicalFactory.CreateCompiler(true);
                                    logicalCompiler.GenerateDll = false;
                                    logicalCompiler.Units.Add(item.LogicalExpression);
                                    logicalCompiler.EditorType = "Trigger";
                                    logicalCompiler.Name = "Triggers";
                                    logicalCompiler.Path = Paths.EventsPath;
                                    // The result of Compile(false) is returned directly as the
                                    // status.
                                    return logicalCompiler.Compile(false);
                                }
                                else
                                {
                                    // An alias that is not found is logged, and the method then
                                    // reaches the return false after the block.
                                    string param0 = string.Format(StringTable.SVEvent_GetTriggerStatus_InvalidParameter, "alias", alias);
                                    RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param0);
                                }
                            }
                            else
                            {
                                // A load that does not give an EventsDocument returns false
                                // without logging.
                                return false;
                            }
                        }
                        else
                        {
                            string param0 = string.Format(StringTable.SVEvent_CreateTrigger_FileNotExist, docName);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param0);
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        param = string.Format(StringTable.SVEvent_GetTriggerStatus_InvalidParameter, "alias", alias);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param);

                        return false;
                    }
                }
                else
                {
                    param = string.Format(StringTable.SVEvent_GetTriggerStatus_InvalidParameter, "docName", docName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param);

                    return false;
                }


            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, ex);
            }

            return false;
        }
        #endregion

        #region Private

        #region VerifyDocName

        /// <summary>
        /// Accepts a document name that may include folders. The platform separator is tested
        /// first, and '/' only when that separator is absent, then every segment must pass
        /// VerifyFileName. On Windows, "Plant\Line1" checks "Plant" and "Line1"; "Plant\" fails at
        /// once; and "Plant\\Line1" fails on its empty middle segment. A name mixing both, such as
        /// "a/b\c", splits only on '\', so "a/b" is checked as one segment.
        /// </summary>
        private static bool VerifyDocPath(object e)
        {
            // The cast assumes a string argument. A null name reaches Contains and throws, and the
            // callers' catch blocks turn that into false.
            string text = (string)e;

            string[] array;
            if (text.Contains(Path.DirectorySeparatorChar))
            {
                if (text.EndsWith(Path.DirectorySeparatorChar))
                {
                    return false;
                }

                array = text.Split(Path.DirectorySeparatorChar);
            }
            else if (text.Contains('/'))
            {
                if (text.EndsWith('/'))
                {
                    return false;
                }

                array = text.Split('/');
            }
            else
            {
                // A name with no separator is checked as a single segment.
                if (!VerifyFileName(text))
                {
                    return false;
                }
                return true;
            }


            for (int i = 0; i < array.Length; i++)
            {
                if (!VerifyFileName(array[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A segment passes only if all three checks succeed in order: it is non-empty, it matches
        /// ValidPathSintax, and Paths.verifyDocName accepts it.
        /// </summary>
        private static bool VerifyFileName(object fileName)
        {
            if (String.IsNullOrEmpty((String)fileName))
            {
                return false;
            }

            if (!RegularExpressions.ValidPathSintax.IsMatch((String)fileName))
            {
                return false;
            }

            return Paths.verifyDocName((String)fileName);
        }

        /// <summary>
        /// True when one of the ';'-separated numbers in the text equals the given number.
        /// </summary>
        private static bool HasSelectedNumber(string text, int number)
        {
            // Splits on ';' and ignores parts that are not integers. With "1;12;3", the number 2
            // gives false and 12 gives true. Null text gives false.
            return text is not null && Array.Exists(text.Split(';'), part => int.TryParse(part, out int value) && value == number);
        }
        #endregion
        #endregion

        #region Trigger

        /// <summary>
        /// Cria um documento de trigger.
        /// </summary>
        /// <param name="docName">Path e nome do documento.</param>
        /// <returns><c>true</c> se for criado.</returns>
        public static bool CreateTrigger(string docName)
        {
            // Creates an empty event document, refusing a name that already has a file. Returns
            // true only when a new document is written.
            try
            {
                // Unlike the other methods, there is no empty check here, so an empty name is
                // rejected by VerifyDocPath and a null name fails there and is caught below.
                if (VerifyDocPath(docName))
                {
                    Events_Editor events_Editor = new Events_Editor();
                    string path = System.IO.Path.Combine(Paths.EventsPath, docName);
                    if (!docName.EndsWith(events_Editor.Extention))
                    {
                        path += "." + events_Editor.Extention;
                    }

                    // An existing file is never overwritten: the attempt is logged as a critical
                    // error and returns false.
                    if (System.IO.File.Exists(path))
                    {
                        string param = string.Format(StringTable.SVEvent_CreateTrigger_FileExist, docName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param);
                        return false;
                    }

                    // The document is obtained for a path that does not exist yet. SaveAs then
                    // writes it using only the file-name part of docName.
                    EventsDocument eventsDocument = (events_Editor.CreateDocument(path) as EventsDocument);

                    if (eventsDocument is not null)
                    {
                        eventsDocument.SaveAs(System.IO.Path.GetFileName(docName));
                        string param = string.Format(StringTable.SVEvent_CreateTrigger_FileCreated, docName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Trigger, param);
                        return true;
                    }
                }
                else 
                {
                    string param = string.Format(StringTable.SVEvent_CreateTrigger_InvalidParameter, "docName", docName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, param);
                }

                // Also reached, without logging, when CreateDocument does not return an
                // EventsDocument.
                return false;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Trigger, ex);
                return false;
            }
        }

        #endregion

        #region Test

        /// <summary>
        /// The editor shared by TriggersDocs and GetTriggersInfo, created once by the static
        /// constructor.
        /// </summary>
        private static readonly Events_Editor eventsEditor;

        /// <summary>
        /// Retorna os Events
        /// </summary>
        public static IList<string> TriggersDocs
        {
            get
            {
                // Each read asks the editor again, so the list reflects the documents present at
                // the time of the call.
                return eventsEditor.GetAllDocuments();
            }
        }

        /// <summary>
        /// Retorna uma lista dos Eventos que possuem uma Tag específica.
        /// </summary>
        /// <param name="tagName">Nome da Tag a ser consultada.</param>
        /// <returns></returns>
        public static List<string> GetTriggersInfo(string tagName)
        {
            // Results are stored as pairs: the document's full name, then the event alias or an
            // empty string. The count is twice the number of matching events, for example [docA,
            // alarm1, docB, ""]. An empty tagName returns an empty list.
            var zData = new List<string>();

            if (!string.IsNullOrEmpty(tagName))
            {
                foreach (string doc in TriggersDocs)
                {
                    // Each name returned by TriggersDocs is loaded through the shared editor.
                    // Names that do not give an EventsDocument with a list are skipped.
                    EventsDocument eventsDocument = eventsEditor.CreateDocument(doc) as EventsDocument;

                    if (eventsDocument is not null && eventsDocument.eventsList is not null)
                    {
                        foreach (IEvent item in eventsDocument.eventsList.EventsSerialization)
                        {
                            bool find = false;

                            // A tag trigger matches when its tag equals tagName, ignoring case,
                            // after one leading '@' is removed from each. So "@Temp" matches a
                            // stored "temp".
                            if (item is EventTagTrigger eventTag)
                            {
                                string tag = eventTag.TagTrigger;

                                if (!string.IsNullOrEmpty(tag))
                                {
                                    if (tag.StartsWith('@'))
                                    {
                                        tag = tag.Substring(1);
                                    }

                                    // The stripped tagName is kept for the rest of the search. The
                                    // condition and expression tests re-add '@', so they still
                                    // look for "@Temp".
                                    if(tagName.StartsWith('@'))
                                    {
                                        tagName = tagName.Substring(1);
                                    }

                                    if (tag.ToUpper() == tagName.ToUpper())
                                    {
                                        find = true;
                                    }
                                }
                            }
                            else if (item is EventCondition event0)
                            {
                                if(!string.IsNullOrEmpty(event0.ConditionTrigger))
                                {
                                    // A condition matches when it contains "@" plus the name,
                                    // ignoring case. The test is a substring test, so "Temp" also
                                    // matches a condition that mentions "@Temperature".
                                    if(event0.ConditionTrigger.Contains(tagName.StartsWith('@') ? tagName : "@" + tagName, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        find = true;
                                    }
                                }
                            }

                            // The expression is checked for every event type, even when the
                            // trigger already matched. A match from any test sets find.
                            if (!string.IsNullOrEmpty(item.Expression))
                            {
                                if (item.Expression.Contains( tagName.StartsWith('@') ? tagName : "@" + tagName, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    find = true;
                                }
                            }

                            // One pair is added per matching event, so a document with two
                            // matching events appears twice.
                            if(find == true)
                            {
                                zData.Add(eventsDocument.FullNameDocument);
                                zData.Add(!string.IsNullOrEmpty(item.Alias) ? item.Alias : "");
                            }
                        }
                    }
                }
            }

            return zData;
        }


        /// <summary>
        /// Runs once before the first use of the class and creates the shared editor and the
        /// compiler factory that TriggersDocs, GetTriggersInfo and GetTriggerStatus depend on.
        /// </summary>
        static EventsUtil()
        {
            eventsEditor = new Events_Editor();
            logicalFactory = new LogicalFactory();
        }
        #endregion
        /// <summary>
        /// Holds the compiler from the most recent GetTriggerStatus call. Every call replaces it.
        /// </summary>
        private static ILogicalCompiler logicalCompiler;

        /// <summary>
        /// Created once by the static constructor and used by GetTriggerStatus to make a compiler
        /// on each call.
        /// </summary>
        private static LogicalFactory logicalFactory;

    }
}
