/*
 * Static entry points for raising alarm events and for managing event-storage settings and event
 * and trigger definitions. Apart from the Send overloads, each method checks
 * Kernel.Tag.ViewerTagManager.IsRunning: if it is true, the work goes to a service client created
 * for that one call; otherwise it goes to the local AlarmsEditor or EventsEditor utility with the
 * same arguments. The Send overloads always use the alarm service client, sending an EventItem
 * filled with the message, optional group and priority, and the current time. Only
 * SetEventProperties takes the shared lock.
 */
namespace ZentaDex.Libs
{
	using System;
	using System.Collections.Generic;

	[BriteDex]
	public abstract class SVEvent
	{
		/// <summary>
		/// Shared by all threads and used only by SetEventProperties, so two settings updates never
		/// run through this class at the same time.
		/// </summary>
		private static object lockObject = new object();

		[DrasaLin("void Send(string sMessage)", "ZentaDex_PHIEvents_Send1")]
		public static void Send(string sMessage)
		{
			{
				Kernel.Clients.AlarmServiceClients lSvc = new Kernel.Clients.AlarmServiceClients();
				Kernel.Alarm.EventItem newEvent = new Kernel.Alarm.EventItem();

				newEvent.MessageString = sMessage;
				// EventTime is local time taken when Send builds the item, not when the service
				// receives it.
				newEvent.EventTime = DateTime.Now;
				// The event is disposed only after setEvent completes, and each Send opens its own
				// client and closes it after this one call.
				try
				{
					lSvc.setEvent(newEvent);
				}
				finally
				{
					// Close runs even when setEvent throws, so the exception still reaches the
					// caller after the cleanup.
					lSvc.Close();
					newEvent.Dispose();
					newEvent = null;
				}
			}
		}

		[DrasaLin("void Send(string sGroup, string sMessage)", "ZentaDex_PHIEvents_Send2")]
		public static void Send(string sGroup, string sMessage)
		{
			// Builds the same item as the one-argument form and also sets GroupString; the client
			// is closed and the item disposed right after setEvent returns.
			Kernel.Clients.AlarmServiceClients lSvc = new Kernel.Clients.AlarmServiceClients();
			Kernel.Alarm.EventItem newEvent = new Kernel.Alarm.EventItem();
			newEvent.MessageString = sMessage;
			newEvent.GroupString = sGroup;
			newEvent.EventTime = DateTime.Now;
			lSvc.setEvent(newEvent);
			lSvc.Close();
			newEvent.Dispose();
			newEvent = null;
		}

		[DrasaLin("void Send(string sGroup, int nPriority, string sMessage)", "ZentaDex_PHIEvents_Send3")]
		public static void Send(string sGroup, int nPriority, string sMessage)
		{
			Kernel.Alarm.EventItem newEvent = default;
			Kernel.Clients.AlarmServiceClients lSvc = new Kernel.Clients.AlarmServiceClients();
			newEvent = new Kernel.Alarm.EventItem();
			newEvent.MessageString = sMessage;
			newEvent.GroupString = sGroup;
			// PriorityInt is passed through as given, with no range check here, so any int reaches
			// the service.
			newEvent.PriorityInt = nPriority;
			newEvent.EventTime = DateTime.Now;
			lSvc.setEvent(newEvent);
			lSvc.Close();

			newEvent.Dispose();
			newEvent = null;
		}

		[DrasaLin("List <string> GetEventProperties()", "ZentaDex_GetEventProperties")]
		public static List<string> GetEventProperties()
		{
			if (Kernel.Tag.ViewerTagManager.IsRunning)
			{
				Kernel.Clients.AlarmServiceClients lSvc = new Kernel.Clients.AlarmServiceClients();

				try
				{
					// The remote result is obtained before the finally block closes the client,
					// and the client is closed whether the call returns or throws.
					return lSvc.GetEventProperties();
				}
				finally
				{
					lSvc.Close();
				}
			}
			else
			{
				return AlarmsEditor.Util.AlarmsUtil.GetEventProperties();
			}
		}

		[DrasaLin("bool SetEventProperties(bool saveEventsToDisk, bool neverDeleteEventsHistory, int daysToKeepEvents, string databaseConnection)", "ZentaDex_SetEventProperties")]
		public static bool SetEventProperties(bool saveEventsToDisk, bool neverDeleteEventsHistory, int daysToKeepEvents, string databaseConnection)
		{
			bool result;
			lock (lockObject)
			{
				// Both conditions must hold for the service path. For example, with the viewer
				// running and daysToKeepEvents = -1, the call goes to
				// AlarmsUtil.SetEventProperties, as it does whenever the viewer is not running.
				if (Kernel.Tag.ViewerTagManager.IsRunning && daysToKeepEvents >= 0)
				{
					Kernel.Clients.AlarmServiceClients lSvc = new Kernel.Clients.AlarmServiceClients();

					try
					{
						result = lSvc.SetEventProperties(saveEventsToDisk, neverDeleteEventsHistory, daysToKeepEvents, databaseConnection);
					}
					finally
					{
						lSvc.Close();
					}
				}
				else
				{
					result = AlarmsEditor.Util.AlarmsUtil.SetEventProperties(saveEventsToDisk, neverDeleteEventsHistory, daysToKeepEvents, databaseConnection);
				}
			}

			// result is read after the lock is released; the compiler accepts it because every
			// branch inside the lock either assigns it or throws.
			return result;
		}
		
		[DrasaLin("bool SaveEvent(string docName, string alias, int type, int actionType , string actionValue, string parameter)", "ZentaDex_PHIEvents_SaveEvent")]
		public static bool SaveEvent(string docName, string alias, int type, int actionType, string actionValue, string parameter)
		{
			// The event and trigger methods below route on IsRunning alone; each returns the
			// EventsServiceClient result directly, or otherwise passes the same arguments to
			// EventsUtil.
			if (Kernel.Tag.ViewerTagManager.IsRunning)
			{
				Kernel.Clients.EventsServiceClient lSvc = new Kernel.Clients.EventsServiceClient();

				return lSvc.SaveEvent(docName, alias, type, actionType, actionValue, parameter);
			}
			else
			{
				return EventsEditor.Utils.EventsUtil.SaveEvent(docName, alias, type, actionType, actionValue, parameter);
			}
		}

		[DrasaLin("bool RemoveEvent(string docName, string alias)", "ZentaDex_PHIEvents_RemoveEvent")]
		public static bool RemoveEvent(string docName, string alias)
		{
			// An entry is identified only by the pair docName and alias, the same key
			// GetTriggerInfo and GetTriggerStatus use.
			if (Kernel.Tag.ViewerTagManager.IsRunning)
			{
				Kernel.Clients.EventsServiceClient lSvc = new Kernel.Clients.EventsServiceClient();

				return lSvc.RemoveEvent(docName, alias);
			}
			else
			{
				return EventsEditor.Utils.EventsUtil.RemoveEvent(docName, alias);
			}
		}

		[DrasaLin("List<string> GetTriggerHeader(string docName)", "ZentaDex_PHIEvents_GetTriggerHeader")]
		public static List<string> GetTriggerHeader(string docName)
		{
			// The list is returned exactly as the chosen path yields it; there is no null or empty
			// handling here.
			if (Kernel.Tag.ViewerTagManager.IsRunning)
			{
				Kernel.Clients.EventsServiceClient lSvc = new Kernel.Clients.EventsServiceClient();

				return lSvc.GetTriggerHeader(docName);
			}
			else
			{
				return EventsEditor.Utils.EventsUtil.GetTriggerHeader(docName);
			}
		}

		[DrasaLin("List<string> GetTriggerInfo(string docName, string alias)", "ZentaDex_PHIEvents_GetTriggerInfo")]
		public static List<string> GetTriggerInfo(string docName, string alias)
		{
			if (Kernel.Tag.ViewerTagManager.IsRunning)
			{
				Kernel.Clients.EventsServiceClient lSvc = new Kernel.Clients.EventsServiceClient();

				return lSvc.GetTriggerInfo(docName, alias);
			}
			else
			{
				return EventsEditor.Utils.EventsUtil.GetTriggerInfo(docName, alias);
			}
		}

		[DrasaLin("bool GetTriggerStatus(string docName, string alias)", "ZentaDex_PHIEvents_GetTriggerStatus")]
		public static bool GetTriggerStatus(string docName, string alias)
		{
			if (Kernel.Tag.ViewerTagManager.IsRunning)
			{
				Kernel.Clients.EventsServiceClient lSvc = new Kernel.Clients.EventsServiceClient();

				return lSvc.GetTriggerStatus(docName, alias);
			}
			else
			{
				return EventsEditor.Utils.EventsUtil.GetTriggerStatus(docName, alias);
			}
		}

		[DrasaLin("bool CreateTrigger(string docName)", "ZentaDex_PHIEvents_CreateTrigger")]
		public static bool CreateTrigger(string docName)
		{
			// CreateTrigger takes only docName, and its bool result comes unchanged from the
			// chosen path.
			if (Kernel.Tag.ViewerTagManager.IsRunning)
			{
				Kernel.Clients.EventsServiceClient lSvc = new Kernel.Clients.EventsServiceClient();

				return lSvc.CreateTrigger(docName);
			}
			else
			{
				return EventsEditor.Utils.EventsUtil.CreateTrigger(docName);
			}
		}
	}
}
